// Stand-in for Steamworks.NET (the Steam client's achievements): what StoreStats uploads is
// appended to steam.txt under persistentDataPath and logged.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Steamworks
{
	public static class SteamUserStats
	{
		static readonly List<string> unstored = new List<string>();

		public static bool SetAchievement(string name)
		{
			unstored.Add(name);
			return true;
		}

		public static bool StoreStats()
		{
			File.AppendAllLines(Path.Combine(Application.persistentDataPath, "steam.txt"), unstored);
			Debug.Log("Steam: stored achievements " + string.Join(", ", unstored));
			unstored.Clear();
			return true;
		}
	}
}
