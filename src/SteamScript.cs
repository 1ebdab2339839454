using UnityEngine;
using Steamworks;

/// <summary>
/// The desktop store's awards, numbered as in CloudControl's CloudOnce calls.
/// </summary>
public class SteamScript : MonoBehaviour
{
	public static SteamScript me;

	void Awake()
	{
		me = this;
	}

	/// <summary>
	/// Numbers 1 to 8 each set one Steam award; any other number does nothing.
	/// </summary>
	public void AchievementStatusChange(int num)
	{
		switch (num)
		{
			case 1:
				SteamUserStats.SetAchievement("Medal");
				break;
			case 2:
				SteamUserStats.SetAchievement("Emergency");
				break;
			case 3:
				SteamUserStats.SetAchievement("Room430");
				break;
			case 4:
				SteamUserStats.SetAchievement("PeepingTom");
				break;
			case 5:
				SteamUserStats.SetAchievement("Button");
				break;
			case 6:
				SteamUserStats.SetAchievement("SpeedUp");
				break;
			case 7:
				SteamUserStats.SetAchievement("Resist");
				break;
			case 8:
				SteamUserStats.SetAchievement("HuntingDog");
				break;
		}
	}

	/// <summary>
	/// Awards set with SetAchievement reach Steam only once StoreStats is called.
	/// </summary>
	public void SaveScores()
	{
		SteamUserStats.StoreStats();
	}
}
