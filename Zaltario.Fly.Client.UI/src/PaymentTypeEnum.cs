/*
 * Payment method codes with explicit numbers that run without gaps from 0 to 14, so each member's
 * integer value does not depend on declaration order.
 */
namespace Zaltario.Fly.Client.UI
{
    public enum PaymentTypeEnum
    {
        Cash = 0,
        CreditCard = 1,
        Cheque = 2,
        Invoice = 3,
        ForeignInvoice = 4,
        InternalCard = 5,
        Combined = 6,
        Representation = 7,
        Reception = 8,
        Unpaid = 9,
        CombinedWithInternalCard = 10,
        RepresentationHouse = 11,
        Room = 12,
        PaycheckDeduction = 13,
        ETransfer = 14
    }
}
