/*
 * Builds the PIN login screen from the LoginScreen layout and passes every keypad, backspace,
 * login and menu press to the PmLogin presentation model, which holds the entered digits, the
 * error text and the progress state. Three model events (PropertyChanged, Changed and
 * StateChanged) all lead into UpdateFromModel, which redraws the masked password, the failure text
 * and a blocking progress dialog. An orientation listener shows a floating button whenever the
 * device is held differently from the stored orientation, and pressing that button locks the
 * activity to the new orientation and saves it in PmApplication. The model can also hand over
 * update bytes, which are written out as an APK and opened with the system installer. Dispose
 * detaches the view from the model and the listener.
 */
using System;
using System.ComponentModel;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Zaltario.Fly.Client.UI.PresentationModels;
using MobileFramework.UI.PresentationModels;

namespace Zaltario.Fly.Client.AndroidGui.Views
{
    public class LoginView : IDisposable
    {
        private readonly PmLogin _Pm;
        private readonly Activity _ParentActivity;
        private readonly View _View;
        private readonly TextView _TxtPassword;
        private readonly TextView _TxtLoginFailed;
        private readonly View _BtnLogin;
        private readonly View _BtnClear;
        private readonly ProgressDialog _ProgressDialog;
        private readonly Button _BtnNum0;
        private readonly Button _BtnNum1;
        private readonly Button _BtnNum2;
        private readonly Button _BtnNum3;
        private readonly Button _BtnNum4;
        private readonly Button _BtnNum5;
        private readonly Button _BtnNum6;
        private readonly Button _BtnNum7;
        private readonly Button _BtnNum8;
        private readonly Button _BtnNum9;
        private readonly View _BtnOpenOptionsMenu;
        private readonly ImageView _BtnOrientation;
        private readonly ZaltarioOrientationEventListener _OrientationEventListener;
        /// <summary>
        /// Last orientation reported by the listener that differed from the stored one;
        /// btnOrientation_Click applies it. It keeps its default value until the listener first
        /// reports a mismatch, and the button stays hidden until then.
        /// </summary>
        private ScreenOrientation _RequestedOrientation;

        public event ShowMenuRequestedHandler ShowMenuRequested;
        public delegate void ShowMenuRequestedHandler();

        public View View
        {
            get { return _View; }
        }

