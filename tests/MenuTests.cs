/*
 * Tests the start menu: the first-run language choice, the saved-version check, fades and music,
 * credits, reset, and the Japanese, Chinese and non-Google builds. Each Load rebuilds the scene,
 * so MenuControl.me and CreditsControl.me are read again after one.
 */
using UnityEngine;
using Xunit;
using static GameModeControl;

public class MenuTests : GameTest
{
	[Fact]
	public void FirstRunPicksALanguageAndGoReloadsTheMenuInIt()
	{
		Load("StartScene");
		var menu = MenuControl.me;
		Assert.Equal(1.0f, menu.LanguageCV.alpha);
		Assert.False(menu.GoButton.interactable);

		// Picking language 2 is expected to save it at once, turn the Italian label white and the
		// English one black, and enable Go.
		menu.LanguageButtonClicked(2);
		Assert.Equal(2, PlayerPrefs.GetInt("LANGUAGE"));
		Assert.Equal(Color.white, menu.ItalianText.color);
		Assert.Equal(Color.black, menu.EnglishText.color);
		Assert.True(menu.GoButton.interactable);

		// Go reloads the scene, so a new MenuControl should take the old one's place. It skips the
		// language panel and shows Italian text in the NotoSans font.
		menu.GoButtonClicked();
		Engine.Frame();
		Wait(2.0f);
		Assert.NotSame(menu, MenuControl.me);
		Assert.Equal(0.0f, MenuControl.me.LanguageCV.alpha);
		Assert.Equal("Gioca", MenuControl.me.PlayText.text);
		Assert.Equal("Fonts/NotoSans SDF", MenuControl.me.PlayText.font.name);
	}

	[Fact]
	public void AnOlderSavedVersionAsksForTheLanguageAgain()
	{
		Returning(2);
		// 1000 is below the 1103 that Returning saves, so the language panel is expected back over
		// a hidden menu.
		PlayerPrefs.SetInt("GAMEVERSION", 1000);
		Load("StartScene");
		Wait(2.0f);
		Assert.Equal(1.0f, MenuControl.me.LanguageCV.alpha);
		Assert.Equal(0.0f, MenuControl.me.MenuCV.alpha);
	}

	[Fact]
	public void AReturningPlayerSeesTheMenuFadeInWithMusicAndClicksWaitForIt()
	{
		Returning(1);
		Load("StartScene");
		var menu = MenuControl.me;
		// Touch is blocked right after load, so this click is expected to open nothing even two
		// seconds later.
		Assert.False(menu.IsTouchAvailable);
		menu.CreditsButtonClicked();
		Wait(2.0f);
		Assert.Equal(0.0f, CreditsControl.me.CreditsCV.alpha);
		Assert.Equal(1.0f, menu.MenuCV.alpha);
		Assert.True(menu.IsTouchAvailable);
		Assert.True(BGMController.me.MenuBGM.isPlaying);
		Assert.Equal("v1.0", menu.VersionText.text);
		Assert.Equal("Play", menu.PlayText.text);

		// The Steam build spells the version out, where the mobile one shows v1.0.
		Load("StartScene", GameMode.STEAM);
		Assert.Equal("Version 1.0", MenuControl.me.VersionText.text);
	}

	[Theory]
	[InlineData(2, "Gioca", "Fonts/NotoSans SDF")]
	[InlineData(5, "플레이", "Fonts/NotoSansKR SDF")]
	public void TheSavedLanguageGivesTheMenuItsTextAndFont(int language, string play, string font)
	{
		Returning(language);
		Load("StartScene");
		Assert.Equal(play, MenuControl.me.PlayText.text);
		Assert.Equal(font, MenuControl.me.CreditsText.font.name);
	}

	[Fact]
	public void ATermWithNoCellInTheLanguageShowsItsEnglishText()
	{
		Returning(2);
		Load("StartScene", GameMode.STEAM);
		// Credits is expected in Italian while the version text stays in English.
		Assert.Equal("Riconoscimenti", MenuControl.me.CreditsText.text);
		Assert.Equal("Version 1.0", MenuControl.me.VersionText.text);
	}

	[Fact]
	public void PlayFadesOutStopsTheMusicAndLoadsThePhone()
	{
		Returning(1);
		Load("StartScene");
		Wait(2.0f);
		MenuControl.me.PlayButtonClicked();
		Wait(0.5f);
		// Half a second in, the alpha lies strictly between the two ends and the music has already
		// stopped. At 1.1 seconds the phone scene has replaced the menu.
		Assert.InRange(MenuControl.me.MenuCV.alpha, 0.1f, 0.9f);
		Assert.False(BGMController.me.MenuBGM.isPlaying);
		Wait(0.6f);
		Assert.NotNull(Find<LogoControl>());
		Assert.Null(Find<MenuControl>());
	}

