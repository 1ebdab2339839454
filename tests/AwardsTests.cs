/*
 * Tests the achievements panel and how each platform saves awards to the cloud or the store. Saved
 * keys are set with PlayerPrefs before Load so the scene reads them as it builds. Results are read
 * back through PlayerPrefs, the scripts' fields and SaveFile.
 */
using System.IO;
using UnityEngine;
using Xunit;
using static GameModeControl;

public class AwardsTests : GameTest
{
	[Fact]
	public void ThePanelSetsItsTextsFadesInAndOutAndLocksTheUnearnedAwards()
	{
		Returning(1);
		PlayerPrefs.SetInt("Bonus", 1);
		Load("StartScene");
		Wait(2.0f);
		var panel = AchievementsListControl.me;
		Assert.Equal("Achievements", panel.TitleText.text);
		Assert.Equal("Pressed the button anyway.", panel.ButtonContentText.text);

		// Half a second after the AppStop that follows AppStart and one frame, the panel is
		// expected fully shown and usable. Only the second AppStop below fades it to 0.
		panel.AppStart();
		Engine.Frame();
		panel.AppStop();
		Wait(0.5f);
		Assert.Equal(1.0f, panel.AchievementCV.alpha);
		Assert.True(panel.AchievementCV.interactable);
		// With Bonus at 1, MedaImage alone is expected off the lock sprite; the seven others keep
		// it.
		Assert.NotSame(panel.LockImageSprite, panel.MedaImage.sprite);
		foreach (var image in new[] { panel.PeepImage, panel.EmerImage, panel.StanImage, panel.ButtImage, panel.BusyImage, panel.HearImage, panel.DogyImage })
		{
			Assert.Same(panel.LockImageSprite, image.sprite);
		}

		panel.AppStop();
		Wait(0.5f);
		Assert.Equal(0.0f, panel.AchievementCV.alpha);
		Assert.False(panel.AchievementCV.interactable);
	}

	[Fact]
	public void OnAGoogleMobileTheCloudMergesInAndAnAwardUnlocksAndSavesEveryKey()
	{
		// Three cases meet here. Bonus exists only in the cloud and arrives. A local 1 for Zero
		// stays against the cloud's 0. A local 3 for First gives way to the cloud's 1.
		File.WriteAllLines(Path.Combine(save, "cloud.txt"), new[] { "Bonus=1", "Zero=0", "First=1" });
		PlayerPrefs.SetInt("Zero", 1);
		PlayerPrefs.SetInt("First", 3);
		Load("StartScene");
		Assert.Equal(1, PlayerPrefs.GetInt("Bonus"));
		Assert.Equal(1, PlayerPrefs.GetInt("Zero"));
		Assert.Equal(1, PlayerPrefs.GetInt("First"));
		Assert.True(CloudControl.me.TrophyButton.activeSelf);
		Assert.False(CloudControl.me.TrophyButtonForNoAndroid.activeSelf);

		CloudControl.me.CloudAchievementChange(3);
		Assert.Equal("Room430", SaveFile("achievements.txt").Trim());
		string[] cloud = File.ReadAllLines(Path.Combine(save, "cloud.txt"));
		Assert.Equal(21, cloud.Length);
		Assert.Contains("Zero=1", cloud);
		Assert.Contains("Bonus=1", cloud);
	}

	[Fact]
	public void OnSteamAnAwardIsSetAndStoredThroughSteamScript()
	{
		Load("StartScene", GameMode.STEAM);
		CloudControl.me.CloudAchievementChange(3);
		Assert.Equal("Room430", SaveFile("steam.txt").Trim());
		// SaveFile gives an empty string for a missing file, so this expects no cloud.txt on
		// Steam.
		Assert.Equal(string.Empty, SaveFile("cloud.txt"));
		Assert.False(CloudControl.me.TrophyButton.activeSelf || CloudControl.me.TrophyButtonForNoAndroid.activeSelf);
	}

	[Fact]
	public void DevicesWithoutGoogleGetTheOtherTrophyButtonAndNoCloud()
	{
		File.WriteAllLines(Path.Combine(save, "cloud.txt"), new[] { "Bonus=1" });
		Load("StartScene", GameMode.MOBILE, AndroidDevice.NOT_GOOGLE);
		// The cloud file is not read on this device. Bonus keeps the default 0, and cloud.txt
		// keeps just the test's own line.
		Assert.Equal(0, PlayerPrefs.GetInt("Bonus"));
		Assert.True(CloudControl.me.TrophyButtonForNoAndroid.activeSelf);
		Assert.False(CloudControl.me.TrophyButton.activeSelf);

		CloudControl.me.CloudAchievementChange(3);
		Assert.Equal(string.Empty, SaveFile("achievements.txt"));
		Assert.Equal("Bonus=1", SaveFile("cloud.txt").Trim());
	}
}