        public LoginView(Activity parentActivity, ViewGroup parentView, PmLogin pm)
        {
            _ParentActivity = parentActivity;
            _Pm = pm;
            // The model is subscribed to before any widget is looked up, and Dispose removes these
            // same four handlers.
            _Pm.PropertyChanged += _Pm_PropertyChanged;
            _Pm.Changed += _Pm_OnChanged;
            _Pm.StateChanged += _Pm_OnStateChanged;
            _Pm.UpdateRequested += _Pm_UpdateRequested;

            // attachToRoot is false, so parentView only supplies layout parameters and the caller
            // must add View to a container itself.
            _View = _ParentActivity.LayoutInflater.Inflate(Resource.Layout.LoginScreen, parentView, false);

            _BtnOpenOptionsMenu = _View.FindViewById(Resource.Id.BtnOpenOptionsMenu);
            _BtnOpenOptionsMenu.Click += Btn_Click;

            // The spinner is indeterminate and cannot be cancelled, so the user cannot dismiss it
            // while the model reports progress.
            _ProgressDialog = new ProgressDialog(_ParentActivity)
            {
                Indeterminate = true
            };
            _ProgressDialog.SetCancelable(false);

            _TxtPassword = _View.FindViewById<TextView>(Resource.Id.TxtPassword);
            _TxtLoginFailed = _View.FindViewById<TextView>(Resource.Id.TxtLoginFailed);

            _BtnLogin = _View.FindViewById(Resource.Id.BtnLogin);
            _BtnClear = _View.FindViewById(Resource.Id.BtnClear);
            _BtnNum0 = _View.FindViewById<Button>(Resource.Id.BtnNum0);
            _BtnNum1 = _View.FindViewById<Button>(Resource.Id.BtnNum1);
            _BtnNum2 = _View.FindViewById<Button>(Resource.Id.BtnNum2);
            _BtnNum3 = _View.FindViewById<Button>(Resource.Id.BtnNum3);
            _BtnNum4 = _View.FindViewById<Button>(Resource.Id.BtnNum4);
            _BtnNum5 = _View.FindViewById<Button>(Resource.Id.BtnNum5);
            _BtnNum6 = _View.FindViewById<Button>(Resource.Id.BtnNum6);
            _BtnNum7 = _View.FindViewById<Button>(Resource.Id.BtnNum7);
            _BtnNum8 = _View.FindViewById<Button>(Resource.Id.BtnNum8);
            _BtnNum9 = _View.FindViewById<Button>(Resource.Id.BtnNum9);

            // Each button forwards its press with no arguments, so the digit and login logic stays
            // in the model and this class only mirrors its state.
            _BtnLogin.Click += (s, e) => _Pm.LoginClick();
            _BtnClear.Click += (s, e) => _Pm.BackspaceClick();
            // A long press on clear is wired separately from the short press, so the model can
            // treat the two gestures differently.
            _BtnClear.LongClick += (s, e) => _Pm.BackspaceLongClick();
            _BtnNum0.Click += (s, e) => _Pm.Num0Click();
            _BtnNum1.Click += (s, e) => _Pm.Num1Click();
            _BtnNum2.Click += (s, e) => _Pm.Num2Click();
            _BtnNum3.Click += (s, e) => _Pm.Num3Click();
            _BtnNum4.Click += (s, e) => _Pm.Num4Click();
            _BtnNum5.Click += (s, e) => _Pm.Num5Click();
            _BtnNum6.Click += (s, e) => _Pm.Num6Click();
            _BtnNum7.Click += (s, e) => _Pm.Num7Click();
            _BtnNum8.Click += (s, e) => _Pm.Num8Click();
            _BtnNum9.Click += (s, e) => _Pm.Num9Click();

            // The typeface is loaded once from the APK assets and shared by all ten digit buttons.
            var font = Typeface.CreateFromAsset(
                _ParentActivity.Assets,
                $"fonts/Roboto-Light.ttf");

            _BtnNum0.SetTypeface(font, TypefaceStyle.Normal);
            _BtnNum1.SetTypeface(font, TypefaceStyle.Normal);
            _BtnNum2.SetTypeface(font, TypefaceStyle.Normal);
            _BtnNum3.SetTypeface(font, TypefaceStyle.Normal);
            _BtnNum4.SetTypeface(font, TypefaceStyle.Normal);
            _BtnNum5.SetTypeface(font, TypefaceStyle.Normal);
            _BtnNum6.SetTypeface(font, TypefaceStyle.Normal);
            _BtnNum7.SetTypeface(font, TypefaceStyle.Normal);
            _BtnNum8.SetTypeface(font, TypefaceStyle.Normal);
            _BtnNum9.SetTypeface(font, TypefaceStyle.Normal);

            // The stored orientation is applied before the listener is created, so the listener
            // starts from the orientation the activity is actually locked to. The direct cast
            // means the app enum and Android's ScreenOrientation are used with the same numeric
            // values.
            _ParentActivity.RequestedOrientation = (ScreenOrientation)PmApplication.Default.CurrentOrientation;
            _BtnOrientation = _View.FindViewById<ImageView>(Resource.Id.BtnOrientation);
            _BtnOrientation.Click += btnOrientation_Click;
            // The button starts hidden and only appears when the listener reports a mismatch, so
            // it can't be pressed before _RequestedOrientation has been set.
            _BtnOrientation.Visibility = ViewStates.Invisible;
            _OrientationEventListener = new ZaltarioOrientationEventListener(_ParentActivity.RequestedOrientation, _ParentActivity);
            _OrientationEventListener.OrientationChanged += _OrientationEventListener_OrientationChanged;
            // The listener delivers events from this point until Dispose disables it.
            _OrientationEventListener.Enable();

            // The first redraw runs last, once every widget field has been assigned.
            UpdateFromModel();
        }

        private void Btn_Click(object sender, EventArgs e)
        {
            // A new popup is built on each press and anchored to the menu button.
            PopupMenu popup = new PopupMenu(_ParentActivity, _BtnOpenOptionsMenu);
            popup.MenuItemClick += Popup_MenuItemClick;
            popup.MenuInflater.Inflate(Resource.Menu.OptionsMenu, popup.Menu);
            popup.Show();
        }

        private void Popup_MenuItemClick(object sender, PopupMenu.MenuItemClickEventArgs e)
        {
            // Menu ids that are not listed here fall through with no action.
            switch (e.Item.ItemId)
            {
                case Resource.Id.MnuPreferences:
                    _Pm.PreferencesClick();
                    break;
                case Resource.Id.MnuUnpair:
                    _Pm.UnpairClick();
                    break;
                case Resource.Id.MnuSendLog:
                    _Pm.SendLogClick();
                    break;
            }
        }

