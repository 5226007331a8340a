/*
 * Answers text requests from the shared presentation layer by turning each StringId into the
 * Android string resource with the matching name, read through one stored context. Initialize
 * builds the single instance, and its constructor attaches ResolveStringRequested to
 * PmStrings.Default, so every later lookup made through PmStrings ends in the switch at the bottom
 * of the class. Initialize has to run once before Default is read, and a second call throws. The
 * constructor is public, so an instance built directly also subscribes and answers requests, but
 * it is not the one returned by Default.
 */
using System;
using Android.Content;
using MobileFramework.UI.PresentationModels;
using Zaltario.Fly.Client.UI.PresentationModels;

namespace Zaltario.Fly.Client.AndroidGui.Views
{
    /// <summary>
    /// Maps the shared string ids to Android resources. There is one instance per process, created
    /// through Initialize and reached through Default.
    /// </summary>
    public class StringsView
    {
        /// <summary>
        /// This context is kept for the whole life of the process and used for every lookup, so it
        /// should be the application context rather than an activity, which would be leaked.
        /// </summary>
        private Context _Context;

        /// <summary>
        /// Holds the type's own name and is used here only as the log tag in Initialize.
        /// </summary>
        static string TAG = typeof(StringsView).Name;

        /// <summary>
        /// Stays null until Initialize succeeds and nothing here sets it back, so within one
        /// process the instance cannot be replaced or initialized again.
        /// </summary>
        private static StringsView _Default;
        /// <summary>
        /// Throws rather than returning null, so any string request made before Initialize fails
        /// loudly.
        /// </summary>
        public static StringsView Default
        {
            // The getter does no work beyond the null check, so reading Default repeatedly is
            // cheap and yields the same instance every time.
            get
            {
                // Not thread-safe. Initialize is expected to run once, early, before any other
                // code reads Default.
                if (_Default == null)
                {
                    // The exception is a plain System.Exception, so a caller cannot catch a
                    // narrower type to tell this case apart from other failures.
                    throw new System.Exception("StringProviderView not initialized. Call Initialize() first.");
                }

                // Always the instance created by the one successful Initialize call.
                return _Default;
            }
        }

