/*
 * Forwards this object's Button clicks to GraphicController.me.StartAppsClicked, passing the
 * configured selection value.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnClickSendEnum : MonoBehaviour
{
	public CURRENT_MENU_SELECTION selection;
	private Button btn;

	void Start()
	{
		btn = gameObject.GetComponent<Button>();
		btn.onClick.AddListener
		(
			() =>
			{
				GraphicController.me.StartAppsClicked(selection);
			}
		);
	}
}
