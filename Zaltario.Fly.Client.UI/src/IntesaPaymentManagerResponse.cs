/*
 * Holds the code, message and nested receipt JSON taken from a payment-app reply, so they can be
 * mapped to a PaymentResult.
 */
namespace Zaltario.Fly.Client.UI
{
	public class IntesaPaymentManagerResponse
	{
		public string ResponseCode { get; }
		public string ResponseMessage { get; set; }
		public string ResponseData { get; }

		public IntesaPaymentManagerResponse(string responseCode, string responseMessage, string responseData)
		{
			this.ResponseCode = responseCode;
			this.ResponseMessage = responseMessage;
			this.ResponseData = responseData;
		}
	}
}
