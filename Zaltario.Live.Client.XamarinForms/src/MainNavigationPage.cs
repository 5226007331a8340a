/*
 * Navigation root built once as a static singleton around the main page and its page model.
 * Initialize must run before Default or ShowPage is used. When the saved language changes, the
 * instance rebuilds its main page in place; ResetMainNavigationPage instead disposes the whole
 * singleton and builds a new one.
 */
using Zaltario.Live.Client.XamarinForms.UI;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Zaltario.Live.Client
{
    public class MainNavigationPage : NavigationPage, IDisposable
    {
        private static MainNavigationPage _Default;
        /// <summary>
        /// Reading this before Initialize throws, so ShowPage also fails until then.
        /// </summary>
        public static MainNavigationPage Default
        {
            get
            {
                if (_Default == null)
                {
                    throw new Exception("MainNavigationPage not initialized. Call Initialize() first.");
                }

                return _Default;
            }
        }
        public static bool Initilized { get; set; }
        private static MainPage _MainPage;
        private static PmMain _Pm;
        /// <summary>
        /// Calling this again while an instance exists does nothing, so ResetMainNavigationPage
        /// must clear _Default first.
        /// </summary>
        public static void Initialize()
        {
            // We want to make sure only one instance of the main startup page can exist at any time
            if (_Default != null) return;

            _Pm = new PmMain();
            _MainPage = new Zaltario.Live.Client.MainPage(_Pm);
            _Default = new MainNavigationPage(_MainPage)
            {
                BarBackgroundColor = Color.FromHex("#275075"),
                BarTextColor = (Color.FromHex("#AEB4BA"))

            };

            Initilized = true;
        }

        public MainNavigationPage(Page mainPage)
            : base(mainPage)
        {

            // Each instance listens for language changes until Dispose unsubscribes it, so a
            // discarded instance stops rebuilding pages.
            PmPreferences.Default.LanguageChanged += Default_LanguageChanged;
        }

        void Default_LanguageChanged(object sender, EventArgs e)
        {
            ResetMainPage();
        }

        public static void ResetMainNavigationPage()
        {
            if (Initilized)
            {
                // Dispose also clears the static model and main page, which Initialize then
                // replaces with new ones.
                _Default.Dispose();
                _Default = null;
            }
            MainNavigationPage.Initialize();
        }

        public void ResetMainPage()
        {
            _Pm.Dispose();
            _MainPage.Dispose();

            // The new page is inserted below the current root, then the old root is removed: a
            // stack [Main, Detail] becomes [NewMain, Main, Detail], then [NewMain, Detail], so
            // pages above the root are kept.
            _Pm = new PmMain();
            _MainPage = new MainPage(_Pm);
            this.Navigation.InsertPageBefore(_MainPage, this.Navigation.NavigationStack.ElementAt(0));
            this.Navigation.RemovePage(this.Navigation.NavigationStack.ElementAt(1));
        }

        internal async static System.Threading.Tasks.Task ShowPage(Page page)
        {
            // Pushes onto the singleton's stack, not onto any other navigation page.
            await MainNavigationPage.Default.Navigation.PushAsync(page);
        }

        public void Dispose()
        {
            // The shared model and page are dropped here without being disposed.
            PmPreferences.Default.LanguageChanged -= Default_LanguageChanged;
            _Pm = null;
            _MainPage = null;
        }
    }
}
