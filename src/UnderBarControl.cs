using UnityEngine;

/// <summary>
/// The navigation bar under an open app; its back button shows only in a settings panel.
/// </summary>
public class UnderBarControl : MonoBehaviour
{
	public static UnderBarControl me;

	public CanvasGroup BarCV;
	public GameObject BackButton;

	void Awake()
	{
		me = this;
	}

	public void ShowBar()
	{
		BarCV.alpha = 1.0f;
		BarCV.interactable = true;
		BarCV.blocksRaycasts = true;
		UpdateBarState();
	}

	public void HideBar()
	{
		BarCV.alpha = 0.0f;
		BarCV.interactable = false;
		BarCV.blocksRaycasts = false;
	}

	public void UpdateBarState()
	{
		BackButton.SetActive(SettingsControl.me.liveScreen == SettingsControl.LiveScreen.Detail);
	}
}
