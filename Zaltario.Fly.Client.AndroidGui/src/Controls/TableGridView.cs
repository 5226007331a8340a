using Android.Content;
using Android.Util;
using Android.Widget;

namespace Zaltario.Fly.Client.AndroidGui.Controls
{
    /// <summary>
    /// A grid of NumColumns x NumRows cells that fills its height: each row is ChildHeight high and the
    /// ChildHeightRemainder pixels left over are shared out by the adapter. A drag scrolls it
    /// (ViewScrollScaleMode.Scroll) or, in Scale mode, is reported through Scrolled to resize the pane.
    /// </summary>
    public class TableGridView : GridView
    {
        public enum ViewScrollScaleMode
        {
            Scroll,
            Scale
        }

        public delegate void ScrolledHandler(TableGridView sender, float distanceX, float distanceY);

        public event ScrolledHandler Scrolled;

        public TableGridView(Context context) : base(context)
        {
        }

        public TableGridView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int NumColumns { get; private set; }

        public int NumRows { get; private set; }

        public ViewScrollScaleMode ScrollScaleMode { get; set; }

        public int ChildHeight
        {
            get { return NumRows == 0 ? 0 : Height / NumRows; }
        }

        public int ChildHeightRemainder
        {
            get { return NumRows == 0 ? 0 : Height % NumRows; }
        }

        public void SetNumColumnsAndRows(int columns, int rows)
        {
            NumColumns = columns;
            NumRows = rows;
        }
    }
}
