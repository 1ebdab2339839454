// The game's three scenes, built in code since engine scenes are not written here. Each script gets
// its own object; the engine fills the scripts' other references with blank placeholders.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder runs when Engine loads the scene of that name.
/// </summary>
public static class Scenes
{
	public static GameModeControl.GameMode Mode = GameModeControl.GameMode.MOBILE;
	public static GameModeControl.AndroidDevice Device = GameModeControl.AndroidDevice.GOOGLE;

	public static void Register()
	{
		Engine.Scenes["StartScene"] = StartScene;
		Engine.Scenes["ChineseLogo"] = () => Add<ChinaDRMFreeLogo>();
		Engine.Scenes["BaseScene"] = BaseScene;
	}

	static T Add<T>() where T : Component
	{
		return new GameObject(typeof(T).Name).AddComponent<T>();
	}

	/// <summary>
	/// The starting state of a closed panel: invisible, taking no input and letting touches
	/// through.
	/// </summary>
	static void Hide(params CanvasGroup[] groups)
	{
		foreach (var group in groups)
		{
			group.alpha = 0.0f;
			group.interactable = false;
			group.blocksRaycasts = false;
		}
	}

	static void AddModeAndAwards()
	{
		var mode = Add<GameModeControl>();
		mode.gameMode = Mode;
		mode.AndroidDeviceFound = Device;
		Add<SteamScript>();
		var cloud = Add<CloudControl>();
		// Both trophy buttons start hidden; the tests expect CloudControl to show one of them,
		// depending on the device.
		cloud.TrophyButton.AddComponent<Image>();
		cloud.TrophyButton.SetActive(false);
		cloud.TrophyButtonForNoAndroid.SetActive(false);
	}

	static void StartScene()
	{
		AddModeAndAwards();
		Add<BGMController>();
		var menu = Add<MenuControl>();
		// Go stays off and dimmed until a language is picked.
		menu.GoButton.interactable = false;
		menu.GoText.alpha = 0.5f;
		Hide(menu.LanguageCV, menu.MenuCV);
		// The language buttons and the menu share one Go object, so moving or enabling it acts on
		// both.
		Add<LanguageButtonControl>().GoButton = menu.GoButton.gameObject;
		var achievements = Add<AchievementsListControl>();
		// The achievements panel gets the menu's own canvas group, not a placeholder of its own.
		achievements.MenuCV = menu.MenuCV;
		Hide(achievements.AchievementCV);
		Hide(Add<CreditsControl>().CreditsCV);
	}

	static void BaseScene()
	{
		AddModeAndAwards();
		Add<GameController>();
		Add<PlayerPrefsControl>();
		Add<ClockController>();
		Add<PhoneAppControl>();
		Add<MessageAppControl>();
		Add<ToDoAppControl>();
		Add<ProgressSaveControl>();
		var apps = Add<MainAppsControl>();
		apps.SR.enabled = false;
		apps.ScrollDot1.enabled = false;
		apps.ScrollDot2.enabled = false;
		apps.EndAllBackImage.enabled = false;
		Hide(apps.NewNotiGroupCall, apps.NewNotiGroupSMS, apps.NewNotiGroupToDo, apps.NewNotiGroupAppStore);
		Add<EventController_LB>();
		Hide(Add<AlarmControl>().AlarmCV);
		Hide(Add<KeyPadControl>().PadCV);
		Hide(Add<UnderBarControl>().BarCV);
		Add<EndingControl>();
		Add<GraphicController>();
		var settings = Add<SettingsControl>();
		Hide(settings.AppCV, settings.DetailCV, settings.Detail2CV, settings.Detail3CV);
		settings.DeviceParent.SetActive(false);
		settings.PassCodeParent.SetActive(false);
		settings.ChatCellParent.SetActive(false);
		Add<PassCodeScreenControl>();
		var logo = Add<LogoControl>();
		Hide(logo.IdlePhoneScreen);
		logo.Logo.enabled = false;
		// A plain object named so that "click SettingsApp" finds it.
		var settingsApp = new GameObject("SettingsApp");
		settingsApp.AddComponent<Button>();
		settingsApp.AddComponent<OnClickSendEnum>().selection = CURRENT_MENU_SELECTION.SETTINGS;
	}
}
