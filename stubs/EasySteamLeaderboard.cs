// Stand-in for the Steam leaderboard plugin (EasySteamLeaderboard) and the Steam server behind it:
// boards are kept in memory and each call is answered at once. The host may put other players'
// entries on a board, as the server would hold them.
using System;
using System.Collections.Generic;

namespace EasySteamLeaderboard
{
	public enum ESL_ResultCode
	{
		Success,
		Failed
	}

	public class ESL_LeaderboardEntry
	{
		public string PlayerName;
		public int Score;
	}

	public class ESL_Leaderboard
	{
		public ESL_ResultCode resultCode;
		public ESL_LeaderboardEntry SteamUserEntry;
		public List<ESL_LeaderboardEntry> FriendsEntries = new List<ESL_LeaderboardEntry>();
		public List<ESL_LeaderboardEntry> GlobalEntries = new List<ESL_LeaderboardEntry>();
	}

	public class ESL_UploadResult
	{
		public ESL_ResultCode resultCode;
	}

	public class EasySteamLeaderboards
	{
		class Record
		{
			public string Name;
			public int Score;
			public bool Friend;
			public bool Local;
		}

		public static EasySteamLeaderboards Instance = new EasySteamLeaderboards();

		/// <summary>
		/// The local Steam user's name.
		/// </summary>
		public string PlayerName = "Player";

		readonly Dictionary<string, List<Record>> boards = new Dictionary<string, List<Record>>();

		/// <summary>
		/// Answers the local player's entry, and the friends' and global entries ranked rangeStart to
		/// rangeEnd, highest score first; a board nothing was put on answers a failure.
		/// </summary>
		public void GetLeaderboard(string leaderboardName, Action<ESL_Leaderboard> callback, int rangeStart, int rangeEnd)
		{
			ESL_Leaderboard result = new ESL_Leaderboard();
			result.SteamUserEntry = new ESL_LeaderboardEntry { PlayerName = PlayerName };
			List<Record> board;
			if (!boards.TryGetValue(leaderboardName, out board))
			{
				result.resultCode = ESL_ResultCode.Failed;
				callback(result);
				return;
			}
			List<Record> ranked = new List<Record>(board);
			ranked.Sort((a, b) => b.Score.CompareTo(a.Score));
			for (int rank = 1; rank <= ranked.Count; rank++)
			{
				Record r = ranked[rank - 1];
				ESL_LeaderboardEntry entry = new ESL_LeaderboardEntry { PlayerName = r.Name, Score = r.Score };
				if (r.Local)
				{
					result.SteamUserEntry = entry;
				}
				if (rank >= rangeStart && rank <= rangeEnd)
				{
					result.GlobalEntries.Add(entry);
				}
			}
			List<Record> friends = ranked.FindAll(r => r.Friend);
			for (int rank = rangeStart; rank <= rangeEnd && rank <= friends.Count; rank++)
			{
				result.FriendsEntries.Add(new ESL_LeaderboardEntry { PlayerName = friends[rank - 1].Name, Score = friends[rank - 1].Score });
			}
			result.resultCode = ESL_ResultCode.Success;
			callback(result);
		}

		/// <summary>
		/// Keeps the local player's best score.
		/// </summary>
		public void UploadScoreToLeaderboard(string leaderboardName, int score, Action<ESL_UploadResult> callback)
		{
			Put(leaderboardName, new Record { Name = PlayerName, Score = score, Local = true });
			callback(new ESL_UploadResult { resultCode = ESL_ResultCode.Success });
		}

		/// <summary>
		/// The host's call: another player's entry, a friend's or not, as the server holds it.
		/// </summary>
		public void PutEntry(string leaderboardName, string playerName, int score, bool friend)
		{
			Put(leaderboardName, new Record { Name = playerName, Score = score, Friend = friend });
		}

		void Put(string leaderboardName, Record record)
		{
			List<Record> board;
			if (!boards.TryGetValue(leaderboardName, out board))
			{
				board = new List<Record>();
				boards[leaderboardName] = board;
			}
			Record old = board.Find(r => r.Name == record.Name && r.Local == record.Local);
			if (old == null)
			{
				board.Add(record);
			}
			else if (record.Score > old.Score)
			{
				old.Score = record.Score;
			}
		}
	}
}
