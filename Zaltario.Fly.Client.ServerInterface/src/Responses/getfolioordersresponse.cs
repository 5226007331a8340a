/*
 * Extends the cache-delta payload with a list of FolioOrders records. Each record serializes
 * itself as an optional discount, several long ids, two flags, creator details, a DateTime, a
 * guest name and its list of PreviousOrder entries. IssueFolioOrderResponse,
 * IssueFolioReceiptResponse and SetFolioDiscountResponse reuse FolioOrders for their own order
 * lists, so a change to its layout affects all of them.
 */
using Zaltario.Fly.Server.Interface.Types;
using System;
using System.Collections.Generic;


namespace Zaltario.Fly.Server.Interface.Responses
{
    public class GetFolioOrdersResponse : GetCacheDeltaResponse
    {
        /// <summary>
        /// Private setter: outside code fills the list in place, and only Deserialize swaps in a
        /// new one.
        /// </summary>
        public List<FolioOrders> Orders { get; private set; }

        public GetFolioOrdersResponse()
        {
            Orders = new List<FolioOrders>();
        }

        public override void Serialize(NetworkWriter writer)
        {
            base.Serialize(writer);
            writer.Write(Orders);
        }

        public override void Deserialize(NetworkReader reader)
        {
            base.Deserialize(reader);
            Orders = reader.ReadList<FolioOrders>();
        }

        /// <summary>
        /// One folio's orders together with their header data; the field order in Serialize is the
        /// exact layout Deserialize expects.
        /// </summary>
        public class FolioOrders : ITcpSerializable
        {
            public double? Discount { get; set; }
            public long IdClana { get; set; }
            public long IdReprezenta { get; set; }
            public long IdKomitenta { get; set; }
            public bool HasTableBalanceBeenIssued { get; set; }
            public bool HasServiceChargeBeenAdded { get; set; }
            public long IdKorisnikaKreiranja { get; set; }
            public string UsernameKorisnikaKreiranja { get; set; }
            public DateTime VremeKreiranja { get; set; }
            public long IdZaduzenja { get; set; }
            public string NazivGosta { get; set; }
            /// <summary>
            /// Not initialized in this class, so a record built by hand has null Orders until one
            /// is assigned.
            /// </summary>
            public List<PreviousOrder> Orders { get; set; }

            public void Serialize(NetworkWriter writer)
            {
                // The discount is a presence flag followed by the value only when present: 10.5 is
                // sent as true, 10.5, while null is sent as false alone.
                writer.Write(Discount.HasValue);
                if (Discount.HasValue)
                    writer.Write(Discount.Value);

                writer.Write(IdClana);
                writer.Write(IdReprezenta);
                writer.Write(IdKomitenta);
                writer.Write(HasTableBalanceBeenIssued);
                writer.Write(HasServiceChargeBeenAdded);
                writer.Write(IdKorisnikaKreiranja);
                writer.WriteString(UsernameKorisnikaKreiranja);
                writer.Write(VremeKreiranja);
                writer.Write(IdZaduzenja);
                writer.WriteString(NazivGosta);
                writer.Write(Orders);
            }

            public void Deserialize(NetworkReader reader)
            {
                // The flag decides whether a double follows; reading the value without it would
                // misalign every field after it.
                Discount = reader.ReadBoolean() ? (double?)reader.ReadDouble() : (double?)null;
                IdClana = reader.ReadLong();
                IdReprezenta = reader.ReadLong();
                IdKomitenta = reader.ReadLong();
                HasTableBalanceBeenIssued = reader.ReadBoolean();
                HasServiceChargeBeenAdded = reader.ReadBoolean();
                IdKorisnikaKreiranja = reader.ReadLong();
                UsernameKorisnikaKreiranja = reader.ReadString();
                VremeKreiranja = reader.ReadDateTime();
                IdZaduzenja = reader.ReadLong();
                NazivGosta = reader.ReadString();
                Orders = reader.ReadList<PreviousOrder>();
            }
        }
    }
}
