/*
 * Tests the phone scene: the boot, the lock screen, home-screen apps and badges, the all-clear
 * background, saving and loading progress, and MessageHistory. Boot loads BaseScene and waits six
 * seconds, the time these tests give the boot before touch is released.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PhoneTests : GameTest
{
	[Fact]
	public void TheBootEndsOnTheIdleScreenWithTouchReleasedAndNoSoundWithSfxOff()
	{
		Load("BaseScene");
		var logo = LogoControl.me;
		// Touch is blocked from the first frame. After six seconds the idle screen shows and the
		// first logo layer is invisible and lets touches through. With SFX unset, and so read as
		// 0, no boot sound plays.
		Assert.False(GameController.me.IsTouchAvailable);
		Wait(6.0f);
		Assert.Equal(1.0f, logo.IdlePhoneScreen.alpha);
		Assert.True(logo.IdlePhoneScreen.interactable);
		Assert.Equal(0.0f, logo.FirstCV.alpha);
		Assert.False(logo.FirstCV.blocksRaycasts);
		Assert.Equal(new Vector3(1.3f, 1.3f, 1.3f), logo.FirstObject.transform.localScale);
		Assert.True(logo.Logo.enabled);
		Assert.Equal(0.0f, logo.LogoCalroDex.canvasRenderer.GetAlpha());
		Assert.False(logo.source.isPlaying);
		Assert.True(GameController.me.IsTouchAvailable);
	}

	[Fact]
	public void InChineseTheSecondLogoShowsAndSfxOnPlaysTheBootSound()
	{
		// SFX is on and Chinese is chosen after GameTest set English. By five seconds the second
		// logo shows in place of the first and its sound plays; the idle screen shows only by
		// eight.
		PlayerPrefs.SetInt("SFX", 1);
		I2.Loc.LocalizationManager.CurrentLanguage = "Chinese";
		Load("BaseScene");
		var logo = LogoControl.me;
		Wait(5.0f);
		Assert.True(logo.source.isPlaying);
		Assert.Equal(1.0f, logo.LogoCalroDex.canvasRenderer.GetAlpha());
		Assert.Equal(0.0f, logo.Logo.canvasRenderer.GetAlpha());
		Assert.Equal(0.0f, logo.IdlePhoneScreen.alpha);
		Wait(3.0f);
		Assert.Equal(1.0f, logo.IdlePhoneScreen.alpha);
		Assert.True(GameController.me.IsTouchAvailable);
	}

	[Fact]
	public void WithThePillTakenTheBootEndsInThePowerEndingAndTheMenuRollsTheCredits()
	{
		Returning(1);
		PlayerPrefs.SetInt("PillIsOn", 1);
		Load("BaseScene");
		Wait(6.0f);
		Assert.NotNull(Find<MenuControl>());
		Assert.Equal(1.0f, CreditsControl.me.CreditsCV.alpha);
		// Reading CreditOn with a default of 1 gives 0, so the key is written back to 0 rather
		// than left missing.
		Assert.Equal(0, PlayerPrefs.GetInt("CreditOn", 1));
	}

	[Fact]
	public void TheLockScreenIsLocalizedAndPutsThePhoneIconLeftOfItsText()
	{
		Load("BaseScene");
		var screen = Find<PassCodeScreenControl>();
		Assert.Equal("Emergency call", screen.EmergencyText.text);
		Assert.Equal("Enter passcode", screen.EnterCodeText.text);
		// 14 characters 6 units wide: half of 84, and 7 more.
		Assert.Equal(-49.0f, screen.PhoneImage.anchoredPosition.x);
	}

	[Fact]
	public void TheHomeScreenPlacesAppsInInstallOrderAndShowsBadges()
	{
		Boot();
		var apps = MainAppsControl.me;
		Assert.False(apps.ToDoApp.activeSelf || apps.FacebookApp.activeSelf || apps.LawApp.activeSelf || apps.TwitterApp.activeSelf);
		Assert.False(apps.SR.enabled);

		foreach (var app in new[] { MainAppsControl.AppTitle.ToDo, MainAppsControl.AppTitle.Law, MainAppsControl.AppTitle.Insta, MainAppsControl.AppTitle.Twitter, MainAppsControl.AppTitle.Facebook })
		{
			// Installed in this order, Law (second) lands at (-18, 100) and Facebook (fifth) at
			// (-54, 60). InstalledApps counts all five.
			apps.InstallApps(app);
		}
		Assert.True(apps.FacebookApp.activeSelf);
		Assert.Equal(new Vector2(-54.0f, 60.0f), apps.FacebookApp.GetComponent<RectTransform>().anchoredPosition);
		Assert.Equal(new Vector2(-18.0f, 100.0f), apps.LawApp.GetComponent<RectTransform>().anchoredPosition);
		Assert.Equal(5, PlayerPrefsControl.me.GetVars("InstalledApps"));

		// The scroll dots appear only once Third is saved and a frame has run.
		PlayerPrefs.SetInt("Third", 1);
		Engine.Frame();
		Assert.True(apps.SR.enabled && apps.ScrollDot1.enabled);

		// A count of 10 calls shows as "+", and a count of 0 hides the call badge. The to-do badge
		// counts only the entry not achieved.
		apps.AddNewMessage(4, 2);
		Assert.Equal("4", apps.NotiNumTextSMS.text);
		apps.AddNewMessage(10, 1);
		Assert.Equal("+", apps.NotiNumTextCall.text);
		apps.AddNewMessage(0, 1);
		Assert.Equal(0.0f, apps.NewNotiGroupCall.alpha);
		ToDoAppControl.me.TodoList.Add(new ToDo { Content = "Call back", IsAchieved = false });
		ToDoAppControl.me.TodoList.Add(new ToDo { Content = "Charge", IsAchieved = true });
		apps.AddNewMessage(0, 3);
		Assert.Equal("1", apps.NotiNumTextToDo.text);
		Assert.Equal(1.0f, apps.NewNotiGroupToDo.alpha);
	}

	[Fact]
	public void TheAllClearBackgroundNeedsEveryKeyAndKillDickeyTwo()
	{
		foreach (var key in new[] { "Zero", "First", "Second", "Third", "Fourth", "Fifth", "Sixth", "Seventh", "Eighth", "Ninth", "Tenth", "Bonus", "EmergencyBonus", "StanleyBonus", "PeepingTomBonus", "PaperBonus", "FastBonus", "GandiBonus", "DogBonus" })
		{
			PlayerPrefs.SetInt(key, 1);
		}
		// All nineteen keys are set, yet the background appears only once KillDickey is 2, not 1.
		// Each Load rebuilds the scene, so the keys are read again.
		PlayerPrefs.SetInt("KillDickey", 1);
		Load("BaseScene");
		Assert.False(MainAppsControl.me.EndAllBackImage.enabled);
		PlayerPrefs.SetInt("KillDickey", 2);
		Load("BaseScene");
		Assert.True(MainAppsControl.me.EndAllBackImage.enabled);
	}

	[Fact]
	public void ASavedGameIsLoadedBackOnTheNextBoot()
	{
		Boot();
		var date = new DateTime(2014, 11, 3, 21, 30, 0);
		PhoneAppControl.me.HistoryList.Add(new CallHistory("Anna", "0101", date, 1));
		MessageAppControl.me.HistoryList.Add(new MessageHistory("Anna", "0101", date, 2, "Where are you?"));
		ToDoAppControl.me.TodoList.Add(new ToDo { Content = "Find the key", IsAchieved = false });
		MainAppsControl.me.InstallApps(MainAppsControl.AppTitle.Law);
		MainAppsControl.me.InstallApps(MainAppsControl.AppTitle.ToDo);
		ClockController.me.SetDateTime(date);
		ProgressSaveControl.me.ProgressSave();

		Boot();
		Assert.Equal("Anna", PhoneAppControl.me.HistoryList[0].Name);
		Assert.Equal("Where are you?", MessageAppControl.me.HistoryList[0].Content);
		Assert.Equal("Find the key", ToDoAppControl.me.TodoList[0].Content);
		Assert.Equal(2, PlayerPrefsControl.me.GetVars("ToDoIndex"));
		Assert.Equal(date, ClockController.me.GetDateTime());
		Assert.True(MainAppsControl.me.ToDoApp.activeSelf);
		Assert.Equal(new Vector2(-18.0f, 100.0f), MainAppsControl.me.ToDoApp.GetComponent<RectTransform>().anchoredPosition);
		Assert.False(MainAppsControl.me.FacebookApp.activeSelf);
		Assert.Equal("1", MainAppsControl.me.NotiNumTextToDo.text);
	}

	[Fact]
	public void ASaveFileHoldingAnotherTypeIsRefused()
	{
		Load("BaseScene");
		using (FileStream file = File.Create(Path.Combine(save, "progressSave.dat")))
		{
			// A BinaryFormatter file holding a List<string> instead of saved progress is expected
			// to make ProgressLoad throw SerializationException.
			new BinaryFormatter().Serialize(file, new List<string> { "Anna" });
		}
		Assert.Throws<SerializationException>(() => ProgressSaveControl.me.ProgressLoad());
	}

	[Fact]
	public void TheSettingsIconOpensSettingsOnlyWhileTouchIsFree()
	{
		Load("BaseScene");
		Button icon = Find<OnClickSendEnum>().GetComponent<Button>();
		Engine.Frame();
		// Clicked during the boot while touch is blocked, the icon leaves settings closed. After
		// the boot the same click opens them and sets liveScreen to SETTINGS.
		icon.onClick.Invoke();
		Wait(0.5f);
		Assert.Equal(0.0f, SettingsControl.me.AppCV.alpha);

		Wait(6.0f);
		icon.onClick.Invoke();
		Wait(0.5f);
		Assert.Equal(1.0f, SettingsControl.me.AppCV.alpha);
		Assert.Equal(GameController.LiveScreen.SETTINGS, GameController.me.liveScreen);
	}

	[Fact]
	public void MessageHistoryClonesSortsNewestFirstAndJoinsItsFields()
	{
		Load("BaseScene");
		var older = new MessageHistory("Anna", "0101", new DateTime(2014, 11, 1), 1, "Hi", 4);
		var newer = new MessageHistory("Ben", "0202", new DateTime(2014, 11, 2), 2, "Bye");
		// The clone is a new object with the same fields, Number and the sixth constructor
		// argument IntForEvent included, though ToString leaves both out.
		var copy = older.Clone();
		Assert.NotSame(older, copy);
		Assert.Equal(older.ToString(), copy.ToString());
		Assert.Equal(("0101", 4), (copy.Number, copy.IntForEvent));

		var list = new List<MessageHistory> { older, newer };
		// Sorting puts the newer message first. ToString joins name, MessageDate, the fourth
		// argument and content with commas: "Anna," + date + ",1,Hi".
		list.Sort();
		Assert.Same(newer, list[0]);
		Assert.Equal("Anna," + older.MessageDate + ",1,Hi", older.ToString());
	}
}
