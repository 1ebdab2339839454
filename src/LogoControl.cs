/*
 * Plays the opening logo sequence once, then shows either the idle phone screen or an ending
 * route. Start hides the alternate logo and launches PlayIE. PlayIE holds GameController's touch
 * stack for its whole run and releases it only at the end, so input stays blocked until the first
 * panel has faded. The panel fade runs through iTween, which calls FirstCVAlpha by name on each
 * update.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LogoControl : MonoBehaviour
{
	public static LogoControl me;

	[SerializeField] public CanvasGroup IdlePhoneScreen;

	[SerializeField] public UnityEngine.UI.Image BlackBackground;
	[SerializeField] public UnityEngine.UI.Image Logo;
	[SerializeField] public UnityEngine.UI.Image LogoCalroDex;
	[SerializeField] public UnityEngine.UI.Image BlueBox;
	[SerializeField] public UnityEngine.UI.Image BlackBox;
	[SerializeField] public Animator BlueAni;
	[SerializeField] public Animator BlackAni;

	[SerializeField] public GameObject FirstObject;
	[SerializeField] public CanvasGroup FirstCV;

	[SerializeField] public AudioSource source;

	void Awake()
	{
		me = this;
	}

	void Start()
	{
		// A duration of 0 makes the alternate logo transparent at once, so it appears only if the
		// branch below fades it in.
		LogoCalroDex.CrossFadeAlpha(0.0f, 0.0f, false);

		EventController_LB.me.BeforeEvent();
		StartCoroutine(PlayIE());
	}

	IEnumerator PlayIE()
	{
		GameController.me.UpTouchStack();

		BlackBackground.CrossFadeAlpha(0.0f, 0.5f, false);
		yield return new WaitForSeconds(1.0f);

		BlackAni.SetTrigger("FillTheBlue");
		yield return new WaitForSeconds(1.0f);

		Logo.enabled = true;
		BlueAni.SetTrigger("FillTheBlue");
		PlaySFX();
		yield return new WaitForSeconds(2.0f);

		// The Chinese language, or mobile mode on a NOT_GOOGLE Android device, swaps to the
		// alternate logo and adds 3.5 seconds; other cases wait 1 second.
		if (I2.Loc.LocalizationManager.CurrentLanguage == "Chinese" || (GameModeControl.me.gameMode == GameModeControl.GameMode.MOBILE && GameModeControl.me.AndroidDeviceFound == GameModeControl.AndroidDevice.NOT_GOOGLE))
		{
			BlackBox.CrossFadeAlpha(0.0f, 0.5f, false);
			BlueBox.CrossFadeAlpha(0.0f, 0.5f, false);
			Logo.CrossFadeAlpha(0.0f, 0.5f, false);
			yield return new WaitForSeconds(0.5f);

			LogoCalroDex.CrossFadeAlpha(1.0f, 0.5f, false);
			yield return new WaitForSeconds(3.0f);
		}
		else
		{
			yield return new WaitForSeconds(1.0f);
		}

		// A PillIsOn value of 0, which includes an absent key, shows the idle phone screen; any
		// other value hides it and starts the ending coroutine.
		if (PlayerPrefs.GetInt("PillIsOn", 0) == 0)
		{
			IdlePhoneScreen.alpha = 1.0f;
			IdlePhoneScreen.interactable = true;
			IdlePhoneScreen.blocksRaycasts = true;
		}
		else
		{
			IdlePhoneScreen.alpha = 0.0f;
			IdlePhoneScreen.interactable = false;
			IdlePhoneScreen.blocksRaycasts = false;
			StartCoroutine(EventController_LB.me.EndingForPower());
			yield return new WaitForSeconds(0.5f);
		}

		iTween.ScaleTo(FirstObject, iTween.Hash("scale", new Vector3(1.3f, 1.3f, 1.3f), "time", 0.3f, "easetype", iTween.EaseType.easeInOutSine));
		iTween.ValueTo(this.gameObject, iTween.Hash("from", FirstCV.alpha, "to", 0.0f, "time", 0.2f, "onupdate", "FirstCVAlpha"));
		yield return new WaitForSeconds(0.3f);

		FirstCV.interactable = false;
		FirstCV.blocksRaycasts = false;

		GameController.me.DownTouchStack();
	}

	void FirstCVAlpha(float alpha)
	{
		FirstCV.alpha = alpha;
	}

	void PlaySFX()
	{
		if (PlayerPrefsControl.me.GetVars("SFX") == 1)
		{
			source.PlayOneShot(source.clip, 0.5f);
		}
	}
}
