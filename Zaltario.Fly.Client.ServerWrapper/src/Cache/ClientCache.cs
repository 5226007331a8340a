using System;
using System.Collections.Generic;
using System.IO;
using Zaltario.Fly.Server.Interface.Responses;
using Zaltario.Fly.Server.Interface.Types;

namespace Zaltario.Fly.Client.ServerWrapper.Cache
{
	///<summary>
	/// A singleton class used to access the server's cached data provided on the client-side for faster loading and querying.
	/// Needs to be locally initialized as a true singleton and serialized so changes on-server can be synchronized.
	///</summary>
	[Serializable]
	public class ClientCache
	{
		#region Properties

		/// <summary>
		/// Id of the work station whose per-station collections and revision the indexers and
		/// Refresh use. Changing it directly skips the slot setup done by
		/// ChangeCurrentRadnaStanica.
		/// </summary>
		private long _CurrentRadnaStanicaId;

		public bool NeedsSync { get; set; }

		/// <summary>
		/// Returns -1 for a station seen for the first time and records that -1, so any later
		/// revision from the server compares as newer.
		/// </summary>
		public long GetCurrentRevision()
		{
			if (_WorkStationRevisions.ContainsKey(_CurrentRadnaStanicaId))
				return _WorkStationRevisions[_CurrentRadnaStanicaId];

			// Reading the revision has a side effect: it adds the station to
			// _WorkStationRevisions, which is why Refresh can assign by key afterwards.
			_WorkStationRevisions.Add(_CurrentRadnaStanicaId, -1);

			return -1; //dummy
		}

		public long CurrentRadnaStanicaId
		{
			get { return _CurrentRadnaStanicaId; }
			set { _CurrentRadnaStanicaId = value; }
		}

		#region CurrentRadnaStanica cache collections
		public List<WorkStation> WorkStations { get; set; } = new List<WorkStation>();

        /// <summary>
		/// Predstavlja cache koji cuva verzije revizije za razlicite radne stanice nakon svakog gitnog poziva
		/// </summary>
        private Dictionary<long, long> _WorkStationRevisions = new Dictionary<long, long>();

		/// <summary>
		/// Must be called before reading GrupeArtikala, PodgrupaArtikli, ArtiklButtons, Reoni or
		/// Stolovi for a new station, because those indexers throw KeyNotFoundException when the
		/// station has no slot yet. Existing slots are kept, so switching back keeps that station's
		/// data.
		/// </summary>
		public void ChangeCurrentRadnaStanica(long radnaStanicaId)
		{
			_CurrentRadnaStanicaId = radnaStanicaId;

			// These dictionaries are null on an instance made with the public constructor, so
			// calling this there throws NullReferenceException.
			if (!_GrupeArtikala.ContainsKey(radnaStanicaId))
				_GrupeArtikala.Add(radnaStanicaId, new Dictionary<long, ClientGrupaButton>());

			if (!_PodgrupaArtikli.ContainsKey(radnaStanicaId))
				_PodgrupaArtikli.Add(radnaStanicaId, new Dictionary<long, ClientPodgrupaButton>());

			if (!_ArtiklButtons.ContainsKey(radnaStanicaId))
				_ArtiklButtons.Add(radnaStanicaId, new Dictionary<long, ClientArtiklButton>());

			if (!_Reoni.ContainsKey(radnaStanicaId))
				_Reoni.Add(radnaStanicaId, new Dictionary<long, ClientReon>());

			if (!_Stolovi.ContainsKey(radnaStanicaId))
				_Stolovi.Add(radnaStanicaId, new List<TableButton>());
		}
        #endregion

		#endregion

        #region Initialization

		public delegate void InitializeDefaultInstanceEventHandler();

        /// <summary>
 		/// Initializer event that is triggered by the "default" getter when the singleton is not initialized.
 		/// </summary>
 		public static event InitializeDefaultInstanceEventHandler InitializeDefaultInstance;

