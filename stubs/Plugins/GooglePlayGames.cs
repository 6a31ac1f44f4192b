// Stand-in for the Google Play Games plug-in: a platform kept on this device (Social's Local platform) that also loads leaderboard pages; no network.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : Local
	{
		public static PlayGamesPlatform Instance { get; private set; }

		public static bool DebugLogEnabled { get; set; }

		// The sign-in is local, so the configuration's scopes ask for nothing here.
		public static void InitializeInstance(PlayGamesClientConfiguration configuration)
		{
			Instance = new PlayGamesPlatform();
		}

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		// The player is the only one on the board, so a page holds the player's best or nothing; an unranked player has rank 0.
		public void LoadScores(string leaderboardId, LeaderboardStart start, int rowCount, LeaderboardCollection collection, LeaderboardTimeSpan timeSpan, Action<LeaderboardScoreData> callback)
		{
			Score best = Best(leaderboardId, timeSpan == LeaderboardTimeSpan.Daily);
			LeaderboardScoreData data = new LeaderboardScoreData();
			data.Scores = best == null ? new IScore[0] : new IScore[] { best };
			data.PlayerScore = best ?? new Score { userID = localUser.id };
			callback(data);
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public enum LeaderboardStart
	{
		TopScores
	}

	public enum LeaderboardCollection
	{
		Public
	}

	public enum LeaderboardTimeSpan
	{
		Daily,
		AllTime
	}

	public class LeaderboardScoreData
	{
		public IScore[] Scores;
		public IScore PlayerScore;
	}

	public class PlayGamesClientConfiguration
	{
		public string[] Scopes { get; private set; }

		public class Builder
		{
			List<string> scopes = new List<string>();

			public Builder AddOauthScope(string scope)
			{
				scopes.Add(scope);
				return this;
			}

			public PlayGamesClientConfiguration Build()
			{
				return new PlayGamesClientConfiguration { Scopes = scopes.ToArray() };
			}
		}
	}
}
