/*
 * Sets up process-wide state once when the Android app starts. On Android 8 and later it first
 * makes sure a high-importance notification channel exists. It then initializes logging, strings,
 * preferences, application info, storage, database, screen orientation, language and, optionally,
 * printing. The order matters: preferences are ready before PmApplication reads its timeouts, and
 * storage is set up before its data is loaded. Log e-mail requests from PmLogger go to
 * SendLogEmail.
 */
using System;
using System.IO;
using Android.App;
using Android.Content.PM;
using Android.Media;
using Android.OS;
using Android.Util;
using Zaltario.Fly.Client.UI;
using Zaltario.Fly.Client.UI.PresentationModels;
using MobileFramework.UI.PresentationModels;

namespace Zaltario.Fly.Client.AndroidGui
{
	[Application(Debuggable = false)]
	public class GfApplication : Application
	{
		/// <summary>
		/// Passed to PmApplication.Initialize together with the package's version code and name.
		/// </summary>
		private const int MINIMUM_SERVER_VERSION = 1036;

		/// <exclude />
		public GfApplication(IntPtr doNotUse, Android.Runtime.JniHandleOwnership transfer) : base(doNotUse, transfer)
		{
		}

		/// <exclude />
		public GfApplication()
		{
		}

		public override void OnCreate()
		{
			base.OnCreate();

			// Notification channels exist only from API 26 (O) on, so older devices skip this
			// block.
			if(Build.VERSION.SdkInt >= BuildVersionCodes.O)
			{
				var notificationManager = (NotificationManager)GetSystemService(Android.Content.Context.NotificationService);
				var channel = notificationManager.GetNotificationChannel("zaltarioFlyChannelId");
				// A channel is created only when the ID is missing; an existing channel is kept as
				// it is, and its importance is only logged.
				if(channel == null)
				{
					var nc = new NotificationChannel("zaltarioFlyChannelId", "Zaltario Fly", NotificationImportance.High)
					{
						Description = "Notifications from Zaltario Fly"
					};

					notificationManager.CreateNotificationChannel(nc);
					Log.Debug("FLY", "Notification channel created in GfApplication.OnCreate");
				}
				else
				{
					Log.Debug("FLY", $"Notification channel already exists: {channel.Id}, importance={channel.Importance}");
				}
			}

			PmLogger.Initialize("Zaltario.Fly",
				(t, m, e) => MobileFramework.AndroidGUI.Utils.AndroidLogger.Log(t, m, e));
			// Each log e-mail request raised by the default logger invokes SendLogEmail on this
			// application instance.
			PmLogger.Default.SendLogEmailRequested += SendLogEmail;
			Zaltario.Fly.Client.UI.PresentationModels.PmStrings.Initialize();
			Zaltario.Fly.Client.AndroidGui.Views.StringsView.Initialize(this);

			PmPreferences.Initialize();
			Zaltario.Fly.Client.AndroidGui.Views.PreferencesView.Initialize(this);
			NotificationServiceManager.Initialize();
            
			var info = PackageManager.GetPackageInfo(PackageName, 0);
			PmApplication.Initialize(
				new MobileFramework.AndroidGUI.Utils.AndroidDeviceIdProvider(this),
				info.VersionCode, info.VersionName, 
				MINIMUM_SERVER_VERSION,
				PmPreferences.Default.ConnectTimeout,
				PmPreferences.Default.SendTimeout,
				PmPreferences.Default.ReceiveTimeout);
            AndroidGui.Views.ApplicationView.Initialize(this);
					
			// PmStorage and its view are both initialized before the configuration and context
			// data are loaded.
			PmStorage.Initialize();
			AndroidGui.Views.StorageView.Initialize(Android.App.Application.Context);
			PmStorage.Default.LoadConfigurationData();
			PmStorage.Default.LoadContextData();


			// Initialize the database in the application's files directory
			string databaseLocation = Path.Combine (Android.App.Application.Context.FilesDir.AbsolutePath, "database");

			PmDatabase.Initialize(databaseLocation);

			// Any orientation other than portrait or landscape leaves CurrentOrientation
			// unchanged.
			if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Portrait) {
				PmApplication.Default.CurrentOrientation = ZaltarioFlyScreenOrientation.Portrait;
			} else if (Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape) {
				PmApplication.Default.CurrentOrientation = ZaltarioFlyScreenOrientation.Landscape;
			}

			// Set selected language
			LanguageUtils.ChangeLanguage(this, PmPreferences.Default.Language);

			PmPrintingServiceLogger.Initialize("PrintingService",
				(t, m, e) => MobileFramework.AndroidGUI.Utils.AndroidLogger.Log(t, m, e));

			// The printing logger above is always set up, but the printing service is started only
			// when this preference is true.
			if(PmPreferences.Default.PrintOnZaltarioFly)
			{
				PrintingService.PrintingServiceService.Initialize(PmPreferences.Default, PmPrintingServiceLogger.Default);
			}
		}

		/// <summary>
		/// A log report goes to the device's e-mail app.
		/// </summary>
		private void SendLogEmail(string to, string subject, string body)
		{
			var intent = new Android.Content.Intent(Android.Content.Intent.ActionSend);
			intent.PutExtra(Android.Content.Intent.ExtraEmail, to);
			intent.PutExtra(Android.Content.Intent.ExtraSubject, subject);
			intent.PutExtra(Android.Content.Intent.ExtraText, body);
			// Android requires NewTask when an activity is started from the Application context
			// rather than from an activity.
			intent.AddFlags(Android.Content.ActivityFlags.NewTask);
			StartActivity(intent);
		}
	}
}