 		private static ClientCache _Default;

		/// <summary>
		/// Default instance. used by proxy server methods.
		/// </summary>
		public static ClientCache Default
		{
			// Lazy path: the event handler is expected to call Initialize; if it does not, or
			// nobody subscribed, the getter still throws.
			get
			{
				// The get may trigger an initialize that completes or not - the "&& _Default == null" catches this alternative
				if (_Default == null && InitializeDefaultInstance != null)
					InitializeDefaultInstance();

				if (_Default == null)
					throw new Exception("ClientCache not initialized. Call Initialize() first.");

				return _Default;
			}
		}

		/// <summary>
		/// An initialize function that allows a pre-initialized ClientCache to be appended to the singleton.
		/// If no pre-initialized cache is available, a new empty cache will be created.
		/// </summary>
		public static void Initialize(ClientCache instance)
		{
			// Initialize may run only once per process, since a second call throws instead of
			// replacing the cache.
			if (_Default != null)
				throw new Exception("ClientCache already initialized");

			if (instance != null)
				_Default = instance;
			else
				_Default = new ClientCache(true);
		}

		#endregion

		#region Cache data ///////// RADNA STANICA INDEPENDENT - DO NOT STORE DATA SPECIFIC TO SELECTED RADNA STANICA

		/// <summary>
		/// Svi artikli (mapirani po IdArtikla).
		/// </summary>
		public Dictionary<long, Item> Artikli { get; set; }

		#endregion

		#region Cache data ////////////////// RADNA STANICA SPECIFIC

		/// <summary>
		/// The outer key of these per-station maps is the work station id, and the inner collection
		/// is the data for that station.
		/// </summary>
		private Dictionary<long, Dictionary<long, ClientGrupaButton>> _GrupeArtikala;

		private Dictionary<long, Dictionary<long, ClientPodgrupaButton>> _PodgrupaArtikli;

		private Dictionary<long, Dictionary<long, ClientArtiklButton>> _ArtiklButtons;

		private Dictionary<long, Dictionary<long, ClientReon>> _Reoni;

		private Dictionary<long, List<TableButton>> _Stolovi;

		/// <summary>
		/// Mapiranje grupe artikala na njene dugmice:
		///		IdGrupaArtikla -> [grupa artikala, dugme grupe artikala]
		/// </summary>
		public Dictionary<long, ClientGrupaButton> GrupeArtikala {
			get
			{
				return _GrupeArtikala[_CurrentRadnaStanicaId];
			}
		}
			
		/// <summary>
		/// Mapiranje podgrupe artikala na njene dugmice:
		///		IdPodgrupaArtikla -> [podgrupa artikala, dugme podgrupe artikala]
		/// </summary>
		public Dictionary<long, ClientPodgrupaButton> PodgrupaArtikli
		{
			get
			{
				return _PodgrupaArtikli[_CurrentRadnaStanicaId];
			}
		}

		/// <summary>
		/// Mapiranje artikla na njegov dugmici:
		///		IdArtikla -> [artikal, dugme artikla]
		/// </summary>
		public Dictionary<long, ClientArtiklButton> ArtiklButtons
		{
			get
			{
				return _ArtiklButtons[_CurrentRadnaStanicaId];
			}
		}

		/// <summary>
		/// Mapiranje reona na stolove:
		///		IdReona -> [reon, lista stolova]
		/// </summary>
		public Dictionary<long, ClientReon> Reoni
		{
			get
			{
				return _Reoni[_CurrentRadnaStanicaId];
			}
		}

		/// <summary>
		/// Svi pojavljeni stolovi.
		/// </summary>
		public List<TableButton> Stolovi
		{
			get
			{
				return _Stolovi[_CurrentRadnaStanicaId];
			}
		}

		/// <summary>
		/// Sve poreske stope.
		/// </summary>
		public Dictionary<long, TaxRate> PoreskeStope { get; set; }

