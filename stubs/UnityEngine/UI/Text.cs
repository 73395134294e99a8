// Stand-in for the game engine's UI text (UnityEngine.UI), not the engine: it keeps the text and
// colour; nothing is drawn.
namespace UnityEngine.UI {

	public class Text : Component {

		public string text = string.Empty;
		public Color color = Color.black;
	}
}
