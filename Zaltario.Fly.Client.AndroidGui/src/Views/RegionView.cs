/*
 * Draws a floor region: a background image in its own pixel coordinates, with one button view per
 * table placed at absolute positions over it. When the bitmap's orientation disagrees with the
 * display's, combined with the current screen rotation, the bitmap is turned 90 degrees and each
 * table rectangle is remapped into the rotated coordinates. The first layout pass that finds the
 * background measured sets a scale matrix from its measured size over its pixel size. The region
 * model drives the progress indicator and can request the table-actions dialog, while each
 * TableView mirrors one table model onto a TableButton and forwards clicks back to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.IO;

using AndroidX.AppCompat.App;

using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Views.Animations;
using Zaltario.Fly.Client.AndroidGui.Controls;
using MobileFramework.UI.PresentationModels;
using Zaltario.Fly.Client.UI.PresentationModels;
using Zaltario.Fly.Client.AndroidGui.Activities;
using AndroidX.Fragment.App;
using AndroidX.Core.Content;
using Android.Content.Res;

namespace Zaltario.Fly.Client.AndroidGui.Views
{
    public class RegionView : IRegionView, IDisposable
    {
        private PmRegion _Pm;

        private AppCompatActivity _ParentActivity = null;
        private View _View = null;
        private ScaledRegionView _RegionLayout = null;
        private ImageView _RegionBackground = null;
        private LinearLayout _RegionBackgroundLayout = null;
        /// <summary>
        /// Set only once the background has a non-zero measured size, so the image matrix is
        /// computed at most once.
        /// </summary>
        private bool _LayoutFinished = false;

        private List<TableView> _TableViews = null;
        /// <summary>
        /// Rotation applied to the background, 0 or 90 after InitFromModel and 0 when no bitmap is
        /// loaded; InitTables uses it to remap table coordinates.
        /// </summary>
        private float _RotateBgrDegrees;
        /// <summary>
        /// Size of the unrotated background bitmap, the coordinate space table positions are given
        /// in; both stay 0 when the default background is used.
        /// </summary>
        private int _RegionWidth;
        private int _RegionHeight;

        public View View { get { return _View; } }

        public RegionView(AppCompatActivity parentActivity, ViewGroup parentView, PmRegion pm)
        {
            // Save references
            _ParentActivity = parentActivity;

            // Inflate the view
            _View = _ParentActivity.LayoutInflater.Inflate(Resource.Layout.VRegion, parentView, false);
            _RegionLayout = _View.FindViewById<ScaledRegionView>(Resource.Id.RegionView);
            _RegionBackground = _View.FindViewById<ImageView>(Resource.Id.RegionBackground);
            _RegionBackgroundLayout = _View.FindViewById<LinearLayout>(Resource.Id.RegionBackgroundLayout);

            // Save reference
            _TableViews = new List<TableView>();

            // Adopt pm and attach listeners
            _Pm = pm;
            _Pm.PropertyChanged += _Pm_PropertyChanged;
            // Both model handlers attached here are removed in Dispose.
            _Pm.ShowTableActionsDialogRequested += _Pm_ShowTableActionsDialogRequested;

            // Update controls from pm
            InitFromModel();
            // InitFromModel must run first because it builds the background and the tables;
            // UpdateFromModel only sets visibility.
            UpdateFromModel();

            // WAITFORCONTROLREADY 
            _View.ViewTreeObserver.GlobalLayout += ViewTreeObserver_GlobalLayout;
        }

        /// <summary>
        /// Opens the table actions dialog without a title bar through the support fragment manager
        /// of the parent activity.
        /// </summary>
        private void _Pm_ShowTableActionsDialogRequested()
        {
            // Inflate the fragment
            TableActionsDialogFragment dialog = new TableActionsDialogFragment();

            // Set the style
            dialog.SetStyle(AndroidX.Fragment.App.DialogFragment.StyleNoTitle, 0);

            // Display
            dialog.Show((_ParentActivity as FragmentActivity).SupportFragmentManager, "");
        }

        private void ViewTreeObserver_GlobalLayout(object sender, EventArgs e)
        {
            if (_LayoutFinished)
                return;

            // An unmeasured image would yield a zero or undefined scale; the flag stays clear so a
            // later layout pass tries again.
            if (_RegionBackground.Width == 0 || _RegionBackground.Height == 0)
            {
                PmLogger.Default.Log(nameof(RegionView), "GlobalLayout called, but _RegionBackground.Width == 0 or _RegionBackground.Height == 0. Skipping matrix calculation.");
                return;
            }

            _LayoutFinished = true;

            // // Calculate the region background matrix
            Matrix Matrix = new Matrix();
            // Scale is measured size over laid-out pixel size: a 1000x600 background measured at
            // 500x300 gets 0.5 on both axes.
            Matrix.SetScale((float)_RegionBackground.Width / (float)_RegionBackground.LayoutParameters.Width, (float)_RegionBackground.Height / (float)_RegionBackground.LayoutParameters.Height);
            _RegionBackground.ImageMatrix = Matrix;
        }

        private void InitFromModel()
        {
            // Autoswith off, size mode on
            _RegionLayout.ResizeMode = false;
            _RegionLayout.StretchContents = true;
            _RegionLayout.ConstrainProportionsInStretchMode = true;
            _RegionLayout.ConstrainGrowLimitFactor = 0.2m;

            // Load the image
            if (_Pm.BackgroundStream != null && _Pm.BackgroundStream.Length != 0)
            {
                // The decoded bitmap supplies the region size, its orientation and the pixels
                // shown.
                Bitmap bitmap = BitmapFactory.DecodeStream(_Pm.BackgroundStream);

                // Rewinding lets later readers of BackgroundStream start from the beginning.
                _Pm.BackgroundStream.Seek(0, SeekOrigin.Begin);

                _RegionWidth = bitmap.Width;
                _RegionHeight = bitmap.Height;

                // Get current window portrait/landscape flag
                var display = _ParentActivity.WindowManager.DefaultDisplay;

                // Region portrait/landscape flag
                bool regionIsPortrait = bitmap.Width < bitmap.Height;

                // Get current window portrait/landscape flag
                // When using WindowManager, display.Width and display.Height are OK for ScreenOrientation.Rotation0 and Rotation180
                // However, display.Width and display.Height are switched for ScreenOrientation.Rotation90 and ScreenOrientation.Rotation270
                bool displayIsPortrait = (
                        (display.Rotation == SurfaceOrientation.Rotation0 || display.Rotation == SurfaceOrientation.Rotation180) && display.Width < display.Height)
                        || ((display.Rotation == SurfaceOrientation.Rotation90 || display.Rotation == SurfaceOrientation.Rotation270) && !(display.Height > display.Width));

                // Calculate background rotation
                _RotateBgrDegrees = 0;
                // Above, a square bitmap counts as landscape, while a square display counts as
                // landscape at 0 or 180 degrees but as portrait at 90 or 270.
                float screenDegrees = 0;
                switch (display.Rotation)
                {
                    case SurfaceOrientation.Rotation0:
                        screenDegrees = 0;
                        break;
                    case SurfaceOrientation.Rotation90:
                        screenDegrees = 90;
                        break;
                    case SurfaceOrientation.Rotation180:
                        screenDegrees = 180;
                        break;
                    case SurfaceOrientation.Rotation270:
                        screenDegrees = 270;
                        break;
                    default:
                        // Any rotation value outside the four known ones stops construction with
                        // an exception.
                        throw new Exception("Unknown display rotation: " + _ParentActivity.WindowManager.DefaultDisplay.Rotation.ToString());
                }

                // A 90-degree turn is added when bitmap and display disagree, then the screen
                // rotation: a landscape bitmap on a portrait display at Rotation0 gives 90, and
                // the same bitmap on a display judged landscape at Rotation90 gives 0 + 90 = 90.
                if (regionIsPortrait ^ displayIsPortrait)
                    _RotateBgrDegrees = 90;
                _RotateBgrDegrees = (_RotateBgrDegrees + screenDegrees) % 360;


                // Rotate image else automatic "autocrop" happens
                _RotateBgrDegrees %= 180;
                // After the modulo 180 the value can only be 0 or 90, so a non-zero value means a
                // 90-degree turn about the bitmap centre.
                if (_RotateBgrDegrees != 0)
                {
                    Matrix m = new Matrix();
                    m.SetRotate(_RotateBgrDegrees, bitmap.Width / 2f, bitmap.Height / 2f);
                    // The rotated copy has width and height swapped, and the background's layout
                    // size follows it, so the later scale matrix divides by the rotated size.
                    Bitmap rotatedBgr = Bitmap.CreateBitmap(bitmap, 0, 0, bitmap.Width, bitmap.Height, m, false);
                    _RegionBackground.LayoutParameters = new ScaledAbsoluteLayout.LayoutParams(rotatedBgr.Width, rotatedBgr.Height, 0, 0);
                    _RegionBackground.SetImageBitmap(rotatedBgr);
                    // The managed wrapper is released once the ImageView holds the bitmap.
                    rotatedBgr.Dispose();
                }
                else
                {
                    // Display
                    _RegionBackground.LayoutParameters = new ScaledAbsoluteLayout.LayoutParams(bitmap.Width, bitmap.Height, 0, 0);
                    _RegionBackground.SetImageBitmap(bitmap);
                }

                // Cleanup
                bitmap.Dispose();
            }
            else
            {
                // Display default background resource
                Drawable bgr = AndroidX.Core.Content.ContextCompat.GetDrawable(_ParentActivity, Resource.Drawable.BgWood);
                // With no stream or an empty one, the wood drawable fills the background layout
                // and the region size and rotation stay 0.
                _RegionBackgroundLayout.Background = bgr;
            }

            // Dynamically create tables
            InitTables();
        }

        /// <summary>
        /// Rebuilds the table views from the model in index order; existing views are disposed
        /// first, and at construction the list is still empty.
        /// </summary>
        private void InitTables()
        {
            // Cleanup old tables
            foreach (TableView viewTable in _TableViews)
                viewTable.Dispose();
            _TableViews.Clear();

            // Add all tables
            for (int i = 0; i < _Pm.TableCount; i++)
            {
                var pmTable = _Pm.GetTableAt(i);
                // The region layout is passed as inflation parent, but the view is attached
                // explicitly on the next line.
                var view = new TableView(_ParentActivity, _RegionLayout, pmTable);

                _RegionLayout.AddView(view.View);

                // Table rectangles are in unrotated bitmap pixels. At 90 degrees the rectangle
                // turns with the bitmap: in a 1000x600 region a table at left 100, top 50, 80 wide
                // and 40 high becomes 40x80 at left 600 - 50 - 40 = 510, top 100.
                if (_RotateBgrDegrees == 0f)
                    view.View.LayoutParameters = new ScaledAbsoluteLayout.LayoutParams(pmTable.Width, pmTable.Height, pmTable.Left, pmTable.Top);
                else if (_RotateBgrDegrees == 90f)
                    view.View.LayoutParameters = new ScaledAbsoluteLayout.LayoutParams(pmTable.Height, pmTable.Width, _RegionHeight - pmTable.Top - pmTable.Height, pmTable.Left);
                else if (_RotateBgrDegrees == 180f)
                    view.View.LayoutParameters = new ScaledAbsoluteLayout.LayoutParams(pmTable.Width, pmTable.Height, _RegionWidth - pmTable.Left - pmTable.Width, _RegionHeight - pmTable.Top - pmTable.Height);
                else if (_RotateBgrDegrees == 270f)
                    view.View.LayoutParameters = new ScaledAbsoluteLayout.LayoutParams(pmTable.Height, pmTable.Width, pmTable.Top, _RegionWidth - pmTable.Left - pmTable.Width);

                _TableViews.Add(view);
            }
        }

        /// <summary>
        /// Runs for every model property change regardless of name; the progress indicator shows
        /// only while IsProgressVisible holds, and the region is forced visible each time.
        /// </summary>
        private void UpdateFromModel()
        {
            _View.FindViewById(Resource.Id.TablesProgress).Visibility = _Pm.IsProgressVisible ? ViewStates.Visible : ViewStates.Gone;

            _View.Visibility = ViewStates.Visible;
            _RegionLayout.Visibility = ViewStates.Visible;
        }

        // Event handlers -------------------------------------------------------------------------------------------
        #region Event handlers

        private void _Pm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateFromModel();
        }

        #endregion

        // IDisposable implementation -------------------------------------------------------------------------------
        #region IDisposable implementation

        public void Dispose()
        {
            // Release pm
            _Pm.PropertyChanged -= _Pm_PropertyChanged;

            // Release managed resources
            _View.Dispose();
            _RegionLayout.Dispose();
            _RegionBackground.Dispose();

            // Cleanup tables views
            if (_TableViews.Count != 0)
            {
                // Table views are disposed from last to first, then the list is emptied.
                for (int i = _TableViews.Count - 1; i >= 0; i--)
                    _TableViews[i].Dispose();
                _TableViews.Clear();
            }

            // The dialog request handler is removed last, after the views are disposed.
            _Pm.ShowTableActionsDialogRequested -= _Pm_ShowTableActionsDialogRequested;
        }

        #endregion

        // Inner classes -------------------------------------------------------------------------------------------
        #region Inner classes

        public class TableView : IDisposable
        {
            private PmRegion.PmRegionTable _Pm;

            private Android.App.Activity _ParentActivity = null;
            private View _View = null;
            private TableButton _Button;
            private TextView _WaiterLabel;
            private TextView _AmountLabel;
            private View _Hourglass;
            /// <summary>
            /// Loaded once per table and started on the button whenever an order-ready notification
            /// is active at update time.
            /// </summary>
            private Animation _OrderReadyTableNotificationAnimation;

            public View View { get { return _View; } }

            public TableView(Android.App.Activity parentActivity, ViewGroup parentView, PmRegion.PmRegionTable pm)
            {
                // Save context
                _ParentActivity = parentActivity;

                // Inflate the view
                _View = _ParentActivity.LayoutInflater.Inflate(Resource.Layout.VTable, parentView, false);
                _Button = _View.FindViewById<TableButton>(Resource.Id.Button);
                _WaiterLabel = _View.FindViewById<TextView>(Resource.Id.WaiterLabel);
                _AmountLabel = _View.FindViewById<TextView>(Resource.Id.AmountLabel);
                _Hourglass = _View.FindViewById<View>(Resource.Id.Hourglass);

                // Hook click
                _Button.Click += (s, e) => _Pm.Click();
                _Button.LongClick += (s, e) => _Pm.LongClick();

                // Save state
                _Pm = pm;

                // Attact to the pm
                _Pm.PropertyChanged += _Pm_PropertyChanged;

                // Load animations
                _OrderReadyTableNotificationAnimation = AnimationUtils.LoadAnimation(_ParentActivity, Resource.Animation.HighlightAnimation);

                // Update
                UpdateFromModel(null);
            }

            /// <summary>
            /// State, name, labels, shape and enter flag are refreshed on every notification; the
            /// hourglass and highlight animation change only for a null or empty name or their own
            /// property.
            /// </summary>
            private void UpdateFromModel(string propertyName)
            {
                // State
                switch (_Pm.State)
                {
                    case PmRegion.PmRegionTable.TableState.Unknown:
                        _Button.State = TableButton.ButtonState.Unknown;
                        break;
                    case PmRegion.PmRegionTable.TableState.Free:
                        _Button.State = TableButton.ButtonState.Free;
                        break;
                    case PmRegion.PmRegionTable.TableState.Occupied:
                        _Button.State = TableButton.ButtonState.Occupied;
                        break;
                    case PmRegion.PmRegionTable.TableState.Inactive:
                        _Button.State = TableButton.ButtonState.Inactive;
                        break;
                    case PmRegion.PmRegionTable.TableState.Balance:
                        _Button.State = TableButton.ButtonState.Balance;
                        break;
                    default:
                        // A table state with no button counterpart throws rather than keeping the
                        // previous look.
                        throw new Exception("Unhandled table state");
                }

                _Button.Text = _Pm.Name;
                _WaiterLabel.Text = _Pm.WaiterNameText;
                _AmountLabel.Text = _Pm.TableAmountText;

                // Kinds other than round or square keep whatever background the button already
                // has.
                if (_Pm.Kind == PmRegion.PmRegionTable.TableKind.Round)
                    _Button.SetBackgroundResource(Resource.Drawable.RoundTableThin);
                else if (_Pm.Kind == PmRegion.PmRegionTable.TableKind.Square)
                    _Button.SetBackgroundResource(Resource.Drawable.SquareTableThin);

                _Button.CanEnter = _Pm.CanEnter;
                // Makes Android re-query the button's drawable state after State and CanEnter
                // change.
                _Button.RefreshDrawableState();


                if (string.IsNullOrEmpty(propertyName) || propertyName == nameof(PmRegion.PmRegionTable.IsLoadingTable))
                {
                    if (_Pm.IsLoadingTable)
                    {
                        _Hourglass.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        _Hourglass.Visibility = ViewStates.Gone;
                    }
                }

                if (string.IsNullOrEmpty(propertyName) || propertyName == nameof(PmRegion.PmRegionTable.IsNotifyingOrderReady))
                {
                    if (_Pm.IsNotifyingOrderReady)
                    {
                        // Each matching notification starts the animation again from its
                        // beginning.
                        _Button.StartAnimation(_OrderReadyTableNotificationAnimation);
                    }
                    else
                    {
                        _Button.ClearAnimation();
                    }
                }

                _View.Invalidate();
            }

            #region IDisposable implementation


            private void _Pm_PropertyChanged(object sender, PropertyChangedEventArgs e)
            {
                UpdateFromModel(e.PropertyName);
            }

            /// <summary>
            /// Unsubscribes from the table model before disposing the inflated view and its labels.
            /// </summary>
            public void Dispose()
            {
                // Unsubscribe
                _Pm.PropertyChanged -= _Pm_PropertyChanged;

                _View.Dispose();
                _Button.Dispose();
                _WaiterLabel.Dispose();
                _AmountLabel.Dispose();
            }

            #endregion
        }

        #endregion
    }
}