		/// <summary>
		/// Svi komitenti.
		/// </summary>
		public List<ClientClientInfo> Komitenti { get; set; }
		
		/// <summary>
		/// Svi VIP gosti.
		/// </summary>
		public List<ClientVipGuestInfo> VipGosti { get; set; }
		
		/// <summary>
		/// Svi reprezenti.
		/// </summary>
		public List<ClientRepresentInfo> Reprezenti { get; set; }

		/// <summary>
		/// Svi razlozi storniranja.
		/// </summary>
		public List<ClientCancellationReason> RazloziStorniranja { get; set; }

		/// <summary>
		/// Svi gangovi.
		/// </summary>
		public Dictionary<long, Gang> Gangovi { get; set; }

		/// <summary>
		/// Sva pravila cenovnika.
		/// </summary>
		public Dictionary<long, PriceListRule> PravilaCenovnika { get; set; }

		#endregion

		#region Constructor

		/// <summary>
		/// Leaves every collection null, which suits a deserializer that fills the fields. Use
		/// Initialize(null) to get an empty, usable cache.
		/// </summary>
		public ClientCache()
        {
        }

        // Initializes empty cache collections. For the singleton use only.
        private ClientCache(bool dummy)
		{
			Artikli = new Dictionary<long, Item>();
			_GrupeArtikala = new Dictionary<long, Dictionary<long, ClientGrupaButton>>();
			_PodgrupaArtikli = new Dictionary<long, Dictionary<long, ClientPodgrupaButton>>();
			_ArtiklButtons = new Dictionary<long, Dictionary<long, ClientArtiklButton>>();
			_Reoni = new Dictionary<long, Dictionary<long, ClientReon>>();
			_Stolovi = new Dictionary<long, List<TableButton>>();
			Komitenti = new List<ClientClientInfo>();
			VipGosti = new List<ClientVipGuestInfo>();
			Reprezenti = new List<ClientRepresentInfo>();
			RazloziStorniranja = new List<ClientCancellationReason>();
			PoreskeStope = new Dictionary<long, TaxRate>();
			Gangovi = new Dictionary<long, Gang>();
			PravilaCenovnika = new Dictionary<long, PriceListRule>();

			// A fresh empty cache has no data yet, so it starts out flagged as needing a sync.
			NeedsSync = true;
		}
		#endregion

		/// <summary>
		/// Deletes all data in the cache, for cleansing purposes when needed.
		/// </summary>
		public void Clear()
		{
			// Clear also removes the per-station slots, so ChangeCurrentRadnaStanica has to run
			// again before the per-station properties are used.
			_WorkStationRevisions.Clear();
			
			Artikli.Clear();
			_GrupeArtikala.Clear();
			_PodgrupaArtikli.Clear();
			_ArtiklButtons.Clear();
			_Reoni.Clear();
			_Stolovi.Clear();
			Komitenti.Clear();
			VipGosti.Clear();
			Reprezenti.Clear();
			RazloziStorniranja.Clear();
			PoreskeStope.Clear();
			Gangovi.Clear();
			PravilaCenovnika.Clear();

			NeedsSync = true;
		}

