using UnityEngine;
using Com.Google.Android.Gms.Common.Api;

namespace Com.Google.Android.Gms.Games.Stats
{
	// Signature: com.google.android.gms.games.stats.Stats$LoadPlayerStatsResult
	public interface Stats_LoadPlayerStatsResult : Result
	{

		// Razor C# Code Generation: AndroidJavaObject getPlayerStats() in interface com.google.android.gms.games.stats.Stats$LoadPlayerStatsResult
		PlayerStats getPlayerStats();
	}
}
