using UnityEngine;

/// <summary>
/// Keeps the region radius (0 only the selection, 1 everything) and steps it for the +/- buttons.
/// Sits on the GameManager object.
/// </summary>
public class RadiusControl : MonoBehaviour {

	/// <summary>
	/// Region mode: the +/- buttons, the checkbox and ModeRegion switch it.
	/// </summary>
	public static bool radiusControlEnabled = false;

	public float radius = 1f;
	public float step = 0.1f;

	void OnEnable () {
		Messenger<float>.AddListener("RadiusChange", OnRadiusChange);
		Messenger.AddListener("IncreaseRadius", OnRadiusIncrease);
		Messenger.AddListener("DecreaseRadius", OnRadiusDecrease);
		Messenger.AddListener("RadiusReset", OnRadiusReset);
		Messenger.AddListener("RadiusControlModeReset", OnRadiusReset);
	}

	void OnDisable () {
		Messenger<float>.RemoveListener("RadiusChange", OnRadiusChange);
		Messenger.RemoveListener("IncreaseRadius", OnRadiusIncrease);
		Messenger.RemoveListener("DecreaseRadius", OnRadiusDecrease);
		Messenger.RemoveListener("RadiusReset", OnRadiusReset);
		Messenger.RemoveListener("RadiusControlModeReset", OnRadiusReset);
	}

	/// <summary>
	/// The slider applies its value itself (RegionSlider); here it is only kept for the next step.
	/// </summary>
	void OnRadiusChange (float r) {
		radius = r;
	}

	void OnRadiusIncrease () {
		radius = Mathf.Clamp01(radius + step);
		ApplyRadius();
	}

	void OnRadiusDecrease () {
		radius = Mathf.Clamp01(radius - step);
		ApplyRadius();
	}

	/// <summary>
	/// Back to the full radius: every part the user has not hidden shows again.
	/// </summary>
	void OnRadiusReset () {
		radius = 1f;
		DB.RadiusChange(radius);
	}

	private void ApplyRadius () {
		if (radiusControlEnabled && OSelection.currentSelection != null) {
			DB.RadiusChange(radius);
		}
	}
}