	[Fact]
	public void CreditsOpenFromTheButtonOrAtOnceWhenCreditOnIsSet()
	{
		Returning(1);
		Load("StartScene");
		Wait(2.0f);
		MenuControl.me.CreditsButtonClicked();
		Wait(0.5f);
		Assert.Equal(1.0f, CreditsControl.me.CreditsCV.alpha);
		Assert.True(CreditsControl.me.CreditsCV.blocksRaycasts);

		// With CreditOn set, the next load opens credits at once over a hidden menu. GetInt's
		// default of 1 tells a key written back as 0 apart from a missing one.
		PlayerPrefs.SetInt("CreditOn", 1);
		Load("StartScene");
		Assert.Equal(1.0f, CreditsControl.me.CreditsCV.alpha);
		Assert.Equal(0, PlayerPrefs.GetInt("CreditOn", 1));
		Assert.Equal(0.0f, MenuControl.me.MenuCV.alpha);

		var credits = CreditsControl.me;
		// Closing credits rebuilds the scene within half a second. Two seconds later the menu is
		// shown and credits are hidden.
		credits.AppStop();
		Wait(0.5f);
		Assert.NotSame(credits, CreditsControl.me);
		Wait(2.0f);
		Assert.Equal(0.0f, CreditsControl.me.CreditsCV.alpha);
		Assert.Equal(1.0f, MenuControl.me.MenuCV.alpha);
	}

	[Fact]
	public void ResetWipesEverySavedKeyAndShowsTheLanguageMenu()
	{
		Returning(1);
		PlayerPrefs.SetInt("Zero", 1);
		Load("StartScene");
		Wait(2.0f);
		MenuControl.me.ResetButtonClicked();
		Wait(0.1f);
		Assert.Equal(0, PlayerPrefs.GetInt("Zero"));
		Assert.Equal(0, PlayerPrefs.GetInt("LANGUAGE"));
		Assert.Equal(1.0f, MenuControl.me.LanguageCV.alpha);
	}

	[Fact]
	public void TheJapaneseBuildPicksJapaneseByItself()
	{
		// No language is saved, yet the Japanese build is expected to store 3 itself and skip the
		// language panel.
		Load("StartScene", GameMode.MOBILE, AndroidDevice.JAPAN_APK);
		Wait(2.0f);
		Assert.Equal(3, PlayerPrefs.GetInt("LANGUAGE"));
		Assert.Equal("プレイ", MenuControl.me.PlayText.text);
		Assert.Equal(0.0f, MenuControl.me.LanguageCV.alpha);
	}

	[Fact]
	public void TheChineseBuildPlaysItsLogoOnceAndComesBackInChinese()
	{
		Load("StartScene", GameMode.CHINA_DRMFREE);
		Assert.NotNull(Find<ChinaDRMFreeLogo>());
		var logo = Find<ChinaDRMFreeLogo>();
		// At 1.5 seconds the first logo is fully shown and the second hidden. The menu is up by
		// 7.5 seconds and still there three seconds on, so the logo does not play again.
		Wait(1.5f);
		Assert.Equal(1.0f, logo.First.canvasRenderer.GetAlpha());
		Assert.Equal(0.0f, logo.Second.canvasRenderer.GetAlpha());
		Wait(6.0f);
		Assert.NotNull(Find<MenuControl>());
		Wait(3.0f);
		Assert.NotNull(Find<MenuControl>());
		Assert.Equal("开始", MenuControl.me.PlayText.text);
		Assert.Equal(1.0f, MenuControl.me.MenuCV.alpha);
	}

	[Fact]
	public void DevicesWithoutGoogleKeepOnlyEnglishAndChineseMovedUp()
	{
		Load("StartScene", GameMode.MOBILE, AndroidDevice.NOT_GOOGLE);
		var buttons = Find<LanguageButtonControl>();
		var hidden = new[] { buttons.Italian, buttons.Japanese, buttons.Korean, buttons.Spanish, buttons.Turkish, buttons.Polish, buttons.Russian, buttons.German, buttons.French, buttons.Portugues };
		Assert.All(hidden, button => Assert.False(button.activeSelf));
		Assert.True(buttons.English.activeSelf && buttons.Chinese.activeSelf);
		// With ten buttons hidden, English and Chinese move up to y -33 and -44, and Go moves to
		// -66.
		Assert.Equal(new Vector2(0.0f, -33.0f), buttons.English.GetComponent<RectTransform>().anchoredPosition);
		Assert.Equal(new Vector2(0.0f, -44.0f), buttons.Chinese.GetComponent<RectTransform>().anchoredPosition);
		Assert.Equal(new Vector2(0.0f, -66.0f), MenuControl.me.GoButton.GetComponent<RectTransform>().anchoredPosition);
	}
}
