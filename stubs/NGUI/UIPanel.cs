// Stand-in for the UI package's panels: UIPanel, UIDraggablePanel and UIRoot.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
	// Centre x, y and size x, y of the clipped area.
	public Vector4 clipRange;
}

public class UIDraggablePanel : MonoBehaviour
{
	public float scrollWheelFactor;

	// Nothing scrolls in the stand-in, so the panel is always at its start.
	public void ResetPosition()
	{
	}
}

public class UIRoot : MonoBehaviour
{
	public int maximumHeight = 800;
}
