/*
 * Tests the settings app: opening and closing, sliding to a detail panel, the toggles, Bluetooth
 * pairing, the language change and the reset. Open boots the phone and opens settings, and
 * ShowPanel slides to a panel. Each waits half a second for the transition.
 */
using System;
using UnityEngine;
using Xunit;

public class SettingsTests : GameTest
{
	static SettingsControl Open()
	{
		Boot();
		SettingsControl.me.AppStart();
		Wait(0.5f);
		return SettingsControl.me;
	}

	static void ShowPanel(int num)
	{
		SettingsControl.me.ArrowButtonClicked(num);
		Wait(0.5f);
	}

	[Fact]
	public void SettingsOpensSlidesToAPanelAndBackAndCloses()
	{
		var settings = Open();
		Assert.Equal(1.0f, settings.AppCV.alpha);
		Assert.Equal(new Vector3(1.0f, 1.0f, 1.0f), settings.transform.localScale);
		Assert.Equal("Wireless & networks", settings.Title1Text.text);
		Assert.Equal(1.0f, UnderBarControl.me.BarCV.alpha);
		Assert.False(UnderBarControl.me.BackButton.activeSelf);

		// Panel 3 slides settings to x -151 and shows the back button. DetailToMenus slides it
		// back to 0 and hides the button.
		ShowPanel(3);
		Assert.Equal(1.0f, settings.Detail3CV.alpha);
		Assert.Equal(0.0f, settings.DetailCV.alpha);
		Assert.Equal(-151.0f, settings.transform.position.x);
		Assert.True(UnderBarControl.me.BackButton.activeSelf);

		settings.DetailToMenus();
		Wait(0.5f);
		Assert.Equal(0.0f, settings.Detail3CV.alpha);
		Assert.Equal(0.0f, settings.transform.position.x);
		Assert.False(UnderBarControl.me.BackButton.activeSelf);

		// Closing shrinks settings to 0.7, hides the under bar and frees touch.
		settings.AppStop();
		Wait(0.5f);
		Assert.Equal(0.0f, settings.AppCV.alpha);
		Assert.Equal(0.0f, UnderBarControl.me.BarCV.alpha);
		Assert.Equal(new Vector3(0.7f, 0.7f, 0.7f), settings.transform.localScale);
		Assert.True(GameController.me.IsTouchAvailable);
	}

	[Fact]
	public void TogglesStoreTheirValuesAndSoundOutlivesAReboot()
	{
		Returning(1);
		var settings = Open();
		settings.AirToggle.isOn = true;
		// Airplane mode is saved as 1 but refused: the toggle turns back off, and an alarm with
		// only an okay button explains why.
		settings.ToggleButtonClicked(1);
		Assert.Equal(1, PlayerPrefsControl.me.GetVars("Airplane"));
		Assert.False(settings.AirToggle.isOn);
		Assert.True(AlarmControl.me.IsOn);
		Assert.Equal("Airplane mode can't be turned on right now.", AlarmControl.me.AlarmText.text);
		Assert.False(AlarmControl.me.CancelButton.activeSelf);
		AlarmControl.me.OkayButtonClicked();

		settings.LocToggle.isOn = true;
		settings.ToggleButtonClicked(3);
		Assert.Equal(1, PlayerPrefsControl.me.GetVars("Location"));
		settings.AutoRotationToggle.isOn = true;
		// Auto-rotation sets all four Screen.autorotate flags together, on and off.
		settings.ToggleButtonClicked(6);
		Assert.True(Screen.autorotateToPortrait && Screen.autorotateToPortraitUpsideDown && Screen.autorotateToLandscapeLeft && Screen.autorotateToLandscapeRight);
		settings.AutoRotationToggle.isOn = false;
		settings.ToggleButtonClicked(6);
		Assert.False(Screen.autorotateToPortrait || Screen.autorotateToPortraitUpsideDown || Screen.autorotateToLandscapeLeft || Screen.autorotateToLandscapeRight);
		settings.SFXToggle.isOn = true;
		settings.ToggleButtonClicked(4);

		// Unlike the airplane alarm, the reboot alarm offers cancel. Okay returns to the menu
		// after a frame, writes cloud.txt and keeps LANGUAGE. After reopening, SFX is kept while
		// Location is back to 0.
		settings.RebootButtonClicked();
		Assert.True(AlarmControl.me.CancelButton.activeSelf);
		AlarmControl.me.OkayButtonClicked();
		Engine.Frame();
		Assert.NotNull(Find<MenuControl>());
		Assert.Contains("Zero=0", SaveFile("cloud.txt"));
		Assert.Equal(1, PlayerPrefs.GetInt("LANGUAGE"));

		Open();
		Assert.Equal(1, PlayerPrefsControl.me.GetVars("SFX"));
		Assert.Equal(0, PlayerPrefsControl.me.GetVars("Location"));
		Assert.True(SettingsControl.me.SFXToggle.isOn);
	}