		/// <summary>
		/// Puni cache delta informacijama sa servera koji su potrebni na klijentu.
		/// </summary>
		public bool Refresh(GetCacheDeltaResponse deltaResponse)
		{
			// Read before the revision is overwritten. GetCurrentRevision also creates the entry,
			// which makes the branch below always take the update path.
			long oldRevision = GetCurrentRevision(); //verzija cache-a pre izmene

			if (!_WorkStationRevisions.ContainsKey(_CurrentRadnaStanicaId))
				_WorkStationRevisions.Add(_CurrentRadnaStanicaId, deltaResponse.Revision);
			else
				_WorkStationRevisions[_CurrentRadnaStanicaId] = deltaResponse.Revision;

            Logger.LogString("Refresh cache - begin");
			// A null section means no change and leaves it as is. A non-null section, even an
			// empty one, replaces the whole collection.
			if (deltaResponse.Items != null)
			{
				Artikli.Clear();
				foreach (Item item in deltaResponse.Items)
					Artikli[item.Id] = item;

				UpdateRevision(deltaResponse.Revision);
				// ClientConfiguration must already be initialized, or this throws while the cache
				// is half updated.
				ClientConfiguration.Default.Configuration.ActivePricelistId = deltaResponse.ActivePriceListId;
			}

			if (deltaResponse.Regions != null)
			{
				// The indexer throws rather than returning null when the station has no slot, so
				// this branch only helps when the slot holds null.
				if (Reoni == null)
					_Reoni[_CurrentRadnaStanicaId] = new Dictionary<long, ClientReon>();

				Reoni.Clear();
				foreach (Region reg in deltaResponse.Regions)
					Reoni[reg.Id] = ConvertFromRemotingReon(reg);
				
				UpdateRevision(deltaResponse.Revision);
			}

			if (deltaResponse.TableButtons != null)
			{
				if (Stolovi == null)
					_Stolovi[_CurrentRadnaStanicaId] = new List<TableButton>();

				Stolovi.Clear();
				foreach (TableButton tblBtn in deltaResponse.TableButtons)
					Stolovi.Add(tblBtn);

				// Regions keep their own filtered copy of the tables, so it is rebuilt after
				// Stolovi is replaced. Regions from this same delta are new objects and fill their
				// copy lazily.
				foreach (KeyValuePair<long, ClientReon> reon in Reoni)
					reon.Value.ReloadTableButtons(); //Reload defaultTableButtons cached in Reon

				UpdateRevision(deltaResponse.Revision);
			}

			// Set whenever any group, subgroup or item button arrives, so child lists are rebuilt
			// once at the end, after all three maps hold their final contents.
			bool recalcDugmiciArtikala = false;

			if (deltaResponse.GroupButtons != null)
			{
				if (GrupeArtikala == null)
					_GrupeArtikala[_CurrentRadnaStanicaId] = new Dictionary<long, ClientGrupaButton>();

				GrupeArtikala.Clear();
				foreach (GroupButton dugme in deltaResponse.GroupButtons)
				{
					ClientGrupaButton bnt = new ClientGrupaButton();
					bnt.Id = dugme.Id;
					bnt.Naziv = dugme.Button.Text;
					bnt.PodgrupeKolona = dugme.SubgroupColumns;
					bnt.PodgrupeRedova = dugme.SubgroupRows;
					GrupeArtikala[bnt.Id] = bnt;
					recalcDugmiciArtikala = true; //nova grupa dirka se javlja - pokrece se rekalkulacija njenih dugmica
				}
				UpdateRevision(deltaResponse.Revision);
			}

			if (deltaResponse.SubgroupButtons != null)
			{
				if (PodgrupaArtikli == null)
					_PodgrupaArtikli[_CurrentRadnaStanicaId] = new Dictionary<long, ClientPodgrupaButton>();

				PodgrupaArtikli.Clear();
				foreach (SubgroupButton dugme in deltaResponse.SubgroupButtons)
				{
					ClientPodgrupaButton bnt = new ClientPodgrupaButton();
					bnt.Id = dugme.Id;
					bnt.GrupaId = dugme.GroupId;
					bnt.Naziv = dugme.Label;
					bnt.ArtikliKolona = dugme.ItemsColumns;
					bnt.ArtikliRedova = dugme.ItemsRows;
					bnt.ButtonLeft = dugme.Button.Left;
					bnt.ButtonTop = dugme.Button.Top;
					bnt.ButtonWidth = dugme.Button.Width;
					bnt.ButtonHeight = dugme.Button.Height;
					bnt.ButtonText = dugme.Button.Text;
					bnt.ButtonOrder = dugme.Button.Order;
					PodgrupaArtikli[dugme.Id] = bnt;
					recalcDugmiciArtikala = true; //nova podgrupa dirka se javlja - pokrece se rekalkulacija njenih dugmica
				}
				
				UpdateRevision(deltaResponse.Revision);
			}

			if (deltaResponse.ItemButtons != null)
			{
				if (ArtiklButtons == null)
					_ArtiklButtons[_CurrentRadnaStanicaId] = new Dictionary<long, ClientArtiklButton>();
				
				ArtiklButtons.Clear();
				foreach (ItemButton dugme in deltaResponse.ItemButtons)
				{
					ClientArtiklButton bnt = new ClientArtiklButton();
					bnt.ArtiklId = dugme.ItemId;
					bnt.PodgrupaId = dugme.SubgroupId;
					bnt.ButtonLeft = dugme.Button.Left;
					bnt.ButtonTop = dugme.Button.Top;
					bnt.ButtonWidth = dugme.Button.Width;
					bnt.ButtonHeight = dugme.Button.Height;
					bnt.ButtonText = dugme.Button.Text;
					bnt.ButtonOrder = dugme.Button.Order;
					// Keyed by the button id, not the item id, so one item may have several
					// buttons.
					ArtiklButtons[dugme.Id] = bnt;
					recalcDugmiciArtikala = true; //dirka artikla se javlja - pokrece se rekalkulacija dugmica aktivnih grupa
				}
				
				UpdateRevision(deltaResponse.Revision);
			}

			if (deltaResponse.ClientInfos != null)
			{
				Komitenti.Clear();
				foreach (ClientInfo komitent in deltaResponse.ClientInfos)
				{
					ClientClientInfo tmpClient = new ClientClientInfo();
					tmpClient.Id = komitent.Id;
					tmpClient.Name = komitent.Name;
					tmpClient.BarCode = komitent.BarCode;
					tmpClient.PinCode = komitent.PinCode;
					tmpClient.HasPriviledges = komitent.HasPriviledges;
					tmpClient.Discount = komitent.Discount;
					tmpClient.PricelistId = komitent.PricelistId;
					tmpClient.DiscountsForItemGroups = komitent.DiscountsForItemGroups;
					Komitenti.Add(tmpClient);
				}
				
				UpdateRevision(deltaResponse.Revision);
			}

			if (deltaResponse.VipGuestInfos != null)
			{
				VipGosti.Clear();
				foreach (VipGuestInfo vipGost in deltaResponse.VipGuestInfos)
				{
					ClientVipGuestInfo tmpGost = new ClientVipGuestInfo();
					tmpGost.Id = vipGost.Id;
					tmpGost.Name = vipGost.Name;
					tmpGost.BarCode = vipGost.BarCode;
					tmpGost.PinCode = vipGost.PinCode;
					tmpGost.HasPriviledges = vipGost.HasPriviledges;
					tmpGost.Discount = vipGost.Discount;
					tmpGost.PricelistId = vipGost.PricelistId;
					tmpGost.DiscountsForItemGroups = vipGost.DiscountsForItemGroups;
					tmpGost.UsesGroupsPriviledges = vipGost.UsesGroupsPriviledges;
					tmpGost.GuestGroup = vipGost.GuestGroup;
					VipGosti.Add(tmpGost);
				}

				UpdateRevision(deltaResponse.Revision);
			}

			if (deltaResponse.RepresentInfos != null)
			{
				Reprezenti.Clear();
				foreach (RepresentInfo represent in deltaResponse.RepresentInfos)
				{
					ClientRepresentInfo tmpRepresent = new ClientRepresentInfo();
					tmpRepresent.Id = represent.Id;
					tmpRepresent.Name = represent.Name;
					tmpRepresent.BarCode = represent.BarCode;
					tmpRepresent.PinCode = represent.PinCode;
					tmpRepresent.HasPriviledges = represent.HasPriviledges;
					tmpRepresent.Discount = represent.Discount;
					tmpRepresent.PricelistId = represent.PricelistId;
					tmpRepresent.DiscountsForItemGroups = represent.DiscountsForItemGroups;
					Reprezenti.Add(tmpRepresent);
				}

				UpdateRevision(deltaResponse.Revision);
			}
			
			if (deltaResponse.CancellationReasons != null)
			{
				RazloziStorniranja.Clear();
				foreach (CancellationReason razlog in deltaResponse.CancellationReasons)
				{
					ClientCancellationReason tmpRazlog = new ClientCancellationReason();
					tmpRazlog.Id = razlog.Id;
					tmpRazlog.Description = razlog.Description;
					tmpRazlog.CancellationReasonType = razlog.CancellationReasonType;
					RazloziStorniranja.Add(tmpRazlog);
				}
				
				UpdateRevision(deltaResponse.Revision);
			}

			if (deltaResponse.TaxRates != null)
			{
				PoreskeStope.Clear();
				foreach (TaxRate poreskaStopa in deltaResponse.TaxRates)
					PoreskeStope[poreskaStopa.Id] = poreskaStopa;
				
				UpdateRevision(deltaResponse.Revision);
			}

			if (deltaResponse.Gangs != null)
			{
				Gangovi.Clear();
				foreach (Gang gang in deltaResponse.Gangs)
					Gangovi[gang.Id] = gang;

				UpdateRevision(deltaResponse.Revision);
			}

			if (deltaResponse.PriceListRules != null)
			{
				PravilaCenovnika.Clear();
				foreach (PriceListRule pravilo in deltaResponse.PriceListRules)
					PravilaCenovnika[pravilo.Id] = pravilo;

				UpdateRevision(deltaResponse.Revision);
			}

			// invalidiraj dugmice svih postojecih artikala
			if (recalcDugmiciArtikala)
				RefreshButtons();

            Logger.LogString("Refresh cache - end");

            
			// Set only on success; if an exception happens above, NeedsSync keeps its old value.
			NeedsSync = false;

			// True when the station's revision changed, for example from -1 to 7 on the first
			// sync.
			return deltaResponse.Revision != oldRevision;
		}

