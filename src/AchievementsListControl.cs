/*
 * Runs the achievements panel. Start gives every title and description label its localized text
 * and font, and AppStart and AppStop fade the panel's CanvasGroup in and out with iTween. Each
 * transition raises MenuControl's touch stack first and lowers it when the animation ends. Opening
 * the panel refreshes the icons from PlayerPrefs flags, which CloudControl fills from and pushes
 * to cloud storage. An achievement shows the lock sprite when its key is missing or 0.
 */
using TMPro;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AchievementsListControl : MonoBehaviour {
	
	public  static AchievementsListControl me;
	
	public CanvasGroup MenuCV;
	public CanvasGroup AchievementCV;
	
	public TextMeshProUGUI TitleText;
	
	public TextMeshProUGUI PeepText;
	public TextMeshProUGUI EmergencyText;
	public TextMeshProUGUI StanleyText;
	public TextMeshProUGUI PatriotismText;
	public TextMeshProUGUI ButtonText;
	public TextMeshProUGUI BusyText;
	public TextMeshProUGUI HeartText;
	public TextMeshProUGUI BloodText;
	
	
	
	public TextMeshProUGUI PeepContentText;
	public TextMeshProUGUI EmergencyContentText;
	public TextMeshProUGUI StanleyContentText;
	public TextMeshProUGUI PatriotismContentText;
	public TextMeshProUGUI ButtonContentText;
	public TextMeshProUGUI BusyContentText;
	public TextMeshProUGUI HeartContentText;
	public TextMeshProUGUI BloodContentText;
	
	public Image PeepImage;
	public Image EmerImage;
	public Image StanImage;
	public Image MedaImage;
	public Image ButtImage;
	public Image BusyImage;
	public Image HearImage;
	public Image DogyImage;
	
	/// <summary>
	/// This sprite replaces an icon when its flag is unset. Nothing here ever puts the scene's
	/// original sprite back.
	/// </summary>
	public Sprite LockImageSprite;
	
	void Awake()
	{
		me = this;
	}
	
	void Start()
	{
		SetAllTexts();
	}
	
	
	/// <summary>
	/// Each label first gets the font asset loaded from Resources at the path held by the localized
	/// TMP_FONT key, then its localized string, so the font can change with the language.
	/// Description keys do not follow field order: Button uses DESC8, while Busy, Heart and Blood
	/// use DESC5 to DESC7. Keep each pairing when adding rows.
	/// </summary>
	void SetAllTexts()
	{
		TitleText.font=Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		TitleText.text = I2.Loc.ScriptLocalization.Get("LB_ACHIEVEMENT_NONAND");
		
		PeepText.font=Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		PeepText.text = I2.Loc.ScriptLocalization.Get("LB_NOTI_PEEP");
		
		EmergencyText.font=Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		EmergencyText.text = I2.Loc.ScriptLocalization.Get("LB_NOTI_EMER");
		
		StanleyText.font=Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		StanleyText.text = I2.Loc.ScriptLocalization.Get("LB_NOTI_STAN");
		
		PatriotismText.font=Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		PatriotismText.text = I2.Loc.ScriptLocalization.Get("LB_NOTI_MEDA");
		
		ButtonText.font=Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		ButtonText.text = I2.Loc.ScriptLocalization.Get("LB_NOTI_DONT");
		
		BusyText.font=Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		BusyText.text = I2.Loc.ScriptLocalization.Get("LB_NOTI_FAST");
		
		HeartText.font=Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		HeartText.text = I2.Loc.ScriptLocalization.Get("LB_NOTI_GANDI");
		
		BloodText.font=Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		BloodText.text = I2.Loc.ScriptLocalization.Get("LB_NOTI_DOG");
		
		
		
		PeepContentText.font=Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		PeepContentText.text = I2.Loc.ScriptLocalization.Get("LB_ACHIEVEMENT_DESC1");
		
		EmergencyContentText.font=Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		EmergencyContentText.text = I2.Loc.ScriptLocalization.Get("LB_ACHIEVEMENT_DESC2");
		
		StanleyContentText.font=Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		StanleyContentText.text = I2.Loc.ScriptLocalization.Get("LB_ACHIEVEMENT_DESC3");
		
		PatriotismContentText.font=Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		PatriotismContentText.text = I2.Loc.ScriptLocalization.Get("LB_ACHIEVEMENT_DESC4");
		
		ButtonContentText.font=Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		ButtonContentText.text = I2.Loc.ScriptLocalization.Get("LB_ACHIEVEMENT_DESC8");
		
		BusyContentText.font=Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		BusyContentText.text = I2.Loc.ScriptLocalization.Get("LB_ACHIEVEMENT_DESC5");
		
		HeartContentText.font=Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		HeartContentText.text = I2.Loc.ScriptLocalization.Get("LB_ACHIEVEMENT_DESC6");
		
		BloodContentText.font=Resources.Load<TMP_FontAsset>(I2.Loc.ScriptLocalization.Get("TMP_FONT"));
		BloodContentText.text = I2.Loc.ScriptLocalization.Get("LB_ACHIEVEMENT_DESC7");
		
	}
	
	public void AppStart()
	{
		StartCoroutine("AppStartIE");
	}
	
	/// <summary>
	/// Waits 0.1s with touch blocked, then makes the group interactive, sets the icons and tweens
	/// alpha to 1 over 0.3s. The 0.3s wait matches the tween, so touch is released only once the
	/// fade ends. The tween starts from the current alpha, so it takes over smoothly from a
	/// half-finished close.
	/// </summary>
	IEnumerator AppStartIE()
	{
		MenuControl.me.UpTouchStack();
		yield return new WaitForSeconds(0.1f);
		AchievementCV.interactable = true;
		AchievementCV.blocksRaycasts = true;
		
		SetIcons();
		// iTween calls AppGroupAlpha by name on this GameObject at every update. That is how the
		// private method receives each alpha value.
		iTween.ValueTo(gameObject, iTween.Hash("from", AchievementCV.alpha, "to", 1f, "time", 0.3f, "onupdate", "AppGroupAlpha"));
		yield return new WaitForSeconds(0.3f);
		
		MenuControl.me.DownTouchStack();
	}
	
	public void AppStop()
	{
		// A close request is ignored entirely when MenuControl reports that touch is unavailable.
		if(MenuControl.me.IsTouchAvailable)
		{
			StartCoroutine("AppStopIE");
		}
		
	}
	
	IEnumerator AppStopIE()
	{
		MenuControl.me.UpTouchStack();
		// The fade lasts 0.2s but the wait is 0.3s. The transparent panel therefore keeps blocking
		// raycasts for about 0.1s before it is switched off.
		iTween.ValueTo(gameObject, iTween.Hash("from", AchievementCV.alpha, "to", 0f, "time", 0.2f, "onupdate", "AppGroupAlpha"));
		yield return new WaitForSeconds(0.3f);
		AchievementCV.interactable = false;
		AchievementCV.blocksRaycasts = false;
		
		MenuControl.me.DownTouchStack();
	}
	private void AppGroupAlpha(float alpha)
	{
		AchievementCV.alpha = alpha;
	}
	
	/// <summary>
	/// A flag of 0, or a missing key, swaps the icon to LockImageSprite; a nonzero flag leaves the
	/// sprite as it is. MedaImage reads the key Bonus and ButtImage reads PaperBonus, the same keys
	/// CloudControl syncs.
	/// </summary>
	void SetIcons()
	{
	
		if(PlayerPrefs.GetInt("PeepingTomBonus",0)==0)
		{
			PeepImage.sprite = LockImageSprite;
		}
		if(PlayerPrefs.GetInt("EmergencyBonus",0)==0)
		{
			EmerImage.sprite = LockImageSprite;
		}
		
		if(PlayerPrefs.GetInt("StanleyBonus",0)==0)
		{
			StanImage.sprite = LockImageSprite;
		}
		
		if(PlayerPrefs.GetInt("Bonus",0)==0)
		{
			MedaImage.sprite = LockImageSprite;
		}
		
		if(PlayerPrefs.GetInt("PaperBonus",0)==0)
		{
			ButtImage.sprite = LockImageSprite;
		}
		
		if(PlayerPrefs.GetInt("FastBonus",0)==0)
		{
			BusyImage.sprite = LockImageSprite;
		}
		
		if(PlayerPrefs.GetInt("GandiBonus",0)==0)
		{
			HearImage.sprite = LockImageSprite;
		}
		
		if(PlayerPrefs.GetInt("DogBonus",0)==0)
		{
			DogyImage.sprite = LockImageSprite;
		}
		
	}
	
}
