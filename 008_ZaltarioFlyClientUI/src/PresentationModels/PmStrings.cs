using System;
using MobileFramework.UI.PresentationModels;
namespace Zaltario.Fly.Client.UI.PresentationModels
{
    /// <summary>
    /// Process-wide string table; Initialize must run exactly once before any use of Default.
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
        }
    }
}
