/*
 * Declares an empty public class with only a parameterless constructor.
 */
namespace Zaltario.Live.Client.XamarinForms.UI
{
	public class ZaltarioLiveServerProxy
	{
		public ZaltarioLiveServerProxy()
		{
		}
	}
}
