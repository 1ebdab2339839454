/*
 * Manages the home-screen app icons, their grid placement and the notification badges. InstallApps
 * takes the next slot from the stored InstalledApps count, saves that slot for the app and
 * positions the icon. ResetAppsForLoading later rebuilds those positions from the saved slots,
 * while ResetApps only hides uninstalled icons. Slot n maps to a four-column grid: column (n-1)%4
 * and row (n-1)/4+1, placed at x = -54+36*column and y = 140-40*row. Start and Update read
 * PlayerPrefs flags to pick localized sprites and to enable scrolling and the end background.
 */
using UnityEngine;

public class MainAppsControl : MonoBehaviour
{
	public enum AppTitle { ToDo,Facebook,Insta,Twitter,Stanley,Ending,Law };
	[HideInInspector] public AppTitle at;

	public static MainAppsControl me;

	[SerializeField] public GameObject ToDoApp;
	[SerializeField] public GameObject FacebookApp;
	[SerializeField] public GameObject LawApp;
	[SerializeField] public GameObject InstaApp;
	[SerializeField] public GameObject TwitterApp;
	[SerializeField] public GameObject StanleyApp;
	[SerializeField] public GameObject EndingApp;

	/// <summary>
	/// These are the slot numbers set by InstallApps; the loading path reads the stored copies
	/// instead.
	/// </summary>
	int ToDoIndex = 0;
	int FacebookIndex = 0;
	int LawIndex = 0;
	int InstaIndex = 0;
	int TwitterIndex = 0;
	int StanleyIndex = 0;
	int EndingIndex = 0;

	[SerializeField] public UnityEngine.UI.ScrollRect SR;
	[SerializeField] public UnityEngine.UI.Image ScrollDot1;
	[SerializeField] public UnityEngine.UI.Image ScrollDot2;
	[SerializeField] public UnityEngine.UI.Image EndAllBackImage;
	[SerializeField] public UnityEngine.UI.Image ToDoImage;
	[SerializeField] public Sprite ToDoItalian;
	[SerializeField] public Sprite ToDoPortuguese;
	[SerializeField] public UnityEngine.UI.Image SearchImage;
	[SerializeField] public Sprite SearchItalian;
	[SerializeField] public UnityEngine.UI.Image LawImage;
	[SerializeField] public Sprite LawItalian;
	[SerializeField] public Sprite LawSpanish;
	//noti
	[SerializeField] public CanvasGroup NewNotiGroupSMS;
	[SerializeField] public TMPro.TextMeshProUGUI NotiNumTextSMS;
	[SerializeField] public CanvasGroup NewNotiGroupCall;
	[SerializeField] public TMPro.TextMeshProUGUI NotiNumTextCall;
	[SerializeField] public CanvasGroup NewNotiGroupToDo;
	[SerializeField] public TMPro.TextMeshProUGUI NotiNumTextToDo;
	[SerializeField] public CanvasGroup NewNotiGroupAppStore;
	[SerializeField] public TMPro.TextMeshProUGUI NotiNumTextAppStore;

	void Awake()
	{
		me = this;
	}

	/// <summary>
	/// Hides each icon whose stored installed flag is not 1. Installed icons are left untouched, so
	/// their position and active state stay as they are.
	/// </summary>
	public void ResetApps()
	{
		if (PlayerPrefsControl.me.GetVars("ToDoInstalled") != 1)
		{
			ToDoApp.SetActive(false);
		}

		if (PlayerPrefsControl.me.GetVars("FacebookInstalled") != 1)
		{
			FacebookApp.SetActive(false);
		}

		if (PlayerPrefsControl.me.GetVars("LawInstalled") != 1)
		{
			LawApp.SetActive(false);
		}

		if (PlayerPrefsControl.me.GetVars("TwitterInstalled") != 1)
		{
			TwitterApp.SetActive(false);
		}
	}

