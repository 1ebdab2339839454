using UnityEngine;
using UnityEngine.SceneManagement;

public class EndingControl : MonoBehaviour
{
	public static EndingControl me;

	void Awake()
	{
		me = this;
	}

	/// <summary>
	/// Back to the start menu, which applies the saved LANGUAGE.
	/// </summary>
	public void RestartTheGame()
	{
		SceneManager.LoadScene("StartScene");
	}
}
