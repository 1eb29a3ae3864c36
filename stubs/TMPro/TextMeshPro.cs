// Stand-in for TextMesh Pro (TMPro): a 3D text component that keeps its text and colour; nothing
// is drawn.
using UnityEngine;

namespace TMPro
{
	public class TextMeshPro : MonoBehaviour
	{
		public string text = "";
		public Color color = Color.white;
		public float alpha { get { return color.a; } set { color = new Color(color.r, color.g, color.b, value); } }
	}
}
