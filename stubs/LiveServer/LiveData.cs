// The LiveServer stand-in's data: one establishment's points of sale, staff, tables, item groups and
// items, and what happened there (receipts, open orders, cancellations), read from livedata.json.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace LiveServer
{
    public class LiveData
    {
        public string EstablishmentName { get; set; }
        public int LatestClientVersionCode { get; set; }
        public string LatestClientVersionName { get; set; }
        public bool UpdateRequired { get; set; }
        public List<string> AccessCodes { get; set; }
        public List<Pos> PointsOfSale { get; set; }
        public List<Named> Waiters { get; set; }
        public List<Table> Tables { get; set; }
        public List<Named> PaymentTypes { get; set; }
        public List<Group> Groups { get; set; }
        public List<Item> Items { get; set; }
        public List<Receipt> Receipts { get; set; }
        public List<Order> Orders { get; set; }
        public List<Cancellation> Cancellations { get; set; }

        public static LiveData Load(string path)
        {
            return JsonSerializer.Deserialize<LiveData>(File.ReadAllText(path), new JsonSerializerOptions { PropertyNameCaseInsensitive = true });
        }

        public string WaiterName(long id) { return Waiters.First(x => x.Id == id).Name; }
        public Table FindTable(long id) { return Tables.First(x => x.Id == id); }
        public Item FindItem(long id) { return Items.First(x => x.Id == id); }
        public Group FindGroup(long id) { return Groups.First(x => x.Id == id); }

        public class Named
        {
            public long Id { get; set; }
            public string Name { get; set; }
        }

        public class Pos : Named
        {
            public string ShortName { get; set; }
            public string PosCode { get; set; }
            public string Address { get; set; }
            public DateTime? Workday { get; set; }
            public bool Available { get; set; }
            public string ErrorDescription { get; set; }
        }

        public class Table : Named
        {
            public long PosId { get; set; }
        }

        public class Group : Named
        {
            public long? ParentId { get; set; }
            public long? BackOfficeId { get; set; }
            public string ExternalKey { get; set; }
        }

        public class Item : Named
        {
            public long GroupId { get; set; }
            public decimal Price { get; set; }
        }

        public class Line
        {
            public long ItemId { get; set; }
            public decimal Quantity { get; set; }
        }

        /// <summary>
        /// Something that happened at a table of a point of sale, at a time, by a waiter.
        /// </summary>
        public class TableEvent
        {
            public long PosId { get; set; }
            public long TableId { get; set; }
            public long WaiterId { get; set; }
            public DateTime Time { get; set; }
            public List<Line> Lines { get; set; }
        }

        /// <summary>
        /// Kind is Receipt, Invoice or CashInvoice; a void one is a cancelled bill.
        /// </summary>
        public class Receipt : TableEvent
        {
            public long Id { get; set; }
            public string No { get; set; }
            public string Kind { get; set; }
            public long PaymentTypeId { get; set; }
            public int Guests { get; set; }
            public decimal Discount { get; set; }
            public bool Void { get; set; }
        }

        /// <summary>
        /// An order still open at its table, not yet paid (the uncharged turnover).
        /// </summary>
        public class Order : TableEvent
        {
            public int Group { get; set; }
        }

        /// <summary>
        /// Kind is CancelItem or CancelOrder: items taken off an order before it was billed.
        /// </summary>
        public class Cancellation : TableEvent
        {
            public string Kind { get; set; }
        }
    }
}