	/// <summary>
	/// Works like ResetApps but also activates installed icons and moves each one to the slot saved
	/// by InstallApps, so a loaded game shows the same layout.
	/// </summary>
	public void ResetAppsForLoading()
	{
		if (PlayerPrefsControl.me.GetVars("ToDoInstalled") != 1)
		{
			ToDoApp.SetActive(false);
		}
		else
		{
			ToDoApp.SetActive(true);
			int tempIndex = PlayerPrefsControl.me.GetVars("ToDoIndex");
			// This is the same grid mapping as InstallApps; for example, a stored slot of 5 gives
			// column 0, row 2 and position (-54, 60).
			int tempXIndex = (tempIndex - 1) % 4;
			int tempYIndex = (tempIndex - 1) / 4 + 1;
			Vector2 tempPos = new Vector2(-54.0f + 36.0f * tempXIndex, 140.0f - 40.0f * tempYIndex);
			ToDoApp.GetComponent<RectTransform>().anchoredPosition = tempPos;
		}

		if (PlayerPrefsControl.me.GetVars("FacebookInstalled") != 1)
		{
			FacebookApp.SetActive(false);
		}
		else
		{
			FacebookApp.SetActive(true);
			int tempIndex = PlayerPrefsControl.me.GetVars("FacebookIndex");
			int tempXIndex = (tempIndex - 1) % 4;
			int tempYIndex = (tempIndex - 1) / 4 + 1;
			Vector2 tempPos = new Vector2(-54.0f + 36.0f * tempXIndex, 140.0f - 40.0f * tempYIndex);
			FacebookApp.GetComponent<RectTransform>().anchoredPosition = tempPos;
		}

		if (PlayerPrefsControl.me.GetVars("LawInstalled") != 1)
		{
			LawApp.SetActive(false);
		}
		else
		{
			LawApp.SetActive(true);
			int tempIndex = PlayerPrefsControl.me.GetVars("LawIndex");
			int tempXIndex = (tempIndex - 1) % 4;
			int tempYIndex = (tempIndex - 1) / 4 + 1;
			Vector2 tempPos = new Vector2(-54.0f + 36.0f * tempXIndex, 140.0f - 40.0f * tempYIndex);
			LawApp.GetComponent<RectTransform>().anchoredPosition = tempPos;
		}

		if (PlayerPrefsControl.me.GetVars("TwitterInstalled") != 1)
		{
			TwitterApp.SetActive(false);
		}
		else
		{
			TwitterApp.SetActive(true);
			int tempIndex = PlayerPrefsControl.me.GetVars("TwitterIndex");
			int tempXIndex = (tempIndex - 1) % 4;
			int tempYIndex = (tempIndex - 1) / 4 + 1;
			Vector2 tempPos = new Vector2(-54.0f + 36.0f * tempXIndex, 140.0f - 40.0f * tempYIndex);
			TwitterApp.GetComponent<RectTransform>().anchoredPosition = tempPos;
		}
	}

	/// <summary>
	/// The new icon takes slot InstalledApps+1. With 3 apps already installed, slot 4 gives column
	/// 3, row 1 and position (54, 100). The count is written back after the switch, so the next
	/// install takes the following slot.
	/// </summary>
	public void InstallApps(AppTitle mAT)
	{		
		int installedApps = PlayerPrefsControl.me.GetVars("InstalledApps");
		installedApps++;
		int xIndex = (installedApps - 1) % 4;
		int yIndex = (installedApps - 1) / 4 + 1;
		Vector2 pos = new Vector2(-54.0f + 36.0f * xIndex, 140.0f - 40.0f * yIndex);

		switch (mAT)
		{
			case AppTitle.ToDo:
				ToDoApp.SetActive(true);
				ToDoIndex = installedApps;
				PlayerPrefsControl.me.SetVars("ToDoInstalled", 1);
				PlayerPrefsControl.me.SetVars("ToDoIndex", installedApps);
				ToDoApp.GetComponent<RectTransform>().anchoredPosition = pos;
				break;

			case AppTitle.Facebook:
				FacebookApp.SetActive(true);
				FacebookIndex = installedApps;
				PlayerPrefsControl.me.SetVars("FacebookInstalled", 1);
				PlayerPrefsControl.me.SetVars("FacebookIndex", installedApps);
				FacebookApp.GetComponent<RectTransform>().anchoredPosition = pos;
				break;

			case AppTitle.Law:
				LawApp.SetActive(true);
				LawIndex = installedApps;
				PlayerPrefsControl.me.SetVars("LawInstalled", 1);
				PlayerPrefsControl.me.SetVars("LawIndex", installedApps);
				LawApp.GetComponent<RectTransform>().anchoredPosition = pos;
				break;

			case AppTitle.Insta:
				InstaApp.SetActive(true);
				InstaIndex = installedApps;
				PlayerPrefs.SetInt("InstaInstalled", 1);
				PlayerPrefs.SetInt("InstaIndex", installedApps);
				InstaApp.GetComponent<RectTransform>().anchoredPosition = pos;
				break;

			case AppTitle.Twitter:
				TwitterApp.SetActive(true);
				TwitterIndex = installedApps;
				PlayerPrefsControl.me.SetVars("TwitterInstalled", 1);
				PlayerPrefsControl.me.SetVars("TwitterIndex", installedApps);
				TwitterApp.GetComponent<RectTransform>().anchoredPosition = pos;
				break;
		}

		PlayerPrefsControl.me.SetVars("InstalledApps", installedApps);
	}

	void Update()
	{
		// Once any of these eleven flags is 1, scrolling and both page dots are enabled; nothing
		// here turns them off again.
		if (PlayerPrefs.GetInt("Zero", 0) == 1 || PlayerPrefs.GetInt("First", 0) == 1 || PlayerPrefs.GetInt("Second", 0) == 1 || PlayerPrefs.GetInt("Third", 0) == 1 || PlayerPrefs.GetInt("Fourth", 0) == 1 || PlayerPrefs.GetInt("Fifth", 0) == 1 || PlayerPrefs.GetInt("Sixth", 0) == 1 || PlayerPrefs.GetInt("Seventh", 0) == 1 || PlayerPrefs.GetInt("Eighth", 0) == 1 || PlayerPrefs.GetInt("Ninth", 0) == 1 || PlayerPrefs.GetInt("Tenth", 0) == 1)
		{
			SR.enabled = true;
			ScrollDot1.enabled = true;
			ScrollDot2.enabled = true;
		}
	}

