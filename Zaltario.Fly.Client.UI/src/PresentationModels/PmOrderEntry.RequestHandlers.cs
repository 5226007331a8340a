/*
 * Attaches success and error callbacks to server requests for the order-entry screen: each
 * ...Internal method receives a request object and assigns its OnLoaded and, in most cases, its
 * OnError delegates, without sending anything itself. Most success handlers rebuild local order
 * state from the response through ReloadPreviousOrders or ReloadPreviousFolioOrders, choosing
 * whether the current order is cleared, then report the outcome with a toast or an alert. Table
 * and folio variants mirror each other but differ in which reload they call and which error codes
 * they map. Receipt requests have their own failure dialog that marks the load as failed; most
 * other requests use a shared OnFailure handler. SplitReceiptJson turns a receipt payload into one
 * JSON string per receipt.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

using MobileFramework.UI.PresentationModels;

using Zaltario.Fly.Server.Interface.Responses;
using Zaltario.Fly.Server.Interface.Types;




namespace Zaltario.Fly.Client.UI.PresentationModels
{
    // Presentation model za prikaz osnovnih tableta za upravljanje porudžbinama.
    public partial class PmOrderEntry : PmAsyncLoaderAppBase
    {
        /// <summary>
        /// Callback signatures for dialog and screen requests. Most take no arguments; the
        /// discount, previous-item discount and unit-price variants carry the index or item to act
        /// on, and the sleep variant carries whether to sleep.
        /// </summary>
        public delegate void ShowAddGuestDialogRequestedHandler();
        public delegate void ShowbNumberOfGuestsDialogForPaymentRequestedHandler();
        public delegate void ShowbNumberOfGuestsDialogRequestedHandler();
        public delegate void ShowItemActionsRequestedHandler();
        public delegate void ShowOrderEntryActionsRequestedHandler();
        public delegate void ShowPreviousOrderActionsRequestedHandler();
        public delegate void ShowSelectVipGuestRequestedHandler();
        public delegate void ShowEditOrderItemDialogRequestedHandler();
        public delegate void ShowEditFolioRequestedHandler();
        public delegate void ShowBuyerIdentificationDialogRequestedHandler();
        public delegate void ShowSelectCancellationReasonRequestedHandler();
        public delegate void ShowAdvancedMenuRequestedHandler();
        public delegate void ShowDiscountDialogRequestedHandler(int? itemIndex);
        public delegate void ShowPreviousOrderItemDiscountDialogRequestedHandler(PmOrders.PmOrderGroup.PmPreviousOrder.PmPreviousOrderItem item);
        public delegate void ShowCustomQuantityDialogRequestedHandler();
        public delegate void ShowPaymentTypeDialogRequestedHandler();
        public delegate void ShowCombinedPaymentRequestedHandler();
        public delegate void ShowInternalCardPaymentRequestedHandler();
        public delegate void ShowCombinedWithInternalCardPaymentRequestedHandler();
        public delegate void ShowGroupingRequestedHandler();
        public delegate void ShowEditUnitPriceDialogRequestedHandler(PmOrders.PmCurrentOrder.PmItem item);
        public delegate void ShowSelectGangRequestHandler();
        public delegate void SleepScreenRequestedHandler(bool sleep);

        public enum OrderedItemsViewState
        {
            Hide,
            Show
        }

        public enum GuestType
        {
            All,
            VipGuest,
            Client,
            Represent
        }

        public enum InputModeType
        {
            OrderEntry,
            Resize
        }

        public enum EntryMode
                   : short
        {
            TableOrder,
            QuickOrder,
            FreeFolioOrder,
            ClientFolioOrder
        }

        /// <summary>
        /// Sets up handling for a table receipt response. Issued shows a toast and prints, and may
        /// then close; IssuedWithWarning and NotIssued show the server's text in an OK dialog whose
        /// button reloads the orders without closing. Any other status throws
        /// NotImplementedException from inside the success callback.
        /// </summary>
        private void IssueTableReceiptInternal(IssueReceiptRequest request, PaymentSpec paymentSpec, bool closeWhenFinished, Action failureAction)
        {
            bool OnSuccess(IssueReceiptResponse result)
            {
                bool finishedWithWarning;

                // Passing true makes CloseOnFinished skip Close, so the dialog paths always leave
                // the screen open on reloaded orders.
                void finish()
                {
                    CloseOnFinished(true);
                }

                switch (result.Status)
                {
                    case IssueReceiptResponse.IssuedStatus.Issued:
                        PmApplication.Default.Toast(ContextProxy.Context, PmStrings.Default[StringId.ReceiptIssued], shortDuration: true);
                        // A failed print counts as a warning, which keeps the screen open after
                        // the reload.
                        finishedWithWarning = !PrintOnZaltarioFly(result.ReceiptJson, true);
                        CloseOnFinished(finishedWithWarning);
                        break;
                    case IssueReceiptResponse.IssuedStatus.IssuedWithWarning:
                        PmApplication.Default.ShowOkDialog(ContextProxy.Context, result.Warning, PmStrings.Default[StringId.Ok], finish);
                        break;
                    case IssueReceiptResponse.IssuedStatus.NotIssued:
                        PmApplication.Default.ShowOkDialog(ContextProxy.Context, result.Error, PmStrings.Default[StringId.Ok], finish);
                        break;

                    default:
                        throw new NotImplementedException();
                }

                // The callback's result is false on every path that does not throw.
                return false;

                // Closes only when the caller asked to close or no orders remain, and then only if
                // there was no warning. Example: closeWhenFinished is false, two orders remain and
                // the print succeeds, so the orders reload and the screen stays. With zero
                // remaining orders the orders reload and then Close runs.
                void CloseOnFinished(bool finishedWithWarning)
                {
                    if (false
                        || closeWhenFinished
                        || !result.RemainingOrders.Any()
                    )
                    {
                        if (!finishedWithWarning)
                        {
                            // The remaining orders give the floor plan the table's amount.
                            ReloadPreviousOrders(result.RemainingOrders, clearCurrentOrder: true);
                            Close();

                            return;
                        }
                    }

                    // Reached whenever the screen stays open. The current order is cleared here as
                    // well, so every outcome leaves it empty.
                    ReloadPreviousOrders(result.RemainingOrders, clearCurrentOrder: true);
                }
            }

            // A communication error gets a localized prefix in front of the exception message.
            // LoadState becomes LoadError only after the user dismisses the dialog with OK.
            void OnFailure(bool isCommunicationError, Exception error)
            {
                PmApplication.Default.ShowOkDialog(
                    ContextProxy.Context,
                    isCommunicationError ? $"{PmStrings.Default[StringId.CommunicationError]}{error.Message}" : error.Message,
                    PmStrings.Default[StringId.Ok],
                    OnFailureOkClicked
                );

                void OnFailureOkClicked()
                {
                    LoadState = DataLoadState.LoadError;
                }
            }

            request.OnLoaded = result => OnSuccess(result);
            request.OnError = OnFailure;
        }

        /// <summary>
        /// Folio counterpart of the table receipt handling, with the same status branches and
        /// dialogs. Only the close-or-reload step differs.
        /// </summary>
        private void IssueFolioReceiptInternal(IssueFolioReceiptRequest request, PaymentSpec paymentSpec, bool closeWhenFinished, Action failureAction)
        {
            void OnSuccess(IssueFolioReceiptResponse result)
            {
                void finish()
                {
                    CloseOnFinished(true);
                }

                switch (result.Status)
                {
                    case IssueFolioReceiptResponse.IssuedStatus.Issued:
                        PmApplication.Default.Toast(ContextProxy.Context, PmStrings.Default[StringId.ReceiptIssued], shortDuration: true);
                        var printSuccess = PrintOnZaltarioFly(result.ReceiptJson, true);
                        CloseOnFinished(!printSuccess);
                        break;
                    case IssueFolioReceiptResponse.IssuedStatus.IssuedWithWarning:
                        PmApplication.Default.ShowOkDialog(ContextProxy.Context, result.Warning, PmStrings.Default[StringId.Ok], finish);
                        break;
                    case IssueFolioReceiptResponse.IssuedStatus.NotIssued:
                        PmApplication.Default.ShowOkDialog(ContextProxy.Context, result.Error, PmStrings.Default[StringId.Ok], finish);
                        break;
                    default:
                        throw new NotImplementedException();
                }

                // Unlike the table variant, the close path does not reload first. Example:
                // closeWhenFinished is true and the print succeeds, so only Close runs. When there
                // is a warning, the folio orders reload with the current order cleared and the
                // screen stays open.
                void CloseOnFinished(bool finishedWithWarning)
                {
                    if (false
                        || closeWhenFinished
                        || !result.RemainingOrders.Any()
                    )
                    {
                        if (!finishedWithWarning)
                        {
                            Close();

                            return;
                        }
                    }

                    ReloadPreviousFolioOrders(result.RemainingOrders, clearCurrentOrder: true);
                }
            }

            // Same dialog flow as the table receipt failure: an optional communication-error
            // prefix, then LoadError once the user presses OK.
            void OnFailure(bool isCommunicationError, Exception error)
            {
                PmApplication.Default.ShowOkDialog(
                    ContextProxy.Context,
                    isCommunicationError ? $"{PmStrings.Default[StringId.CommunicationError]}{error.Message}" : error.Message,
                    PmStrings.Default[StringId.Ok],
                    OnFailureOkClicked
                );

                void OnFailureOkClicked()
                {
                    LoadState = DataLoadState.LoadError;
                }
            }

            request.OnLoaded = OnSuccess;
            request.OnError = OnFailure;
        }

        /// <summary>
        /// Reloads the previous orders before reporting, so the list shows the server's state
        /// whether or not the cancellation succeeded. A refused cancellation shows the server's
        /// FailureReason in an alert instead of the toast.
        /// </summary>
        private void CancelItemInternal(CancelItemRequest request, long itemId, long tableId, int groupNumber, string cancellationReason, bool clearCurrentOrder)
        {
            request.OnLoaded = result =>
                {
                    ReloadPreviousOrders(result.PreviousOrders, clearCurrentOrder);

                    if (result.SuccessfulCancelation)
                    {
                        PmApplication.Default.Toast(ContextProxy.Context, PmStrings.Default[StringId.ItemCancelled], shortDuration: true);
                    }
                    else
                    {
                        PmApplication.Default.ShowAlert(ContextProxy.Context, PmStrings.Default[StringId.Error], result.FailureReason);
                    }
                };
            request.OnError = OnFailure;
        }

        /// <summary>
        /// Folio counterpart of item cancellation. It uses the same reload-then-report order but
        /// reloads folio orders.
        /// </summary>
        private void CancelFolioItemInternal(CancelFolioItemRequest request, long itemId, long folioId, string cancellationReason, bool clearCurrentOrder)
        {
            request.OnLoaded = result => {
                    ReloadPreviousFolioOrders(result.PreviousOrders, clearCurrentOrder);

                    if (result.SuccessfulCancelation)
                    {
                        PmApplication.Default.Toast(ContextProxy.Context, PmStrings.Default[StringId.ItemCancelled], true);
                    }
                    else
                    {
                        PmApplication.Default.ShowAlert(ContextProxy.Context, PmStrings.Default[StringId.Error], result.FailureReason);
                    }
                };
            request.OnError = OnFailure;
        }

        /// <summary>
        /// Same flow as item cancellation, except that success shows the order-cancelled text.
        /// </summary>
        private void CancelOrderInternal(CancelOrderRequest request, long itemId, long tableId, int groupNumber, string cancellationReason, bool clearCurrentOrder)
        {
            request.OnLoaded = result =>
                {
                    ReloadPreviousOrders(result.PreviousOrders, clearCurrentOrder);

                    if (result.SuccessfulCancelation)
                    {
                        PmApplication.Default.Toast(ContextProxy.Context, PmStrings.Default[StringId.OrderCancelled], shortDuration: true);
                    }
                    else
                    {
                        PmApplication.Default.ShowAlert(ContextProxy.Context, PmStrings.Default[StringId.Error], result.FailureReason);
                    }
                };
            request.OnError = OnFailure;
        }

        /// <summary>
        /// Folio counterpart of order cancellation. It reloads folio orders, then shows a toast or
        /// the failure reason.
        /// </summary>
        private void CancelFolioOrderInternal(CancelFolioOrderRequest request, long itemId, long folioId, string cancellationReason, bool clearCurrentOrder)
        {
            request.OnLoaded = result => {
                    ReloadPreviousFolioOrders(result.PreviousOrders, clearCurrentOrder);

                    if (result.SuccessfulCancelation)
                    {
                        PmApplication.Default.Toast(ContextProxy.Context, PmStrings.Default[StringId.OrderCancelled], true);
                    }
                    else
                    {
                        PmApplication.Default.ShowAlert(ContextProxy.Context, PmStrings.Default[StringId.Error], result.FailureReason);
                    }
                };
            request.OnError = OnFailure;
        }

        /// <summary>
        /// On success the current order is kept and the joined group becomes active.
        /// </summary>
        private void JoinOrderGroupsInternal(List<long> groupsToJoin, JoinOrderGroupsRequest request, long tableId)
        {
            request.OnLoaded = result =>
                {
                    ReloadPreviousOrders(result.PreviousOrders, clearCurrentOrder: false);
                    // The reload comes first, so the group number from the response is looked up
                    // among the groups just returned.
                    Orders.ActiveOrderGroup = Orders.GetOrderGroupWithNumber(result.NewGroup);

                    PmApplication.Default.Toast(ContextProxy.Context, PmStrings.Default[StringId.GroupsJoined], shortDuration: true);
                };
            request.OnError = OnFailure;
        }

        /// <summary>
        /// Shows a success or failure toast depending on the print result, then reloads with the
        /// current order cleared in both cases.
        /// </summary>
        private void PrintBalanceRequestInternal(TableBalanceRequest request, long tableId, int groupNumber)
        {
            request.OnLoaded = result =>
                {
                    if (result.Success)
                    {
                        PmApplication.Default.Toast(ContextProxy.Context, PmStrings.Default[StringId.PrintingSuccessful], shortDuration: true);
                    }
                    else
                    {
                        PmApplication.Default.Toast(ContextProxy.Context, PmStrings.Default[StringId.PrintingFailed], shortDuration: true);
                    }

                    ReloadPreviousOrders(result.PreviousOrders, clearCurrentOrder: true);
                };
            request.OnError = OnFailure;
        }

        /// <summary>
        /// Only success gets a toast. A failed fire is silent, but the orders still reload and the
        /// current order is still cleared.
        /// </summary>
        private void FireItemInternal(FireItemRequest request, long tableId, int groupNumber, long itemId)
        {
            request.OnLoaded = result =>
                {
                    if (result.Success)
                    {
                        PmApplication.Default.Toast(ContextProxy.Context, PmStrings.Default[StringId.ItemsFired], shortDuration: true);
                    }

                    ReloadPreviousOrders(result.PreviousOrders, clearCurrentOrder: true);
                };
            request.OnError = OnFailure;
        }

        /// <summary>
        /// Same handling as firing a single item, applied to the whole group.
        /// </summary>
        private void FireAllForGroupInternal(FireAllForGroupRequest request, long tableId, int groupNumber)
        {
            request.OnLoaded = result =>
                {
                    if (result.Success)
                    {
                        PmApplication.Default.Toast(ContextProxy.Context, PmStrings.Default[StringId.ItemsFired], shortDuration: true);
                    }

                    ReloadPreviousOrders(result.PreviousOrders, clearCurrentOrder: true);
                };
            request.OnError = OnFailure;
        }

        /// <summary>
        /// On success, applies the guest to the active order group and refreshes the dependent
        /// display data. Known error codes are turned into alerts.
        /// </summary>
        private void AddTableGuestInternal(AddTableGuestRequest request, long tableId, int orderGroupNumber, long guestId, GuestType guestType, double? discount)
        {
            request.OnLoaded = result =>
                {
                    // The numeric Error from the response is cast to the enum. Only no_error leads
                    // to any change in local state.
                    if ((AddTableGuestResponse.ErrorType)result.Error == AddTableGuestResponse.ErrorType.no_error)
                    {
                        // The guest is set first. The orders then reload without clearing the
                        // current order. After that, the buyer id from the response is copied in,
                        // and the items, guest name and discount flag are refreshed against the
                        // reloaded active group.
                        InternalSetActiveOrderGuest(guestId, guestType);
                        ReloadPreviousOrders(result.PreviousOrders, clearCurrentOrder: false);
                        Orders.ActiveOrderGroup.BuyerIdentification.BuyerIdentification = result.BuyerId;
                        Orders.CurrentOrder.RefreshItems();
                        Orders.ActiveOrderGroup.RefreshGuestName();
                        Orders.ActiveOrderGroup.RefreshHasDiscount();
                    }
                    else
                    {
                        switch ((AddTableGuestResponse.ErrorType)result.Error)
                        {
                            // An unknown error uses the discount-specific message text.
                            case AddTableGuestResponse.ErrorType.unknown_error:
                                PmApplication.Default.ShowAlert(
                                    ContextProxy.Context,
                                    PmStrings.Default[StringId.Error],
                                    PmStrings.Default[StringId.UnexpectedErrorApplyingDiscount]
                                );
                                break;

                            case AddTableGuestResponse.ErrorType.table_locked:
                                PmApplication.Default.ShowAlert(
                                    ContextProxy.Context,
                                    PmStrings.Default[StringId.Error],
                                    PmStrings.Default[StringId.TableLockedError]
                                );
                                break;

                            case AddTableGuestResponse.ErrorType.privileges_missing:
                                PmApplication.Default.ShowAlert(
                                    ContextProxy.Context,
                                    PmStrings.Default[StringId.Error],
                                    PmStrings.Default[StringId.PrivilegesMissing]
                                );
                                break;

                            // Codes without their own case are ignored: no alert appears and no
                            // reload happens.
                            default:
                                break;
                        }
                    }
                };
            request.OnError = OnFailure;
        }

        /// <summary>
        /// Discount on an item of a table order. Success reloads without clearing the current
        /// order, then refreshes the items, guest name and discount flag. Errors map to the same
        /// alerts as when adding a guest.
        /// </summary>
        private void SetDiscountInternal(SetDiscountRequest request, long tableId, int orderGroupNumber, long previousOrderItemId, decimal? discount)
        {
            request.OnLoaded = result =>
                {
                    if ((SetDiscountResponse.ErrorType)result.Error == SetDiscountResponse.ErrorType.no_error)
                    {
                        ReloadPreviousOrders(result.PreviousOrders, clearCurrentOrder: false);
                        Orders.CurrentOrder.RefreshItems();
                        Orders.ActiveOrderGroup.RefreshGuestName();
                        Orders.ActiveOrderGroup.RefreshHasDiscount();
                    }
                    else
                    {
                        switch ((SetDiscountResponse.ErrorType)result.Error)
                        {
                            case SetDiscountResponse.ErrorType.unknown_error:
                                PmApplication.Default.ShowAlert(
                                    ContextProxy.Context,
                                    PmStrings.Default[StringId.Error],
                                    PmStrings.Default[StringId.UnexpectedErrorApplyingDiscount]
                                );
                                break;

                            case SetDiscountResponse.ErrorType.table_locked:
                                PmApplication.Default.ShowAlert(
                                    ContextProxy.Context,
                                    PmStrings.Default[StringId.Error],
                                    PmStrings.Default[StringId.TableLockedError]
                                );
                                break;

                            case SetDiscountResponse.ErrorType.privileges_missing:
                                PmApplication.Default.ShowAlert(
                                    ContextProxy.Context,
                                    PmStrings.Default[StringId.Error],
                                    PmStrings.Default[StringId.PrivilegesMissing]
                                );
                                break;

                            default:
                                break;
                        }
                    }
                };
            request.OnError = OnFailure;
        }

        /// <summary>
        /// Folio item discount uses the folio error codes. Both not_allowed_operation and
        /// not_enough_privileges show the missing-privileges text, and system_error shows the
        /// unexpected-discount-error text. Unlisted codes do nothing.
        /// </summary>
        private void SetFolioItemDiscountInternal(SetFolioItemDiscountRequest request, long foliodId, int orderGroupNumber, long previousOrderItemId, decimal discount)
        {
            request.OnLoaded = result => {
                    if ((SetFolioDiscountResponse.ErrorType)result.Error == SetFolioDiscountResponse.ErrorType.no_error)
                    {
                        ReloadPreviousFolioOrders(result.PreviousOrders, clearCurrentOrder: false);
                        Orders.CurrentOrder.RefreshItems();
                        Orders.ActiveOrderGroup.RefreshGuestName();
                        Orders.ActiveOrderGroup.RefreshHasDiscount();
                    }
                    else
                    {
                        switch ((SetFolioDiscountResponse.ErrorType)result.Error)
                        {
                            case SetFolioDiscountResponse.ErrorType.system_error:
                                PmApplication.Default.ShowAlert(
                                    ContextProxy.Context,
                                    PmStrings.Default[StringId.Error],
                                    PmStrings.Default[StringId.UnexpectedErrorApplyingDiscount]
                                );
                                break;

                            case SetFolioDiscountResponse.ErrorType.not_allowed_operation:
                                PmApplication.Default.ShowAlert(
                                    ContextProxy.Context,
                                    PmStrings.Default[StringId.Error],
                                    PmStrings.Default[StringId.PrivilegesMissing]
                                );
                                break;

                            case SetFolioDiscountResponse.ErrorType.not_enough_privileges:
                                PmApplication.Default.ShowAlert(
                                    ContextProxy.Context,
                                    PmStrings.Default[StringId.Error],
                                    PmStrings.Default[StringId.PrivilegesMissing]
                                );
                                break;

                            default:
                                break;
                        }
                    }
                };
            request.OnError = OnFailure;
        }

        /// <summary>
        /// Group-level discount on a table order, using the same response type and error mapping as
        /// the item discount.
        /// </summary>
        private void SetTableDiscountInternal(SetDiscountRequest request, long tableId, int orderGroupNumber, double? discount)
        {
            request.OnLoaded = result =>
                {
                    if ((SetDiscountResponse.ErrorType)result.Error == SetDiscountResponse.ErrorType.no_error)
                    {
                        // Resets the active group's local discount to zero and clears its manual
                        // flag before the reload and refreshes. This means RefreshHasDiscount runs
                        // with the manual state already cleared.
                        Orders.ActiveOrderGroup.Discount = decimal.Zero;
                        Orders.ActiveOrderGroup.ManualySetDiscount = false;
                        ReloadPreviousOrders(result.PreviousOrders, clearCurrentOrder: false);
                        Orders.CurrentOrder.RefreshItems();
                        Orders.ActiveOrderGroup.RefreshGuestName();
                        Orders.ActiveOrderGroup.RefreshHasDiscount();
                    }
                    else
                    {
                        switch ((SetDiscountResponse.ErrorType)result.Error)
                        {
                            case SetDiscountResponse.ErrorType.unknown_error:
                                PmApplication.Default.ShowAlert(
                                    ContextProxy.Context,
                                    PmStrings.Default[StringId.Error],
                                    PmStrings.Default[StringId.UnexpectedErrorApplyingDiscount]
                                );
                                break;

                            case SetDiscountResponse.ErrorType.table_locked:
                                PmApplication.Default.ShowAlert(
                                    ContextProxy.Context,
                                    PmStrings.Default[StringId.Error],
                                    PmStrings.Default[StringId.TableLockedError]
                                );
                                break;

                            case SetDiscountResponse.ErrorType.privileges_missing:
                                PmApplication.Default.ShowAlert(
                                    ContextProxy.Context,
                                    PmStrings.Default[StringId.Error],
                                    PmStrings.Default[StringId.PrivilegesMissing]
                                );
                                break;

                            default:
                                break;
                        }
                    }
                };
            request.OnError = OnFailure;
        }

        /// <summary>
        /// Only reloads, clearing the current order; the response carries no status to report.
        /// </summary>
        private void UnlockTableInternal(TableUnlockRequest request, long tableId, int groupNumber)
        {
            request.OnLoaded = result =>
                {
                    ReloadPreviousOrders(result.PreviousOrders, clearCurrentOrder: true);
                };
            request.OnError = OnFailure;
        }

        /// <summary>
        /// Only a success callback is installed. It stamps the returned gang id on the current
        /// order's items that have no gang yet.
        /// </summary>
        private void GetNextGangInternal(GetNextGangRequest request, int gangOrder, long userId)
        {
            request.OnLoaded = result => Orders.CurrentOrder.AddGangToGanglessItems(result.GangId);
        }

        /// <summary>
        /// This is an iterator, so parsing happens on the first enumeration and the JsonDocument
        /// stays open until enumeration ends or the enumerator is disposed. An object root yields
        /// one string, and an array root yields one string per element, so [{...},{...}] yields
        /// two. Invalid JSON throws JsonException from Parse, and a root that is neither an object
        /// nor an array throws InvalidOperationException from EnumerateArray.
        /// </summary>
        private IEnumerable<string> SplitReceiptJson(string receiptJson)
        {
            using (var jsonDocument = JsonDocument.Parse(receiptJson))
            {
                if (jsonDocument.RootElement.ValueKind == JsonValueKind.Object)
                {
                    yield return JsonDocumentToJsonString(jsonDocument);
                }
                else
                {
                    foreach (var element in jsonDocument.RootElement.EnumerateArray())
                    {
                        yield return JsonElementToJsonString(element);
                    }
                }
            }
        }
    }
}
