using System;
using System.Collections.Generic;
using System.Text;
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Zaltario.Analytics.Client.UI.PresentationModels;
using MobileFramework.AndroidGUI;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Support.V7.App;
using Android.Support.V7.Widget;
using Android.Net;
using Zaltario.Analytics.Client.AndroidGui.Controls;
using Zaltario.Analytics.Client.UI.AnalyticsWS;
using Java.IO;
using Android.Util;
using System.ComponentModel;
using Android.Support.V4.Widget;
using Android.Support.Design.Widget;
using File = System.IO.File;
using Android.Graphics.Drawables;
using Java.Lang;
using Android.Runtime;
using MobileFramework.UI.PresentationModels;
using Environment = Android.OS.Environment;
using Object = Java.Lang.Object;
using Console = System.Console;
using Exception = System.Exception;

namespace Zaltario.Analytics.Client.AndroidGui.Activities
{
	[Activity(MainLauncher = false, Label = "Analytics", Icon = "@drawable/icon", Theme = "@style/MainActivityTheme")]
	public class MainActivity : AppCompatActivity, Android.Widget.AdapterView.IOnItemClickListener
	{
		// Тэг применяется при логировании в случае разработки приложения
		static string TAG = typeof(MainActivity).Name;
		PmMain _Pm;
		Toast _ToastExit;

		SupportedLanguage _Language;

		Android.Support.V7.Widget.Toolbar _Toolbar;
		DrawerLayout _DrawerLayout;
		ListView _ListViewAccounts;
		MainActionBarDrawerToggle _DrawerToggle;
		RelativeLayout _DrawerContent;
		FloatingActionButton _FabAddAccount;
		

		/// <summary>
		/// ListAdapter класса для отображения списка счетов
		/// </summary>
		class AccountsListAdapter : ListAdapter<PmMain.PmAccount>
		{
			PmMain _Pm;

			// Конструктор
			public AccountsListAdapter(Activity context, IList<PmMain.PmAccount> items, PmMain pm)
				: base(context, items)
			{
				_Pm = pm;
			}

			// Метод возвращает объект View, который отобразит пункт списка находящийся
			// в позиции "position", или создает соответствующий объект если переданное
			// значение convertView равно null.
			public override Android.Views.View GetView(int position,  Android.Views.View convertView, ViewGroup parent)
			{
				PmMain.PmAccount posObj = _Items[position];

				LinearLayout vg = (convertView ?? _Context.LayoutInflater.Inflate(Resource.Layout.AccountTemplate, parent, false)) as LinearLayout;

				SetTextView(vg, Resource.Id.txtAccountName, posObj.Name);

				return vg;
			}
		}

		/// <summary>
		/// Метод вызывается при создании Activity
		/// </summary>
		/// <param name="bundle"></param>
		protected override void OnCreate(Bundle bundle)
		{
			_Pm = new PmMain(new ContextProxy(this));

			_Pm.CloseRequested += _Pm_CloseRequested;						// Подписка на событие закрытия окна представления
			_Pm.PropertyChanged += _Pm_PropertyChanged;						// Подписка на событие изменения свойств моделей
			_Pm.UpdateRequested += pm_UpdateRequested;						// Подписка на событие обновления приложения

			base.OnCreate(bundle);

			// Меняем локализацию в соответствии с настройками
			LanguageUtils.ChangeLanguage(this, PmPreferences.Default.Language);

			_Language = PmPreferences.Default.Language;

			PmPreferences.Default.PreferencesChanged += Preferences_PreferencesChanged;

			// Установка разметки экрана
			this.SetContentView(Resource.Layout.Main);

			// Создание всплывающего сообщения (Toast) для отображения при нажатии кнопки "Назад"
			_ToastExit = Toast.MakeText(this, Resource.String.PressBackButtonOnceMoreTheToCloseTheApplication, ToastLength.Short);

			_FabAddAccount = FindViewById<FloatingActionButton>(Resource.Id.fabAddAccount);
			_FabAddAccount.Click += _FabAddAccount_Click;

			// Установка ListView c сеткой меню
			GridView gridViewMenu = FindViewById<GridView>(Resource.Id.gridViewMenu);
			gridViewMenu.Adapter = new MainGridAdapter(this);
			gridViewMenu.OnItemClickListener = this;

			// Обработчики кнопок
			View buttonRefresh = FindViewById<View>(Resource.Id.buttonRefresh);
			View buttonPreferences = FindViewById<View>(Resource.Id.buttonPreferences);

			FindViewById<View>(Resource.Id.txtPosName).Click += (s, a) => ChoosePos();

			buttonRefresh.Click += (s, a) => {
				_Pm.RefreshClick();
			};
			buttonPreferences.Click += (s, a) => {
				_Pm.PreferencesClick();
			};
			_Pm.SendLogRequested += Pm_SendLogRequested;

			// Настройка DrawerLayout и DrawerToggle
			

			_Toolbar = FindViewById<Android.Support.V7.Widget.Toolbar>(Resource.Id.toolbar);
			_DrawerLayout = FindViewById<DrawerLayout>(Resource.Id.drawerLayout);
			_ListViewAccounts = FindViewById<ListView>(Resource.Id.listViewAccounts);
			_DrawerContent = FindViewById<RelativeLayout>(Resource.Id.drawerContent);

			_ListViewAccounts.Adapter = new AccountsListAdapter(this, _Pm.Accounts, _Pm);
			_ListViewAccounts.ItemClick += _ListViewAccounts_ItemClick;

			SetSupportActionBar(_Toolbar);

			_DrawerToggle = new MainActionBarDrawerToggle(this, _DrawerLayout, _Toolbar, Resource.String.app_name, Resource.String.app_name);
			_DrawerToggle.DrawerIndicatorEnabled = true;
			_DrawerLayout.AddDrawerListener(_DrawerToggle);

			SupportActionBar.SetHomeButtonEnabled(true);
			SupportActionBar.SetDisplayShowTitleEnabled(true);
			_DrawerToggle.SyncState();

			UpdateFromModel(null);
		}

