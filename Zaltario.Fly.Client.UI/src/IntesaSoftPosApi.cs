/*
 * Holds the JSON shapes exchanged with the external payment app, along with one shared serializer
 * setup. The request is written with camelCase names, and replies and receipts are read back with
 * the same options.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Zaltario.Fly.Client.UI
{
    public class IntesaSoftPosApi
    {
        /// <summary>
        /// Shared by both directions, so C# property names map to camelCase keys, for example
        /// MerchantUniqueID to "merchantUniqueID". Matching on read stays case-sensitive apart from
        /// that conversion.
        /// </summary>
        static JsonSerializerOptions _Options = new JsonSerializerOptions()
        {
            PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
        };

        public static string Serialize<T>(T obj)
        {
            return JsonSerializer.Serialize(obj, _Options);
        }

        public static T Deserialize<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, _Options);
        }
    }

    public class IntesaSoftPosRequest
    {
        /// <summary>
        /// Wrapped in a "request" root object; a null Request serializes as null.
        /// </summary>
        public IntesaSoftPosRequestBody Request { get; set; }

        public class IntesaSoftPosRequestBody
        {
            public string Pin { get; set; }
            public string Amount { get; set; }
            public string PackageName { get; set; }
            public string TransactionType { get; set; }
            public string TransactionClass { get; set; }
            public string AuthorizationCode { get; set; }
            public string MerchantUniqueID { get; set; }
        }
    }

    public class IntesaSoftPosResponse
    {
        public IntesaSoftPosResponseBody Response { get; set; }

        public class IntesaSoftPosResponseBody
        {
            public IntesaSoftPosResponseStatus Status { get; set; }
            public string PaymentIdentificator { get; set; }

            public class IntesaSoftPosResponseStatus
            {
                public string Code { get; set; }
                public string Message { get; set; }
                /// <summary>
                /// A JSON document stored as a string, which callers deserialize again into
                /// IntesaSoftPosReceiptData.
                /// </summary>
                public string ReceiptData { get; set; }
            }
        }
    }

    /// <summary>
    /// Every field except IsIps is kept as text. Amount and DateTime are parsed later, and Status
    /// "A" is read as approved.
    /// </summary>
    public class IntesaSoftPosReceiptData
    {
        public string Aid { get; set; }
        public string Amount { get; set; }
        public string ApplicationLabel { get; set; }
        public string AuthorizationCode { get; set; }
        public string BankName { get; set; }
        public string CardNumber { get; set; }
        public string Code { get; set; }
        public string DateTime { get; set; }
        public bool IsIps { get; set; }
        public string MerchantId { get; set; }
        public string MerchantName { get; set; }
        public string Message { get; set; }
        public string OperationName { get; set; }
        public string RecordId { get; set; }
        public string Response { get; set; }
        public string Rrn { get; set; }
        public string Status { get; set; }
        public string TerminalId { get; set; }
    }
}
