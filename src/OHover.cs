using UnityEngine;

/// <summary>
/// Follows the part under the pointer. When it changes, "HighlightChange" goes out with the new
/// part and the last one (either may be null); ObjectFSM colours the new one highlightColor.
/// Sits on the GameManager object.
/// </summary>
public class OHover : MonoBehaviour {

	/// <summary>
	/// The yellow the name labels use for the hovered part ([fcff00]).
	/// </summary>
	public static Color highlightColor = new Color(0.988f, 1f, 0f);

	private GameObject lastHovered;

	void Update () {
		GameObject hovered = OSelection.PartUnderPointer();

		if (hovered != lastHovered) {
			GameObject last = lastHovered;
			lastHovered = hovered;
			Messenger<GameObject, GameObject>.Broadcast("HighlightChange", hovered, last);
		}
	}
}