		private void _FabAddAccount_Click(object sender, EventArgs e)
		{
			_Pm.AddNewAccount();

			_DrawerLayout.CloseDrawer(_DrawerContent);
		}

		private void _ListViewAccounts_ItemClick(object sender, Android.Widget.AdapterView.ItemClickEventArgs e)
		{
			_Pm.AccountClicked(e.Position);
			
			_DrawerLayout.CloseDrawer(_DrawerContent);
		}


		/// <summary>
		/// Метод вызывается в момент, когда Activity провела все необходимые
		/// действия по инициализации (например загрузка представлений и  подписки
		/// на события).
		/// </summary>
		/// <param name="savedInstanceState"></param>
		protected override void OnPostCreate(Bundle savedInstanceState)
		{
			base.OnPostCreate(savedInstanceState);
			_DrawerToggle.SyncState();

		}

		/// <summary>
		/// Метод вызывается в момент, когда конфигурация Activity была изменена
		/// </summary>
		/// <param name="newConfig"></param>
		public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
		{
			base.OnConfigurationChanged(newConfig);
			_DrawerToggle.OnConfigurationChanged(newConfig);
		}

		/// <summary>
		/// Метод вызывается перед уничтожением Activity что дает возможность сохранить
		/// необходимые данные в переменной outState.
		/// </summary>
		/// <param name="outState">Переменная, в которую помещается сохраняемое состояние</param>
		protected override void OnSaveInstanceState(Bundle outState)
		{
			// Сохраняет состояние бокового меню (открыто или закрыто)
			if (_DrawerLayout.IsDrawerOpen((int)GravityFlags.Left))
			{
				outState.PutString("DrawerState", "Opened");
			}
			else
			{
				outState.PutString("DrawerState", "Closed");
			}

			base.OnSaveInstanceState(outState);
		}

		/// <summary>
		/// Метод вызывается, когда должно быть закрыто главное окно программы
		/// </summary>
		/// <param name="sender"></param>
		void _Pm_CloseRequested(object sender)
		{
			Finish();
		}

		void Pm_SendLogRequested(object sender, EventArgs e)
		{
			PackageInfo packageInfo = PackageManager.GetPackageInfo(PackageName, 0);
			var packageInfoString = PackageName + " " + packageInfo.VersionName;

			PmApplication.Default.ShowInputStringDialog(this, PmStrings.Default[StringId.YouCanSpecifyTheDescriptionOfTheProblem],
				PmStrings.Default[StringId.Send], PmStrings.Default[StringId.Cancel],
				(x) =>
				{
					Android.OS.AsyncTask.Execute(() => 
					{
						PmApplication.Default.LogFile.SendLog(packageInfoString, x);
					});
				}, () => { });
		}

		private void Preferences_PreferencesChanged()
		{
			if(_Language != PmPreferences.Default.Language)
			{
				_Language = PmPreferences.Default.Language;
				LanguageUtils.ChangeLanguage(this, _Language);
				PmApplication.Default.Toast(this, this.Resources.GetString(Resource.String.YouCanChangeLanguageInPreferences), true);
			}
		}

		void ChoosePos()
		{
			_Pm.ChoosePos(GetString(Resource.String.ChoosePOS), GetString(Resource.String.SelectAPlacingForConnectingToTheServer));
		}

