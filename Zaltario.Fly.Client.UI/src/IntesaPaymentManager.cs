/*
 * Runs a card (POS) or IPS payment through an external Android payment app and turns its reply
 * into a result for the caller. ProcessPayment shows a cancellable processing dialog, stores a
 * fresh transaction id and the payment type, installs FinishAction, serializes a request and
 * launches the payment app. When the activity result comes back, FinishPayment parses the reply
 * JSON and maps its response code to a PaymentResult, using the code table for the stored payment
 * type. It then builds and saves a slip from any receipt, clears the id and calls FinishAction.
 * CancelPayment calls FinishAction directly, reporting an interruption by the user.
 */
using ActivityResult = Android.App.Instrumentation.ActivityResult;
using Zaltario.Fly.Client.ServerWrapper.Cache;
using Zaltario.Fly.Client.UI.Manager;
using Zaltario.Fly.Client.UI.PresentationModels;
using MobileFramework.UI;
using System;
using System.Globalization;

namespace Zaltario.Fly.Client.UI
{
    internal class IntesaPaymentManager : IPaymentManager
    {
        public string PaymentAppPackageName { get; set; } = "com.payten.supercase";

        /// <summary>
        /// A new GUID is set on each ProcessPayment call and sent as MerchantUniqueID. It is
        /// cleared when a payment finishes or is cancelled. FinishPayment uses it only inside
        /// diagnostic messages and never compares it with the reply.
        /// </summary>
        public string ExpectedTransactionId { get; set; }
        /// <summary>
        /// Set by ProcessPayment. FinishPayment reads it to pick which response-code table applies,
        /// so it must still hold the type of the payment being answered.
        /// </summary>
        public IPaymentManager.PaymentType RequestPaymentType { get; private set; }
        /// <summary>
        /// Replaced on every ProcessPayment call. The closure owns the processing dialog and the
        /// caller's success and retry actions.
        /// </summary>
        public Action<IPaymentManager.PaymentResult, string, TransactionSlipData> FinishAction { get; set; }

        /// <summary>
        /// Returns without calling FinishAction when the result is not an Ok ActivityResult with
        /// data, so the processing dialog is not closed from here in that case.
        /// </summary>
        public void FinishPayment(object result)
        {
            if (!(result is ActivityResult ar) || ar.ResultData == null || ar.ResultCode != Android.App.Result.Ok)
                return;

            // A missing or empty reply, or JSON that deserializes to null, throws. The reply must
            // also contain response.status, which is read next without a null check.
            var responseJson = ar.ResultData.GetStringExtra("RESPONSE_JSON_STRING");
            if (string.IsNullOrEmpty(responseJson))
                throw new ArgumentNullException(nameof(responseJson));

            var response = IntesaSoftPosApi.Deserialize<IntesaSoftPosResponse>(responseJson);
            if (response == null)
                throw new ArgumentNullException(nameof(response));

            var pmResponse = new IntesaPaymentManagerResponse(
                response.Response.Status.Code,
                response.Response.Status.Message,
                response.Response.Status.ReceiptData);

            var message = pmResponse.ResponseMessage;

            IPaymentManager.PaymentResult status;
            // POS maps "05" to an interruption by the user, while IPS maps "05" to a rejection.
            // Any unlisted code becomes Rejected, with the code and transaction id folded into the
            // message.
            if (RequestPaymentType == IPaymentManager.PaymentType.POS)
            {
                if (pmResponse.ResponseCode == "00") // Executed
                    status = IPaymentManager.PaymentResult.Executed;
                else if (pmResponse.ResponseCode == "05") // Canceled
                    status = IPaymentManager.PaymentResult.InterruptedByUser;
                else if (pmResponse.ResponseCode == "*") // Rejected
                    status = IPaymentManager.PaymentResult.Rejected;
                else
                {
                    status = IPaymentManager.PaymentResult.Rejected;
                    message = $"Unexpected POS response code: {pmResponse.ResponseCode}, and message {message}, for id={ExpectedTransactionId}";
                }
            }
            else
            {
                if (pmResponse.ResponseCode == "00") // Executed
                    status = IPaymentManager.PaymentResult.Executed;
                else if (pmResponse.ResponseCode == "05") // Rejected
                    status = IPaymentManager.PaymentResult.Rejected;
                else if (pmResponse.ResponseCode == "82") // Timeout
                    status = IPaymentManager.PaymentResult.Timeout;
                else if(pmResponse.ResponseCode == "networkError")
                    status = IPaymentManager.PaymentResult.NetworkError;
                else
                {
                    status = IPaymentManager.PaymentResult.Rejected;
                    message = $"Unexpected IPS response code: {pmResponse.ResponseCode}, and message {message}, for id={ExpectedTransactionId}";
                }
            }

            // The receipt arrives as a JSON string nested inside status.receiptData, so it is
            // deserialized a second time. It is parsed whatever the status is, so a receipt
            // attached to a rejection is stored too.
            var receiptData = !string.IsNullOrEmpty(pmResponse.ResponseData) ? IntesaSoftPosApi.Deserialize<IntesaSoftPosReceiptData>(pmResponse.ResponseData) : null;

            var slip = CreateTransactionSlipData(receiptData);


            // Add to local database
            if (slip != null)
            {
                var s = PersistenceMapper.Map(slip);

                PmDatabase.Default.Db.AddSoftPosTransactionData(s);
            }

            // Cleared before the callback runs, so a ProcessPayment started from the callback
            // keeps its own new id.
            ExpectedTransactionId = null;

            // Finish callback and process payment
            FinishAction?.Invoke(status, message, slip);
        }

