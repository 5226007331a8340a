/*
 * Pairs a PaymentTypeEnum with a display label and sends the type as a 32-bit int followed by the
 * label string.
 */
using System;

namespace Zaltario.Fly.Server.Interface.Types
{
    [Serializable]
    public class PaymentTypeConfiguration : ITcpSerializable
    {
        public PaymentTypeEnum PaymentType { get; set; }

        public string Label { get; set; }

        public void Serialize(NetworkWriter writer)
        {
            writer.Write((int) PaymentType);
            writer.WriteString(Label);
        }

        public void Deserialize(NetworkReader reader)
        {
            PaymentType = (PaymentTypeEnum) reader.ReadInt();
            Label = reader.ReadString();
        }
    }
}