		private void RefreshButtons()
		{
			if (GrupeArtikala != null)
			{
				foreach (KeyValuePair<long, ClientGrupaButton> kvp in GrupeArtikala)
				{
					kvp.Value.Reload();
				}
			}

			if (PodgrupaArtikli != null)
			{
				foreach (KeyValuePair<long, ClientPodgrupaButton> kvp in PodgrupaArtikli)
				{
					kvp.Value.Reload();
				}
			}
		}

		private void UpdateRevision(long revision)
		{
			// Only moves forward: revision 5 over a stored 7 leaves 7. Refresh itself has already
			// assigned the delta revision directly.
			if (GetCurrentRevision() < revision)
				_WorkStationRevisions[_CurrentRadnaStanicaId] = revision;
		}
		
		private static ClientReon ConvertFromRemotingReon(Region item)
		{
			ClientReon reon = new ClientReon();
			reon.Id = item.Id;
			reon.Name = item.Name;
			// A null or empty background leaves BackgroundStream null. The stream wraps the byte
			// array from the response.
			if (item.Background != null && item.Background.Length > 0)
				reon.BackgroundStream = new MemoryStream(item.Background);
			reon.Order = item.Order;

			return reon;
		}
    }

	[Serializable]
	public class ClientGrupaButton
	{
		public long Id;
		public string Naziv;
		public int PodgrupeKolona;
		public int PodgrupeRedova;

