/*
 * Contract for a payment component. ProcessPayment takes a context proxy, PIN, amount, payment
 * type, and success and retry callbacks. CancelPayment and FinishPayment end a payment.
 * FinishAction is a settable callback that receives a result code, a string and slip data.
 */
using MobileFramework.UI;
using System;

namespace Zaltario.Fly.Client.UI
{
    public interface IPaymentManager
    {
        public enum PaymentType
        {
            POS,
            IPS
        }
        public enum PaymentResult
        {
            Executed,
            Rejected, 
            Timeout, 
            NetworkError,
            InterruptedByUser
        }

        Action<PaymentResult, string, TransactionSlipData> FinishAction { get; set; }
        void CancelPayment();
        /// <summary>
        /// The result is typed as object, so its expected shape is defined by each implementation.
        /// </summary>
        void FinishPayment(object result);
        void ProcessPayment(IContextProxy contextProxy, string pin, double amount, PaymentType paymentType, Action successAction, Action retryAction);
    }
}
