using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The credits panel on the start menu, gated by MenuControl's touch counter.
/// </summary>
public class CreditsControl : MonoBehaviour
{
	public static CreditsControl me;

	public CanvasGroup CreditsCV;

	bool openedQuick = false;

	void Awake()
	{
		me = this;
	}

	public void AppStart(int num)
	{
		StartCoroutine("AppStartIE");
	}

	IEnumerator AppStartIE()
	{
		MenuControl.me.UpTouchStack();
		yield return new WaitForSeconds(0.1f);
		CreditsCV.interactable = true;
		CreditsCV.blocksRaycasts = true;

		iTween.ValueTo(gameObject, iTween.Hash("from", CreditsCV.alpha, "to", 1f, "time", 0.3f, "onupdate", "CreditsGroupAlpha"));
		yield return new WaitForSeconds(0.3f);

		MenuControl.me.DownTouchStack();
	}

	/// <summary>
	/// Opens at once after an ending; the menu behind it has not faded in.
	/// </summary>
	public void AppStartQuick()
	{
		CreditsCV.alpha = 1f;
		CreditsCV.interactable = true;
		CreditsCV.blocksRaycasts = true;
		openedQuick = true;
		PlayerPrefs.SetInt("CreditOn", 0);
	}

	public void AppStop()
	{
		if (MenuControl.me.IsTouchAvailable)
		{
			StartCoroutine("AppStopIE");
		}
	}

	IEnumerator AppStopIE()
	{
		MenuControl.me.UpTouchStack();
		iTween.ValueTo(gameObject, iTween.Hash("from", CreditsCV.alpha, "to", 0f, "time", 0.2f, "onupdate", "CreditsGroupAlpha"));
		yield return new WaitForSeconds(0.3f);
		CreditsCV.interactable = false;
		CreditsCV.blocksRaycasts = false;

		MenuControl.me.DownTouchStack();

		// The menu was skipped for the quick credits; reloading fades it in as usual.
		if (openedQuick)
		{
			SceneManager.LoadScene("StartScene");
		}
	}

	void CreditsGroupAlpha(float alpha)
	{
		CreditsCV.alpha = alpha;
	}
}
