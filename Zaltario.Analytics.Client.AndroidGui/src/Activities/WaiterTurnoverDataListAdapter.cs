/*
 * Builds one list row per waiter: the name and three formatted amounts as text, plus two image
 * bars whose layout weights come from the row's Total and the model's MaxTotal, so every row's
 * bars share one scale.
 */
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using Zaltario.Analytics.Client.UI.PresentationModels;
using Zaltario.Analytics.Client.AndroidGui.Activities;
using Zaltario.Analytics.Client.UI.AnalyticsWS;

namespace Zaltario.Analytics.Client.AndroidGui.Activities
{
    /// <summary>
    /// ListAdapter класса для отображения списка объектов WaiterTurnoverData
    /// </summary>
    public class WaiterTurnoverDataListAdapter : ListAdapter<WaiterTurnoverData>
    {
        /// <summary>
        /// Read only for MaxTotal, the scale common to all rows.
        /// </summary>
        PmTotalByWaiters _Pm;

        // Конструктор
        public WaiterTurnoverDataListAdapter(Activity context, IList<WaiterTurnoverData> items, PmTotalByWaiters pm)
            : base(context, items)
        {
            _Pm = pm;
        }

        // Метод возвращает объект View, который отобразит пункт списка находящийся
        // в позиции "position", или создает соответствующий объект если переданное
        // значение convertView равно null.
        public override Android.Views.View GetView(int position,  Android.Views.View convertView, ViewGroup parent)
        {
            WaiterTurnoverData posObj = _Items[position];

            // A recycled row is reused as is; every text and bar setting below is rewritten, so
            // nothing from a previous item survives.
            LinearLayout vg = (convertView ?? _Context.LayoutInflater.Inflate(Resource.Layout.WaiterTurnoverListItem, parent, false)) as LinearLayout;

            SetTextView(vg, Resource.Id.txtWaiterName, posObj.WaiterName);

            SetTextView(vg, Resource.Id.txtCharged, PmApplication.Default.FormatNumber(posObj.Charged));
            SetTextView(vg, Resource.Id.txtUncharged, PmApplication.Default.FormatNumber(posObj.Uncharged));
            SetTextView(vg, Resource.Id.txtTotal, PmApplication.Default.FormatNumber(posObj.Total));

            // The weights split the space between the two bars: with MaxTotal 200 and Total 50, w1
            // is 50 and w2 is 150, so barUncharged takes a quarter.
            var w1 = (float) posObj.Total;
            var w2 = (float)(_Pm.MaxTotal - posObj.Total);

            ImageView imgUncharged = vg.FindViewById<ImageView>(Resource.Id.barUncharged);
            int imgH = parent.Resources.GetDimensionPixelSize(Resource.Dimension.personal_summ_line_height);
            // Width 0 lets the weight alone set the bar's width; its height comes from a dimension
            // resource.
            imgUncharged.LayoutParameters = new LinearLayout.LayoutParams(0, imgH, w1); // BarHeight

            ImageView imgTotal = vg.FindViewById<ImageView>(Resource.Id.barTotal);
            imgTotal.LayoutParameters = new LinearLayout.LayoutParams(0, ViewGroup.LayoutParams.MatchParent, w2);

            return vg;
        }
    }
}