        /// <summary>
        /// Initializes the StringProviderView, creates a singleton and registers ResolveString events
        /// </summary>
        public static void Initialize(Context context)
        {
            // The log entry is written before the guard, so a rejected second call still leaves an
            // Initialize line in the log. PmLogger.Default therefore has to be usable before this
            // runs.
            PmLogger.Default.Log(TAG, "Initialize");
            // A second call throws. Without this guard a second instance would also subscribe to
            // ResolveStringRequested, and the handler that answers would be the last one attached.
            if (_Default != null)
            {
                // The first instance stays in place and keeps its subscription; nothing from the
                // rejected call is kept.
                throw new System.Exception("StringProviderView already initialized");
            }

            // The field is assigned only after the constructor returns. If construction throws,
            // _Default stays null, Default keeps throwing, and Initialize may be called again.
            _Default = new StringsView(context);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Zaltario.Fly.Client.AndroidGui.Views.StringsView"/> class
        /// and registers ResolveString events
        /// </summary>
        public StringsView(Context context)
        {
            // The context is stored as given, with no null check. A null context is not noticed
            // here and fails only at the first lookup, when GetString is called on it.
            _Context = context;

            // The subscription is never removed, so this instance and its context stay alive as
            // long as PmStrings.Default does.
            PmStrings.Default.ResolveStringRequested += ResolveStringRequested;
        }

        /// <summary>
        /// Runs whenever shared code asks PmStrings for text. The returned string follows the
        /// context's current locale at the moment of the call.
        /// </summary>
        private string ResolveStringRequested(StringId s)
        {
            //go through all strings and resolve them using the Android resources
            switch (s)
            {
                // Each case pairs a StringId with the resource of the same name, so StringId.Ok
                // reads Resource.String.Ok. GetString returns the text for the context's current
                // configuration. Resource.String is generated from the app's string resources, so
                // a case naming a resource that is not defined fails at build time rather than at
                // run time.
                case StringId.PairingErrorTitle: return _Context.GetString(Resource.String.PairingErrorTitle);
                // A switch rejects duplicate case labels at compile time, so each StringId can map
                // to at most one resource here.
                case StringId.PairingErrorMessage: return _Context.GetString(Resource.String.PairingErrorMessage);
                case StringId.MalformedServerAddress: return _Context.GetString(Resource.String.MalformedServerAddress);
                case StringId.NotAppBarcode: return _Context.GetString(Resource.String.NotAppBarcode);
                case StringId.InvalidBarcodeContent: return _Context.GetString(Resource.String.InvalidBarcodeContent);
                case StringId.ConfirmUnpair: return _Context.GetString(Resource.String.ConfirmUnpair);
                case StringId.Ok: return _Context.GetString(Resource.String.Ok);
                case StringId.Cancel: return _Context.GetString(Resource.String.Cancel);
                case StringId.Confirm: return _Context.GetString(Resource.String.Confirm);
                case StringId.Back: return _Context.GetString(Resource.String.Back);
                case StringId.Yes: return _Context.GetString(Resource.String.Yes);
                case StringId.No: return _Context.GetString(Resource.String.No);
                case StringId.Retry: return _Context.GetString(Resource.String.Retry);
                case StringId.Ignore: return _Context.GetString(Resource.String.Ignore);
                case StringId.IgnoreAndContinue: return _Context.GetString(Resource.String.IgnoreAndContinue);
                case StringId.Paired: return _Context.GetString(Resource.String.Paired);
                case StringId.CommunicationError: return _Context.GetString(Resource.String.CommunicationError);
                case StringId.LoggingIn: return _Context.GetString(Resource.String.LoggingIn);
                case StringId.Initializing: return _Context.GetString(Resource.String.Initializing);
                case StringId.WaitingForEthernet: return _Context.GetString(Resource.String.WaitingForEthernet);
                // These cases only pass text through. Any formatting or placeholders inside a
                // resource are returned as they stand and left for the caller to fill in.
                case StringId.AlreadyLoggedIn: return _Context.GetString(Resource.String.AlreadyLoggedIn);
                case StringId.WrongPassword: return _Context.GetString(Resource.String.WrongPassword);
                case StringId.AccessDenied: return _Context.GetString(Resource.String.AccessDenied);
                case StringId.ConnectionErrorTryAgain: return _Context.GetString(Resource.String.ConnectionErrorTryAgain);
                case StringId.ConnectionErrorCancel: return _Context.GetString(Resource.String.ConnectionErrorCancel);
                case StringId.OrderIsEmpty: return _Context.GetString(Resource.String.OrderIsEmpty);
                case StringId.OrderIssued: return _Context.GetString(Resource.String.OrderIssued);
                case StringId.ItemsFired: return _Context.GetString(Resource.String.ItemsFired);
                case StringId.QuantityCannotBeZero: return _Context.GetString(Resource.String.QuantityCannotBeZero);
                case StringId.CannotSellItemPriceZero: return _Context.GetString(Resource.String.CannotSellItemPriceZero);
                case StringId.CannotSellSameItemDifferentPrice: return _Context.GetString(Resource.String.CannotSellSameItemDifferentPrice);
                case StringId.ReceiptIssued: return _Context.GetString(Resource.String.ReceiptIssued);
                case StringId.ConnectionError: return _Context.GetString(Resource.String.ConnectionError);
                case StringId.ItemCancelled: return _Context.GetString(Resource.String.ItemCancelled);
                case StringId.OrderCancelled: return _Context.GetString(Resource.String.OrderCancelled);
                case StringId.TransferChargesConfirmation: return _Context.GetString(Resource.String.TransferChargesConfirmation);
                case StringId.GroupsJoined: return _Context.GetString(Resource.String.GroupsJoined);
                case StringId.PaymentAmountDoesNotCoverTheEntireOrder: return _Context.GetString(Resource.String.PaymentAmountDoesNotCoverTheEntireOrder);
                // To add a string, both a StringId member and a resource with the chosen name are
                // needed. The case itself can go anywhere above default, since the switch matches
                // by value and not by position.
                case StringId.PairingInstructions: return _Context.GetString(Resource.String.PairingInstructions);
                case StringId.ScanCardInstructions: return _Context.GetString(Resource.String.ScanCardInstructions);
                case StringId.EnterPinCode: return _Context.GetString(Resource.String.EnterPinCode);
                case StringId.WrongBarCode: return _Context.GetString(Resource.String.WrongBarCode);
                case StringId.WrongPinCode: return _Context.GetString(Resource.String.WrongPinCode);
                case StringId.WrongId: return _Context.GetString(Resource.String.WrongId);
                case StringId.SelectTableToTransferCharges: return _Context.GetString(Resource.String.SelectTableToTransferCharges);
                case StringId.PrintingSuccessful: return _Context.GetString(Resource.String.PrintingSuccessful);
                case StringId.PrintingFailed: return _Context.GetString(Resource.String.PrintingFailed);
                case StringId.CannotTransferChargesToTheSameTable: return _Context.GetString(Resource.String.CannotTransferChargesToTheSameTable);
                case StringId.EnterPinForUser: return _Context.GetString(Resource.String.EnterPinForUser);
                case StringId.TableMustBeEmpty: return _Context.GetString(Resource.String.TableMustBeEmpty);
                case StringId.ConnectionSuccessful: return _Context.GetString(Resource.String.ConnectionSuccessful);
                case StringId.UpdateRequired: return _Context.GetString(Resource.String.UpdateRequired);
                case StringId.UpdateAvailable: return _Context.GetString(Resource.String.UpdateAvailable);
                case StringId.UpdateDownloadedButFailedToStart: return _Context.GetString(Resource.String.UpdateDownloadedButFailedToStart);
                case StringId.TryAgain: return _Context.GetString(Resource.String.TryAgain);
                case StringId.UpdateDownloadFailed: return _Context.GetString(Resource.String.UpdateDownloadFailed);
                case StringId.Unpair: return _Context.GetString(Resource.String.Unpair);
                case StringId.Warning: return _Context.GetString(Resource.String.Warning);
                case StringId.Error: return _Context.GetString(Resource.String.Error);
                case StringId.NoGroupsDetected: return _Context.GetString(Resource.String.NoGroupsDetected);
                case StringId.DownloadingUpdate: return _Context.GetString(Resource.String.DownloadingUpdate);
                case StringId.GuestSuccessfullyAdded: return _Context.GetString(Resource.String.GuestSuccessfullyAdded);
                case StringId.AddingGuestFailed: return _Context.GetString(Resource.String.AddingGuestFailed);
                case StringId.RemoveFlyAccount: return _Context.GetString(Resource.String.RemoveFlyAccount);
                case StringId.ConfirmRemoveDiscount: return _Context.GetString(Resource.String.ConfirmRemoveDiscount);
                case StringId.ConfirmRemoveClient: return _Context.GetString(Resource.String.ConfirmRemoveClient);
                case StringId.TableCode: return _Context.GetString(Resource.String.TableCode);
                case StringId.ProblemDescription: return _Context.GetString(Resource.String.ProblemDescription);
                case StringId.MinCharsProblemDesc: return _Context.GetString(Resource.String.MinCharsProblemDesc);
                case StringId.ValueMustBeInteger: return _Context.GetString(Resource.String.ValueMustBeInteger);
                case StringId.ValueMustBeIntegerOrHalf: return _Context.GetString(Resource.String.ValueMustBeIntegerOrHalf);
                case StringId.ModifiersMandatory: return _Context.GetString(Resource.String.ModifiersMandatory);
                case StringId.QuantityNotZero: return _Context.GetString(Resource.String.QuantityNotZero);
                case StringId.InputGuestName: return _Context.GetString(Resource.String.InputGuestName);
                case StringId.UpdateRequiredOrderman: return _Context.GetString(Resource.String.UpdateRequiredOrderman);
                case StringId.UpdateAvailableOrderman: return _Context.GetString(Resource.String.UpdateAvailableOrderman);
                case StringId.WorkStationChange: return _Context.GetString(Resource.String.WorkStationChange);
                case StringId.TransferingCharges: return _Context.GetString(Resource.String.TransferingCharges);
                case StringId.TransferChargesNotAvailable: return _Context.GetString(Resource.String.TransferChargesNotAvailable);
                // Both sides of each case are compile-time identifiers and must match their
                // declarations exactly as they are spelled. Renaming one side without the other
                // breaks the build.
                case StringId.NumberOfGuestsMustBeGraterThanZero: return _Context.GetString(Resource.String.NumberOfGuestsMustBeGraterThanZero);
                case StringId.PrivilegesMissing: return _Context.GetString(Resource.String.PrivilegesMissing);
                case StringId.DiscountLowerThanZero: return _Context.GetString(Resource.String.DiscountLowerThanZero);
                case StringId.DiscountOverOneHundreth: return _Context.GetString(Resource.String.DiscountOverOneHundreth);
                case StringId.DiscountOverMaxValue: return _Context.GetString(Resource.String.DiscountOverMaxValue);
                case StringId.UnexpectedErrorApplyingDiscount: return _Context.GetString(Resource.String.UnexpectedErrorApplyingDiscount);
                case StringId.TableLockedError: return _Context.GetString(Resource.String.TableLockedError);
                case StringId.CannotSetItemPriceZero: return _Context.GetString(Resource.String.CannotSetItemPriceZero);
                // The two values are separate ids with separate resources. Nothing here derives
                // one from the other, so each needs its own translation.
                case StringId.TakeawayTrue: return _Context.GetString(Resource.String.TakeawayTrue);
                case StringId.TakeawayFalse: return _Context.GetString(Resource.String.TakeawayFalse);
                case StringId.PrinterOfflineOrOutOfPaper: return _Context.GetString(Resource.String.PrinterOfflineOrOutOfPaper);
                case StringId.PrinterOfflineOrOutOfPaperMessage: return _Context.GetString(Resource.String.PrinterOfflineOrOutOfPaperMessage);
                case StringId.PrinterOnlineError: return _Context.GetString(Resource.String.PrinterOnlineError);
                case StringId.PrinterOnlineErrorMessage: return _Context.GetString(Resource.String.PrinterOnlineErrorMessage);
                case StringId.PrinterReceiptJsonEmpty: return _Context.GetString(Resource.String.PrinterReceiptJsonEmpty);
                case StringId.PaymentProcessingPayment: return _Context.GetString(Resource.String.PaymentProcessingPayment);
                case StringId.PaymentUserCanceled: return _Context.GetString(Resource.String.PaymentUserCanceled);
                case StringId.PaymentRejectedMessage: return _Context.GetString(Resource.String.PaymentRejectedMessage);
                case StringId.PaymentNetworkErrorMessage: return _Context.GetString(Resource.String.PaymentNetworkErrorMessage);
                case StringId.PaymentTimeoutMessage: return _Context.GetString(Resource.String.PaymentTimeoutMessage);
                case StringId.PaymentInterruptedByCallerMessage: return _Context.GetString(Resource.String.PaymentInterruptedByCallerMessage);
                case StringId.SendLogsToSupport: return _Context.GetString(Resource.String.SendLogsToSupport);
                // Send is the last mapped id. Any StringId member after it that has no case, and
                // any integer cast to StringId outside the enum's members, falls through to
                // default.
                case StringId.Send: return _Context.GetString(Resource.String.Send);
                // An id with no case here shows the visible marker below instead of throwing. A
                // new StringId needs a matching case, or the marker will appear on screen.
                default:
                    // The marker is a fixed literal and is not localized. This branch never
                    // returns null, so callers always get a string to display, even for an
                    // unmapped id.
                    return "#label_not_found";
            }
        }
    }
}
