using UnityEngine;
using TMPro;

/// <summary>
/// The Bluetooth pairing keypad: four digits that match PassCode connect the device.
/// </summary>
public class KeyPadControl : MonoBehaviour
{
	public static KeyPadControl me;

	public CanvasGroup PadCV;
	public TextMeshProUGUI CodeText;

	// The device's pairing code, a pairing default.
	public string PassCode = "0000";

	string enteredCode = string.Empty;

	void Awake()
	{
		me = this;
	}

	public void ShowPad()
	{
		PadCV.alpha = 1.0f;
		PadCV.interactable = true;
		PadCV.blocksRaycasts = true;
	}

	public void HidePad()
	{
		PadCV.alpha = 0.0f;
		PadCV.interactable = false;
		PadCV.blocksRaycasts = false;
		enteredCode = string.Empty;
		CodeText.text = enteredCode;
	}

	public void NumberButtonClicked(int digit)
	{
		enteredCode += digit.ToString();
		CodeText.text = enteredCode;

		if (enteredCode.Length == 4)
		{
			if (enteredCode == PassCode)
			{
				HidePad();
				SettingsControl.me.DeviceConnected();
			}
			else
			{
				enteredCode = string.Empty;
				CodeText.text = enteredCode;
			}
		}
	}
}
