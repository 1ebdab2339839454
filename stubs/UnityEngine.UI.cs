// Stand-in for Unity's UI package (UnityEngine.UI, UnityEngine.Events) and its scene manager
// (UnityEngine.SceneManagement): the widgets' state, with nothing drawn.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call)
		{
			listeners.Add(call);
		}

		public void Invoke()
		{
			foreach (var call in listeners.ToArray())
			{
				call();
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>Applied at the end of the frame, as in the engine.</summary>
		public static void LoadScene(string sceneName)
		{
			Engine.pendingScene = sceneName;
		}
	}
}

namespace UnityEngine.UI
{
	public class CanvasRenderer
	{
		float alpha = 1.0f;

		public float GetAlpha()
		{
			return alpha;
		}

		public void SetAlpha(float value)
		{
			alpha = value;
		}
	}

	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
		public CanvasRenderer canvasRenderer { get; } = new CanvasRenderer();
		Coroutine fade;

		/// <summary>Fades the rendered alpha, not color, in game time.</summary>
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			if (fade != null)
			{
				StopCoroutine(fade);
			}
			fade = StartCoroutine(Fade(canvasRenderer.GetAlpha(), alpha, duration));
		}

		IEnumerator Fade(float from, float to, float duration)
		{
			for (float elapsed = 0.0f; elapsed < duration; elapsed += Time.deltaTime)
			{
				canvasRenderer.SetAlpha(from + (to - from) * elapsed / duration);
				yield return null;
			}
			canvasRenderer.SetAlpha(to);
		}
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public Events.UnityEvent onClick = new Events.UnityEvent();
	}

	public class Toggle : Behaviour
	{
		public bool isOn;
		public bool interactable = true;
	}

	public class ScrollRect : Behaviour
	{
	}
}
