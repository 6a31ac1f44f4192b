// Stand-in for Unity's Social API and its Local platform: the local user signs in at once; each leaderboard's best scores (all time and today) are kept in PlayerPrefs.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile
	{
		string id { get; }
		string userName { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		bool authenticated { get; }
		void Authenticate(Action<bool, string> callback);
	}

	public interface IScore
	{
		string userID { get; }
		long value { get; }
		int rank { get; }
		DateTime date { get; }
		string formattedValue { get; }
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback);
	}

	public class LocalUser : ILocalUser
	{
		public string id { get { return "Player"; } }
		public string userName { get { return "Player"; } }
		public bool authenticated { get; private set; }

		public void Authenticate(Action<bool, string> callback)
		{
			authenticated = true;
			callback(true, null);
		}
	}

	public class Score : IScore
	{
		public string userID { get; set; }
		public long value { get; set; }
		public int rank { get; set; }
		public DateTime date { get; set; }
		public string formattedValue { get { return value.ToString(); } }
	}

	public class Local : ISocialPlatform
	{
		LocalUser user = new LocalUser();

		public ILocalUser localUser { get { return user; } }

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!user.authenticated)
			{
				callback(false);
				return;
			}
			Keep(board, false, score);
			Keep(board, true, score);
			callback(true);
		}

		// Only the local user exists.
		public void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
		{
			List<IUserProfile> users = new List<IUserProfile>();
			foreach (string id in userIDs)
			{
				if (id == user.id)
					users.Add(user);
			}
			callback(users.ToArray());
		}

		// The local user's best on the board (today's or of all time), ranked first as the only player; null if none.
		protected Score Best(string board, bool today)
		{
			string key = Key(board, today);
			if (!PlayerPrefs.HasKey(key))
				return null;
			string[] record = PlayerPrefs.GetString(key).Split(' ');
			return new Score { userID = user.id, value = long.Parse(record[0]), rank = 1, date = DateTime.ParseExact(record[1], "yyyyMMdd", null) };
		}

		void Keep(string board, bool today, long score)
		{
			Score best = Best(board, today);
			if (best == null || score > best.value)
				PlayerPrefs.SetString(Key(board, today), score + " " + DateTime.Now.ToString("yyyyMMdd"));
		}

		static string Key(string board, bool today)
		{
			return "leaderboard_" + board + (today ? "_" + DateTime.Now.ToString("yyyyMMdd") : "");
		}
	}
}

namespace UnityEngine
{
	public static class Social
	{
		public static ISocialPlatform Active { get; set; } = new Local();

		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Active.ReportScore(score, board, callback);
		}

		public static void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
		{
			Active.LoadUsers(userIDs, callback);
		}
	}
}