		/// <summary>
		/// Метод обновляет интерфейс в соответствии с моделью представлений
		/// значения свойства propertyName (если он отличен от null)
		/// </summary>
		/// <param name="propertyName"></param>
		void UpdateFromModel(string propertyName)
		{
			Log.Info(MainActivity.TAG, _Pm.PairingState.ToString() + " " + _Pm.LoadState.ToString());
			View mainMenu = FindViewById(Resource.Id.gridViewMenu);
			View view = FindViewById(Resource.Id.txtInfoBar);
			View progress = FindViewById(Resource.Id.layoutProgress);
			View errorsLayout = FindViewById(Resource.Id.layoutErrors);

			var txtUpdate = FindViewById(Resource.Id.txtDownloading) as TextView;

			if(_Pm.IsDownloadingUpdate) txtUpdate.Text = GetString(Resource.String.UpdatingApplication);

			progress.Visibility = (_Pm.IsProgressVisible) ? ViewStates.Visible : ViewStates.Gone;
			mainMenu.Visibility = (_Pm.IsMenuVisible) ? ViewStates.Visible : ViewStates.Gone;
			errorsLayout.Visibility = (_Pm.IsErrorScreenVisible) ? ViewStates.Visible : ViewStates.Gone;
			view.Visibility = (_Pm.IsSubtitleBarVisible) ? ViewStates.Visible : ViewStates.Gone;

			TextView txtPosName = FindViewById<TextView>(Resource.Id.txtPosName);

			if (!_Pm.IsPosNameVisible)
			{
				txtPosName.Visibility = ViewStates.Gone;

				TextView txtWorkingDay2 = FindViewById<TextView>(Resource.Id.txtWorkingDay2);

				var lp = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
				lp.AddRule(LayoutRules.CenterHorizontal);
				lp.AddRule(LayoutRules.CenterVertical);

				txtWorkingDay2.LayoutParameters = lp;
			}
			else
			{
				txtPosName.Visibility = ViewStates.Visible;

				TextView txtWorkingDay2 = FindViewById<TextView>(Resource.Id.txtWorkingDay2);

				var lp = new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
				lp.AddRule(LayoutRules.CenterVertical);
				lp.AddRule(LayoutRules.AlignParentLeft);

				txtWorkingDay2.LayoutParameters = lp;


				if (PmApplication.Default.ActivePos == null)
				{
					txtPosName.Text = this.GetString(Resource.String.ChoosePOS);
				}
				else if(!string.IsNullOrWhiteSpace(PmApplication.Default.ActivePos.ShortName))
				{
					txtPosName.Text = PmApplication.Default.ActivePos.ShortName;
				}
				else
				{
					txtPosName.Text = PmApplication.Default.ActivePos.Name;
				}
			}

			TextView txtWorkingDay = FindViewById<TextView>(Resource.Id.txtWorkingDay2);
			txtWorkingDay.Text = _Pm.Workday.ToShortDateString();

			TextView txtEstablishment = FindViewById<TextView>(Resource.Id.txtEstablishment);
			txtEstablishment.Text = _Pm.EstablishmentName;

			if (string.IsNullOrEmpty(propertyName) || propertyName == "Accounts") (_ListViewAccounts.Adapter as AccountsListAdapter).NotifyDataSetChanged();
		}

		/// <summary>
		/// Метод вызывается при изменении свойств у модели представлений PmMain
		/// Далее метод вызывает UpdateFromModel(string propertyName), который отвечает за
		/// фактическое обновление пользовательского интерфейса
		/// </summary>
		/// <param name="sender">объект вызывающий событие</param>
		/// <param name="e">параметры события</param>
		void _Pm_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			UpdateFromModel(e.PropertyName);
		}

		/// <summary>
		/// Метод создает ActionBar и вызывается Android перед первым вызовом OnPrepareOptionsMenu
		/// </summary>
		/// <param name="menu"></param>
		/// <returns></returns>
		public override bool OnCreateOptionsMenu(Android.Views.IMenu menu)
		{
			MenuInflater.Inflate(Resource.Menu.AdminMenu, menu);
			return base.OnCreateOptionsMenu(menu);
		}


		/// <summary>
		/// Метод вызывается при выборе пункта ActionBar
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		public override bool OnOptionsItemSelected(IMenuItem item)
		{

			switch (item.ItemId)
			{
				case Android.Resource.Id.Home:

					_DrawerLayout.CloseDrawer(_DrawerContent);
					_DrawerToggle.OnOptionsItemSelected(item);

					return true;

				case Resource.Id.menuPreferences:
					_Pm.PreferencesClick();
					return true;

				case Resource.Id.menuRemoveAccount:
					_Pm.RemoveCurrentAccount();
					return true;

				case Resource.Id.menuSendLog:
					_Pm.SendLogClick();
					return true;

				default:
					return true;
			}
		}