	[Fact]
	public void BluetoothFindsTheDevicePairsWithItsCodeAndRunsTheCall()
	{
		var settings = Open();
		ShowPanel(3);
		settings.BlueToggle.isOn = true;
		settings.ToggleButtonClicked(2);
		Assert.True(settings.DeviceParent.activeSelf);
		Assert.Equal("Searching...", settings.DeviceNameText.text);
		// The device is named after about two seconds. The wrong code 1234 clears the pad and
		// stays unconnected. 0000 connects, closes the pad, shows the chat and sets
		// BluetoothConnectCall to 1.
		Wait(2.1f);
		Assert.Equal("Car handsfree kit", settings.DeviceNameText.text);
		Assert.True(settings.PassCodeParent.activeSelf);

		settings.PassCodeButtonClicked();
		Assert.Equal(1.0f, KeyPadControl.me.PadCV.alpha);
		foreach (int digit in new[] { 1, 2, 3, 4 })
		{
			KeyPadControl.me.NumberButtonClicked(digit);
		}
		Assert.Equal(string.Empty, KeyPadControl.me.CodeText.text);
		Assert.Equal("Not connected", settings.DeviceConnectedText.text);
		for (int i = 0; i < 4; i++)
		{
			KeyPadControl.me.NumberButtonClicked(0);
		}
		Assert.Equal("Connected", settings.DeviceConnectedText.text);
		Assert.Equal(0.0f, KeyPadControl.me.PadCV.alpha);
		Assert.True(settings.ChatCellParent.activeSelf);
		Assert.Equal(1, PlayerPrefsControl.me.GetVars("BluetoothConnectCall"));

		// About three seconds later BluetoothConnectCall reaches 2 and the chat hides. Reopening
		// panel 3 keeps the device name but drops the pass-code row and locks the toggle.
		Wait(3.1f);
		Assert.Equal(2, PlayerPrefsControl.me.GetVars("BluetoothConnectCall"));
		Assert.False(settings.ChatCellParent.activeSelf);
		Assert.True(settings.Detail3CV.blocksRaycasts);

		settings.DetailToMenus();
		Wait(0.5f);
		ShowPanel(3);
		Assert.Equal("Car handsfree kit", settings.DeviceNameText.text);
		Assert.False(settings.PassCodeParent.activeSelf);
		Assert.False(settings.BlueToggle.interactable);
	}

	[Fact]
	public void BluetoothFindsNothingFromTheCutoffDateAndStopsWhenSwitchedOff()
	{
		var settings = Open();
		ShowPanel(3);
		settings.BlueToggle.isOn = true;
		settings.ToggleButtonClicked(2);
		Wait(1.0f);
		// Switched off one second in, the search stops. At 2.5 seconds the label still reads
		// Searching... and the device row is hidden.
		settings.BlueToggle.isOn = false;
		settings.ToggleButtonClicked(2);
		Wait(1.5f);
		Assert.Equal("Searching...", settings.DeviceNameText.text);
		Assert.False(settings.DeviceParent.activeSelf);

		// With the clock moved to the date set here, a new search finds nothing, leaves the
		// connection text empty and offers no pass code.
		ClockController.me.SetDateTime(new DateTime(2014, 11, 5));
		settings.BlueToggle.isOn = true;
		settings.ToggleButtonClicked(2);
		Wait(2.1f);
		Assert.Equal("No devices found", settings.DeviceNameText.text);
		Assert.Equal(string.Empty, settings.DeviceConnectedText.text);
		Assert.False(settings.PassCodeParent.activeSelf);
	}

	[Fact]
	public void ALanguageChangeRestartsInTheNewLanguageOnOkayAndCancelKeepsAll()
	{
		Returning(1);
		var settings = Open();
		settings.LanguageButtonClicked(2);
		Assert.Equal("The phone will restart. Continue?", AlarmControl.me.AlarmText.text);
		Wait(0.5f);
		// Half a second after asking, touch is still blocked under the alarm. Cancel keeps
		// language 1, frees touch and stays in settings; okay restarts into the Italian menu.
		Assert.False(GameController.me.IsTouchAvailable);
		AlarmControl.me.CancelButtonClicked();
		Wait(0.1f);
		Assert.Equal(1, PlayerPrefs.GetInt("LANGUAGE"));
		Assert.True(GameController.me.IsTouchAvailable);
		Assert.NotNull(Find<SettingsControl>());

		settings.LanguageButtonClicked(2);
		AlarmControl.me.OkayButtonClicked();
		Wait(2.0f);
		Assert.Equal(2, PlayerPrefs.GetInt("LANGUAGE"));
		Assert.Equal("Gioca", MenuControl.me.PlayText.text);
	}

	[Fact]
	public void AResetKeepsOnlyTheSecondKillDickeySavesToTheCloudAndRestarts()
	{
		Returning(1);
		PlayerPrefs.SetInt("KillDickey", 2);
		PlayerPrefs.SetInt("Zero", 1);
		var settings = Open();
		settings.ResetButtonClicked();
		AlarmControl.me.OkayButtonClicked();
		Wait(0.1f);
		// The reset keeps KillDickey at 2 but clears Zero, writes both to cloud.txt and shows the
		// language panel.
		Assert.Equal(2, PlayerPrefs.GetInt("KillDickey"));
		Assert.Equal(0, PlayerPrefs.GetInt("Zero"));
		Assert.Contains("KillDickey=2", SaveFile("cloud.txt"));
		Assert.Contains("Zero=0", SaveFile("cloud.txt"));
		Assert.Equal(1.0f, MenuControl.me.LanguageCV.alpha);
	}
}