        private void _OrientationEventListener_OrientationChanged(object sender, ZaltarioOrientationEventListener.OrientationChangedEventArgs e)
        {
            // When the device returns to the stored orientation, the button is hidden again and
            // _RequestedOrientation keeps its previous value.
            if (e.Orientation != (ScreenOrientation)PmApplication.Default.CurrentOrientation)
            {
                SetOrientationButtonPosition(PmApplication.Default.CurrentOrientation, e.Orientation, _BtnOrientation);

                _RequestedOrientation = e.Orientation;
                _BtnOrientation.Visibility = ViewStates.Visible;
            }
            else
            {
                _BtnOrientation.Visibility = ViewStates.Invisible;
            }
        }

        /// <summary>
        /// Moves the orientation button by setting its margins in the order left, top, right,
        /// bottom. Each non-zero margin is the root view's size minus the button's size, which
        /// pushes the button across the full free space on that axis. For example, with a 1080×1920
        /// view and a 120×120 button, Portrait to Landscape gives a left margin of 960 and a top
        /// margin of 1800. Pairs that are not listed leave the margins as they were.
        /// </summary>
        private void SetOrientationButtonPosition(ZaltarioFlyScreenOrientation currentOrientation, ScreenOrientation newOrientation, ImageView btnOrientation)
        {
            var param = (RelativeLayout.LayoutParams)btnOrientation.LayoutParameters;
            if (currentOrientation == ZaltarioFlyScreenOrientation.Portrait)
            {
                if (newOrientation == ScreenOrientation.Landscape)
                {
                    param.SetMargins(
                         View.Width - btnOrientation.Width, View.Height - btnOrientation.Height,
                        0, 0);
                }
                else if (newOrientation == ScreenOrientation.ReverseLandscape)
                {
                    param.SetMargins(
                        0, 0,
                        View.Width - btnOrientation.Width, View.Height - btnOrientation.Height);
                }
                else if (newOrientation == ScreenOrientation.ReversePortrait)
                {
                    param.SetMargins(
                        0, View.Height - btnOrientation.Height,
                        View.Width - btnOrientation.Width, 0);
                }
            }
            else if (currentOrientation == ZaltarioFlyScreenOrientation.Landscape)
            {
                if (newOrientation == ScreenOrientation.ReverseLandscape)
                {
                    param.SetMargins(
                        0, View.Height - btnOrientation.Height,
                        View.Width - btnOrientation.Width, 0);
                }
                else if (newOrientation == ScreenOrientation.ReversePortrait)
                {
                    param.SetMargins(
                        View.Width - btnOrientation.Width, View.Height - btnOrientation.Height,
                        0, 0);
                }
                else if (newOrientation == ScreenOrientation.Portrait)
                {
                    param.SetMargins(
                        0, 0,
                        View.Width - btnOrientation.Width, View.Height - btnOrientation.Height);
                }
            }
            else if (currentOrientation == ZaltarioFlyScreenOrientation.ReversePortrait)
            {
                if (newOrientation == ScreenOrientation.Landscape)
                {
                    param.SetMargins(
                        0, 0,
                        View.Width - btnOrientation.Width, View.Height - btnOrientation.Height);
                }
                else if (newOrientation == ScreenOrientation.ReverseLandscape)
                {
                    param.SetMargins(
                         View.Width - btnOrientation.Width, View.Height - btnOrientation.Height,
                        0, 0);
                }
                else if (newOrientation == ScreenOrientation.Portrait)
                {
                    param.SetMargins(
                        0, View.Height - btnOrientation.Height,
                        View.Width - btnOrientation.Width, 0);
                }
            }
            else if (currentOrientation == ZaltarioFlyScreenOrientation.ReverseLandscape)
            {
                if (newOrientation == ScreenOrientation.Landscape)
                {
                    param.SetMargins(
                        0, View.Height - btnOrientation.Height,
                        View.Width - btnOrientation.Width, 0);
                }
                else if (newOrientation == ScreenOrientation.ReversePortrait)
                {
                    param.SetMargins(
                        0, 0,
                        View.Width - btnOrientation.Width, View.Height - btnOrientation.Height);
                }
                else if (newOrientation == ScreenOrientation.Portrait)
                {
                    param.SetMargins(
                         View.Width - btnOrientation.Width, View.Height - btnOrientation.Height,
                        0, 0);
                }
            }

            // Assigning the parameters back makes the layout pick up the new margins.
            btnOrientation.LayoutParameters = param;
        }

