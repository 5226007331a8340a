/*
 * Holds the app's settings as one process-wide instance that also serves as the printing service's
 * preferences manager. Initialize must run once before Default is read, and calling either out of
 * that order throws. The private constructor sets defaults for server switching, active server,
 * language, port, timeouts and SoftPos payment options. Any property it does not set keeps its
 * type default until assigned. ToString renders the settings as name/value lines, and the
 * interface Save passes straight to the base class Save.
 */
using Zaltario.Fly.Client.PrintingService;
using MobileFramework.UI.PresentationModels;
using System;
using System.Text;

namespace Zaltario.Fly.Client.UI.PresentationModels
{
    /// <summary>
    /// Only Save is written as an explicit interface member here, so code holding the
    /// printing-service interface reaches the base Save through it.
    /// </summary>
    public class PmPreferences : PmPreferencesBase, IPrintingServicePreferencesManager
    {

        /// <summary>
        /// Stays null until Initialize assigns it, and nothing here resets it, so it can be set
        /// only once per process.
        /// </summary>
        private static PmPreferences _Default;

        /// <summary>
        /// Evaluates to "PmPreferences" and is used as the log tag.
        /// </summary>
        private static readonly string TAG = typeof(PmPreferences).Name;

        //Account configuration
        public AccountType AccountType { get; set; }

        // Radio server url
        public string RadioServer { get; set; }
        // Primary server url
        public string PrimaryServer { get; set; }
        // Secondary server url
        public string SecondaryServer { get; set; }
        // Port to connect to primary server
        public int PrimaryPort { get; set; }
        // Port to connect to secondary server
        public int SecondaryPort { get; set; }
        /// <summary>
        /// Starts false in the constructor, and ActiveServerType below starts as Primary.
        /// </summary>
        public bool SwitchOnDisconnect { get; set; }
        public StandardServerConnectionServerType ActiveServerType { get; set; }
        // User's authentication token
        public string AuthenticationToken { get; set; }
        // User's account name
        public string AccountName { get; set; }
        // User's language
        public SupportedLanguage Language { get; set; }
        // Default port
        public int DefaultPort { get; private set; }
        // Screen ratio portrait
        public float OrdersScreenRatioPortrait { get; set; }
        // Screen ratio portrait
        public float SubgroupsScreenRatioPortrait { get; set; }
        // Screen ratio landscape
        public float OrdersScreenRatioLandscape { get; set; }
        // Screen ratio landscape
        public float SubgroupsScreenRatioLandscape { get; set; }

        /// <summary>
        /// The constructor gives 2000 for connect and 10000 each for send and receive. Their units
        /// are whatever the code reading them expects.
        /// </summary>
        public int ConnectTimeout { get; set; }
        public int SendTimeout { get; set; }
        public int ReceiveTimeout { get; set; }

        public bool ToggleOrderEntryOrderedItemsAvailable { get; set; }

        public QuickOrderIconPosition QuickOrderIconPosition { get; set; }

        public DateTime LastUpdated { get; set; }

        public bool PrintOnZaltarioFly { get; set; }

        public string PrinterName { get; set; }
        public string DeviceHardwareAddress { get; set; }

        // Will Zaltario Fly request payment in SoftPos
        public bool ShouldRequestPaymentFromSoftPos { get; set; }
        // String for PIN from SoftPos
        public string SoftPosPinCode { get; set; }
        // Type of payment slip printing
        public SoftPosPaymentSlipPrintingType SoftPosPaymentSlipPrintingConfig { get; set; }
        // Should Zaltario Fly ask for printing user's payment slip
        public bool SoftPosPromptForCustomerSlip { get; set; }
        // Should Zaltario Fly delay the start of printing user's payment slip after another slip is printed
        public bool SoftPosDelayAfterMerchantSlip { get; set; }
        // Should Zaltario Fly delay the start of printing the third payment slip after another slip is printed
        public bool SoftPosDelayAfterCustomerSlip { get; set; }

        /// <summary>
        /// Fails fast with an exception instead of returning null when read before Initialize.
        /// </summary>
        public static PmPreferences Default
        {
            get
            {
                if (_Default == null)
                {
                    throw new Exception("PmPreferences not initialized. Call Initialize() first.");
                }
                return _Default;
            }
        }

        /// <summary>
        /// The log call comes before the check, so a second call is still logged before it throws.
        /// </summary>
        public static void Initialize()
        {
            PmLogger.Default.Log(TAG, "Initialize");

            if (_Default != null)
            {
                throw new Exception("PmPreferences already initialized");
            }
            _Default = new PmPreferences();
        }

