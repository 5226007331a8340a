/*
 * Presentation model for a region with no content, offering a quick order action gated by the
 * logged-in user's CanQuickOrder privilege.
 */
using MobileFramework.UI;

namespace Zaltario.Fly.Client.UI.PresentationModels
{
	public class PmRegionEmpty : PmAsyncLoaderAppBase
	{
		public PmRegions Parent { get; set; }
		public bool QuickOrderVisible
		{
			get
			{
				return _QuickOrderVisible;
			}
			set
			{
				if (_QuickOrderVisible != value)
				{
					_QuickOrderVisible = value;
					NotifyPropertyChanged("QuickOrderVisible");
				}
			}
		}

		public bool IsProgressVisible => IsLoading;

		private bool _QuickOrderVisible;
		private string TAG = "PmEmptyRegion";

		public PmRegionEmpty(IContextProxy proxy, PmRegions parent) : base(proxy)
		{
			Parent = parent;
			Init();
		}

		private void Init()
		{
			// Visibility is read once at construction and is not refreshed by this class.
			QuickOrderVisible = PmApplication.Default.LoggedInUser.Privileges.CanQuickOrder;
		}

		public void QuickOrderClick()
		{
			// The privilege is checked again at click time; when it is absent, an alert is shown
			// instead of ordering.
			if(!PmApplication.Default.LoggedInUser.Privileges.CanQuickOrder)
			{
				PmApplication.Default.ShowAlert(ContextProxy.Context, "Zaltario Fly", PmStrings.Default[StringId.PrivilegesMissing]);
				return;
			}

			new OrderManager().QuickOrder(Parent.ContextProxy.Context);
		}
	}
}
