using System;
using System.Reflection;
using MobileFramework.UI.PresentationModels;

namespace Zaltario.Analytics.Client.UI.PresentationModels
{
    /// <summary>
    /// Process-wide string table; Initialize must run exactly once before any use of Default. Until
    /// a view answers ResolveStringRequested, a string is the member's stored StringValue for the
    /// preferred language, as it is stored, or the member's name when it has none.
    /// </summary>
    public class PmStrings : PmStringsBase<StringId>
    {
        static string TAG = typeof(PmStrings).Name;

        private static PmStrings _Default;
        public static PmStrings Default
        {
            get
            {
                if (_Default == null)
                    throw new Exception("PmStrings not initialized. Call Initialize() first.");
                else
                    return _Default;
            }
        }
        public static void Initialize()
        {
            PmLogger.Default.Log(TAG, "Initialize");

            if (_Default != null)
                throw new Exception("PmStrings already initialized");

            _Default = new PmStrings();
        }

        private PmStrings() : base()
        {
            ResolveStringRequested += ResolveFromStringValue;
        }

        private static string ResolveFromStringValue(StringId s)
        {
            var attribute = typeof(StringId).GetField(s.ToString()).GetCustomAttribute<StringValueAttribute>();
            return attribute == null ? s.ToString() : attribute.GetValue(PmPreferences.Default.Language);
        }
    }
}