        /// <summary>
        /// Private, so the only way to get an instance is through Initialize and Default.
        /// </summary>
        private PmPreferences() : base()
        {
            // Connection switching disabled
            SwitchOnDisconnect = false;

            ActiveServerType = StandardServerConnectionServerType.Primary;

            Language = SupportedLanguage.Serbian;

            // The setter is private, and in this class the constructor is the only place that
            // assigns the port.
            DefaultPort = 4003;

            ConnectTimeout = 2000;
            SendTimeout = 10000;
            ReceiveTimeout = 10000;

            ToggleOrderEntryOrderedItemsAvailable = false;

            ShouldRequestPaymentFromSoftPos = false;
            // SoftPos payment requests start off, printing covers both slip types, the
            // customer-slip prompt is on, and both delays are off.
            SoftPosPaymentSlipPrintingConfig = SoftPosPaymentSlipPrintingType.Both;
            SoftPosPromptForCustomerSlip = true;
            SoftPosDelayAfterMerchantSlip = false;
            SoftPosDelayAfterCustomerSlip = false;
        }

        /// <summary>
        /// Works in two steps: first a format template is built with one indexed placeholder per
        /// line, then it is filled in a single String.Format call.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            int i = 0;
            // The tripled braces print a literal brace pair around the index, so with i = 0 this
            // line becomes ServerKind = "{0}". That placeholder later takes its value from
            // AccountType, not from a member named ServerKind.
            sb.AppendLine(String.Format("ServerKind = \"{{{0}}}\"", i++));
            sb.AppendLine(String.Format("PrimaryServer = \"{{{0}}}\"", i++));
            sb.AppendLine(String.Format("SecondaryServer = \"{{{0}}}\"", i++));
            sb.AppendLine(String.Format("PrimaryPort = \"{{{0}}}\"", i++));
            sb.AppendLine(String.Format("SecondaryPort = \"{{{0}}}\"", i++));
            sb.AppendLine(String.Format("RadioServer = \"{{{0}}}\"", i++));
            sb.AppendLine(String.Format("SwitchOnDisconnect = \"{{{0}}}\"", i++));
            // This label stands for the ActiveServerType property, at index 7.
            sb.AppendLine(String.Format("StandardServerActiveServerType = \"{{{0}}}\"", i++));
            sb.AppendLine(String.Format("AuthenticationToken = \"{{{0}}}\"", i++));
            sb.AppendLine(String.Format("AccountName = \"{{{0}}}\"", i++));
            sb.AppendLine(String.Format("Language = \"{{{0}}}\"", i++));
            sb.AppendLine(String.Format("DefaultPort = \"{{{0}}}\"", i++));
            sb.AppendLine(String.Format("OrdersScreenRatioPortrait = \"{{{0}}}\"", i++));
            sb.AppendLine(String.Format("SubgroupsScreenRatioPortrait = \"{{{0}}}\"", i++));
            sb.AppendLine(String.Format("OrdersScreenRatioLandscape = \"{{{0}}}\"", i++));
            sb.AppendLine(String.Format("SubgroupsScreenRatioLandscape = \"{{{0}}}\"", i++));
            sb.AppendLine(String.Format("QuickOrderIconPosition = \"{{{0}}}\"", i++));
            sb.AppendLine(String.Format("LastUpdated = \"{{{0}}}\"", i++));
            sb.AppendLine(String.Format("ConnectTimeout = \"{{{0}}}\"", i++));
            sb.AppendLine(String.Format("SendTimeout = \"{{{0}}}\"", i++));
            sb.AppendLine(String.Format("ReceiveTimeout = \"{{{0}}}\"", i++));
            sb.AppendLine(String.Format("ToggleOrderEntryOrderedItemsAvailable = \"{{{0}}}\"", i++));
            sb.AppendLine(String.Format("PrintOnZaltarioFly = \"{{{0}}}\"", i++));
            sb.AppendLine(String.Format("PrinterName = \"{{{0}}}\"", i++));
            sb.AppendLine(String.Format("DeviceHardwareAddress = \"{{{0}}}\"", i++));
            // This is the 26th line, at index 25, and it must line up with the 26th argument
            // below.
            sb.AppendLine(String.Format("ShouldRequestPaymentFromSoftPos = \"{{{0}}}\"", i++));
            
            // Arguments bind by position to the indexes built above. Adding, removing or
            // reordering a line needs the same change here, or values land under the wrong names.
            // A missing argument makes String.Format throw. The values are passed as arguments,
            // not put into the template, so braces inside them are printed as they are.
            return String.Format(sb.ToString(), AccountType, PrimaryServer, SecondaryServer,
                                                        PrimaryPort, SecondaryPort, RadioServer, SwitchOnDisconnect, ActiveServerType, AuthenticationToken,
                                                        AccountName, Language, DefaultPort, OrdersScreenRatioPortrait, SubgroupsScreenRatioPortrait,
                                                        OrdersScreenRatioLandscape, SubgroupsScreenRatioLandscape, QuickOrderIconPosition, LastUpdated,
                                                        ConnectTimeout,SendTimeout,ReceiveTimeout, ToggleOrderEntryOrderedItemsAvailable, PrintOnZaltarioFly, PrinterName, DeviceHardwareAddress,
                                                        ShouldRequestPaymentFromSoftPos);
        }

        /// <summary>
        /// Calls base.Save explicitly, so any Save declared on this class itself is not picked up.
        /// </summary>
        void IPrintingServicePreferencesManager.Save()
        {
            base.Save();
        }
    }
}
