namespace Zaltario.Fly.Server.Interface.Types {
    /// <summary>
    /// Implicit values from Cash at 0 up to ETransfer at 14; adding members anywhere but the end
    /// renumbers every later one.
    /// </summary>
    public enum PaymentTypeEnum {
        Cash,
        CreditCard,
        Cheque,
        Invoice,
        ForeignInvoice,
        /// <summary>
        /// Plavi ili zlatni bon
        /// </summary>
        InternalCard,
        Combined,
        /// <summary>
        /// Vidi KonverzijaVaucera
        /// </summary>
        Representation,
        Reception,
        Unpaid,
        /// <summary>
        /// Combined payment including cash and internal card.
        /// </summary>
        CombinedWithInternalCard,
        RepresentationHouse,
        Room,
        PaycheckDeduction,
        ETransfer
    }
}
