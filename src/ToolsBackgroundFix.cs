/*
 * Sets this object's local y position and y scale to fixed pairs chosen by build name. Builds not
 * listed keep their scene values.
 */
using UnityEngine;

public class ToolsBackgroundFix : MonoBehaviour {
	void Start () {
		Vector3 pos = this.transform.localPosition;
		Vector3 scale = this.transform.localScale;
		// On ChromeFree, for example, y becomes -270 and y scale becomes 555, while x and z of
		// both stay unchanged.
		if ( GAME.GetBuildType().GetBuildName() == "ChromeFree" ) {
			pos.y = -270;
			scale.y = 555;
			this.transform.localPosition = pos;
			this.transform.localScale = scale;
		} else if ( GAME.GetBuildType().GetBuildName() == "iOSPro" ) {
			pos.y = -324;
			scale.y = 700;
			this.transform.localPosition = pos;
			this.transform.localScale = scale;
		} else if ( GAME.GetBuildType().GetBuildName() == "iOSProSkeletal" || GAME.GetBuildType().GetBuildName() == "iOSProMuscular" ) {
			pos.y = -252;
			scale.y = 556;
			this.transform.localPosition = pos;
			this.transform.localScale = scale;
		} else if ( GAME.GetBuildType().GetBuildName() == "AndroidOLPCLite" ) {
			pos.y = -306;
			scale.y = 630;
			this.transform.localPosition = pos;
			this.transform.localScale = scale;
		}else if ( GAME.GetBuildType().GetBuildName() == "AndroidPro" || GAME.GetBuildType().GetBuildName() == "AndroidMalePro" ||  GAME.GetBuildType().GetBuildName() == "AndroidFemalePro" || GAME.GetBuildType().GetBuildName() == "AndroidFree" ) {
			pos.y = -360;
			scale.y = 774;
			this.transform.localPosition = pos;
			this.transform.localScale = scale;
		}
	}
}
