/*
 * Describes how a payment is to be settled: the payment type, cash and card amounts for the
 * combined modes, related ids, and optional buyer identification. Serialize writes the type as a
 * short, then five doubles and three longs, and finally delegates to BuyerIdentification's static
 * helper. Deserialize mirrors that order. ToString flattens everything, including the buyer
 * fields, into one line of text.
 */
namespace Zaltario.Fly.Server.Interface.Types
{
    public class PaymentSpec : ITcpSerializable
    {
        /// <summary>
        /// Sent as a 16-bit short, while PaymentTypeConfiguration writes the same enum as a 32-bit
        /// int; each reader must use the matching width.
        /// </summary>
        public PaymentTypeEnum PaymentType { get; set; }

        public double CashAmount { get; set; }

        public double CombinedCashAmount { get; set; }

        public double CombinedCardAmount { get; set; }

        public double CombinedWithInternalCardCashAmount { get; set; }

        public double CombinedWithInternalCardCardAmount { get; set; }

        public long InternalCardVipGuestId { get; set; }

        public long ReprezentId { get; set; }

        public long ClientId { get; set; }

        /// <summary>
        /// This is a nullable struct, so it is handled by static helpers that take and return
        /// BuyerIdentification? instead of by an instance method.
        /// </summary>
        public BuyerIdentification? BuyerId { get; set; }

        public void Serialize(NetworkWriter writer)
        {
            writer.Write((short)this.PaymentType);
            writer.Write(this.CashAmount);
            writer.Write(this.CombinedCashAmount);
            writer.Write(this.CombinedCardAmount);
            writer.Write(this.CombinedWithInternalCardCashAmount);
            writer.Write(this.CombinedWithInternalCardCardAmount);
            writer.Write(this.InternalCardVipGuestId);
            writer.Write(this.ReprezentId);
            writer.Write(this.ClientId);
            // Appends a presence flag after the fixed numeric fields and, when a buyer is present,
            // eight strings.
            BuyerIdentification.Serialize(writer, this.BuyerId);
        }

        public void Deserialize(NetworkReader reader)
        {
            this.PaymentType = (PaymentTypeEnum)reader.ReadShort();
            this.CashAmount = reader.ReadDouble();
            this.CombinedCashAmount = reader.ReadDouble();
            this.CombinedCardAmount = reader.ReadDouble();
            this.CombinedWithInternalCardCashAmount = reader.ReadDouble();
            this.CombinedWithInternalCardCardAmount = reader.ReadDouble();
            this.InternalCardVipGuestId = reader.ReadLong();
            this.ReprezentId = reader.ReadLong();
            this.ClientId = reader.ReadLong();
            this.BuyerId = BuyerIdentification.Deserialize(reader);
        }

        /// <summary>
        /// Builds a one-line dump. When BuyerId is null, each BuyerId?.X is null and interpolation
        /// prints it as nothing, so the bracketed section shows its labels with empty values.
        /// </summary>
        public override string ToString()
        {
            return $"PaymentType = {this.PaymentType}, " +
            $"CashAmount = {this.CashAmount}, " +
            $"CombinedCashAmount = {this.CombinedCashAmount}, " +
            $"CombinedCardAmount = {this.CombinedCardAmount}, " +
            $"CombinedWithInternalCardCashAmount = {this.CombinedWithInternalCardCashAmount}, " +
            $"CombinedWithInternalCardCardAmount = {this.CombinedWithInternalCardCardAmount}, " +
            $"InternalCardVipGuestId = {this.InternalCardVipGuestId}, " +
            $"ReprezentId = {this.ReprezentId}, " +
            $"ClientId = {this.ClientId}, " +
            $"BuyerId = [" +
            $"IdType = {this.BuyerId?.IdType}," +
            $"Id = {this.BuyerId?.Id}," +
            $"OptionalFieldType = {this.BuyerId?.OptionalFieldType}," +
            $"OptionalField = {this.BuyerId?.OptionalField}," +
            $"Name = {this.BuyerId?.Name}," +
            $"Address = {this.BuyerId?.Address}," +
            $"City = {this.BuyerId?.City}," +
            $"AuthorizedPerson = {this.BuyerId?.AuthorizedPerson} ]";
        }

        /// <summary>
        /// As a value type, a copy taken from BuyerId.Value is independent, so editing that copy
        /// does not change the value stored in PaymentSpec.
        /// </summary>
        public struct BuyerIdentification
        {
            public string IdType { get; set; }

            public string Id { get; set; }

            public string OptionalFieldType { get; set; }

            public string OptionalField { get; set; }

            public string Name { get; set; }

            public string Address { get; set; }

            public string City { get; set; }

            public string AuthorizedPerson { get; set; }

            /// <summary>
            /// A null buyerId produces a single false flag and nothing else. Otherwise it writes
            /// true, followed by the eight strings in declaration order.
            /// </summary>
            public static void Serialize(NetworkWriter writer, BuyerIdentification? buyerId)
            {
                if (!buyerId.HasValue)
                {
                    writer.Write(false);
                    return;
                }

                writer.Write(true);
                writer.WriteString(buyerId.Value.IdType);
                writer.WriteString(buyerId.Value.Id);
                writer.WriteString(buyerId.Value.OptionalFieldType);
                writer.WriteString(buyerId.Value.OptionalField);
                writer.WriteString(buyerId.Value.Name);
                writer.WriteString(buyerId.Value.Address);
                writer.WriteString(buyerId.Value.City);
                writer.WriteString(buyerId.Value.AuthorizedPerson);
            }

            public static BuyerIdentification? Deserialize(NetworkReader reader)
            {
                var isHasValue = reader.ReadBoolean();
                if (!isHasValue) return null;

                // Object initializer members are evaluated in the order written, so the reads
                // happen in the same sequence Serialize used for the writes.
                return new BuyerIdentification
                {
                    IdType = reader.ReadString(),
                    Id = reader.ReadString(),
                    OptionalFieldType = reader.ReadString(),
                    OptionalField = reader.ReadString(),
                    Name = reader.ReadString(),
                    Address = reader.ReadString(),
                    City = reader.ReadString(),
                    AuthorizedPerson = reader.ReadString(),
                };
            }
        }
    }
}
