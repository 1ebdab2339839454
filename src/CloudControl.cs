/*
 * Moves achievement and save data between local PlayerPrefs and the platform services. On mobile,
 * Awake splits devices by GameModeControl.me.AndroidDeviceFound. Every value except NOT_GOOGLE,
 * JAPAN_APK and NOT_GOOGLE_FORWORLD gets the CloudOnce trophy button and a Cloud.Initialize call;
 * those three get the other button. Once initialization completes, nonzero cloud values are copied
 * into PlayerPrefs. CloudAchievementChange unlocks one achievement and then CloudSave pushes every
 * PlayerPrefs value back, or hands the save to SteamScript in Steam mode. GameModeControl.me must
 * already exist when Awake runs.
 */
using UnityEngine;
using UnityEngine.UI;
using Trollpants.CloudOnce;

public class CloudControl : MonoBehaviour {
	public GameObject TrophyButton;
	public GameObject TrophyButtonForNoAndroid;
	public Sprite AndroidTrophySprite;
	public Sprite iOSTrophySprite;
	public static CloudControl me;

	void Awake()
	{
		me = this;
		
		// The two mobile checks are exact complements, so on mobile exactly one button is
		// activated. Outside mobile, neither button is touched here and each keeps its scene
		// state.
		if(GameModeControl.me.gameMode==GameModeControl.GameMode.MOBILE)
		{
			if(GameModeControl.me.AndroidDeviceFound!= GameModeControl.AndroidDevice.NOT_GOOGLE && GameModeControl.me.AndroidDeviceFound!= GameModeControl.AndroidDevice.JAPAN_APK && GameModeControl.me.AndroidDeviceFound != GameModeControl.AndroidDevice.NOT_GOOGLE_FORWORLD)
			{
				TrophyButton.SetActive(true);
				TrophyButton.GetComponent<Image>().sprite = AndroidTrophySprite;
				
				// The handler is attached before Initialize, so it is in place even if completion
				// is raised during that call.
				Cloud.OnInitializeComplete += CloudOnceInitializeComplete;
				Cloud.Initialize(true, true, true);
			}	
		}
		
		if(GameModeControl.me.gameMode==GameModeControl.GameMode.MOBILE)
		{
			if(GameModeControl.me.AndroidDeviceFound == GameModeControl.AndroidDevice.NOT_GOOGLE || GameModeControl.me.AndroidDeviceFound == GameModeControl.AndroidDevice.JAPAN_APK || GameModeControl.me.AndroidDeviceFound == GameModeControl.AndroidDevice.NOT_GOOGLE_FORWORLD)
			{
				TrophyButtonForNoAndroid.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Runs once per subscription, because it unsubscribes first. Each value is copied only when
	/// nonzero, so a cloud 0 never overwrites local progress. For example, local Bonus 1 with cloud
	/// Bonus 0 stays 1, while cloud DogBonus 1 turns a missing local key into 1.
	/// </summary>
	public void CloudOnceInitializeComplete()
	{
		Cloud.OnInitializeComplete -= CloudOnceInitializeComplete;
		if (CloudVariables.Zero != 0)
		PlayerPrefs.SetInt("Zero", CloudVariables.Zero);
		
		if (CloudVariables.First != 0)
		PlayerPrefs.SetInt("First", CloudVariables.First);
		
		if (CloudVariables.Second != 0)
		PlayerPrefs.SetInt("Second", CloudVariables.Second);
		
		if (CloudVariables.Third != 0)
		PlayerPrefs.SetInt("Third", CloudVariables.Third);
		
		if (CloudVariables.Fourth != 0)
		PlayerPrefs.SetInt("Fourth", CloudVariables.Fourth);
		
		if (CloudVariables.Fifth != 0)
		PlayerPrefs.SetInt("Fifth", CloudVariables.Fifth);
		
		if (CloudVariables.Sixth != 0)
		PlayerPrefs.SetInt("Sixth", CloudVariables.Sixth);
		
		if (CloudVariables.Seventh != 0)
		PlayerPrefs.SetInt("Seventh", CloudVariables.Seventh);
		
		if (CloudVariables.Eighth != 0)
		PlayerPrefs.SetInt("Eighth", CloudVariables.Eighth);
		
		if (CloudVariables.Ninth != 0)
		PlayerPrefs.SetInt("Ninth", CloudVariables.Ninth);
		
		if (CloudVariables.Tenth != 0)
		PlayerPrefs.SetInt("Tenth", CloudVariables.Tenth);
		
		if (CloudVariables.KillDickey != 0)
		PlayerPrefs.SetInt("KillDickey", CloudVariables.KillDickey);
		
		if (CloudVariables.Break != 0)
		PlayerPrefs.SetInt("Break", CloudVariables.Break);
		
		if (CloudVariables.Bonus != 0)
		PlayerPrefs.SetInt("Bonus", CloudVariables.Bonus);
		
		if (CloudVariables.EmergencyBonus != 0)
		PlayerPrefs.SetInt("EmergencyBonus", CloudVariables.EmergencyBonus);
		
		if (CloudVariables.StanleyBonus != 0)
		PlayerPrefs.SetInt("StanleyBonus", CloudVariables.StanleyBonus);
		
		if (CloudVariables.PeepingTomBonus != 0)
		PlayerPrefs.SetInt("PeepingTomBonus", CloudVariables.PeepingTomBonus);
		
		if (CloudVariables.PaperBonus != 0)
		PlayerPrefs.SetInt("PaperBonus", CloudVariables.PaperBonus);
		
		if (CloudVariables.FastBonus != 0)
		PlayerPrefs.SetInt("FastBonus", CloudVariables.FastBonus);
		
		if (CloudVariables.GandiBonus != 0)
		PlayerPrefs.SetInt("GandiBonus", CloudVariables.GandiBonus);
		
		if (CloudVariables.DogBonus != 0)
		PlayerPrefs.SetInt("DogBonus", CloudVariables.DogBonus);
	}
	
	/// <summary>
	/// num 1 to 8 selects one achievement. On mobile it is unlocked through CloudOnce only on
	/// devices outside the three excluded AndroidDevice values. Steam mode passes the same number
	/// to SteamScript, and other modes unlock nothing. Any other num matches no case, yet CloudSave
	/// still runs afterwards.
	/// </summary>
	public void CloudAchievementChange(int num)
	{
		switch(num)
		{
			// Case numbers map to achievements as follows: 1 Medal, 2 Emergency, 3 Room430, 4
			// PeepingTom, 5 Button, 6 SpeedUp, 7 Resist, 8 HuntingDog. SteamScript receives the
			// raw number, so both platforms share this numbering.
			case 1:
			{
				if(GameModeControl.me.gameMode==GameModeControl.GameMode.MOBILE)
				{
					if(GameModeControl.me.AndroidDeviceFound!= GameModeControl.AndroidDevice.NOT_GOOGLE && GameModeControl.me.AndroidDeviceFound != GameModeControl.AndroidDevice.JAPAN_APK && GameModeControl.me.AndroidDeviceFound != GameModeControl.AndroidDevice.NOT_GOOGLE_FORWORLD)
					{
						Achievements.Medal.Unlock();
					}	
				}
				else if(GameModeControl.me.gameMode == GameModeControl.GameMode.STEAM)
				{
					SteamScript.me.AchievementStatusChange(1);
				}

				break;
			}
			
			case 2:
			{
				if(GameModeControl.me.gameMode==GameModeControl.GameMode.MOBILE)
				{
					if(GameModeControl.me.AndroidDeviceFound != GameModeControl.AndroidDevice.NOT_GOOGLE && GameModeControl.me.AndroidDeviceFound != GameModeControl.AndroidDevice.JAPAN_APK && GameModeControl.me.AndroidDeviceFound != GameModeControl.AndroidDevice.NOT_GOOGLE_FORWORLD)
					{
						Achievements.Emergency.Unlock();
					}	
				}
				else if(GameModeControl.me.gameMode == GameModeControl.GameMode.STEAM)
				{
					SteamScript.me.AchievementStatusChange(2);
				}
				
				break;
			}
			
			case 3:
			{
				if(GameModeControl.me.gameMode==GameModeControl.GameMode.MOBILE)
				{
					if(GameModeControl.me.AndroidDeviceFound!= GameModeControl.AndroidDevice.NOT_GOOGLE && GameModeControl.me.AndroidDeviceFound != GameModeControl.AndroidDevice.JAPAN_APK && GameModeControl.me.AndroidDeviceFound != GameModeControl.AndroidDevice.NOT_GOOGLE_FORWORLD)
					{
						Achievements.Room430.Unlock();
					}	
				}
				else if(GameModeControl.me.gameMode == GameModeControl.GameMode.STEAM)
				{
					SteamScript.me.AchievementStatusChange(3);
				}
				
				break;
			}
			
			case 4:
			{
				if(GameModeControl.me.gameMode==GameModeControl.GameMode.MOBILE)
				{
					if(GameModeControl.me.AndroidDeviceFound!= GameModeControl.AndroidDevice.NOT_GOOGLE && GameModeControl.me.AndroidDeviceFound != GameModeControl.AndroidDevice.JAPAN_APK && GameModeControl.me.AndroidDeviceFound != GameModeControl.AndroidDevice.NOT_GOOGLE_FORWORLD)
					{
						Achievements.PeepingTom.Unlock();
					}	
				}
				else if(GameModeControl.me.gameMode == GameModeControl.GameMode.STEAM)
				{
					SteamScript.me.AchievementStatusChange(4);
				}
				
				break;
			}
			
			case 5:
			{
				if(GameModeControl.me.gameMode==GameModeControl.GameMode.MOBILE)
				{
					if(GameModeControl.me.AndroidDeviceFound!= GameModeControl.AndroidDevice.NOT_GOOGLE && GameModeControl.me.AndroidDeviceFound != GameModeControl.AndroidDevice.JAPAN_APK && GameModeControl.me.AndroidDeviceFound != GameModeControl.AndroidDevice.NOT_GOOGLE_FORWORLD)
					{
						Achievements.Button.Unlock();
					}	
				}
				else if(GameModeControl.me.gameMode == GameModeControl.GameMode.STEAM)
				{
					SteamScript.me.AchievementStatusChange(5);
				}
				
				break;
			}
			
			case 6:
			{
				if(GameModeControl.me.gameMode==GameModeControl.GameMode.MOBILE)
				{
					if(GameModeControl.me.AndroidDeviceFound!= GameModeControl.AndroidDevice.NOT_GOOGLE && GameModeControl.me.AndroidDeviceFound != GameModeControl.AndroidDevice.JAPAN_APK && GameModeControl.me.AndroidDeviceFound != GameModeControl.AndroidDevice.NOT_GOOGLE_FORWORLD)
					{
						Achievements.SpeedUp.Unlock();
					}	
				}
				else if(GameModeControl.me.gameMode == GameModeControl.GameMode.STEAM)
				{
					SteamScript.me.AchievementStatusChange(6);
				}
				
				break;
			}
			
			case 7:
			{
				if(GameModeControl.me.gameMode==GameModeControl.GameMode.MOBILE)
				{
					if(GameModeControl.me.AndroidDeviceFound!= GameModeControl.AndroidDevice.NOT_GOOGLE && GameModeControl.me.AndroidDeviceFound != GameModeControl.AndroidDevice.JAPAN_APK && GameModeControl.me.AndroidDeviceFound != GameModeControl.AndroidDevice.NOT_GOOGLE_FORWORLD)
					{
						Achievements.Resist.Unlock();
					}	
				}
				else if(GameModeControl.me.gameMode == GameModeControl.GameMode.STEAM)
				{
					SteamScript.me.AchievementStatusChange(7);
				}
				
				break;
			}
			
			case 8:
			{
				if(GameModeControl.me.gameMode==GameModeControl.GameMode.MOBILE)
				{
					if(GameModeControl.me.AndroidDeviceFound!= GameModeControl.AndroidDevice.NOT_GOOGLE && GameModeControl.me.AndroidDeviceFound != GameModeControl.AndroidDevice.JAPAN_APK && GameModeControl.me.AndroidDeviceFound != GameModeControl.AndroidDevice.NOT_GOOGLE_FORWORLD)
					{
						Achievements.HuntingDog.Unlock();
					}	
				}
				else if(GameModeControl.me.gameMode == GameModeControl.GameMode.STEAM)
				{
					SteamScript.me.AchievementStatusChange(8);
				}
				
				break;
			}
		}
		
		
		// Runs after every request, so each achievement change also triggers a full save.
		CloudSave();
	}
	
	/// <summary>
	/// On eligible mobile devices, every tracked key is read with a default of 0, copied into
	/// CloudVariables and sent with Cloud.Storage.Save. A key never set locally is therefore saved
	/// as 0, which the nonzero check on load then ignores. Mobile devices in the excluded group
	/// save nothing here. Steam mode hands the save to SteamScript.SaveScores.
	/// </summary>
	public void CloudSave()
	{
		if(GameModeControl.me.gameMode==GameModeControl.GameMode.MOBILE)
		{
			if(GameModeControl.me.AndroidDeviceFound!= GameModeControl.AndroidDevice.NOT_GOOGLE && GameModeControl.me.AndroidDeviceFound != GameModeControl.AndroidDevice.JAPAN_APK && GameModeControl.me.AndroidDeviceFound != GameModeControl.AndroidDevice.NOT_GOOGLE_FORWORLD)
			{
				CloudVariables.Zero = PlayerPrefs.GetInt("Zero",0);
				CloudVariables.First = PlayerPrefs.GetInt("First",0);
				CloudVariables.Second = PlayerPrefs.GetInt("Second",0);
				CloudVariables.Third = PlayerPrefs.GetInt("Third",0);
				CloudVariables.Fourth = PlayerPrefs.GetInt("Fourth",0);
				CloudVariables.Fifth = PlayerPrefs.GetInt("Fifth",0);
				CloudVariables.Sixth = PlayerPrefs.GetInt("Sixth",0);
				CloudVariables.Seventh = PlayerPrefs.GetInt("Seventh",0);
				CloudVariables.Eighth = PlayerPrefs.GetInt("Eighth",0);
				CloudVariables.Ninth = PlayerPrefs.GetInt("Ninth",0);		
				CloudVariables.Tenth = PlayerPrefs.GetInt("Tenth",0);
				CloudVariables.KillDickey = PlayerPrefs.GetInt("KillDickey",0);
				CloudVariables.Break = PlayerPrefs.GetInt("Break",0);
				CloudVariables.Bonus = PlayerPrefs.GetInt("Bonus",0);
				CloudVariables.EmergencyBonus = PlayerPrefs.GetInt("EmergencyBonus",0);
				CloudVariables.StanleyBonus = PlayerPrefs.GetInt("StanleyBonus",0);
				CloudVariables.PeepingTomBonus = PlayerPrefs.GetInt("PeepingTomBonus",0);
				CloudVariables.PaperBonus = PlayerPrefs.GetInt("PaperBonus",0);
				CloudVariables.FastBonus = PlayerPrefs.GetInt("FastBonus",0);
				CloudVariables.GandiBonus = PlayerPrefs.GetInt("GandiBonus",0);
				CloudVariables.DogBonus = PlayerPrefs.GetInt("DogBonus",0);
				Cloud.Storage.Save();
				
			}	
		}
		else if(GameModeControl.me.gameMode == GameModeControl.GameMode.STEAM)
		{
			SteamScript.me.SaveScores();
		}
		
		
	}
	


}