	void Start()
	{
		// Only Italian, Spanish and Portuguese swap sprites; every other language keeps the
		// sprites assigned in the scene.
		if (I2.Loc.LocalizationManager.CurrentLanguage == "Italian")
		{
			ToDoImage.sprite = ToDoItalian;
			SearchImage.sprite = SearchItalian;

			LawImage.sprite = LawItalian;
		}
		else if (I2.Loc.LocalizationManager.CurrentLanguage == "Spanish")
		{
			LawImage.sprite = LawSpanish;
		}
		else if (I2.Loc.LocalizationManager.CurrentLanguage == "Portuguese")
		{
			ToDoImage.sprite = ToDoPortuguese;
		}

		// The end background shows only when all eleven numbered flags and all eight bonus flags
		// are 1 and one further key equals 2. A missing key reads as 0 and fails the check.
		if (PlayerPrefs.GetInt("Zero", 0) == 1 && PlayerPrefs.GetInt("First", 0) == 1 && PlayerPrefs.GetInt("Second", 0) == 1 && PlayerPrefs.GetInt("Third", 0) == 1 && PlayerPrefs.GetInt("Fourth", 0) == 1 && PlayerPrefs.GetInt("Fifth", 0) == 1 && PlayerPrefs.GetInt("Sixth", 0) == 1 && PlayerPrefs.GetInt("Seventh", 0) == 1 && PlayerPrefs.GetInt("Eighth", 0) == 1 && PlayerPrefs.GetInt("Ninth", 0) == 1 && PlayerPrefs.GetInt("Tenth", 0) == 1 && PlayerPrefs.GetInt("KillDickey", 0) == 2 && PlayerPrefs.GetInt("Bonus", 0) == 1 && PlayerPrefs.GetInt("EmergencyBonus", 0) == 1 && PlayerPrefs.GetInt("StanleyBonus", 0) == 1 && PlayerPrefs.GetInt("PeepingTomBonus", 0) == 1 && PlayerPrefs.GetInt("PaperBonus", 0) == 1 && PlayerPrefs.GetInt("FastBonus", 0) == 1 && PlayerPrefs.GetInt("GandiBonus", 0) == 1 && PlayerPrefs.GetInt("DogBonus", 0) == 1)
		{
			EndAllBackImage.enabled = true;
		}
	}

	/// <summary>
	/// The second argument picks the badge: 1 for calls, 2 for SMS, 3 for the to-do list and any
	/// other value for the app store. A count of 0 hides the badge and clears its text.
	/// </summary>
	public void AddNewMessage(int num, int mIsCallMessageToDoAppStore)
	{
		if (mIsCallMessageToDoAppStore == 1)
		{
			if (num == 0)
			{
				NewNotiGroupCall.alpha = 0.0f;
				NotiNumTextCall.text = string.Empty;
			}
			else if (num >= 10)
			{
				NewNotiGroupCall.alpha = 1.0f;
				NotiNumTextCall.text = "+";
			}
			else
			{
				NewNotiGroupCall.alpha = 1.0f;
				NotiNumTextCall.text = num.ToString();
			}
		}
		else if (mIsCallMessageToDoAppStore == 2)
		{
			if (num == 0)
			{
				NewNotiGroupSMS.alpha = 0.0f;
				NotiNumTextSMS.text = string.Empty;
			}
			else if (num >= 10)
			{
				NewNotiGroupSMS.alpha = 1.0f;
				NotiNumTextSMS.text = "+";
			}
			else
			{
				NewNotiGroupSMS.alpha = 1.0f;
				NotiNumTextSMS.text = num.ToString();
			}
		}
		else if (mIsCallMessageToDoAppStore == 3)
		{
			int tempNum = 0;
			for (int i = 0; i < ToDoAppControl.me.TodoList.Count; i++)
			{
				if (!ToDoAppControl.me.TodoList[i].IsAchieved)
				{
					tempNum++;
				}
			}
			if (tempNum == 0)
			{
				NewNotiGroupToDo.alpha = 0.0f;
				NotiNumTextToDo.text = string.Empty;
			}
			else if (tempNum >= 10)
			{
				NewNotiGroupToDo.alpha = 1.0f;
				NotiNumTextToDo.text = "+";
			}
			else
			{
				NewNotiGroupToDo.alpha = 1.0f;
				NotiNumTextToDo.text = tempNum.ToString();
			}
		}
		else
		{
			// The app store badge has no 10-or-more cap and prints the full number.
			if (num == 0)
			{
				NewNotiGroupAppStore.alpha = 0.0f;
				NotiNumTextAppStore.text = string.Empty;
			}
			else
			{
				NewNotiGroupAppStore.alpha = 1.0f;
				NotiNumTextAppStore.text = num.ToString();
			}
		}
	}
}
