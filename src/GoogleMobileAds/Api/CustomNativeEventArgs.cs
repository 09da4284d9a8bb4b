using System;

namespace GoogleMobileAds.Api
{
	// Arguments passed to the custom native ad received event.
	public class CustomNativeEventArgs : EventArgs
	{
		// Property for the CustomNativeTemplateAd received.
		public CustomNativeTemplateAd nativeAd { get; set; }
	}
}
