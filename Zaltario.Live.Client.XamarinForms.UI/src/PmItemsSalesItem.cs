/*
 * Models one row of an item-sales list, which is a header row, a total row or a regular item row,
 * with amounts and quantities formatted as "N2" strings. Regular rows also carry a percent label
 * and a bar width measured against the list total of whichever field is sorted. Only the two
 * sort-text properties raise change notifications; the other properties are set once when the row
 * is built.
 */
using System;
using System.ComponentModel;
using Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS;


namespace Zaltario.Live.Client.XamarinForms.UI
{
    public class PmItemsSalesItem : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
        protected virtual void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
		
		public string ItemName { get; set; }
		public string Quantity { get; set; }
		public decimal QuantityValue { get; set; }
		public string Amount { get; set; }
		public decimal AmountValue { get; set; }
		public string PercentText { get; set; }
		public int PercentWidth { get; set; }
		public PmItemsSalesItemType ItemType { get; set; }


        public PmItemsSalesItem()
        {
        }

        public static PmItemsSalesItem GetTotalItem(decimal total, decimal totalQuantity)
        {
            return new PmItemsSalesItem() { ItemType = PmItemsSalesItemType.Total, Amount = total.ToString("N2"), Quantity = totalQuantity.ToString("N2") };
        }

        public static PmItemsSalesItem GetHeaderItem()
        {
            // The header starts with the quantity sort text set to "Bold" and the amount sort text
            // set to "None".
            return new PmItemsSalesItem() { ItemType = PmItemsSalesItemType.Header, QuantitySortedText = "Bold", AmountSortedText = "None" };
        }
		
		private string _QuantitySortedText;
        public string QuantitySortedText
        {
			get { return _QuantitySortedText; }
            set
            {
                // Notifies only on a real change, so setting the same text again raises no event.
                if (_QuantitySortedText != value)
                {
                    _QuantitySortedText = value;
					NotifyPropertyChanged("QuantitySortedText");
                }
            }
        }
		
		private string _AmountSortedText;
		public string AmountSortedText
		{
			get { return _AmountSortedText; }
            set
            {
                if (_AmountSortedText != value)
                {
                    _AmountSortedText = value;
					NotifyPropertyChanged("AmountSortedText");
				}
			}
		}
		
        public static PmItemsSalesItem GetRegularItem(ItemSalesItemData item, decimal total, decimal totalQuantity, PmItemsSales.ItemsSortField sort)
        {
			PmItemsSalesItem ret = new PmItemsSalesItem()
			{
				ItemName = item.ItemName,
				Quantity = item.Quantity.ToString("N2"),
				QuantityValue = item.Quantity, 
				Amount = item.Amount.ToString("N2"),
				AmountValue = item.Amount,
				ItemType = PmItemsSalesItemType.Regular
			};
			// Must run after AmountValue and QuantityValue are set, because the percent is
			// computed from them.
			ret.CalcPercentText(total, totalQuantity, sort);
			return ret;
        }
		
		private void CalcPercentText(decimal total, decimal totalQuantity, PmItemsSales.ItemsSortField sort)
		{
			decimal value;
			decimal totalForItem;
			// An Amount sort measures the amount against total; any other sort measures the
			// quantity against totalQuantity.
			if(sort == PmItemsSales.ItemsSortField.Amount)
				value = AmountValue;
			else 
				value = QuantityValue;
				
			if(sort == PmItemsSales.ItemsSortField.Amount)
				totalForItem = total;
			else
				totalForItem = totalQuantity;
				
			if(totalForItem != 0)
			{
				decimal val = (value / totalForItem) * 100;

				// Example: value 3 and total 8 give 37.5, which Math.Round rounds to even as 38,
				// so the label is "38%". Results above 0 but below 1 show "<1%", and zero shows
				// "-".
				int tmp = (int)Math.Floor(Double.Parse(Math.Round(val).ToString()));
				if(val == 0) 
					PercentText = "-";
				else if(val < 1)
					PercentText = "<1%";
				else 
					PercentText = tmp.ToString() + "%";
				
				// Scales the same ratio to a 40-unit bar, so 3 of 8 gives a width of 15.
				val = (value / totalForItem) * 40;
				tmp = (int)Math.Floor(Double.Parse(Math.Round(val).ToString()));
				PercentWidth = tmp;
			}
			else
			{
				// A zero total leaves an empty label and PercentWidth at its default of 0.
				PercentText = "";
			}
		}
    }
}
