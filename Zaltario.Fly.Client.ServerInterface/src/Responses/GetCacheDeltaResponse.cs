/*
 * Carries a cache update from server to client: reference lists (items, buttons, regions, tables,
 * client and guest records, cancellation reasons, tax rates, gangs, price-list rules), the active
 * price list id, an out-of-sync flag and a revision number. Serialize writes the base Response
 * fields and then each member in one fixed order, and Deserialize reads them back in that same
 * order, so the two methods must be changed together. Several responses derive from this class and
 * append their own fields after these, so they carry the whole cache payload as well.
 */
using Zaltario.Fly.Server.Interface.Types;
using System.Collections.Generic;


namespace Zaltario.Fly.Server.Interface.Responses
{
    public class GetCacheDeltaResponse : Response
    {
        public CacheDeltaResponseContents Contents;

        public bool IsCacheOutOfSync { get; set; }
        public List<Item> Items;
        public long ActivePriceListId;
        public List<GroupButton> GroupButtons;
        public List<SubgroupButton> SubgroupButtons;
        public List<ItemButton> ItemButtons;
        public List<Region> Regions;
        public List<TableButton> TableButtons;
        public List<ClientInfo> ClientInfos;
        public List<VipGuestInfo> VipGuestInfos;
        public List<RepresentInfo> RepresentInfos;
        public List<CancellationReason> CancellationReasons;
        public List<TaxRate> TaxRates;
        public List<Gang> Gangs;
        public List<PriceListRule> PriceListRules;
        public long Revision { get; set; }

        /// <summary>
        /// Every list starts empty rather than null, so a handler can add to any of them without
        /// creating it first; ActivePriceListId starts at 1 and Revision at -1 until a handler or
        /// Deserialize sets them.
        /// </summary>
        public GetCacheDeltaResponse()
        {
            Contents = CacheDeltaResponseContents.CacheDelta;
            IsCacheOutOfSync = false;
            Items = new List<Item>();
            ActivePriceListId = 1;
            GroupButtons = new List<GroupButton>();
            SubgroupButtons = new List<SubgroupButton>();
            ItemButtons = new List<ItemButton>();
            Regions = new List<Region>();
            TableButtons = new List<TableButton>();
            ClientInfos = new List<ClientInfo>();
            VipGuestInfos = new List<VipGuestInfo>();
            RepresentInfos = new List<RepresentInfo>();
            CancellationReasons = new List<CancellationReason>();
            TaxRates = new List<TaxRate>();
            Gangs = new List<Gang>();
            PriceListRules = new List<PriceListRule>();
            Revision = -1;
        }

        public override void Serialize(NetworkWriter writer)
        {
            base.Serialize(writer);

            // The enum goes on the wire as its int value and is cast back in Deserialize, so
            // renumbering CacheDeltaResponseContents changes what the other side decodes.
            writer.Write((int)Contents);
            writer.Write(IsCacheOutOfSync);
            writer.Write(Items);
            writer.Write(ActivePriceListId);
            writer.Write(GroupButtons);
            writer.Write(SubgroupButtons);
            writer.Write(ItemButtons);
            writer.Write(Regions);
            writer.Write(TableButtons);
            writer.Write(ClientInfos);
            writer.Write(VipGuestInfos);
            writer.Write(RepresentInfos);
            writer.Write(CancellationReasons);
            writer.Write(TaxRates);
            writer.Write(Gangs);
            writer.Write(PriceListRules);
            writer.Write(Revision);
        }

        public override void Deserialize(NetworkReader reader)
        {
            base.Deserialize(reader);

            Contents = (CacheDeltaResponseContents)reader.ReadInt();
            IsCacheOutOfSync = reader.ReadBoolean();
            // Each ReadList result is assigned over the list the constructor made, so a reused
            // instance does not keep entries from an earlier read.
            Items = reader.ReadList<Item>();
            ActivePriceListId = reader.ReadLong();
            GroupButtons = reader.ReadList<GroupButton>();
            SubgroupButtons = reader.ReadList<SubgroupButton>();
            ItemButtons = reader.ReadList<ItemButton>();
            Regions = reader.ReadList<Region>();
            TableButtons = reader.ReadList<TableButton>();
            ClientInfos = reader.ReadList<ClientInfo>();
            VipGuestInfos = reader.ReadList<VipGuestInfo>();
            RepresentInfos = reader.ReadList<RepresentInfo>();
            CancellationReasons = reader.ReadList<CancellationReason>();
            TaxRates = reader.ReadList<TaxRate>();
            Gangs = reader.ReadList<Gang>();
            PriceListRules = reader.ReadList<PriceListRule>();
            Revision = reader.ReadLong();
        }
    }
}
