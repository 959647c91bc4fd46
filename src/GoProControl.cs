/*
 * At start, replaces both label texts with desktop-version wording when the build name exactly
 * matches one of two iOS names. Otherwise both labels keep their scene text.
 */
using System;
using UnityEngine;

public class GoProControl : MonoBehaviour {

public UILabel goProLabel;
public UILabel goProTweenLabel;

// Use this for initialization
void Start () {
	if (GAME.GetBuildType().GetBuildName()=="iOSProSkeletal" || GAME.GetBuildType().GetBuildName()=="iOSProMuscular") {

		goProLabel.text = "Visit our website for free online version of Brivirel or to try our freeware desktop version for Windows and MacOS." ;
		goProTweenLabel.text = "Desktop Version";
	}
}
}
