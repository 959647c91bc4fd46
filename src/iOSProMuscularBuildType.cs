/*
 * IBuildType for the iOS pro muscular build. The constructor fixes the build name and marks the
 * build mobile without mouse-scroll correction. It offers the skeletal and muscular systems and
 * sets the rate, market and pro store addresses, where rate and market are the same. Each getter
 * returns the field set there.
 */
using UnityEngine;

public class iOSProMuscularBuildType : IBuildType {

	private string buildName;
	private string rateUrl;
	private string marketUrl;
	private string proUrl;
	private bool isMobile;
	private bool isMouseScrollCorrectionNeded;
	private string[] availableSystems;
	
	public iOSProMuscularBuildType(){
		buildName = "iOSProMuscular";
		isMobile = true;
		isMouseScrollCorrectionNeded = false;
		availableSystems = new string[]{"M_Skeletal System","M_Muscular System"};
		
		rateUrl = "https://market.android.com/details?id=com.SyviVia.Brivirel";
		marketUrl = "https://market.android.com/details?id=com.SyviVia.Brivirel";
		proUrl = "https://market.android.com/details?id=com.SyviVia.BrivirelPro";
	}
	

	string IBuildType.GetBuildName(){
		return buildName;
	}
	
	bool IBuildType.IsMobile(){
		return isMobile;
	}

	bool IBuildType.IsMouseScrollCorrectionNeded(){
		return isMouseScrollCorrectionNeded;
	}

	string IBuildType.GetRateURL(){
		return rateUrl;
	}

	string IBuildType.GetMarketURL(){
		return marketUrl;
	}

	string IBuildType.GetProURL(){
		return proUrl;
	}
	
	/// <summary>
	/// Logs only when the array is null, which this constructor never leaves it. The array itself
	/// is returned, so a change a caller makes shows in later calls.
	/// </summary>
	string[] IBuildType.GetAvailableSystems(){
		if(availableSystems == null){
			Debug.LogError("availableSystems not set!");
		}
		return availableSystems;
	}
}
