/*
 * Drives the settings screen: it shows and hides settings rows and language tabs by game mode and
 * device, fills the localized labels, syncs toggles with stored values, and plays the open, close
 * and panel-slide animations. Each public entry point starts a coroutine by name. Each of those
 * coroutines calls GameController.UpTouchStack first and DownTouchStack when it finishes. Toggle
 * changes are written to PlayerPrefsControl, and some also to PlayerPrefs. The Bluetooth panel
 * runs a timed device search, a pass code step and a chat sequence. The language, reset and reboot
 * buttons wait on an AlarmControl answer before restarting the game.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using TMPro;

public class SettingsControl:MonoBehaviour
{
	/// <summary>
	/// Which layer of the settings screen is showing: the main menu list, or one of the three
	/// detail panels.
	/// </summary>
	public enum LiveScreen
	{
		Menus,
		Detail
	}
	/// <summary>
	/// Singleton set in Awake, so other scripts can call DeviceConnected, ChatEnded and the button
	/// handlers without a reference.
	/// </summary>
	public static SettingsControl me;
	public GameObject VibrateMenu;

	public GameObject VibrateMenuBar;

	public GameObject AutoRotationMenu;

	public GameObject AutoRotationMenuBar;

	public GameObject LanguageMenu;

	public GameObject LanguageMenuBar;

	/// <summary>
	/// The whole app panel. Its alpha is tweened through AppGroupAlpha, and it accepts input only
	/// between the start and end of the open and close animations.
	/// </summary>
	public CanvasGroup AppCV;

	public CanvasGroup DetailCV;

	/// <summary>
	/// Detail, Detail2 and Detail3 are the three detail panels chosen by the num argument of
	/// MenusToDetail: 1, 2 and 3 in that order. Detail3 holds the Bluetooth controls.
	/// </summary>
	public CanvasGroup Detail2CV;

	public CanvasGroup Detail3CV;

	
	public TextMeshProUGUI Title1Text;

	public TextMeshProUGUI FlightText;

	public TextMeshProUGUI GPSText;

	public TextMeshProUGUI BluetoothText;

	public TextMeshProUGUI PrivacyText;

	public TextMeshProUGUI Title2Text;

	public TextMeshProUGUI LanguageText;

	public TextMeshProUGUI SFXText;

	public TextMeshProUGUI VibText;

	public TextMeshProUGUI AutoRotationText;

	public TextMeshProUGUI RebootText;

	public TextMeshProUGUI ResetText;

	public TextMeshProUGUI LanguageTitleText;

	public TextMeshProUGUI EnglishText;

	public TextMeshProUGUI ItalianText;

	public TextMeshProUGUI JapaneseText;

	public TextMeshProUGUI ChineseText;

	public TextMeshProUGUI KoreanText;

	public TextMeshProUGUI SpanishText;

	public TextMeshProUGUI TurkishText;

	public TextMeshProUGUI PolishText;

	public TextMeshProUGUI RussianText;

	public TextMeshProUGUI GermanText;

	public TextMeshProUGUI FrenchText;

	public TextMeshProUGUI PortugueseText;

	public TextMeshProUGUI WarningText;

	public TextMeshProUGUI PrivacyTitleText;

	public TextMeshProUGUI PrivacyContentText;

	public TextMeshProUGUI BluetoothTitleText;

	public TextMeshProUGUI BluetoothContentText;

	public TextMeshProUGUI DeviceTitleText;

	public TextMeshProUGUI DeviceNameText;

	public TextMeshProUGUI DeviceConnectedText;

	[HideInInspector]
	public LiveScreen liveScreen;

	public GameObject ItalianTab;

	public GameObject JapaneseTab;

	public GameObject KoreanTab;

	public GameObject SpanishTab;

	public GameObject TurkishTab;

	public GameObject PolishTab;

	public GameObject RussianTab;

	public GameObject GermanTab;

	public GameObject FrenchTab;

	public GameObject PortuguesTab;

	public GameObject ItalianTabLine;

	public GameObject JapaneseTabLine;

	public GameObject KoreanTabLine;
	public GameObject SpanishTabLine;
	public GameObject TurkishTabLine;

	public GameObject PolishTabLine;

	public GameObject RussianTabLine;

	public GameObject GermanTabLine;

	public GameObject FrenchTabLine;

	public GameObject PortuguesTabLine;

	/// <summary>
	/// False until SetAllTexts first runs, so labels and fonts are localized once, on the first
	/// opening, rather than in Awake or Start.
	/// </summary>
	private bool contentListUpDone;
	
	public Toggle AirToggle;

	
	public Toggle BlueToggle;

	
	public Toggle LocToggle;

	
	public Toggle SFXToggle;

	
	public Toggle VibToggle;

	
	public Toggle AutoRotationToggle;
	
	public GameObject DeviceParent;

	
	public GameObject PassCodeParent;

	
	public GameObject ChatCellParent;

	
	/// <summary>
	/// The V images are check marks beside each language row. ResetButtons turns them all off, then
	/// turns on the one that matches the current language.
	/// </summary>
	public Image EnglishV;

	
	public Image ItalianV;

	
	public Image JapaneseV;

	
	public Image ChineseV;

	
	public Image KoreanV;

	
	public Image SpanishV;

	
	public Image TurkishV;

	
	public Image PolishV;

	
	public Image RussianV;

	
	public Image GermanV;
	
	public Image FrenchV;

	
	public Image PortugueseV;
	
	/// <summary>
	/// Reads GameModeControl.me here, so that singleton must already be assigned when this Awake
	/// runs. Mobile shows the vibrate and auto-rotation rows, and a JAPAN_APK device also hides the
	/// language row. Every other mode hides vibrate and auto-rotation, and CHINA_DRMFREE also hides
	/// the language row.
	/// </summary>
	private void Awake()
	{
		me = this;
		if (GameModeControl.me.gameMode == GameModeControl.GameMode.MOBILE) {
			this.VibrateMenu.SetActive(true);
			this.VibrateMenuBar.SetActive(true);
			this.AutoRotationMenu.SetActive(true);
			this.AutoRotationMenuBar.SetActive(true);
			if (GameModeControl.me.AndroidDeviceFound == GameModeControl.AndroidDevice.JAPAN_APK) {
				this.LanguageMenu.SetActive(false);
				this.LanguageMenuBar.SetActive(false);
			}
		} else {
			this.VibrateMenu.SetActive(false);
			this.VibrateMenuBar.SetActive(false);
			this.AutoRotationMenu.SetActive(false);
			this.AutoRotationMenuBar.SetActive(false);
			if (GameModeControl.me.gameMode == GameModeControl.GameMode.CHINA_DRMFREE) {
				this.LanguageMenu.SetActive(false);
				this.LanguageMenuBar.SetActive(false);
			}
		}
	}
	
	private void Start()
	{
		// On a mobile NOT_GOOGLE device, every language tab and separator line with a field here
		// is hidden. English and Chinese have no tab fields, so those rows stay as laid out in the
		// scene.
		if (GameModeControl.me.gameMode == GameModeControl.GameMode.MOBILE && GameModeControl.me.AndroidDeviceFound == GameModeControl.AndroidDevice.NOT_GOOGLE) {
			this.ItalianTab.SetActive(false);
			this.JapaneseTab.SetActive(false);
			this.KoreanTab.SetActive(false);
			this.SpanishTab.SetActive(false);
			this.TurkishTab.SetActive(false);
			this.PolishTab.SetActive(false);
			this.RussianTab.SetActive(false);
			this.GermanTab.SetActive(false);
			this.FrenchTab.SetActive(false);
			this.PortuguesTab.SetActive(false);
			this.ItalianTabLine.SetActive(false);
			this.JapaneseTabLine.SetActive(false);
			this.KoreanTabLine.SetActive(false);
			this.SpanishTabLine.SetActive(false);
			this.TurkishTabLine.SetActive(false);
			this.PolishTabLine.SetActive(false);
			this.RussianTabLine.SetActive(false);
			this.GermanTabLine.SetActive(false);
			this.FrenchTabLine.SetActive(false);
			this.PortuguesTabLine.SetActive(false);
		}
		// Applies the stored auto-rotation choice at startup, so the device orientation rules
		// match the saved setting before the screen is ever opened.
		if (PlayerPrefsControl.me.GetVars("AutoRotation") == 0) {
			this.AutoRotationLock(false);
		} else {
			this.AutoRotationLock(true);
		}
		// Starts shrunk to 0.7 so that AppStartIE can grow it to 1 on open, and AppStopIE shrinks
		// it back to the same 0.7.
		base.gameObject.transform.localScale = new Vector3(0.7f, 0.7f, 0.7f);
	}

	/// <summary>
	/// Each label gets a font and a string. The font is loaded from Resources by the path stored
	/// under the localized TMP_FONT key, so each language can point at its own font asset.
	/// </summary>
	private void SetAllTexts()
	{
		// Set at the start, so a later open skips this method even though it runs only once from
		// AppStartIE.
		this.contentListUpDone = true;
		this.Title1Text.font = Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		this.Title1Text.text = I2.Loc.ScriptLocalization.Get("LB_SETTINGS_TITLE1");
		this.FlightText.font = Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		this.FlightText.text = I2.Loc.ScriptLocalization.Get("LB_SETTINGS_AIRPLANE");
		this.GPSText.font = Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		this.GPSText.text = I2.Loc.ScriptLocalization.Get("LB_SETTINGS_LOCATION");
		this.BluetoothText.font = Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		this.BluetoothText.text = I2.Loc.ScriptLocalization.Get("LB_SETTINGS_BLUETOOTH");
		this.PrivacyText.font = Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		this.PrivacyText.text = I2.Loc.ScriptLocalization.Get("LB_SETTINGS_PRIVACY");
		this.Title2Text.font = Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		this.Title2Text.text = I2.Loc.ScriptLocalization.Get("LB_SETTINGS_TITLE2");
		this.LanguageText.font = Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		this.LanguageText.text = I2.Loc.ScriptLocalization.Get("LB_SETTINGS_LANGUAGE");
		this.SFXText.font = Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		this.SFXText.text = I2.Loc.ScriptLocalization.Get("LB_SETTINGS_SFX");
		this.VibText.font = Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		this.VibText.text = I2.Loc.ScriptLocalization.Get("LB_SETTINGS_VIBRATE");
		this.AutoRotationText.font = Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		this.AutoRotationText.text = I2.Loc.ScriptLocalization.Get("LB_SETTINGS_AUTOROTATE");
		this.RebootText.font = Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		this.RebootText.text = I2.Loc.ScriptLocalization.Get("LB_REBOOT");
		this.ResetText.font = Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		this.ResetText.text = I2.Loc.ScriptLocalization.Get("LB_SETTINGS_RESET");
		this.LanguageTitleText.font = Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		this.LanguageTitleText.text = I2.Loc.ScriptLocalization.Get("LB_SETTINGS_LANGUAGE");
		this.EnglishText.font = Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		this.EnglishText.text = I2.Loc.ScriptLocalization.Get("LB_ALERT_ENGLISH");
		this.ItalianText.font = Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		this.ItalianText.text = I2.Loc.ScriptLocalization.Get("LB_ALERT_ITALIAN");
		this.JapaneseText.font = Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		this.JapaneseText.text = I2.Loc.ScriptLocalization.Get("LB_ALERT_JAPANESE");
		this.ChineseText.font = Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		this.ChineseText.text = I2.Loc.ScriptLocalization.Get("LB_ALERT_CHINESE");
		this.KoreanText.font = Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		this.KoreanText.text = I2.Loc.ScriptLocalization.Get("LB_ALERT_KOREAN");
		this.SpanishText.font = Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		this.SpanishText.text = I2.Loc.ScriptLocalization.Get("LB_ALERT_SPANISH");
		this.TurkishText.font = Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		this.TurkishText.text = I2.Loc.ScriptLocalization.Get("LB_ALERT_TURKISH");
		this.PolishText.font = Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		this.PolishText.text = I2.Loc.ScriptLocalization.Get("LB_ALERT_POLISH");
		this.RussianText.font = Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		this.RussianText.text = I2.Loc.ScriptLocalization.Get("LB_ALERT_RUSSIAN");
		this.GermanText.font = Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		this.GermanText.text = I2.Loc.ScriptLocalization.Get("LB_ALERT_GERMAN");
		this.FrenchText.font = Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		this.FrenchText.text = I2.Loc.ScriptLocalization.Get("LB_ALERT_FRENCH");
		this.PortugueseText.font = Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		this.PortugueseText.text = I2.Loc.ScriptLocalization.Get("LB_ALERT_PORTUGUESE");
		this.WarningText.font = Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		this.WarningText.text = I2.Loc.ScriptLocalization.Get("LB_ALERT_WARNING");
		this.PrivacyTitleText.font = Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		this.PrivacyTitleText.text = I2.Loc.ScriptLocalization.Get("LB_SETTINGS_PRIVACY");
		this.PrivacyContentText.font = Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		this.PrivacyContentText.text = I2.Loc.ScriptLocalization.Get("LB_SETTINGS_PARTITION");
		this.BluetoothTitleText.font = Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		this.BluetoothTitleText.text = I2.Loc.ScriptLocalization.Get("LB_SETTINGS_BLUETOOTH");
		this.BluetoothContentText.font = Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		this.BluetoothContentText.text = I2.Loc.ScriptLocalization.Get("LB_SETTINGS_BLUETOOTH");
		this.DeviceTitleText.font = Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		this.DeviceTitleText.text = I2.Loc.ScriptLocalization.Get("LB_SETTINGS_BLUETOOTH_2");
		this.DeviceNameText.font = Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		this.DeviceNameText.text = I2.Loc.ScriptLocalization.Get("LB_SETTINGS_BLUETOOTH_4");
		this.DeviceConnectedText.font = Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		this.DeviceConnectedText.text = I2.Loc.ScriptLocalization.Get("LB_SETTINGS_BLUETOOTH_N");
	}
	
	public void AppStart()
	{
		// Started by string name, like every coroutine in this class, so StopCoroutine by name can
		// reach them.
		base.StartCoroutine("AppStartIE");
	}

	private IEnumerator AppStartIE()
	{
		GameController.me.UpTouchStack();
		// The 0.1 s wait runs before the panel becomes interactive or its texts and toggles are
		// refreshed.
		yield return new WaitForSeconds(0.1f);
		this.AppCV.interactable = true;
		this.AppCV.blocksRaycasts = true;
		if (this.contentListUpDone == false) {
			this.SetAllTexts();
		}
		// Refreshes toggles and language marks from stored values on every opening, so changes
		// made elsewhere show up.
		this.ResetButtons();
		iTween.ScaleTo(base.gameObject, new Vector3(1f, 1f, 1f), 0.3f);
		// iTween sends each tweened value to AppGroupAlpha by name. It starts from the current
		// alpha, so an open that interrupts a close fades on from where it was.
		iTween.ValueTo(base.gameObject, iTween.Hash("from", this.AppCV.alpha, "to", 1f, "time", 0.3f, "onupdate", "AppGroupAlpha"));
		yield return new WaitForSeconds(0.3f);
		// Reports the screen as the live one and shows the under bar only after the 0.3 s
		// animation has finished.
		GameController.me.liveScreen = GameController.LiveScreen.SETTINGS;
		UnderBarControl.me.ShowBar();
		GameController.me.DownTouchStack();
	}
	
	public void AppStop()
	{
		base.StartCoroutine("AppStopIE");
	}

	private IEnumerator AppStopIE()
	{
		GameController.me.UpTouchStack();
		// Starts a separate coroutine that slides back to the menu list, running alongside the
		// scale-down and fade below.
		this.DetailToMenus();
		iTween.ScaleTo(base.gameObject, iTween.Hash("scale", new Vector3(0.7f, 0.7f, 0.7f), "time", 0.3f, "easetype", iTween.EaseType.easeInOutSine));
		// The fade takes 0.2 s, shorter than the 0.3 s scale, so the panel is already invisible
		// before interaction is turned off after the wait.
		iTween.ValueTo(base.gameObject, iTween.Hash("from", this.AppCV.alpha, "to", 0f, "time", 0.2f, "onupdate", "AppGroupAlpha"));
		UnderBarControl.me.HideBar();
		yield return new WaitForSeconds(0.3f);
		this.AppCV.interactable = false;
		this.AppCV.blocksRaycasts = false;
		GameController.me.DownTouchStack();
	}
	
	public void DetailToMenus()
	{
		base.StartCoroutine("DetailToMenusIE");
	}

	private IEnumerator DetailToMenusIE()
	{
		GameController.me.UpTouchStack();
		// Slides the whole object back to x 0. The detail panels are hidden only after the 0.3 s
		// slide, so they stay visible while moving out.
		iTween.MoveTo(base.gameObject, iTween.Hash("x", 0f, "time", 0.3f, "easetype", iTween.EaseType.easeInOutSine));
		yield return new WaitForSeconds(0.3f);
		this.ResetDetails();
		this.liveScreen = LiveScreen.Menus;
		UnderBarControl.me.UpdateBarState();
		GameController.me.DownTouchStack();
	}
	
	/// <summary>
	/// num picks the panel: 1, 2 or 3. Any other value still slides the screen to x -151 and sets
	/// liveScreen to Detail, but shows no panel. ResetDetails runs first, so only one panel can be
	/// visible.
	/// </summary>
	private IEnumerator MenusToDetailIE(int num)
	{
		GameController.me.UpTouchStack();
		this.ResetDetails();
		iTween.MoveTo(base.gameObject, iTween.Hash("x", -151f, "time", 0.3f, "easetype", iTween.EaseType.easeInOutSine));
		if (num == 1) {
			iTween.ValueTo(base.gameObject, iTween.Hash("from", this.DetailCV.alpha, "to", 1f, "time", 0.2f, "onupdate", "DetailGroupAlpha"));
			this.DetailCV.interactable = true;
			this.DetailCV.blocksRaycasts = true;
		} else if (num == 2) {
			iTween.ValueTo(base.gameObject, iTween.Hash("from", this.Detail2CV.alpha, "to", 1f, "time", 0.2f, "onupdate", "Detail2GroupAlpha"));
			this.Detail2CV.interactable = true;
			this.Detail2CV.blocksRaycasts = true;
		} else if (num == 3) {
			iTween.ValueTo(base.gameObject, iTween.Hash("from", this.Detail3CV.alpha, "to", 1f, "time", 0.2f, "onupdate", "Detail3GroupAlpha"));
			this.Detail3CV.interactable = true;
			this.Detail3CV.blocksRaycasts = true;
			// With Bluetooth stored as on, the Bluetooth panel restores its state on entry. A
			// stored BluetoothConnectCall of 2 shows the already-connected state and locks the
			// toggle. Any other value restarts the timed device search.
			if (PlayerPrefsControl.me.GetVars("Bluetooth") == 1) {
				this.BlueToggle.isOn = true;
				this.DeviceParent.SetActive(true);
				if (PlayerPrefsControl.me.GetVars("BluetoothConnectCall") == 2) {
					// Stopping by name works only because DeviceFinding is always started with the
					// string overload of StartCoroutine.
					base.StopCoroutine("DeviceFinding");
					this.DeviceNameText.text = I2.Loc.ScriptLocalization.Get("LB_SETTINGS_BLUETOOTH_3");
					this.DeviceConnectedText.text = I2.Loc.ScriptLocalization.Get("LB_SETTINGS_BLUETOOTH_Y");
					this.PassCodeParent.SetActive(false);
					this.BlueToggle.interactable = false;
				} else {
					base.StartCoroutine("DeviceFinding");
				}
			}
		}
		yield return new WaitForSeconds(0.3f);
		this.liveScreen = LiveScreen.Detail;
		UnderBarControl.me.UpdateBarState();
		GameController.me.DownTouchStack();
	}
	
	/// <summary>
	/// Puts all three detail panels back to invisible and non-interactive. It is called before
	/// opening a panel and after sliding back to the menus.
	/// </summary>
	private void ResetDetails()
	{
		this.DetailCV.alpha = 0f;
		this.DetailCV.interactable = false;
		this.DetailCV.blocksRaycasts = false;
		this.Detail2CV.alpha = 0f;
		this.Detail2CV.interactable = false;
		this.Detail2CV.blocksRaycasts = false;
		this.Detail3CV.alpha = 0f;
		this.Detail3CV.interactable = false;
		this.Detail3CV.blocksRaycasts = false;
	}
	
	public void MenusToDetail(int num)
	{
		base.StartCoroutine("MenusToDetailIE", num);
	}
	
	/// <summary>
	/// Any stored value other than 0 counts as on. For example, Airplane stored as 2 shows the
	/// toggle as on.
	/// </summary>
	private void ResetButtons()
	{
		if (PlayerPrefsControl.me.GetVars("Airplane") == 0) {
			this.AirToggle.isOn = false;
		} else {
			this.AirToggle.isOn = true;
		}
		if (PlayerPrefsControl.me.GetVars("Bluetooth") == 0) {
			this.BlueToggle.isOn = false;
		} else {
			this.BlueToggle.isOn = true;
		}
		if (PlayerPrefsControl.me.GetVars("Location") == 0) {
			this.LocToggle.isOn = false;
		} else {
			this.LocToggle.isOn = true;
		}
		if (PlayerPrefsControl.me.GetVars("SFX") == 0) {
			this.SFXToggle.isOn = false;
		} else {
			this.SFXToggle.isOn = true;
		}
		if (PlayerPrefsControl.me.GetVars("Vibration") == 0) {
			this.VibToggle.isOn = false;
		} else {
			this.VibToggle.isOn = true;
		}
		if (PlayerPrefsControl.me.GetVars("AutoRotation") == 0) {
			this.AutoRotationToggle.isOn = false;
		} else {
			this.AutoRotationToggle.isOn = true;
		}
		this.EnglishV.enabled = false;
		this.ItalianV.enabled = false;
		this.JapaneseV.enabled = false;
		this.ChineseV.enabled = false;
		this.KoreanV.enabled = false;
		this.SpanishV.enabled = false;
		this.TurkishV.enabled = false;
		this.PolishV.enabled = false;
		this.RussianV.enabled = false;
		this.GermanV.enabled = false;
		this.FrenchV.enabled = false;
		this.PortugueseV.enabled = false;
		// Compares I2's current language name with fixed names. Any name not listed falls back to
		// the English mark, so exactly one mark is on after this runs.
		if (I2.Loc.LocalizationManager.CurrentLanguage == "English") {
			this.EnglishV.enabled = true;
		} else if (I2.Loc.LocalizationManager.CurrentLanguage == "Italian") {
			this.ItalianV.enabled = true;
		} else if (I2.Loc.LocalizationManager.CurrentLanguage == "Japanese") {
			this.JapaneseV.enabled = true;
		} else if (I2.Loc.LocalizationManager.CurrentLanguage == "Chinese") {
			this.ChineseV.enabled = true;
		} else if (I2.Loc.LocalizationManager.CurrentLanguage == "Korean") {
			this.KoreanV.enabled = true;
		} else if (I2.Loc.LocalizationManager.CurrentLanguage == "Spanish") {
			this.SpanishV.enabled = true;
		} else if (I2.Loc.LocalizationManager.CurrentLanguage == "Turkish") {
			this.TurkishV.enabled = true;
		} else if (I2.Loc.LocalizationManager.CurrentLanguage == "Polish") {
			this.PolishV.enabled = true;
		} else if (I2.Loc.LocalizationManager.CurrentLanguage == "Russian") {
			this.RussianV.enabled = true;
		} else if (I2.Loc.LocalizationManager.CurrentLanguage == "German") {
			this.GermanV.enabled = true;
		} else if (I2.Loc.LocalizationManager.CurrentLanguage == "French") {
			this.FrenchV.enabled = true;
		} else if (I2.Loc.LocalizationManager.CurrentLanguage == "Portuguese") {
			this.PortugueseV.enabled = true;
		} else {
			this.EnglishV.enabled = true;
		}
	}
	
	/// <summary>
	/// Receivers for iTween's onupdate callbacks, looked up by method name, so renaming them breaks
	/// the fades.
	/// </summary>
	private void AppGroupAlpha(float alpha)
	{
		this.AppCV.alpha = alpha;
	}

	private void DetailGroupAlpha(float alpha)
	{
		this.DetailCV.alpha = alpha;
	}

	private void Detail2GroupAlpha(float alpha)
	{
		this.Detail2CV.alpha = alpha;
	}

	private void Detail3GroupAlpha(float alpha)
	{
		this.Detail3CV.alpha = alpha;
	}
	
	/// <summary>
	/// num is the toggle id set on each toggle in the scene: 1 airplane, 2 Bluetooth, 3 location, 4
	/// SFX, 5 vibration, 6 auto-rotation. Any other value does nothing. Each case reads the
	/// toggle's new isOn state.
	/// </summary>
	public void ToggleButtonClicked(int num)
	{
		switch (num) {
		case 1:
			if (this.AirToggle.isOn) {
				PlayerPrefsControl.me.SetVars("Airplane", 1);
				// Turning airplane mode on stores 1, then sets the toggle back to off and shows
				// the flight alert.
				this.AirToggle.isOn = false;
				AlarmControl.me.PopUp(I2.Loc.ScriptLocalization.Get("LB_ALERT_FLIGHT"));
			} else {
				PlayerPrefsControl.me.SetVars("Airplane", 0);
			}
			break;
		case 2:
			if (this.BlueToggle.isOn) {
				PlayerPrefsControl.me.SetVars("Bluetooth", 1);
				this.DeviceParent.SetActive(true);
				// Turning Bluetooth on shows the device area and starts the 2 s search. Turning it
				// off stops the search by name, hides the keypad, and hides the pass code and
				// device areas.
				base.StartCoroutine("DeviceFinding");
			} else {
				PlayerPrefsControl.me.SetVars("Bluetooth", 0);
				base.StopCoroutine("DeviceFinding");
				KeyPadControl.me.HidePad();
				this.PassCodeParent.SetActive(false);
				this.DeviceParent.SetActive(false);
			}
			break;
		case 3:
			if (this.LocToggle.isOn) {
				PlayerPrefsControl.me.SetVars("Location", 1);
			} else {
				PlayerPrefsControl.me.SetVars("Location", 0);
			}
			break;
		case 4:
			if (this.SFXToggle.isOn) {
				PlayerPrefsControl.me.SetVars("SFX", 1);
				// SFX, vibration and auto-rotation are written both to PlayerPrefsControl and
				// directly to PlayerPrefs under the same key. Airplane, Bluetooth and location go
				// only to PlayerPrefsControl.
				PlayerPrefs.SetInt("SFX", 1);
			} else {
				PlayerPrefsControl.me.SetVars("SFX", 0);
				PlayerPrefs.SetInt("SFX", 0);
			}
			break;
		case 5:
			if (this.VibToggle.isOn) {
				PlayerPrefsControl.me.SetVars("Vibration", 1);
				PlayerPrefs.SetInt("Vibration", 1);
			} else {
				PlayerPrefsControl.me.SetVars("Vibration", 0);
				PlayerPrefs.SetInt("Vibration", 0);
			}
			break;
		case 6:
			if (this.AutoRotationToggle.isOn) {
				PlayerPrefsControl.me.SetVars("AutoRotation", 1);
				PlayerPrefs.SetInt("AutoRotation", 1);
				this.AutoRotationLock(true);
			} else {
				PlayerPrefsControl.me.SetVars("AutoRotation", 0);
				PlayerPrefs.SetInt("AutoRotation", 0);
				this.AutoRotationLock(false);
			}
			break;
		}
	}
	
	/// <summary>
	/// Sets all four Unity autorotate flags together: true allows every orientation, false allows
	/// none. Unity applies these flags only while Screen.orientation is AutoRotation.
	/// </summary>
	private void AutoRotationLock(bool isOn)
	{
		if (isOn) {
			Screen.autorotateToLandscapeLeft = true;
			Screen.autorotateToLandscapeRight = true;
			Screen.autorotateToPortrait = true;
			Screen.autorotateToPortraitUpsideDown = true;
		} else {
			Screen.autorotateToLandscapeLeft = false;
			Screen.autorotateToLandscapeRight = false;
			Screen.autorotateToPortrait = false;
			Screen.autorotateToPortraitUpsideDown = false;
		}
	}

	/// <summary>
	/// Shows the searching label, waits 2 s, then compares the game clock from ClockController with
	/// a fixed cutoff date. On or after the cutoff, it shows not found and clears the connected
	/// label. Before it, it shows the device name and the pass code entry.
	/// </summary>
	private IEnumerator DeviceFinding()
	{
		this.DeviceNameText.text = I2.Loc.ScriptLocalization.Get("LB_SETTINGS_BLUETOOTH_4");
		yield return new WaitForSeconds(2f);
		if (DateTime.Compare(ClockController.me.GetDateTime(), new DateTime(2014, 11, 5, 0, 0, 0)) >= 0) {
			this.DeviceNameText.text = I2.Loc.ScriptLocalization.Get("LB_SETTINGS_BLUETOOTH_NOTFOUND");
			this.DeviceConnectedText.text = string.Empty;
		} else {
			this.DeviceNameText.text = I2.Loc.ScriptLocalization.Get("LB_SETTINGS_BLUETOOTH_3");
			this.PassCodeParent.SetActive(true);
		}
	}
	
	/// <summary>
	/// Opens the keypad only when GameController reports touch as available, so taps during a
	/// transition are ignored.
	/// </summary>
	public void PassCodeButtonClicked()
	{
		if (GameController.me.IsTouchAvailable) {
			KeyPadControl.me.ShowPad();
		}
	}

	
	/// <summary>
	/// Marks the device as connected and hides pass code entry. Only while BluetoothConnectCall is
	/// 0, it locks the Bluetooth toggle, blocks raycasts on the Bluetooth panel, shows the chat
	/// cells and runs EventController_LB's BluetoothConnectCall coroutine.
	/// </summary>
	public void DeviceConnected()
	{
		this.DeviceConnectedText.text = I2.Loc.ScriptLocalization.Get("LB_SETTINGS_BLUETOOTH_Y");
		this.PassCodeParent.SetActive(false);
		if (PlayerPrefsControl.me.GetVars("BluetoothConnectCall") == 0) {
			this.BlueToggle.interactable = false;
			this.Detail3CV.blocksRaycasts = false;
			this.ChatCellParent.SetActive(true);
			base.StartCoroutine(EventController_LB.me.BluetoothConnectCall());
		}
	}

	
	/// <summary>
	/// Undoes the input block set by DeviceConnected, so the Bluetooth panel accepts raycasts again
	/// once the chat is over.
	/// </summary>
	public void ChatEnded()
	{
		this.ChatCellParent.SetActive(false);
		this.Detail3CV.blocksRaycasts = true;
	}

	
	/// <summary>
	/// num is passed through as the panel number for MenusToDetail, 1 to 3.
	/// </summary>
	public void ArrowButtonClicked(int num)
	{
		if (GameController.me.IsTouchAvailable) {
			this.MenusToDetail(num);
		}
	}
	
	/// <summary>
	/// Shows the restart alert first. The coroutine then polls AlarmControl for the answer before
	/// acting on num.
	/// </summary>
	public void LanguageButtonClicked(int num)
	{
		AlarmControl.me.PopUpforEnding(I2.Loc.ScriptLocalization.Get("LB_ALERT_RESTART"));
		base.StartCoroutine("LanguageChangeIE", num);
	}

	private IEnumerator LanguageChangeIE(int num)
	{
		GameController.me.UpTouchStack();
		// Loops each frame while the alert is still showing or no answer is recorded yet (0). An
		// answer of 1 goes on to change the language, and 2 only calls DownTouchStack.
		while (AlarmControl.me.IsOn || AlarmControl.me.WhichButtonNoneOkayCancel == 0) {
			yield return null;
		}
		if (AlarmControl.me.WhichButtonNoneOkayCancel == 1) {
			// Stores the chosen number under LANGUAGE. The mapping runs 1 English through 12
			// Portuguese in the order below. For example, num 9 marks Russian, and any number
			// outside 1 to 12 marks English.
			PlayerPrefs.SetInt("LANGUAGE", num);
			this.ResetButtons();
			if (num == 1) {
				this.EnglishV.enabled = true;
			} else if (num == 2) {
				this.ItalianV.enabled = true;
			} else if (num == 3) {
				this.JapaneseV.enabled = true;
			} else if (num == 4) {
				this.ChineseV.enabled = true;
			} else if (num == 5) {
				this.KoreanV.enabled = true;
			} else if (num == 6) {
				this.SpanishV.enabled = true;
			} else if (num == 7) {
				this.TurkishV.enabled = true;
			} else if (num == 8) {
				this.PolishV.enabled = true;
			} else if (num == 9) {
				this.RussianV.enabled = true;
			} else if (num == 10) {
				this.GermanV.enabled = true;
			} else if (num == 11) {
				this.FrenchV.enabled = true;
			} else if (num == 12) {
				this.PortugueseV.enabled = true;
			} else {
				this.EnglishV.enabled = true;
			}
			// The new language is applied by restarting the game through EndingControl, not by
			// relocalizing this screen.
			EndingControl.me.RestartTheGame();
			GameController.me.DownTouchStack();
		} else if (AlarmControl.me.WhichButtonNoneOkayCancel == 2) {
			GameController.me.DownTouchStack();
		}
	}
	
	public void ResetButtonClicked()
	{
		AlarmControl.me.PopUpforEnding(I2.Loc.ScriptLocalization.Get("LB_ALERT_RESET"));
		base.StartCoroutine("ResetButtonClickedIE");
	}

	
	private IEnumerator ResetButtonClickedIE()
	{
		GameController.me.UpTouchStack();
		// Same alert-polling loop as LanguageChangeIE: it waits for an answer other than 0 after
		// the alert closes.
		while (AlarmControl.me.IsOn || AlarmControl.me.WhichButtonNoneOkayCancel == 0) {
			yield return null;
		}
		if (AlarmControl.me.WhichButtonNoneOkayCancel == 1) {
			// Wipes all PlayerPrefs but keeps KillDickey when it was exactly 2. For example, a
			// stored 2 is written back after DeleteAll, while any other value, including the
			// default 0 when missing, is lost.
			if (PlayerPrefs.GetInt("KillDickey", 0) == 2) {
				PlayerPrefs.DeleteAll();
				PlayerPrefs.SetInt("KillDickey", 2);
			} else {
				PlayerPrefs.DeleteAll();
			}
			// The cloud save runs after the wipe and before the restart, so the saved data
			// reflects the reset state.
			CloudControl.me.CloudSave();
			EndingControl.me.RestartTheGame();
			GameController.me.DownTouchStack();
		} else if (AlarmControl.me.WhichButtonNoneOkayCancel == 2) {
			GameController.me.DownTouchStack();
		}
	}

	
	public void RebootButtonClicked()
	{
		AlarmControl.me.PopUpforEnding(I2.Loc.ScriptLocalization.Get("LB_ALERT_RESTART"));
		base.StartCoroutine("RebootButtonIE");
	}

	/// <summary>
	/// Same confirmation flow as the reset, but without deleting anything: on 1 it saves to the
	/// cloud and restarts, on 2 it just calls DownTouchStack.
	/// </summary>
	private IEnumerator RebootButtonIE()
	{
		GameController.me.UpTouchStack();
		while (AlarmControl.me.IsOn || AlarmControl.me.WhichButtonNoneOkayCancel == 0) {
			yield return null;
		}
		if (AlarmControl.me.WhichButtonNoneOkayCancel == 1) {
			CloudControl.me.CloudSave();
			EndingControl.me.RestartTheGame();
			GameController.me.DownTouchStack();
		} else if (AlarmControl.me.WhichButtonNoneOkayCancel == 2) {
			GameController.me.DownTouchStack();
		}
	}
}
