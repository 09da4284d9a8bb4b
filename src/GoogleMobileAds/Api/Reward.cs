using System;

namespace GoogleMobileAds.Api
{
   //Represents details of a user Rewardable event defined by AdMob.
	public class Reward : EventArgs
	{
		//Gets the type of the reward.
		public string Type { get; set; }

		//Gets the amount of the reward.
		public double Amount { get; set; }
	}
}
