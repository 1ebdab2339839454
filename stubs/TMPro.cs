// Stand-in for TextMesh Pro (TMPro): a text's string, font and colour, measured without font data.
using UnityEngine;

namespace TMPro
{
	public class TMP_FontAsset : Object
	{
	}

	public class TextMeshProUGUI : UnityEngine.UI.Graphic
	{
		public string text = string.Empty;
		public TMP_FontAsset font;

		public float alpha { get { return color.a; } set { color.a = value; } }

		public void ForceMeshUpdate()
		{
		}

		/// <summary>No glyph metrics here: every character is 6 units wide and the line 12 high.</summary>
		public Vector2 GetPreferredValues()
		{
			return new Vector2((text ?? string.Empty).Length * 6.0f, 12.0f);
		}
	}
}
