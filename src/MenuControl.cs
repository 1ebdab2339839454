/*
 * Runs the title menu: chooses the language, shows the language chooser when needed, and starts
 * play, the credits or a full reset. Start first decides whether a language must be chosen and
 * applies the stored language code. It then sets localized fonts and texts on the menu labels.
 * Every button handler acts only while IsTouchAvailable is true, which Update sets each frame from
 * touchStack being 0. Coroutines raise the stack with UpTouchStack and lower it with
 * DownTouchStack, so each raise needs a matching lower or input stays blocked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class MenuControl : MonoBehaviour
{
	public static MenuControl me;

	[SerializeField] public TextMeshProUGUI PlayText;
	[SerializeField] public TextMeshProUGUI CreditsText;
	[SerializeField] public TextMeshProUGUI VersionText;

	//language

	[SerializeField] public CanvasGroup LanguageCV;
	[SerializeField] public TextMeshProUGUI EnglishText;
	[SerializeField] public TextMeshProUGUI ItalianText;
	[SerializeField] public TextMeshProUGUI JapaneseText;
	[SerializeField] public TextMeshProUGUI ChineseText;
	[SerializeField] public TextMeshProUGUI KoreanText;
	[SerializeField] public TextMeshProUGUI SpanishText;
	[SerializeField] public TextMeshProUGUI TurkishText;
	[SerializeField] public TextMeshProUGUI PolishText;
	[SerializeField] public TextMeshProUGUI RussianText;
	[SerializeField] public TextMeshProUGUI GermanText;
	[SerializeField] public TextMeshProUGUI FrenchText;
	[SerializeField] public TextMeshProUGUI PortugueseText;

	[SerializeField] public UnityEngine.UI.Button GoButton;
	[SerializeField] public TextMeshProUGUI GoText;

	//menu

	[SerializeField] public CanvasGroup MenuCV;

	//system

	public int Gameversion = 1103;
	/// <summary>
	/// Together with Gameversion, this is saved when the player leaves the chooser. Outside
	/// CHINA_DRMFREE, a stored value that differs from either one makes Start show the chooser
	/// again.
	/// </summary>
	public float MobileVersion = 1.0f;

	public bool IsTouchAvailable = false;
	/// <summary>
	/// Counts the running sequences that block input; buttons work only while it is 0.
	/// </summary>
	int touchStack = 0;

	void Awake()
	{
		me = this;
	}

	void Start()
	{
		// A LANGUAGE of 0 means no language has been saved yet. CHINA_DRMFREE skips the version
		// comparison, so in that mode only an unsaved language leads into this branch.
		if (PlayerPrefs.GetInt("LANGUAGE", 0) == 0 || (GameModeControl.me.gameMode != GameModeControl.GameMode.CHINA_DRMFREE && (PlayerPrefs.GetInt("GAMEVERSION", 0) != Gameversion || PlayerPrefs.GetFloat("MOBILEVERSION", 0.0f) != MobileVersion)))
		{
			if (GameModeControl.me.gameMode == GameModeControl.GameMode.CHINA_DRMFREE)
			{
				// CHINA_DRMFREE never shows the menu here and loads its own scene instead; 4 must
				// match the Chinese branch below, so the start scene after it finds a language.
				I2.Loc.LocalizationManager.CurrentLanguage = "Chinese";
				PlayerPrefs.SetInt("LANGUAGE", 4);
				SceneManager.LoadScene("ChineseLogo");
			}
			else if (GameModeControl.me.AndroidDeviceFound == GameModeControl.AndroidDevice.JAPAN_APK)
			{
				I2.Loc.LocalizationManager.CurrentLanguage = "Japanese";
				PlayerPrefs.SetInt("LANGUAGE", 3);
				PlayerPrefs.SetInt("GAMEVERSION", Gameversion);
				PlayerPrefs.SetFloat("MOBILEVERSION", MobileVersion);
				SceneManager.LoadScene("StartScene");
			}
			else
			{
				ShowLanguageMenu();
			}
		}
		else
		{
			// Codes 1 to 12 match the arguments that LanguageButtonClicked saves; any other value
			// falls back to English.
			if (PlayerPrefs.GetInt("LANGUAGE", 0) == 1)
			{
				I2.Loc.LocalizationManager.CurrentLanguage = "English";
			}

			else if (PlayerPrefs.GetInt("LANGUAGE", 0) == 2)
			{
				I2.Loc.LocalizationManager.CurrentLanguage = "Italian";
			}

			else if (PlayerPrefs.GetInt("LANGUAGE", 0) == 3)
			{
				I2.Loc.LocalizationManager.CurrentLanguage = "Japanese";
			}

			else if (PlayerPrefs.GetInt("LANGUAGE", 0) == 4)
			{
				I2.Loc.LocalizationManager.CurrentLanguage = "Chinese";
			}

			else if (PlayerPrefs.GetInt("LANGUAGE", 0) == 5)
			{
				I2.Loc.LocalizationManager.CurrentLanguage = "Korean";
			}

			else if (PlayerPrefs.GetInt("LANGUAGE", 0) == 6)
			{
				I2.Loc.LocalizationManager.CurrentLanguage = "Spanish";
			}

			else if (PlayerPrefs.GetInt("LANGUAGE", 0) == 7)
			{
				I2.Loc.LocalizationManager.CurrentLanguage = "Turkish";
			}

			else if (PlayerPrefs.GetInt("LANGUAGE", 0) == 8)
			{
				I2.Loc.LocalizationManager.CurrentLanguage = "Polish";
			}

			else if (PlayerPrefs.GetInt("LANGUAGE", 0) == 9)
			{
				I2.Loc.LocalizationManager.CurrentLanguage = "Russian";
			}

			else if (PlayerPrefs.GetInt("LANGUAGE", 0) == 10)
			{
				I2.Loc.LocalizationManager.CurrentLanguage = "German";
			}

			else if (PlayerPrefs.GetInt("LANGUAGE", 0) == 11)
			{
				I2.Loc.LocalizationManager.CurrentLanguage = "French";
			}

			else if (PlayerPrefs.GetInt("LANGUAGE", 0) == 12)
			{
				I2.Loc.LocalizationManager.CurrentLanguage = "Portuguese";
			}

			else
			{
				I2.Loc.LocalizationManager.CurrentLanguage = "English";
			}

			// A CreditOn value of 1 opens the credits directly instead of fading in the menu.
			if (PlayerPrefs.GetInt("CreditOn", 0) == 1)
			{
				CreditsControl.me.AppStartQuick();
			}
			else
			{
				StartCoroutine(MenuStartIE());
			}
		}

		// The TMP_FONT entry names a font asset loaded from Resources, so each language can use
		// its own font. This runs after the language has been set above.
		PlayText.font = Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		PlayText.text = I2.Loc.ScriptLocalization.Get("LB_MENU_PLAY");
		CreditsText.font = Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		CreditsText.text = I2.Loc.ScriptLocalization.Get("LB_MENU_CREDITS");
		VersionText.font = Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		if (GameModeControl.me.gameMode == GameModeControl.GameMode.MOBILE)
		{
			// MobileVersion 1.0 with format F1 gives "v1.0".
			VersionText.text = "v" + MobileVersion.ToString("F1");
		}
		else
		{
			VersionText.text = I2.Loc.ScriptLocalization.Get("LB_VERSION");
		}
	}

	void ShowLanguageMenu()
	{
		LanguageCV.alpha = 1.0f;
		LanguageCV.interactable = true;
		LanguageCV.blocksRaycasts = true;

		MenuCV.interactable = false;
		MenuCV.blocksRaycasts = false;
	}

	/// <summary>
	/// Saves the code at once, then resets all twelve labels to black and turns the chosen one
	/// white. An unknown code is saved as given but highlights English. The Go button becomes
	/// usable only after a first choice.
	/// </summary>
	public void LanguageButtonClicked(int num)
	{
		if (IsTouchAvailable)
		{
			PlayerPrefs.SetInt("LANGUAGE", num);

			EnglishText.color = Color.black;
			ItalianText.color = Color.black;
			JapaneseText.color = Color.black;
			ChineseText.color = Color.black;
			KoreanText.color = Color.black;
			SpanishText.color = Color.black;
			TurkishText.color = Color.black;
			PolishText.color = Color.black;
			RussianText.color = Color.black;
			GermanText.color = Color.black;
			FrenchText.color = Color.black;
			PortugueseText.color = Color.black;

			if (num == 1)
			{
				EnglishText.color = Color.white;
			}
			else if (num == 2)
			{
				ItalianText.color = Color.white;
			}
			else if (num == 3)
			{
				JapaneseText.color = Color.white;
			}
			else if (num == 4)
			{
				ChineseText.color = Color.white;
			}
			else if (num == 5)
			{
				KoreanText.color = Color.white;
			}
			else if (num == 6)
			{
				SpanishText.color = Color.white;
			}
			else if (num == 7)
			{
				TurkishText.color = Color.white;
			}
			else if (num == 8)
			{
				PolishText.color = Color.white;
			}
			else if (num == 9)
			{
				RussianText.color = Color.white;
			}
			else if (num == 10)
			{
				GermanText.color = Color.white;
			}
			else if (num == 11)
			{
				FrenchText.color = Color.white;
			}
			else if (num == 12)
			{
				PortugueseText.color = Color.white;
			}

			else
			{
				EnglishText.color = Color.white;
			}

			GoButton.interactable = true;
			GoText.alpha = 1.0f;
		}
	}

	/// <summary>
	/// Saving both versions here is what lets the next Start skip the chooser.
	/// </summary>
	public void GoButtonClicked()
	{
		if (IsTouchAvailable)
		{
			PlayerPrefs.SetInt("GAMEVERSION", Gameversion);
			PlayerPrefs.SetFloat("MOBILEVERSION", MobileVersion);
			SceneManager.LoadScene("StartScene");
		}
	}

	IEnumerator MenuStartIE()
	{
		UpTouchStack();
		yield return new WaitForSeconds(0.25f);

		LanguageCV.alpha = 0.0f;
		LanguageCV.interactable = false;
		LanguageCV.blocksRaycasts = false;

		// The chooser is hidden before the menu fades in over one second through MenuCVAlpha,
		// which iTween calls by name.
		BGMController.me.StartBGM(BGMController.Status.MENU);

		MenuCV.interactable = true;
		MenuCV.blocksRaycasts = true;
		iTween.ValueTo(this.gameObject, iTween.Hash("from", MenuCV.alpha, "to", 1.0f, "time", 1.0f, "onupdate", "MenuCVAlpha"));
		yield return new WaitForSeconds(1.0f);

		DownTouchStack();
	}

	void MenuCVAlpha(float alpha)
	{
		MenuCV.alpha = alpha;
	}

	public void PlayButtonClicked()
	{
		if (IsTouchAvailable)
		{
			// The coroutine is started by name, so this string must match PlayIE.
			StartCoroutine("PlayIE");
		}
	}

	IEnumerator PlayIE()
	{
		UpTouchStack();

		MenuCV.interactable = false;
		MenuCV.blocksRaycasts = false;

		iTween.ValueTo(this.gameObject, iTween.Hash("from", MenuCV.alpha, "to", 0.0f, "time", 1.0f, "onupdate", "MenuCVAlpha"));

		BGMController.me.StopBGM(BGMController.Status.MENU);

		yield return new WaitForSeconds(1.0f);

		SceneManager.LoadScene("BaseScene");

		DownTouchStack();
	}

	public void CreditsButtonClicked()
	{
		if (IsTouchAvailable)
		{
			CreditsControl.me.AppStart(1);
		}
	}

	public void ResetButtonClicked()
	{
		if (IsTouchAvailable)
		{
			// Erases every PlayerPrefs key, including LANGUAGE, so the reloaded start scene treats
			// the game as never set up.
			PlayerPrefs.DeleteAll();
			SceneManager.LoadScene("StartScene");
		}
	}

	void Update()
	{
		if (touchStack == 0)
		{
			IsTouchAvailable = true;
		}
		else
		{
			IsTouchAvailable = false;
		}
	}

	public void UpTouchStack()
	{
		touchStack++;
	}

	public void DownTouchStack()
	{
		touchStack--;
	}
}
