/*
 * Converts payment slips to and from their stored database form. Stored amounts are whole
 * hundredths, approval is 1 or 0, and the timestamp is text. Parse reverses Map apart from the
 * precision lost in that conversion.
 */
using Zaltario.Fly.Client.Persistence.Model;
using Zaltario.Fly.Client.UI;
using System;
using System.Collections.Generic;

public static class PersistenceMapper
{
    /// <summary>
    /// Amount is rounded to hundredths, so 12.34 becomes 1234. DateTime is written in the "s"
    /// pattern, which drops fractions of a second. Any status other than Approved is stored as 0.
    /// </summary>
    public static SoftposTransactionData Map(TransactionSlipData data)
    {
        if (data == null)
            return null;

        return new SoftposTransactionData
        {
            Aid = data.Aid,
            Amount = (decimal)(int)Math.Round(data.Amount * 100),
            ApplicationLabel = data.ApplicationLabel,
            Approved = data.Status == TransactionSlipStatus.Approved ? 1 : 0,
            AuthorizationCode = data.AuthorizationCode,
            CardNumber = data.CardNumber,
            DateTime = data.DateTime.ToString("s"),
            MerchantId = data.MerchantId,
            MerchantName = data.MerchantName,
            OperationName = data.OperationName,
            ResponseCode = data.ResponseCode,
            StatusMessage = data.StatusMessage,
            Rrn = data.Rrn,
            TerminalId = data.TerminalId,
        };
    }

    /// <summary>
    /// Decimal division brings 1234 back to 12.34. Approved equal to 1 becomes Approved, and any
    /// other number becomes Reversed.
    /// </summary>
    public static TransactionSlipData Parse(SoftposTransactionData data)
    {
        if (data == null)
            return null;

        return new TransactionSlipData
        {
            Aid = data.Aid,
            Amount = (double)(data.Amount / 100),
            ApplicationLabel = data.ApplicationLabel,
            Status = data.Approved == 1 ? TransactionSlipStatus.Approved : TransactionSlipStatus.Reversed,
            AuthorizationCode = data.AuthorizationCode,
            CardNumber = data.CardNumber,
            DateTime = DateTime.Parse(data.DateTime),
            MerchantId = data.MerchantId,
            MerchantName = data.MerchantName,
            OperationName = data.OperationName,
            ResponseCode = data.ResponseCode,
            StatusMessage = data.StatusMessage,
            Rrn = data.Rrn,
            TerminalId = data.TerminalId,
        };
    }

    /// <summary>
    /// Lazy iterator, so the null check runs only when the result is enumerated. Null input yields
    /// an empty sequence, and each null item yields null.
    /// </summary>
    public static IEnumerable<TransactionSlipData> Parse(IEnumerable<SoftposTransactionData> data)
    {
        if (data == null)
            yield break;

        foreach (var item in data)
            yield return Parse(item);
    }
}