		private List<ClientPodgrupaButton> _Podgrupe;
		public List<ClientPodgrupaButton> Podgrupe
		{
			get
			{
				return _Podgrupe;
			}
		}

		/// <summary>
		/// Podgrupe stays null until Reload runs. It holds the subgroups of the current station
		/// whose GrupaId matches, in dictionary order.
		/// </summary>
		public void Reload()
		{
			_Podgrupe = new List<ClientPodgrupaButton>();
			if (ClientCache.Default.PodgrupaArtikli != null)
			{
				foreach (KeyValuePair<long, ClientPodgrupaButton> kvp in ClientCache.Default.PodgrupaArtikli)
				{
					ClientPodgrupaButton kpb = kvp.Value;
					if (kpb.GrupaId == this.Id)
					{
						_Podgrupe.Add(kpb);
					}
				}
			}
		}
	}
	
	[Serializable]
	public class ClientPodgrupaButton
	{
		public long Id;
		public long GrupaId;
		public string Naziv;
		public int ArtikliKolona;
		public int ArtikliRedova;
		public int ButtonLeft;
		public int ButtonTop;
		public int ButtonWidth;
		public int ButtonHeight;
		public string ButtonText;
		public int ButtonOrder;

		private List<ClientArtiklButton> _ArtikliButtons;
		public List<ClientArtiklButton> ArtikliButtons
		{
			get
			{
				return _ArtikliButtons;
			}
		}

