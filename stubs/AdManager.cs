// Stand-in for the game's ad wrapper over the ad network, and the network's zone kinds; ad services
// are not rebuilt. init() sets up the one video zone the game uses; isConnected is what the logo's
// connection check found. Compiled with the game (src/Game.csproj), since it makes an ADCVideoZone.
using System.Collections.Generic;

public enum ADCVideoZoneType { None, Interstitial, Rewarded }

public static class AdManager {
	public static bool isConnected;
	public static List<ADCVideoZone> zones = new List<ADCVideoZone>();

	public static void init() {
		zones.Clear();
		zones.Add(new ADCVideoZone("video_zone", ADCVideoZoneType.Interstitial));
	}
}
