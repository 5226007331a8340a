/*
 * Reports per-user cash register totals as a list of UserCashOrderStatus records. The outer
 * Serialize and Deserialize add only that list after the base Response fields. The nested class
 * implements ITcpSerializable and defines the per-record layout: a user id, two strings and
 * fourteen doubles.
 */
using System.Collections.Generic;


namespace Zaltario.Fly.Server.Interface.Responses
{
    public class GetCashRegisterStatusResponse : Response
    {
        /// <summary>
        /// The setter is private, so outside code fills this list in place; only Deserialize
        /// replaces it with a new one.
        /// </summary>
        public List<UserCashOrderStatus> UserCashRegisterStatuses { get; private set; }

        public GetCashRegisterStatusResponse()
        {
            UserCashRegisterStatuses = new List<UserCashOrderStatus>();
        }

        public override void Serialize(NetworkWriter writer)
        {
            base.Serialize(writer);

            writer.Write(UserCashRegisterStatuses);
        }

        public override void Deserialize(NetworkReader reader)
        {
            base.Deserialize(reader);

            UserCashRegisterStatuses = reader.ReadList<UserCashOrderStatus>();
        }

        /// <summary>
        /// One user's row. Fields are written in declaration order and read back in that exact
        /// order, so a new field must be added at the same position in both methods, or every later
        /// value on the receiving side shifts.
        /// </summary>
        public class UserCashOrderStatus : ITcpSerializable
        {
            public long UserId { get; set; }
            public string Username { get; set; }
            public string UserFullName { get; set; }
            public double Cash { get; set; }
            public double Check { get; set; }
            public double Invoice { get; set; }
            public double Card { get; set; }
            public double CashBlock { get; set; }
            public double CheckBlock { get; set; }
            public double InvoiceBlock { get; set; }
            public double CardBlock { get; set; }
            public double Payed { get; set; }
            public double PayedBlock { get; set; }
            public double PayedTotal { get; set; }
            public double RevokedPayed { get; set; }
            public double RevokedBlock { get; set; }
            public double RevokedTotal { get; set; }

            public void Serialize(NetworkWriter writer)
            {
                writer.Write(UserId);
                // Strings go through WriteString while numbers use the Write overloads, and
                // Deserialize pairs them with ReadString, ReadLong and ReadDouble, so changing a
                // field's type means changing the call on both sides.
                writer.WriteString(Username);
                writer.WriteString(UserFullName);
                writer.Write(Cash);
                writer.Write(Check);
                writer.Write(Invoice);
                writer.Write(Card);
                writer.Write(CashBlock);
                writer.Write(CheckBlock);
                writer.Write(InvoiceBlock);
                writer.Write(CardBlock);
                writer.Write(Payed);
                writer.Write(PayedBlock);
                writer.Write(PayedTotal);
                writer.Write(RevokedPayed);
                writer.Write(RevokedBlock);
                writer.Write(RevokedTotal);
            }

            public void Deserialize(NetworkReader reader)
            {
                UserId = reader.ReadLong();
                Username = reader.ReadString();
                UserFullName = reader.ReadString();
                Cash = reader.ReadDouble();
                Check = reader.ReadDouble();
                Invoice = reader.ReadDouble();
                Card = reader.ReadDouble();
                CashBlock = reader.ReadDouble();
                CheckBlock = reader.ReadDouble();
                InvoiceBlock = reader.ReadDouble();
                CardBlock = reader.ReadDouble();
                Payed = reader.ReadDouble();
                PayedBlock = reader.ReadDouble();
                PayedTotal = reader.ReadDouble();
                RevokedPayed = reader.ReadDouble();
                RevokedBlock = reader.ReadDouble();
                RevokedTotal = reader.ReadDouble();
            }
        }
    }
}
