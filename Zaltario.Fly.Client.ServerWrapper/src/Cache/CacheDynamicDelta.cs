/*
 * Declares a parameterless callback type that returns nothing, so handlers get no detail about
 * what changed.
 */
namespace Zaltario.Fly.Client.ServerWrapper.Cache
{
	public delegate void CacheButtonsChanged();
}