		/// <summary>
		/// ArtikliButtons stays null until Reload runs. It holds the current station's item buttons
		/// for this subgroup.
		/// </summary>
		public void Reload()
		{
			_ArtikliButtons = new List<ClientArtiklButton>();
			if (ClientCache.Default.ArtiklButtons != null)
			{
				foreach (KeyValuePair<long, ClientArtiklButton> kvp in ClientCache.Default.ArtiklButtons)
				{
					ClientArtiklButton kab = kvp.Value;
					if (kab.PodgrupaId == this.Id)
					{
						_ArtikliButtons.Add(kab);
					}
				}
			}
		}
	}
	
	[Serializable]
	public class ClientReon
	{
		public long Id;
		public int Order;
		public string Name;
		public Stream BackgroundStream;

		private List<TableButton> _TableButtons;

		/// <summary>
		/// Built the first time it is read from the current station's Stolovi, and not rebuilt
		/// afterwards unless ReloadTableButtons is called.
		/// </summary>
		public List<TableButton> TableButtons
		{
			get
			{
				if (_TableButtons == null) ReloadTableButtons();
				return _TableButtons;
			}
		}

		public void ReloadTableButtons()
		{
			_TableButtons = new List<TableButton>();
            
			if (ClientCache.Default.Stolovi != null)
			{
				foreach (TableButton tmpStoBtn in ClientCache.Default.Stolovi)
				{
					// SchemeId of a table holds the id of the region it belongs to.
					if (tmpStoBtn.SchemeId == this.Id)
					{
						_TableButtons.Add(tmpStoBtn);
					}
				}
			}
		}
	}

	[Serializable]
	public class ClientClientInfo
	{
		public long Id { get; set; }
		
		/// <summary>Ime klijenta.</summary>
		public string Name { get; set; }
		
		/// <summary>
		/// Bar kod klijenta.
		/// </summary>
		public string BarCode { get; set; }
		
		/// <summary>
		/// PIN kod klijenta
		/// </summary>
		public string PinCode { get; set; }

		/// <summary>
		/// Procenat popusta specificnog za ovog klijenta
		/// </summary>
		public double Discount { get; set; }

		/// <summary>
		/// Da li su popusta i cenovnici klijenta u prvenstvu pred ostalim tipovima klijenta
		/// </summary>
		public bool HasPriviledges { get; set; }

		public long PricelistId { get; set; }

		/// <summary>
		/// Popusti specificirani za grupe artikala za ovog klijenta
		/// </summary>
		public List<DiscountForItemGroup> DiscountsForItemGroups { get; set; }
	}

	[Serializable]
	public class ClientVipGuestInfo
	{
		public long Id { get; set; }
		
