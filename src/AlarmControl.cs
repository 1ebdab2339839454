using UnityEngine;
using TMPro;

/// <summary>
/// The phone's alert. SettingsControl waits until IsOn is cleared and a button is chosen:
/// WhichButtonNoneOkayCancel is 0 none, 1 okay, 2 cancel.
/// </summary>
public class AlarmControl : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so it always holds the most recently awakened instance.
	/// </summary>
	public static AlarmControl me;

	public CanvasGroup AlarmCV;
	public TextMeshProUGUI AlarmText;
	public GameObject CancelButton;

	public bool IsOn = false;
	public int WhichButtonNoneOkayCancel = 0;

	void Awake()
	{
		me = this;
	}

	public void PopUp(string text)
	{
		ShowAlarm(text, false);
	}

	public void PopUpforEnding(string text)
	{
		ShowAlarm(text, true);
	}

	void ShowAlarm(string text, bool withCancel)
	{
		// The font is loaded for each alert, so it follows the language current at that moment.
		AlarmText.font = Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		AlarmText.text = text;
		// The cancel button is shown only for ending alerts.
		CancelButton.SetActive(withCancel);
		AlarmCV.alpha = 1.0f;
		AlarmCV.interactable = true;
		AlarmCV.blocksRaycasts = true;
		IsOn = true;
		// Clears the last answer, so a waiter never reads the choice made for an earlier alert.
		WhichButtonNoneOkayCancel = 0;
	}

	public void OkayButtonClicked()
	{
		HideAlarm(1);
	}

	public void CancelButtonClicked()
	{
		HideAlarm(2);
	}

	void HideAlarm(int button)
	{
		WhichButtonNoneOkayCancel = button;
		AlarmCV.alpha = 0.0f;
		AlarmCV.interactable = false;
		AlarmCV.blocksRaycasts = false;
		IsOn = false;
	}
}
