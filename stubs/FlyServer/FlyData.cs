// Stand-in for the Fly POS server: the data file it seeds its state from (flyserver.json beside it).
// The menu, layout and guest lists are 006's own types; the rest is what only the server knows.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Serialization;
using Zaltario.Fly.Server.Interface.Types;

namespace FlyServer
{
	public class FlySettings
	{
		public int Port { get; set; } = 5055;
		/// <summary>The protocol version this server declares; 004 asks for at least 1036.</summary>
		public int ServerVersion { get; set; } = 1036;
		/// <summary>Clients below this version are refused, except for CheckVersion, GetUpdate and GetAuthenticationData.</summary>
		public int MinimumClientVersion { get; set; }
		public int LatestClientVersionCode { get; set; }
		public string LatestClientVersionName { get; set; }
		/// <summary>APK file sent on GetUpdate, relative to the data file; none means no update.</summary>
		public string UpdateFile { get; set; }
		/// <summary>Code a device appends to its id to pair (GetAuthenticationData).</summary>
		public string AccessCode { get; set; }
		public string AccountName { get; set; }
		/// <summary>Seconds the kitchen takes before an order sent to it is ready.</summary>
		public int KitchenSeconds { get; set; }
		/// <summary>The kitchen named on "order ready" notifications.</summary>
		public string KitchenName { get; set; }
		public int WorkdayId { get; set; }
		/// <summary>Revision of the lists whose elements carry none (guests, reasons, tax rates, gangs, rules).</summary>
		public long Revision { get; set; }
	}

	public class FlyUser
	{
		public long Id { get; set; }
		public string UserName { get; set; }
		public string FullName { get; set; }
		public string Pin { get; set; }
		public bool HasAdminRights { get; set; }
		public bool ShouldSpecifyGuestCount { get; set; }
		public UserInfo.UserPrivileges Privileges { get; set; } = new UserInfo.UserPrivileges();
	}

	/// <summary>One payment taken at a workstation; the cash register status sums them.</summary>
	public class FlyPayment
	{
		public long WorkStationId { get; set; }
		public long UserId { get; set; }
		public PaymentTypeEnum PaymentType { get; set; }
		public double Amount { get; set; }
		/// <summary>Cash and card parts of a combined payment.</summary>
		public double CashPart { get; set; }
		public double CardPart { get; set; }
		/// <summary>A quick order (paid with no table), counted in the Block columns.</summary>
		public bool Quick { get; set; }
		/// <summary>Value of cancelled lines, counted as revoked.</summary>
		public bool Revoked { get; set; }
	}

	public class FlyData
	{
		public FlySettings Settings { get; set; } = new FlySettings();
		public ConfigurationData Configuration { get; set; }
		public List<FlyUser> Users { get; set; } = new List<FlyUser>();
		public List<WorkStation> WorkStations { get; set; } = new List<WorkStation>();
		public List<Item> Items { get; set; } = new List<Item>();
		public List<GroupButton> GroupButtons { get; set; } = new List<GroupButton>();
		public List<SubgroupButton> SubgroupButtons { get; set; } = new List<SubgroupButton>();
		public List<ItemButton> ItemButtons { get; set; } = new List<ItemButton>();
		public List<Region> Regions { get; set; } = new List<Region>();
		public List<TableButton> TableButtons { get; set; } = new List<TableButton>();
		public List<ClientInfo> ClientInfos { get; set; } = new List<ClientInfo>();
		public List<VipGuestInfo> VipGuestInfos { get; set; } = new List<VipGuestInfo>();
		public List<RepresentInfo> RepresentInfos { get; set; } = new List<RepresentInfo>();
		public List<CancellationReason> CancellationReasons { get; set; } = new List<CancellationReason>();
		public List<TaxRate> TaxRates { get; set; } = new List<TaxRate>();
		public List<Gang> Gangs { get; set; } = new List<Gang>();
		public List<PriceListRule> PriceListRules { get; set; } = new List<PriceListRule>();
		/// <summary>The cash register: payments already taken this shift.</summary>
		public List<FlyPayment> Payments { get; set; } = new List<FlyPayment>();
		/// <summary>The venue's paired devices (id and token a line), beside the data file, so every server started on it knows them.</summary>
		[JsonIgnore]
		public string PairingsFile { get; set; }

		public static FlyData Load(string path)
		{
			var options = new JsonSerializerOptions { IncludeFields = true, ReadCommentHandling = JsonCommentHandling.Skip };
			options.Converters.Add(new JsonStringEnumConverter());
			var data = JsonSerializer.Deserialize<FlyData>(File.ReadAllText(path), options);
			data.PairingsFile = Path.GetFullPath(path) + ".pairings";
			if (!string.IsNullOrEmpty(data.Settings.UpdateFile))
				data.Settings.UpdateFile = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(path)), data.Settings.UpdateFile);
			return data;
		}
	}
}
