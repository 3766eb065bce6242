// A plain stand-in for Unity's UI Text: it holds its string and its anchored position; nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
		public RectTransform rectTransform { get; } = new RectTransform();
	}
}