		/// <summary>Ime VIP gosta.</summary>
		public string Name { get; set; }
		
		/// <summary>
		/// Bar kod gosta.
		/// </summary>
		public string BarCode { get; set; }
		
		/// <summary>
		/// PIN kod gosta
		/// </summary>
		public string PinCode { get; set; }

		/// <summary>
		/// Procenat popusta specificnog za ovog gosta
		/// </summary>
		public double Discount { get; set; }

		/// <summary>
		/// Da li su popusta i cenovnici gosta u prvenstvu pred ostalim tipovima gosta
		/// </summary>
		public bool HasPriviledges { get; set; }
		
		public long PricelistId { get; set; }
		
		/// <summary>
		/// Popusti specificirani za grupe artikala za ovog gosta
		/// </summary>
		public List<DiscountForItemGroup> DiscountsForItemGroups { get; set; }

		public bool UsesGroupsPriviledges { get; set; }

		public GuestGroup GuestGroup { get; set; }
	}

	[Serializable]
	public class ClientRepresentInfo
	{
		public long Id { get; set; }
		
		/// <summary>Ime reprezenta.</summary>
		public string Name { get; set; }
		
		/// <summary>
		/// Bar kod reprezenta.
		/// </summary>
		public string BarCode { get; set; }
		
		/// <summary>
		/// PIN kod reprezenta
		/// </summary>
		public string PinCode { get; set; }

		/// <summary>
		/// Procenat popusta specificnog za ovog reprezenta
		/// </summary>
		public double Discount { get; set; }

		/// <summary>
		/// Da li su popusta i cenovnici reprezenta u prvenstvu pred ostalim tipovima klijenta
		/// </summary>
		public bool HasPriviledges { get; set; }

		public long PricelistId { get; set; }

		/// <summary>
		/// Popusti specificirani za grupe artikala za ovog reprezenta
		/// </summary>
		public List<DiscountForItemGroup> DiscountsForItemGroups { get; set; }
	}

	[Serializable]
	public class ClientCancellationReason
	{
		public long Id { get; set; }
		
		public string Description { get; set; }
		
		public CancellationReasonTypeEnum CancellationReasonType { get; set; }
	}

	/// <summary>
	/// A singleton class used access the server's cached data provided on the client-side for faster loading and querying.
	/// Needs to be locally inicialized as a true singleton and serialized so changes on-server can be syncronized. 
	/// </summary>
	[Serializable]
	public class ClientConfiguration
	{
		#region Initialization

		private static ClientConfiguration _Default;

		/// <summary>
		/// Default instance.
		/// </summary>
		public static ClientConfiguration Default
		{
			get
			{
				// Unlike ClientCache, there is no lazy initialization event here, so Initialize
				// must run first.
				if (_Default == null)
					throw new Exception("ClientConfiguration not initialized. Call Initialize() first.");

				return _Default;
			}
		}

		public static void Initialize(ClientConfiguration instance)
		{
			if (_Default != null)
				throw new Exception("ClientConfiguration already initialized");

			if (instance != null)
				_Default = instance;
			else
				_Default = new ClientConfiguration();
		}

		private ClientConfiguration()
		{
			
		}	

		#endregion

		public ConfigurationData Configuration { get; set; }	

		/// <summary>
		/// Keeps the response's configuration object and sorts its PaymentTypes in place by
		/// PaymentType. PaymentTypes must not be null.
		/// </summary>
		public void InitConfigurationData(GetConfigurationDataResponse response)
		{
			Configuration = response.ConfigurationData;
			Configuration.PaymentTypes.Sort(
				delegate(PaymentTypeConfiguration x, PaymentTypeConfiguration y)
				{ 
					return x.PaymentType.CompareTo(y.PaymentType); 
				}
			);
			Configuration.ActivePricelistId = response.ActivePriceListId;
		}
	}
}
