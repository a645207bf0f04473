/*
 * Saves the video call window's normal-state bounds and its maximized and fullscreen flags into
 * the global settings row, and reads them back. Restore works in two passes. Before the window
 * loads, it applies the saved size and position, or centers the window. After load, it adjusts the
 * position and reapplies the fullscreen and maximized flags. Both methods expect a
 * VideoCallWindow: otherwise Save fails on the null from the as-cast and Restore throws on the
 * direct cast.
 */
namespace _soldeLin.ViewModel
{
#pragma warning disable 1591

	using System;
	using System.Windows;
	using _soldeLin.AppWindows;

	internal class VideoCallWindowSettingsSerializer : IWindowSettingsSerializer
	{
		public void Save(Window window)
		{
			AccountsData.ApplicationGlobalSettingsRow windowSettings = ProfilesInfo.Instance.ApplicationGlobalSettingsDataRow;
			// RestoreBounds gives the normal-state bounds even while the window is maximized, so
			// the saved size is the pre-maximize size. Convert.ToInt32 rounds to the nearest even
			// number, so 100.5 becomes 100.
			Rect restoreBounds = window.RestoreBounds;
			
			windowSettings.VideoWindowTop = Convert.ToInt32(restoreBounds.Top);
			windowSettings.VideoWindowLeft = Convert.ToInt32(restoreBounds.Left);
			windowSettings.VideoWindowHeight = Convert.ToInt32(restoreBounds.Height);
			windowSettings.VideoWindowWidth = Convert.ToInt32(restoreBounds.Width);
			windowSettings.IsVideoWindowMaximized = (window.WindowState == WindowState.Maximized);
			windowSettings.IsVideoWindowFullscreen = (window as VideoCallWindow).IsFullscreen;
			
			windowSettings.AcceptChanges();			
		}

		public void Restore(Window window)
		{
			AccountsData.ApplicationGlobalSettingsRow windowSettings = ProfilesInfo.Instance.ApplicationGlobalSettingsDataRow;

			// A saved width or height of zero or less counts as having nothing to restore, so the
			// window falls back to centering.
			if (!window.IsLoaded && windowSettings.VideoWindowWidth > 0 && windowSettings.VideoWindowHeight > 0)
			{
				window.WindowStartupLocation = WindowStartupLocation.Manual;
				window.Top = windowSettings.VideoWindowTop;
				window.Left = windowSettings.VideoWindowLeft;
				window.Height = windowSettings.VideoWindowHeight;
				window.Width = windowSettings.VideoWindowWidth;
			}
			else
			{
				window.WindowStartupLocation = WindowStartupLocation.CenterScreen;
			}

			// adjust window position after restoring it
			// window must be loaded
			if (window.IsLoaded)
			{
				int x = Convert.ToInt32(window.Left);
				int y = Convert.ToInt32(window.Top);

				Helpers.WindowPositionHelper.AdjustWindowPosition(x, y, window);

				((VideoCallWindow) window).IsFullscreen = windowSettings.IsVideoWindowFullscreen;

				// Maximizing comes after the position adjustment, so the adjustment works on the
				// normal-state bounds.
				if (windowSettings.IsVideoWindowMaximized)
				{
					window.WindowState = WindowState.Maximized;
				}
			}
		}
	}
}
