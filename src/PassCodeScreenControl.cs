/*
 * Sets both labels' localized text and a font whose Resources path comes from the "TMP_FONT"
 * localization term, then moves the phone icon to sit left of the emergency text.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using I2.Loc;

public class PassCodeScreenControl : MonoBehaviour
{
    public TextMeshProUGUI EmergencyText;
    public TextMeshProUGUI EnterCodeText;
    public RectTransform PhoneImage;

    void Start()
    {

        EmergencyText.font = Resources.Load<TMP_FontAsset>(ScriptLocalization.Get("TMP_FONT"));
        EmergencyText.text = ScriptLocalization.Get("LB_FIRST_EMERGENCY");


        EnterCodeText.font = Resources.Load<TMP_FontAsset>(ScriptLocalization.Get("TMP_FONT"));
        EnterCodeText.text = ScriptLocalization.Get("LB_FIRST_ENTERCODE");

        // The mesh is rebuilt first so the measured width reflects the new text and font; with a
        // preferred width of 100, the icon's x becomes -100/2 - 7 = -57.
        EmergencyText.ForceMeshUpdate();
        Vector2 EmergencyTextSize = EmergencyText.GetPreferredValues();
        PhoneImage.anchoredPosition = new Vector2(-EmergencyTextSize.x / 2 - 7, PhoneImage.anchoredPosition.y);
    }

    void Update()
    {

    }
}
