using System;

namespace GoogleMobileAds.Api
{
	// Arguments passed to the AdFailedToLoad event.
	public class AdFailedToLoadEventArgs : EventArgs
	{
		// Gets the error message.
		public string Message { get; set; }
	}
}
