// Stand-in for the UI package's checkbox.
// A click (the OnClick message) toggles it. A change of state calls onStateChange and sends
// OnActivate(state) to its own object. Until Start, isChecked reads and writes startsChecked;
// Start then takes that state without notifying anyone.
using UnityEngine;

public class UICheckbox : MonoBehaviour
{
	public delegate void OnStateChange(bool state);

	public bool startsChecked = true;
	public OnStateChange onStateChange;

	private bool mChecked;
	private bool mStarted;

	public bool isChecked
	{
		get { return mStarted ? mChecked : startsChecked; }
		set
		{
			if (!mStarted)
			{
				startsChecked = value;
				return;
			}
			if (mChecked == value) return;
			mChecked = value;
			if (onStateChange != null) onStateChange(value);
			gameObject.SendMessage("OnActivate", value);
		}
	}

	void Start()
	{
		mChecked = startsChecked;
		mStarted = true;
	}

	void OnClick()
	{
		isChecked = !isChecked;
	}
}
