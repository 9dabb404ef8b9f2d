// A stand-in for Unity's UI: what the game's scripts call.
namespace UnityEngine.UI;

public class ScrollRect : Component {
	public float verticalNormalizedPosition;
}

public class Text : Component {
	public string text;
}
