// Stand-in for the UI package's text input. The text is shown by (and read from) its label when
// it has one. The host types by setting text and sending OnInputChanged, and submits by sending
// OnSubmit(text).
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public UILabel label;
	public Color activeColor = Color.white;
	public bool selected;

	private string mText = "";

	public string text
	{
		get { return label != null ? label.text : mText; }
		set
		{
			mText = value;
			if (label != null) label.text = value;
		}
	}
}
