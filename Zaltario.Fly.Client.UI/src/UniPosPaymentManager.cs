/*
 * Starts a payment through UniPosHelper on a background task, with the same cancellable dialog and
 * the same FinishAction flow as the PAX manager. A new GUID marks each payment. FinishPayment
 * turns an Android ActivityResult into a payment result by reading the response_code, status,
 * transaction_approved and status_text extras from its data. ProcessPayment must run before a
 * result arrives, because it installs the FinishAction that closes the dialog and shows success or
 * a Retry/Back prompt. UniPosResponseCallback decodes terminal sale responses into
 * UniPosPaymentManagerResponse objects for FinishPayment.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Com.Ellevia.Psecr.Config;
using Com.Ellevia.Psecr.Protocol;
using Com.Ellevia.Psconnector.Messages;
using Com.Ellevia.Psconnector.Messages.Request;
using Com.Ellevia.Psconnector.Messages.Response;
using Com.Ellevia.Psconnector.Pos;
using Com.X2dsoft.Uniposhelper;
using Zaltario.Fly.Client.ServerWrapper;
using Zaltario.Fly.Client.UI.PresentationModels;
using MobileFramework.UI;
using System;
using System.Net.Security;
using System.Threading.Tasks;
using Handler = Android.OS.Handler;

namespace Zaltario.Fly.Client.UI
{
    class UniPosPaymentManager : IPaymentManager
    {
        private UniPosResponseCallback _Callback;

        /// <summary>
        /// A new GUID for each payment, passed to StartPayment as the transaction id and cleared
        /// once a result has been mapped.
        /// </summary>
        public string ExpectedTransactionId { get; set; }

        public IPaymentManager.PaymentType RequestPaymentType { get; private set; }

        public Action<IPaymentManager.PaymentResult, string, TransactionSlipData> FinishAction { get; set; }

        public UniPosPaymentManager()
        {
        }

        public void FinishPayment(object result)
        {
            // Only an Instrumentation.ActivityResult is handled; any other argument, a
            // UniPosPaymentManagerResponse included, returns without calling FinishAction.
            if (!(result is Android.App.Instrumentation.ActivityResult activityResult))
                return;

            // A result that is not Ok, or that carries no data, returns here without reporting
            // anything and leaves ExpectedTransactionId set.
            if (activityResult.ResultData == null || activityResult.ResultCode != Result.Ok)
                return;

            IPaymentManager.PaymentResult resultType = IPaymentManager.PaymentResult.Rejected;
            string message;
            if (activityResult.ResultCode == Result.Ok)
            {
                if (activityResult.ResultData == null)
                {
                    resultType = IPaymentManager.PaymentResult.Rejected;
                    message = "Unexpected error, transaction rejected";
                }
                else
                {
                    string responseCode = activityResult.ResultData.GetStringExtra("response_code");
                    // A missing status extra reads as 3 and so maps to Rejected.
                    int status = activityResult.ResultData.GetIntExtra("status", 3);
                    bool transactionApproved = activityResult.ResultData.GetBooleanExtra("transaction_approved", false);
                    message = activityResult.ResultData.GetStringExtra("status_text");

                    // Status 0 gives Executed only when transaction_approved is true and Rejected
                    // otherwise, 1 gives InterruptedByUser, and 3 or any other value keeps the
                    // initial Rejected.
                    if (status == 0)
                    {
                        if (transactionApproved)
                        {
                            resultType = IPaymentManager.PaymentResult.Executed;
                        }
                        else
                        {
                            resultType = IPaymentManager.PaymentResult.Rejected;
                        }
                    }
                    else if (status == 1)
                    {
                        resultType = IPaymentManager.PaymentResult.InterruptedByUser;
                    }
                    else if (status == 3)
                    {
                        resultType = IPaymentManager.PaymentResult.Rejected;
                    }

                    // For example, status_text "Declined" with response_code "05" gives "Declined
                    // [Response code: 05]". A missing status_text leaves only the bracketed
                    // suffix.
                    message += $" [Response code: {responseCode}]";
                }
            }
            else
            {
                resultType = IPaymentManager.PaymentResult.Rejected;
                message = "Unexpected error, transaction rejected";
            }

            ExpectedTransactionId = null;

            FinishAction?.Invoke(resultType, message, null);
        }

        public void CancelPayment()
        {
            FinishAction?.Invoke(IPaymentManager.PaymentResult.InterruptedByUser, "User canceled", null);
        }

        public void ProcessPayment(
            IContextProxy contextProxy, string pin, double amount,
            IPaymentManager.PaymentType paymentType,
            Action successAction, Action retryAction)
        {
            var cancelDialog = PmApplication.Default.ShowOkDialog(
                contextProxy.Context,
                PmStrings.Default[StringId.PaymentProcessingPayment],
                PmStrings.Default[StringId.Cancel],
                () => CancelPayment());

            // The id is created before FinishAction and the background start, so StartPayment and
            // any result handled afterwards see the same value.
            ExpectedTransactionId = Guid.NewGuid().ToString();

            RequestPaymentType = paymentType;

            FinishAction = (result, message, slipData) =>
            {
                // FinishPayment can run off the UI thread, so closing the dialog and showing the
                // next one both go through the dispatcher.
                contextProxy.Dispatcher.Invoke(() =>
                {
                    PmApplication.Default.CancelAlertDialog(cancelDialog);
                });
                if (result == IPaymentManager.PaymentResult.Executed)
                {
                    contextProxy.Dispatcher.Invoke(() =>
                    {
                        successAction();
                    });
                }
                else
                {
                    string dialogMessage;

                    switch (result)
                    {
                        case IPaymentManager.PaymentResult.Rejected:
                            dialogMessage = PmStrings.Default[StringId.PaymentRejectedMessage];
                            break;
                        case IPaymentManager.PaymentResult.Timeout:
                            dialogMessage = PmStrings.Default[StringId.PaymentTimeoutMessage];
                            break;
                        case IPaymentManager.PaymentResult.NetworkError:
                            dialogMessage = PmStrings.Default[StringId.PaymentNetworkErrorMessage];
                            break;
                        case IPaymentManager.PaymentResult.InterruptedByUser:
                            dialogMessage = PmStrings.Default[StringId.PaymentInterruptedByCallerMessage];
                            break;

                        default:
                            // A result outside the four handled values throws from inside
                            // FinishAction to the caller of FinishPayment or CancelPayment.
                            throw new Exception($"Unknown result: {result}, message: {message}");
                    }

                    contextProxy.Dispatcher.Invoke(() =>
                    {
                        PmApplication.Default.ShowOkCancelDialog(
                            contextProxy.Context,
                            dialogMessage,
                            PmStrings.Default[StringId.Retry],
                            PmStrings.Default[StringId.Back],
                            retryAction,
                            null);
                    });
                }
            };

            Task.Run(
                () =>
                {
                    try
                    {
                        // Amount is passed as the raw double in CurrencyHelper.Rsd together with
                        // the entered pin and the current ExpectedTransactionId.
                        UniPosHelper.StartPayment((Context)contextProxy.Context, amount, CurrencyHelper.Rsd, ExpectedTransactionId, false, 0d,
                            pin, "<password>", true, true, true, true, true, true, 4, false);
                    }
                    catch (Exception e)
                    {
                        // Exceptions from starting the payment are logged with their stack trace
                        // and are not rethrown.
                        Logger.LogString("UNIPOS PAYMENT PROCESSING ERROR " + e.StackTrace);
                    }
                });
        }
    }

    /// <summary>
    /// Same shape as the PAX response: the code, message, receipt data and result flag of one sale
    /// answer.
    /// </summary>
    public class UniPosPaymentManagerResponse
    {
        public UniPosPaymentManagerResponse(string responseCode, string responseMessage, string responseData, bool result)
        {
            ResponseCode = responseCode;
            ResponseMessage = responseMessage;
            ResponseData = responseData;
            Result = result;
        }

        public string ResponseCode { get; }
        public string ResponseMessage { get; set; }
        public string ResponseData { get; }
        public bool Result { get; }
    }

    class UniPosResponseCallback : Java.Lang.Object, IResponseCallback
    {
        private readonly UniPosPaymentManager _UniPosPaymentManager;

        public UniPosResponseCallback(UniPosPaymentManager uniPosPaymentManager)
        {
            _UniPosPaymentManager = uniPosPaymentManager;
        }

        public void OnComplete(Com.Ellevia.Psecr.Tlv.TLVContainer response)
        {
            var msgRsp = Com.Ellevia.Psconnector.Messages.MessageRspDecoder.Decode(response);
            // Only sale responses are passed on; every other decoded message is dropped.
            if (msgRsp is SaleRsp saleRsp)
            {
                var ppmResponse = new UniPosPaymentManagerResponse(saleRsp.RspCode, saleRsp.Message, saleRsp.Receipt, saleRsp.Result);
                _UniPosPaymentManager.FinishPayment(ppmResponse);
            }
        }

        /// <summary>
        /// Internal errors and timer updates are ignored, so only OnComplete calls into the
        /// manager.
        /// </summary>
        public void OnInternalError(ResultType resultType, string message)
        {
            return;
        }

        public void OnTimerUpdate(int timeout)
        {
            return;
        }
    }
}
