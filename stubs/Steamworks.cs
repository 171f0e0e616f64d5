// Stand-in for Steam's achievement calls (Steamworks.SteamUserStats): the achievements of the one
// local player are kept in memory for the life of the program; nothing reaches Steam.
using System.Collections.Generic;

namespace Steamworks
{
	public static class SteamUserStats
	{
		static readonly Dictionary<string, bool> achieved = new Dictionary<string, bool>();

		public static bool SetAchievement(string name)
		{
			achieved[name] = true;
			return true;
		}

		public static bool ClearAchievement(string name)
		{
			achieved[name] = false;
			return true;
		}

		public static bool StoreStats()
		{
			return true;
		}

		public static bool GetAchievement(string name, out bool isAchieved)
		{
			achieved.TryGetValue(name, out isAchieved);
			return true;
		}
	}
}
