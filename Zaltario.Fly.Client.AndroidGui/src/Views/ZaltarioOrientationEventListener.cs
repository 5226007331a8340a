/*
 * Converts raw sensor angles from OrientationEventListener into one of four ScreenOrientation
 * values and raises OrientationChanged only when that value changes. The constructor takes the
 * starting orientation and works out whether the display's natural orientation is portrait.
 * OnOrientationChanged then maps angle ranges to orientations, with a different mapping for
 * natural-portrait and natural-landscape devices. Angles between the ranges keep the previous
 * value, so the result does not flicker near a boundary.
 */
using System;
using Android.Content;
using Android.Content.PM;
using Android.Views;

namespace Zaltario.Fly.Client.AndroidGui.Views
{
	class ZaltarioOrientationEventListener : OrientationEventListener
	{
		internal class OrientationChangedEventArgs : EventArgs
		{
			public ScreenOrientation Orientation { get; set; }
		}
		private ScreenOrientation _Orientation;
		private Android.App.Activity _ParentActivity;
		private bool _IsScreenNaturalPortrait;

		public ZaltarioOrientationEventListener(ScreenOrientation orientation, Android.App.Activity parentActivity) : base(parentActivity)
		{
			_Orientation = orientation;
			_ParentActivity = parentActivity;
			var display = _ParentActivity.WindowManager.DefaultDisplay;
			// At rotation 0 or 180 the reported size is the natural one; at 90 or 270 it is
			// swapped. For a 1080x1920 phone this gives true both at rotation 0 (width < height)
			// and at rotation 90 (1920x1080, height not above width). Equal sides count as
			// portrait only at 90 or 270.
			_IsScreenNaturalPortrait =
				((display.Rotation == SurfaceOrientation.Rotation0 || display.Rotation == SurfaceOrientation.Rotation180) &&
				display.Width < display.Height) ||
				((display.Rotation == SurfaceOrientation.Rotation90 || display.Rotation == SurfaceOrientation.Rotation270) &&
				!(display.Height > display.Width));
		}


		internal event EventHandler<OrientationChangedEventArgs> OrientationChanged;
		public override void OnOrientationChanged(int orientation)
		{
			// The value -1 means no usable angle; the stored orientation stays the same and no
			// event is raised.
			if(orientation == -1)
			{
				// Device is flat
				return;
			}
			var oldOrientation = _Orientation;
			if(_IsScreenNaturalPortrait)
			{
				// Each guard skips the current orientation, so an angle inside its own range
				// matches no other branch and changes nothing. Angles 30-60, 120-150, 210-240 and
				// 300-330 match no range: tilting from 0 to 45 degrees keeps Portrait until the
				// angle passes 60.
				if(_Orientation != ScreenOrientation.Portrait && (orientation < 30 || orientation > 330))
				{
					_Orientation = ScreenOrientation.Portrait;
				}
				else if(_Orientation != ScreenOrientation.ReversePortrait && orientation > 150 && orientation < 210)
				{
					_Orientation = ScreenOrientation.ReversePortrait;
				}
				else if(_Orientation != ScreenOrientation.ReverseLandscape && orientation > 60 && orientation < 120)
				{
					// On a natural-portrait device, 90 degrees maps to ReverseLandscape and 270 to
					// Landscape.
					_Orientation = ScreenOrientation.ReverseLandscape;
				}
				else if(_Orientation != ScreenOrientation.Landscape && orientation > 240 && orientation < 300)
				{
					_Orientation = ScreenOrientation.Landscape;
				}
			}
			else
			{
				// On a natural-landscape device the mapping is shifted by 90 degrees: 90 gives
				// Portrait, 270 ReversePortrait, 0 Landscape and 180 ReverseLandscape.
				if(_Orientation != ScreenOrientation.Portrait && orientation > 60 && orientation < 120)
				{
					_Orientation = ScreenOrientation.Portrait;
				}
				else if(_Orientation != ScreenOrientation.ReversePortrait && orientation > 240 && orientation < 300)
				{
					_Orientation = ScreenOrientation.ReversePortrait;
				}
				else if(_Orientation != ScreenOrientation.Landscape && (orientation < 30 || orientation > 330))
				{
					_Orientation = ScreenOrientation.Landscape;
				}
				else if(_Orientation != ScreenOrientation.ReverseLandscape && orientation > 150 && orientation < 210)
				{
					_Orientation = ScreenOrientation.ReverseLandscape;
				}
			}
			// The event fires only on an actual change and only when a handler is attached.
			if(oldOrientation != _Orientation && OrientationChanged != null)
			{
				OrientationChanged(this, new OrientationChangedEventArgs { Orientation = _Orientation });
			}
		}
	}
}