        /// <summary>
        /// Amount is parsed with the invariant culture, so "12.34" gives 12.34. DateTime.Parse uses
        /// the current culture. A Status of "A" means Approved, and every other value means
        /// Reversed.
        /// </summary>
        private TransactionSlipData CreateTransactionSlipData(IntesaSoftPosReceiptData receiptData)
        {
            if (receiptData == null)
                return null;

            return new TransactionSlipData
            {
                Aid = receiptData.Aid,
                Amount = double.Parse(receiptData.Amount, CultureInfo.InvariantCulture),
                ApplicationLabel = receiptData.ApplicationLabel,
                AuthorizationCode = receiptData.AuthorizationCode,
                CardNumber = receiptData.CardNumber,
                DateTime = DateTime.Parse(receiptData.DateTime),
                MerchantId = receiptData.MerchantId,
                MerchantName = receiptData.MerchantName,
                OperationName = receiptData.OperationName,
                ResponseCode = receiptData.Response,
                StatusMessage = receiptData.Message,
                Rrn = receiptData.Rrn,
                Status = receiptData.Status == "A" ? TransactionSlipStatus.Approved : TransactionSlipStatus.Reversed,
                TerminalId = receiptData.TerminalId,
            };
        }

        /// <summary>
        /// Wired to the processing dialog's button. It does nothing if no ProcessPayment has set
        /// FinishAction yet.
        /// </summary>
        public void CancelPayment()
        {
            ExpectedTransactionId = null;
            FinishAction?.Invoke(IPaymentManager.PaymentResult.InterruptedByUser, "User canceled", null);
        }

        /// <summary>
        /// The order matters here: FinishAction must capture cancelDialog before the app is
        /// launched, because both FinishPayment and CancelPayment go through it.
        /// </summary>
        public void ProcessPayment(IContextProxy contextProxy, string pin, double amount, IPaymentManager.PaymentType paymentType, Action successAction, Action retryAction)
        {
            var cancelDialog = PmApplication.Default.ShowOkDialog(contextProxy.Context, PmStrings.Default[StringId.PaymentProcessingPayment], PmStrings.Default[StringId.Cancel], () => CancelPayment());

            ExpectedTransactionId = Guid.NewGuid().ToString();
            RequestPaymentType = paymentType;

            FinishAction = (result, message, slipData) =>
            {
                PmApplication.Default.CancelAlertDialog(cancelDialog);

                // On success, the merchant copy is printed, then a pause, then the customer copy,
                // and only after that is successAction called.
                if (result == IPaymentManager.PaymentResult.Executed)
                {
                    TransactionSlipPrinter.PrintTransactionSlip(slipData, TransactionSlipPurpose.Merchant);
                    TransactionSlipPrinter.PrintDelay(4000);
                    TransactionSlipPrinter.PrintTransactionSlip(slipData, TransactionSlipPurpose.Customer);

                    successAction();
                    return;
                }
                else
                {
                    string errorMessage;

                    // Any result without a message here throws. Retry calls retryAction, and Back
                    // passes null, so it only closes the dialog.
                    switch (result)
                    {
                        case IPaymentManager.PaymentResult.Rejected:
                            errorMessage = PmStrings.Default[StringId.PaymentRejectedMessage];
                            break;
                        case IPaymentManager.PaymentResult.Timeout:
                            errorMessage = PmStrings.Default[StringId.PaymentTimeoutMessage];
                            break;
                        case IPaymentManager.PaymentResult.NetworkError:
                            errorMessage = PmStrings.Default[StringId.PaymentNetworkErrorMessage];
                            break;
                        case IPaymentManager.PaymentResult.InterruptedByUser:
                            errorMessage = PmStrings.Default[StringId.PaymentInterruptedByCallerMessage];
                            break;
                        default:
                            throw new Exception($"Unknown result: {result}, message: {message}");
                    }

                    PmApplication.Default.ShowOkCancelDialog(contextProxy.Context, errorMessage, PmStrings.Default[StringId.Retry], PmStrings.Default[StringId.Back], retryAction, null);
                }
            };

            // The amount is sent in hundredths as an integer string, so 7.5 becomes "750".
            // AuthorizationCode stays null and is serialized as null.
            var jsonRequest = new IntesaSoftPosRequest
            {
                Request = new IntesaSoftPosRequest.IntesaSoftPosRequestBody
                {
                    Pin = pin,
                    Amount = ((int)Math.Round(amount * 100)).ToString(),
                    MerchantUniqueID = ExpectedTransactionId,
                    PackageName = "zaltario.fly",
                    TransactionClass = "purchase",
                    TransactionType = paymentType == IPaymentManager.PaymentType.POS ? "POS" : "IPS",
                }
            };

            var jsonString = IntesaSoftPosApi.Serialize(jsonRequest);

            // The reply comes back as an activity result, which FinishPayment reads from the
            // "RESPONSE_JSON_STRING" extra.
            PmApplication.Default.StartActivityForResultWithLaunchIntent(contextProxy.Context, contextProxy.Tag, PaymentAppPackageName, "com.payten.supercase.activities.SplashActivity", "REQUEST_JSON_STRING", jsonString);
        }
    }
}
