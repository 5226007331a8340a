/*
 * Runs a card sale on a payment terminal through the connector library. ProcessPayment shows a
 * cancellable processing dialog and installs a FinishAction that closes it and then either runs
 * the success action or offers Retry/Back. It then starts the sale on a background task with a
 * freshly opened connector. The terminal's answer reaches PaxResponseCallback.OnComplete, which
 * decodes a sale response and passes it to FinishPayment. FinishPayment maps code "00" to Executed
 * and any other code to Rejected. ProcessPayment has to run first, because FinishAction and
 * RequestPaymentType are only set there; before that, FinishPayment and CancelPayment report to
 * nobody.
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
using Zaltario.Fly.Client.UI.PresentationModels;
using MobileFramework.UI;
using System;
using System.Net.Security;
using System.Threading.Tasks;
using Handler = Android.OS.Handler;

namespace Zaltario.Fly.Client.UI
{
    class PaxPaymentManager : IPaymentManager
    {
        /// <summary>
        /// These four objects are rebuilt on every ProcessPayment and kept in fields, so the next
        /// payment can close a connector that an earlier sale left open.
        /// </summary>
        private PSECRConfig _Config;
        private PSECRConnector _Connector;
        private PosModule _PosModule;
        private PaxResponseCallback _Callback;

        /// <summary>
        /// Set to the UTC tick count when a sale starts and sent as that sale's reference;
        /// FinishPayment only uses it in rejection messages.
        /// </summary>
        public long ExpectedCRN { get; set; }

        public IPaymentManager.PaymentType RequestPaymentType { get; private set; }

        public Action<IPaymentManager.PaymentResult, string, TransactionSlipData> FinishAction { get; set; }

        public PaxPaymentManager()
        {
        }

        public void FinishPayment(object response)
        {
            if (response == null)
            {
                throw new ArgumentNullException(nameof(response));
            }

            // Anything other than a PaxPaymentManagerResponse throws InvalidCastException here.
            PaxPaymentManagerResponse paxPaymentManagerResponse = (PaxPaymentManagerResponse)response;

            string message = paxPaymentManagerResponse.ResponseMessage;
            IPaymentManager.PaymentResult result;

            // Both branches map the same way and differ only in the "POS" or "IPS" label of the
            // rejection message. For example, code "05" with message "Declined" for reference 42
            // gives Rejected and "Unexpected POS response code: 05, and message Declined, for
            // id=42".
            if (RequestPaymentType == IPaymentManager.PaymentType.POS)
            {
                if (paxPaymentManagerResponse.ResponseCode == "00")
                {
                    result = IPaymentManager.PaymentResult.Executed;
                }
                else
                {
                    result = IPaymentManager.PaymentResult.Rejected;
                    message = $"Unexpected POS response code: {paxPaymentManagerResponse.ResponseCode}, and message {message}, for id={ExpectedCRN}";
                }
            }
            else
            {
                if (paxPaymentManagerResponse.ResponseCode == "00")
                {
                    result = IPaymentManager.PaymentResult.Executed;
                }
                else
                {
                    result = IPaymentManager.PaymentResult.Rejected;
                    message = $"Unexpected IPS response code: {paxPaymentManagerResponse.ResponseCode}, and message {message}, for id={ExpectedCRN}";
                }
            }

            FinishAction?.Invoke(result, message, null);
        }

        public void CancelPayment()
        {
            // Called both from the dialog's Cancel button and when a sale fails to start, so
            // either case reaches the user as InterruptedByUser with a Retry offer.
            FinishAction?.Invoke(IPaymentManager.PaymentResult.InterruptedByUser, "User canceled", null);
        }

        public void ProcessPayment(
            IContextProxy contextProxy, string pin, double amount, IPaymentManager.PaymentType paymentType,
            Action successAction, Action retryAction)
        {
            // The dialog is shown before the background work starts so the user can cancel at
            // once; FinishAction closes it for every result.
            var cancelDialog = PmApplication.Default.ShowOkDialog(
               contextProxy.Context,
               PmStrings.Default[StringId.PaymentProcessingPayment],
               PmStrings.Default[StringId.Cancel], () =>
               {
                   CancelPayment();
               });

            RequestPaymentType = paymentType;

            FinishAction = (result, message, slipData) =>
            {
                // FinishAction can run on the background task (through CancelPayment) or on the
                // terminal callback, so all UI work goes through the dispatcher.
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
                            // FinishAction, back to whoever called FinishPayment or CancelPayment.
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

            Task.Run
            (
                () =>
                {
                    // The connector is closed before the fields are overwritten, because replacing
                    // _Connector would drop the only reference to the open one.
                    if (_Connector != null && _Connector.IsConnected)
                    {
                        _Connector.Close();
                    }

                    _Config = new PSECRConfig((Context)contextProxy.Context, "com.sonoma.cornerstone.ecr.LAUNCH", "com.sonoma.cornerstone");
                    _Connector = new PSECRConnector(_Config);
                    _PosModule = new PosModule(_Connector);
                    // The callback holds this manager, so the answer to this sale comes back into
                    // FinishPayment on this instance.
                    _Callback = new PaxResponseCallback(this);

                    _Connector.Open();

                    try
                    {

                        long paxCrn = DateTime.UtcNow.Ticks;
                        ExpectedCRN = paxCrn;
                        // Amount is sent in hundredths: 12.345 becomes 1234 after truncation, with
                        // no rounding up; through decimal, so 4.35 stays 435.
                        long amo = (int)Math.Truncate((decimal)amount * 100);

                        // The sale request is encoded from the amount in hundredths and the
                        // reference from ExpectedCRN.
                        var saleReq = new Sale(amo, paxCrn, 941).Encode();
                        var startResult = _PosModule.Start(saleReq, _Callback);

                        // If the terminal refuses the start, no answer will come through the
                        // callback, so the connector is closed here and the user is told the
                        // payment was interrupted.
                        if (startResult != ResultType.NoError)
                        {
                            _Connector.Close();
                            CancelPayment();
                        }
                    }
                    catch
                    {
                        // The terminal answers through the callback after Start has returned, so a
                        // started sale keeps the connector open (the next payment closes it). Errors
                        // while closing are swallowed so they cannot replace an exception from the
                        // sale start.
                        try
                        {
                            _Connector.Close();
                        }
                        catch
                        {

                        }
                        // The bare throw keeps the original exception and its stack trace once the
                        // close attempt is done.
                        throw;
                    }
                }
            );
        }
    }

    /// <summary>
    /// Holds the decoded sale answer; FinishPayment reads only ResponseCode and ResponseMessage.
    /// </summary>
    class PaxPaymentManagerResponse
    {
        public PaxPaymentManagerResponse(string responseCode, string responseMessage, string responseData, bool result)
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

    class PaxResponseCallback : Java.Lang.Object, IResponseCallback
    {
        private readonly PaxPaymentManager _PaxPaymentManager;

        public PaxResponseCallback(PaxPaymentManager paxPaymentManager)
        {
            _PaxPaymentManager = paxPaymentManager;
        }

        public void OnComplete(Com.Ellevia.Psecr.Tlv.TLVContainer response)
        {
            var msgRsp = Com.Ellevia.Psconnector.Messages.MessageRspDecoder.Decode(response);
            // Decoded messages that are not sale responses are dropped, and FinishPayment is not
            // called for them.
            if (msgRsp is SaleRsp saleRsp)
            {
                var ppmResponse = new PaxPaymentManagerResponse(saleRsp.RspCode, saleRsp.Message, saleRsp.Receipt, saleRsp.Result);
                _PaxPaymentManager.FinishPayment(ppmResponse);
            }
        }

        /// <summary>
        /// Internal errors and timer updates are ignored, so only OnComplete reaches the manager.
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

    /// <summary>
    /// Receipt fields for one transaction; every FinishAction call in these managers passes null
    /// for it.
    /// </summary>
    public class TransactionSlipData
    {
        public string Aid { get; set; }
        public string ApplicationLabel { get; set; }
        public double Amount { get; set; }
        public string AuthorizationCode { get; set; }
        public string CardNumber { get; set; }
        public DateTime DateTime { get; set; }
        public string MerchantId { get; set; }
        public string MerchantName { get; set; }
        public string OperationName { get; set; }
        public string ResponseCode { get; set; }
        public string StatusMessage { get; set; }
        public string TerminalId { get; set; }
        public string Rrn { get; set; }
        public TransactionSlipStatus Status { get; set; }
    }
}
