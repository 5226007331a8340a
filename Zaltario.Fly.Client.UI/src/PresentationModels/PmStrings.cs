using System;
using System.Reflection;
using MobileFramework.UI.PresentationModels;
namespace Zaltario.Fly.Client.UI.PresentationModels
{
    /// <summary>
    /// Process-wide string table; Initialize must run exactly once before any use of Default. A
    /// string is the member's StringValue in the preferred language, unless a view answers
    /// ResolveStringRequested after it.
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
