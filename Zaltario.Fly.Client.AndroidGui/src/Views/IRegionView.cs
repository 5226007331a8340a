using System;
using Android.Views;

namespace Zaltario.Fly.Client.AndroidGui.Views
{
    /// <summary>
    /// A page of the regions pager: a region's floor plan, the empty region or the folios.
    /// </summary>
    public interface IRegionView : IDisposable
    {
        View View { get; }
    }
}