		/// <summary>
		/// Метод вызывается при выборе элемента главного меню
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="view"></param>
		/// <param name="position"></param>
		/// <param name="id"></param>
		public void OnItemClick(Android.Widget.AdapterView parent, Android.Views.View view, int position, long id)
		{
			switch (position)
			{
				// 0 - счетчик "Итоги по способам оплаты"
				case 0:
					_Pm.TotalByPaymentTypeClick();
					break;
				// 1 - счетчик "Итоги по официантам"
				case 1:
					_Pm.TotalByWaitersClick();
					break;
				// 2 - счетчик "Продажи по блюдам"
				case 2:
					_Pm.ItemsSalesClick();
					break;
				// 3 - счетчик "Итоги по группам блюд"
				case 3:
					_Pm.ItemGroupsTurnoverClick();
					break;
				// 4 - счетчик "Статистика по времени"
				case 4:
					_Pm.PeriodStatisticsClick();
					break;
				// 5 - счетчик "Диаграммы по времени"
				case 5:
					_Pm.TotalTurnoverTimeChartClick();
					break;
			}
		}

		DateTime _LastBackPressed = DateTime.MinValue;

		/// <summary>
		/// Метод переопределяет обработку кнопки "Назад"
		/// </summary>
		public override void OnBackPressed()
		{
			// Если пользователь нажимает кнопку "Назад" второй раз за 2 секунды - необходимо закрыть окно
			if ((DateTime.Now - _LastBackPressed).TotalMilliseconds < 2000)
			{
				_Pm.Close();
			}
			else // В противном случае отображается всплывающее окно с предупреждением о закрытии окна
			{
				_LastBackPressed = DateTime.Now;
				_ToastExit.Show();
			}

		}
		
		/// <summary>
		/// Метод вызывается в момент закрытия Activity и отписывается от уведомлений
		/// но последующего уничтожения.
		/// </summary>
		protected override void OnDestroy()
		{
			base.OnDestroy();
			PmPreferences.Default.PreferencesChanged -= Preferences_PreferencesChanged;
			_Pm.Dispose();
			_ToastExit.Cancel();
			_ToastExit.Dispose();
		}

		/// <summary>
		/// Метод вызывается при запросе обновления приложения
		/// </summary>
		/// <param name="data">Данные</param>
		void pm_UpdateRequested(byte[] data)
		{
			var dir = FilesDir + "/Download";
			
			if (!System.IO.Directory.Exists(dir))
				System.IO.Directory.CreateDirectory(dir);

			var name = dir + "/zaltario.analytics.apk";
			File.WriteAllBytes(name, data);

			Intent promptInstall = new Intent(Intent.ActionView)
				.SetDataAndType(AndroidX.Core.Content.FileProvider.GetUriForFile(this, PackageName + ".fileprovider", new Java.IO.File(name)), "application/vnd.android.package-archive")
				.SetFlags(ActivityFlags.NewTask | ActivityFlags.GrantReadUriPermission);
			
			this.StartActivity(promptInstall);
		}

		/// <summary>
		/// Метод вызывается при обработке результата выполнения дочернего окна
		/// </summary>
		/// <param name="requestCode"></param>
		/// <param name="resultCode"></param>
		/// <param name="data"></param>
		protected override void OnActivityResult(int requestCode, [GeneratedEnum] Result resultCode, Intent data)
		{
			PmContextAwareBase.PresentationModelExecutionResult modelResult;
			if ((int) resultCode == (int) Result.Ok)
			{
				modelResult = PmContextAwareBase.PresentationModelExecutionResult.Ok;
			} 
			else if (resultCode == Result.Canceled)
			{
				modelResult = PmContextAwareBase.PresentationModelExecutionResult.Cancel;
			}
			else
			{
				throw new Exception("Unsupported result type");
			}

			// ДАННЫЕ

			Dictionary<string, object> resultData = new Dictionary<string, object>();

			if (data != null && data.Extras != null)
			{
				foreach (var key in data.Extras.KeySet())
				{
					resultData[key] = data.GetStringExtra(key);
				}
			}

			// ОБРАБОТКА

			_Pm.ExecutionResultReceived(requestCode, modelResult, resultData);
		}

		protected override void OnResume()
		{
			base.OnResume();
			LanguageUtils.ChangeLanguage(this, PmPreferences.Default.Language);
		}
		
	}
}
