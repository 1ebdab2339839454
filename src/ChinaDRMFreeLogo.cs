/*
 * Plays a timed logo sequence and then loads StartScene. Start hides all three images at once;
 * First fades in at 0.5s and out at 3.0s. Second and Third show together from 3.5s to 6.0s, and
 * the scene changes at 7.0s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ChinaDRMFreeLogo : MonoBehaviour {
	public Image First;
	public Image Second;
	public Image Third;
	
	public int ChinaVersion = 10;
	void Start () {
		First.CrossFadeAlpha(0, 0, false);
		Second.CrossFadeAlpha(0, 0, false);
		Third.CrossFadeAlpha(0, 0, false);

		StartCoroutine(LogoAni());
	}
	
	IEnumerator LogoAni()
	{
		yield return new WaitForSeconds(0.5f);
		First.CrossFadeAlpha(1, 0.5f, false);
		yield return new WaitForSeconds(2.5f);
		First.CrossFadeAlpha(0, 0.5f, false);
		yield return new WaitForSeconds(0.5f);
		Second.CrossFadeAlpha(1, 0.5f, false);
		Third.CrossFadeAlpha(1, 0.5f, false);
		yield return new WaitForSeconds(2.5f);
		Second.CrossFadeAlpha(0, 0.5f, false);
		Third.CrossFadeAlpha(0, 0.5f, false);
		yield return new WaitForSeconds(1);
		SceneManager.LoadScene("StartScene");
	}
	
}
