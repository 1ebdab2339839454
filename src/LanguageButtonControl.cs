/*
 * Shows only the English and Chinese language buttons when the game is in mobile mode on an
 * Android device flagged NOT_GOOGLE, and moves them and the go button into a new column. It reads
 * the shared GameModeControl.me instance, which must be assigned before this Start runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageButtonControl : MonoBehaviour
{
    public GameObject English;
    public GameObject Italian;
    public GameObject Japanese;
    public GameObject Chinese;
    public GameObject Korean;
    public GameObject Spanish;
    public GameObject Turkish;
    public GameObject Polish;
    public GameObject Russian;
    public GameObject German;
    public GameObject French;
    public GameObject Portugues;

    public GameObject GoButton;

    private void Start()
    {
        // Both conditions must hold; any other mode or device keeps every button at its editor
        // position.
        if (GameModeControl.me.gameMode == GameModeControl.GameMode.MOBILE &&
            GameModeControl.me.AndroidDeviceFound == GameModeControl.AndroidDevice.NOT_GOOGLE)
        {
            Italian.SetActive(false);
            Japanese.SetActive(false);
            Korean.SetActive(false);
            Spanish.SetActive(false);
            Turkish.SetActive(false);
            Polish.SetActive(false);
            Russian.SetActive(false);
            German.SetActive(false);
            French.SetActive(false);
            Portugues.SetActive(false);

            // These anchored offsets restack the three remaining buttons at y -33, -44 and -66,
            // with x zero relative to their anchors.
            English.GetComponent<RectTransform>().anchoredPosition = new Vector2(0.0f, -33.0f);
            Chinese.GetComponent<RectTransform>().anchoredPosition = new Vector2(0.0f, -44.0f);
            GoButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(0.0f, -66.0f);
        }
    }

    /// <summary>
    /// The body is empty, so nothing runs per frame.
    /// </summary>
    void Update()
    {
    }
}
