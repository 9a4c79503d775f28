/*
 * Read-only view of a player's usage statistics: session length and count, churn, purchases, spend
 * and days since last play.
 */
using UnityEngine;

namespace Com.Google.Android.Gms.Games.Stats
{
	// Signature: com.google.android.gms.games.stats.PlayerStats
	public interface PlayerStats
	{
		float getAverageSessionLength();
		float getChurnProbability();
		int getDaysSinceLastPlayed();
		int getNumberOfPurchases();
		int getNumberOfSessions();
		float getSessionPercentile();
		float getSpendPercentile();
	}
}