        private void btnOrientation_Click(object sender, EventArgs e)
        {
            // The activity is locked first and then the choice is saved, so later constructors and
            // OnNewIntent restore it. The cast back to the app enum depends on the same shared
            // numbering.
            _ParentActivity.RequestedOrientation = _RequestedOrientation;
            PmApplication.Default.CurrentOrientation = (ZaltarioFlyScreenOrientation)_RequestedOrientation;
            _BtnOrientation.Visibility = ViewStates.Invisible;
        }

        private void _Pm_UpdateRequested(byte[] data)
        {
            // Writes into the app's private files directory. The Download subfolder is created on
            // first use.
            var storagePath = _ParentActivity.FilesDir + "/Download";
            if (!System.IO.Directory.Exists(storagePath))
            {
                System.IO.Directory.CreateDirectory(storagePath);
            }

            var destinationFile = storagePath + "/zaltario.fly.apk";
            // The same file name is used on every update, so each download overwrites the previous
            // package.
            System.IO.File.WriteAllBytes(destinationFile, data);

            var intent = new Intent(Intent.ActionView);
            // The installer gets a FileProvider content URI instead of a file path. GetUriForFile
            // only works if a provider with the authority "<package>.fileprovider" is declared and
            // its configured paths cover this folder. The MIME type is the standard Android
            // package archive type.
            intent.SetDataAndType(AndroidX.Core.Content.FileProvider.GetUriForFile(_ParentActivity, _ParentActivity.PackageName + ".fileprovider", new Java.IO.File(destinationFile)), "application/vnd.android.package-archive");
            // NewTask is set because the intent starts outside the normal task flow, and
            // GrantReadUriPermission lets the installer read the private file through the URI.
            intent.SetFlags(ActivityFlags.NewTask | ActivityFlags.GrantReadUriPermission);
            _ParentActivity.StartActivity(intent);
        }

        private void _Pm_VersionChecked()
        {
            UpdateFromModel();
        }

        private void _Pm_OnStateChanged()
        {
            UpdateFromModel();
        }

        private void _Pm_OnChanged()
        {
            UpdateFromModel();
        }

        private void UpdateFromModel()
        {
            UpdateProgress();
            UpdateLoginScreen();
        }

        private void UpdateLoginScreen()
        {
            // Only the length of the entered password is shown. For example, a length of 4 gives
            // "****" and a length of 0 gives an empty field. A negative length would make the
            // string constructor throw.
            _TxtPassword.Text = new string('*', _Pm.PasswordLength);
            _TxtLoginFailed.Text = _Pm.LoginFailedText;
        }

        private void UpdateProgress()
        {
            // While progress is visible, every model event refreshes the message and calls Show
            // again, so the text follows the model's current ProgressMessage.
            if (_Pm.IsProgressVisible)
            {
                _ProgressDialog.SetMessage(_Pm.ProgressMessage);
                _ProgressDialog.Show();
            }
            else
            {
                // Hide, not Dismiss, keeps the same dialog for later use. Dismiss only happens in
                // Dispose.
                if (_ProgressDialog.IsShowing)
                {
                    _ProgressDialog.Hide();
                }
            }
        }

        private void _Pm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateFromModel();
        }

        public void Dispose()
        {
            // Listener and model handlers are removed before any widget is disposed, so a late
            // event cannot redraw views that have already been released.
            _OrientationEventListener.OrientationChanged -= _OrientationEventListener_OrientationChanged;
            _OrientationEventListener.Disable();
            _Pm.PropertyChanged -= _Pm_PropertyChanged;
            _Pm.Changed -= _Pm_OnChanged;
            _Pm.StateChanged -= _Pm_OnStateChanged;
            _Pm.UpdateRequested -= _Pm_UpdateRequested;
            _View.Dispose();
            // The dialog is dismissed before it is disposed so it does not stay attached to the
            // activity window.
            _ProgressDialog.Dismiss();
            _ProgressDialog.Dispose();
            _TxtPassword.Dispose();
            _TxtLoginFailed.Dispose();
            _BtnLogin.Dispose();
            _BtnClear.Dispose();
            _BtnNum0.Dispose();
            _BtnNum1.Dispose();
            _BtnNum2.Dispose();
            _BtnNum3.Dispose();
            _BtnNum4.Dispose();
            _BtnNum5.Dispose();
            _BtnNum6.Dispose();
            _BtnNum7.Dispose();
            _BtnNum8.Dispose();
            _BtnNum9.Dispose();
        }

        internal void OnNewIntent(Intent intent)
        {
            // Locks the activity again to the stored orientation when a new intent arrives, since
            // the activity is reused rather than built again.
            _ParentActivity.RequestedOrientation = (ScreenOrientation)PmApplication.Default.CurrentOrientation;
        }
    }
}
