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

        static string TAG = typeof(StringsView).Name;

        private static StringsView _Default;
        /// <summary>
        /// Throws rather than returning null, so any string request made before Initialize fails
        /// loudly.
        /// </summary>
        public static StringsView Default
        {
            get
            {
                // Not thread-safe. Initialize is expected to run once, early, before any other
                // code reads Default.
                if (_Default == null)
                {
                    throw new System.Exception("StringProviderView not initialized. Call Initialize() first.");
                }

                return _Default;
            }
        }

        /// <summary>
        /// Initializes the StringProviderView, creates a singleton and registers ResolveString events
        /// </summary>
        public static void Initialize(Context context)
        {
            PmLogger.Default.Log(TAG, "Initialize");
            // A second call throws. Without this guard a second instance would also subscribe to
            // ResolveStringRequested, and the handler that answers would be the last one attached.
            if (_Default != null)
            {
                throw new System.Exception("StringProviderView already initialized");
            }

            _Default = new StringsView(context);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Zaltario.Fly.Client.AndroidGui.Views.StringsView"/> class
        /// and registers ResolveString events
        /// </summary>
        public StringsView(Context context)
        {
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
                case StringId.Yes: return _Context.GetString(Resource.String.Yes);
                case StringId.No: return _Context.GetString(Resource.String.No);
                case StringId.Ok: return _Context.GetString(Resource.String.Ok);
                case StringId.AccountConnected: return _Context.GetString(Resource.String.AccountConnected);
                case StringId.Version: return _Context.GetString(Resource.String.Version);
                case StringId.IsTrainingMode: return _Context.GetString(Resource.String.IsTrainingMode);
                case StringId.GlobalPreferences: return _Context.GetString(Resource.String.GlobalPreferences);
                case StringId.GlobalPreferencesDescription: return _Context.GetString(Resource.String.GlobalPreferencesDescription);
                case StringId.PersonalPreferences: return _Context.GetString(Resource.String.PersonalPreferences);
                case StringId.PersonalPreferencesDescription: return _Context.GetString(Resource.String.PersonalPreferencesDescription);
                case StringId.MainMenu: return _Context.GetString(Resource.String.MainMenu);
                case StringId.SelectAccountType: return _Context.GetString(Resource.String.SelectAccountType);
                case StringId.WrongUserNameOrPassword: return _Context.GetString(Resource.String.WrongUserNameOrPassword);
                case StringId.IsWorkTimeStarted: return _Context.GetString(Resource.String.IsWorkTimeStarted);
                case StringId.FlyAccountType: return _Context.GetString(Resource.String.FlyAccountType);
                case StringId.ExposeAccountType: return _Context.GetString(Resource.String.ExposeAccountType);
                case StringId.RemainingOrders: return _Context.GetString(Resource.String.RemainingOrders);
                case StringId.MessageDeliveryError: return _Context.GetString(Resource.String.MessageDeliveryError);
                case StringId.PairingParameterNotFound: return _Context.GetString(Resource.String.PairingParameterNotFound);
                case StringId.UserId: return _Context.GetString(Resource.String.UserId);
                // The enum spelling and the resource spelling differ here, as they do for
                // Capture/TakePhoto and PrinterNotReady/PrinterIsNotReady. Keep these pairs as
                // they are when adding or renaming entries.
                case StringId.Username: return _Context.GetString(Resource.String.UserName);
                case StringId.PrintTest: return _Context.GetString(Resource.String.PrintTest);
                case StringId.TournuDeZaltario: return _Context.GetString(Resource.String.TournuDeZaltario);
                case StringId.NewWorkOrder: return _Context.GetString(Resource.String.NewWorkOrder);
                case StringId.WorkOrderReceivedWithErrors: return _Context.GetString(Resource.String.WorkOrderReceivedWithErrors);
                case StringId.ExtraOverdueOrder: return _Context.GetString(Resource.String.ExtraOverdueOrder);
                case StringId.TableIsReady: return _Context.GetString(Resource.String.TableIsReady);
                case StringId.PrintGo: return _Context.GetString(Resource.String.PrintGo);
                case StringId.PrintGr: return _Context.GetString(Resource.String.PrintGr);
                case StringId.Capture: return _Context.GetString(Resource.String.TakePhoto);
                case StringId.InquiryTable: return _Context.GetString(Resource.String.InquiryTable);
                case StringId.InquiryReceived: return _Context.GetString(Resource.String.InquiryReceived);
                case StringId.InquiryReplyReceived: return _Context.GetString(Resource.String.InquiryReplyReceived);
                case StringId.TableRequestReceived: return _Context.GetString(Resource.String.TableRequestReceived);
                case StringId.TableRequestReplyReceived: return _Context.GetString(Resource.String.TableRequestReplyReceived);
                case StringId.ExtraOrSetAsideOrder: return _Context.GetString(Resource.String.ExtraOrSetAsideOrder);
                case StringId.TableIsCleaned: return _Context.GetString(Resource.String.TableIsCleaned);
                case StringId.TableIsCleanedAlarmOn: return _Context.GetString(Resource.String.TableIsCleanedAlarmOn);
                case StringId.CullWorkOrders: return _Context.GetString(Resource.String.CullWorkOrders);
                case StringId.NoServerAvailable: return _Context.GetString(Resource.String.NoServerAvailable);
                case StringId.ShowRootResponseMessage: return _Context.GetString(Resource.String.ShowRootResponseMessage);
                case StringId.ShowRootResponseError: return _Context.GetString(Resource.String.ShowRootResponseError);
                case StringId.CdnShadowedAlarm: return _Context.GetString(Resource.String.CdnShadowedAlarm);
                case StringId.CdnNeedsAttentionAlarm: return _Context.GetString(Resource.String.CdnNeedsAttentionAlarm);
                case StringId.NoWorkOrdersReceivedAlarm: return _Context.GetString(Resource.String.NoWorkOrdersReceivedAlarm);
                case StringId.Message: return _Context.GetString(Resource.String.Message);
                case StringId.IntegratedTestBegin: return _Context.GetString(Resource.String.IntegratedTestBegin);
                case StringId.ClearDatabase: return _Context.GetString(Resource.String.ClearDatabase);
                case StringId.ExitTraining: return _Context.GetString(Resource.String.ExitTraining);
                case StringId.SimulateErrorDown: return _Context.GetString(Resource.String.SimulateErrorDown);
                case StringId.Error: return _Context.GetString(Resource.String.Error);
                case StringId.AlreadyPaired: return _Context.GetString(Resource.String.AlreadyPaired);
                case StringId.PrinterNotReady: return _Context.GetString(Resource.String.PrinterIsNotReady);
                case StringId.TitlePrintBill: return _Context.GetString(Resource.String.TitlePrintBill);
                case StringId.TitleEmailBill: return _Context.GetString(Resource.String.TitleEmailBill);
                case StringId.TitlePrintTicket: return _Context.GetString(Resource.String.TitlePrintTicket);
                case StringId.Shared: return _Context.GetString(Resource.String.Shared);
                case StringId.Separate: return _Context.GetString(Resource.String.Separate);
                case StringId.Tickets: return _Context.GetString(Resource.String.Tickets);
                case StringId.TableRequest: return _Context.GetString(Resource.String.TableRequest);
                case StringId.RequestingTable: return _Context.GetString(Resource.String.RequestingTable);
                case StringId.ChangePassword: return _Context.GetString(Resource.String.ChangePassword);
                case StringId.EnterCurrentPassword: return _Context.GetString(Resource.String.EnterCurrentPassword);
                case StringId.EnterNewPassword: return _Context.GetString(Resource.String.EnterNewPassword);
                case StringId.RepeatNewPassword: return _Context.GetString(Resource.String.RepeatNewPassword);
                case StringId.WrongRepeatedPassword: return _Context.GetString(Resource.String.WrongRepeatedPassword);
                case StringId.EmailBill: return _Context.GetString(Resource.String.EmailBill);
                case StringId.Kitchen: return _Context.GetString(Resource.String.Kitchen);
                case StringId.n_Table: return _Context.GetString(Resource.String.n_Table);
                case StringId.t_Table: return _Context.GetString(Resource.String.t_Table);
                case StringId.Shadow_Mode: return _Context.GetString(Resource.String.Shadow_Mode);
                case StringId.Reconnect: return _Context.GetString(Resource.String.Reconnect);
                case StringId.InquiryRequestReceivedAlarm: return _Context.GetString(Resource.String.InquiryRequestReceivedAlarm);
                case StringId.RequestTableReceivedAlarm: return _Context.GetString(Resource.String.RequestTableReceivedAlarm);
                case StringId.ErrorSendingTableRequest: return _Context.GetString(Resource.String.ErrorSendingTableRequest);
                case StringId.UnknownUserName: return _Context.GetString(Resource.String.UnknownUserName);
                case StringId.InvalidPasscode: return _Context.GetString(Resource.String.InvalidPasscode);
                case StringId.InvalidPhoneNumber: return _Context.GetString(Resource.String.InvalidPhoneNumber);
                case StringId.Show: return _Context.GetString(Resource.String.Show);
                case StringId.ChangeUser: return _Context.GetString(Resource.String.ChangeUser);
                case StringId.Username_not_valid: return _Context.GetString(Resource.String.Username_not_valid);
                case StringId.CurrentPassword_not_valid: return _Context.GetString(Resource.String.CurrentPassword_not_valid);
                case StringId.NewPassword_not_valid: return _Context.GetString(Resource.String.NewPassword_not_valid);
                case StringId.NameAlreadyUsed: return _Context.GetString(Resource.String.NameAlreadyUsed);
                case StringId.OrderType: return _Context.GetString(Resource.String.OrderType);
                case StringId.OrderTypeDelivery:    return _Context.GetString(Resource.String.OrderTypeDelivery);
                case StringId.OrderTypePickup: return _Context.GetString(Resource.String.OrderTypePickup);
                case StringId.OrderTypeDineIn: return _Context.GetString(Resource.String.OrderTypeDineIn);
                case StringId.ManualOrderAlertSubject: return _Context.GetString(Resource.String.ManualOrderAlertSubject);
                case StringId.ManualOrderAlertSubjectWithCode: return _Context.GetString(Resource.String.ManualOrderAlertSubjectWithCode);
                case StringId.ManualOrderAlertHeaderDineIn: return _Context.GetString(Resource.String.ManualOrderAlertHeaderDineIn);
                case StringId.ManualOrderAlertHeaderDelivery: return _Context.GetString(Resource.String.ManualOrderAlertHeaderDelivery);
                case StringId.ManualOrderAlertHeaderPickup: return _Context.GetString(Resource.String.ManualOrderAlertHeaderPickup);
                case StringId.Table: return _Context.GetString(Resource.String.Table);
                case StringId.Room: return _Context.GetString(Resource.String.Room);
                case StringId.Feed: return _Context.GetString(Resource.String.Feed);
                case StringId.Department: return _Context.GetString(Resource.String.Department);
                case StringId.Seat: return _Context.GetString(Resource.String.Seat);
                case StringId.Area: return _Context.GetString(Resource.String.Area);
                // An id with no case here shows the visible marker below instead of throwing. A
                // new StringId needs a matching case, or the marker will appear on screen.
                default:
                    return "#label_not_found";
            }
        }
    }
}
