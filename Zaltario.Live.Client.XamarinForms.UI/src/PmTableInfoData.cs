using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using MobileFramework.UI;
using MobileFramework.UI.PresentationModels;
using Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS;

namespace Zaltario.Live.Client.XamarinForms.UI
{
	[Presenter(typeof(PresenterId),PresenterId.TableInfoData)]
	public class PmTableInfoData : PmAsyncLoaderBase, IPmBase
	{
		#region Constructors
		/// <summary>
		/// With loadImmediately false, nothing is fetched until a load request is executed later.
		/// </summary>
		public PmTableInfoData(IContextProxy proxy,bool loadImmediately)
			: base(proxy)
		{
			// Both collections are created once and cleared on each reload, so anything bound to
			// them keeps the same instance.
			Items = new ObservableCollection<TableInfoItemData>();
			TableInfoDataItems = new ObservableCollection<PmTableInfoDataItem>();
			if (loadImmediately)
			{
				ExecuteRequest(CreateLoadDataRequest());
			}
		}
		#endregion

		#region Properties
		private decimal _Total;
		public decimal Total
		{
			get { return _Total; }
			set
			{
				if (_Total != value)
				{
					_Total = value;
					NotifyPropertyChanged("Total");
					NotifyPropertyChanged("TotalText");
				}
			}
		}

		public string TotalText
		{
			get
			{
				return PmApplication.Default.FormatNumber(Total,false);
			}
		}

		public ObservableCollection<TableInfoItemData> Items
		{
			get;
			private set;
		}

		public ObservableCollection<PmTableInfoDataItem> TableInfoDataItems
		{
			get;
			private set;
		}
		#endregion

		#region Request Builder Methods
		private class LoadDataRequest : Request<TableInfoData>
		{
		}

		/// <summary>
		/// OnExecute is assigned after the initializer because it passes the request variable
		/// itself to the proxy.
		/// </summary>
		private Request CreateLoadDataRequest()
		{
			var request=new LoadDataRequest()
				{
					OnLoaded=delegate(TableInfoData result)
					{
						UnavaliableAdapters = result.UnavailableAdapters;

						Items.Clear();
						TableInfoDataItems.Clear();
						var maxAmount=(decimal)0;
						var total=(decimal)0;
						// Sorting by table name keeps Items and the regular display items at the
						// same indexes. The total item ends up at index Items.Count in the display
						// list.
						foreach(var t in result.Items.OrderBy(
							// ReSharper disable ConvertClosureToMethodGroup
							x=>x.TableName
							// ReSharper restore ConvertClosureToMethodGroup
							))
						{
							Items.Add(t);

							maxAmount=t.Amount>maxAmount?t.Amount:maxAmount;
							total += t.Amount;

							TableInfoDataItems.Add(PmTableInfoDataItem.GetRegularItem(t));
						}

						// Total is set once after the loop, so there is one notification; the
						// total item is then built from that value.
						Total = total;

						TableInfoDataItems.Add(PmTableInfoDataItem.GetTotalItem(Total));
					},
					OnError= delegate(bool isCommunicationError, Exception error)
					{
						PmApplication.Default.ResolveOnErrorAction(isCommunicationError, error, "Table info data");
					}
				};
			request.OnExecute=delegate
			{
				ServerProxy.Default.GetTableInfoData(request, DataLoaded);
			};

			return request;
		}

		#endregion

		#region Adapter Availability Messages
		private UnavaliableAdapter[] _UnavaliableAdapters;

		public UnavaliableAdapter[] UnavaliableAdapters
		{
			get { return _UnavaliableAdapters; }
			// Raises UnavaliableAdaptersChanged on every assignment, even when the same array is
			// assigned again.
			set
			{
				_UnavaliableAdapters = value;
				if (UnavaliableAdaptersChanged!=null)
				{
					UnavaliableAdaptersChanged.Invoke(this, EventArgs.Empty);
				}
			}
		}

		public void ShowUnavaliableAdapterDetails(UnavaliableAdapter adapter)
		{
			Utils.ShowUnavaliableAdapterDetails(adapter);
		}

		public event EventHandler UnavaliableAdaptersChanged;
		#endregion

		public void ItemClick(int position)
		{
			// Positions past the regular items, such as the trailing total row, are ignored.
			if (position >= Items.Count)
			{
				return;
			}
			var parameters = new Dictionary<string, string>();
			parameters.Add("TableId", Items[position].TableId.ToString());
			parameters.Add("TableName", Items[position].TableName);
			// Opens the table order activity, passing the clicked table's id and name as string
			// parameters.
			PmApplication.Default.StartActivity(ContextProxy.Context, ActivityId.TableOrder, parameters);
		}
	}
}
