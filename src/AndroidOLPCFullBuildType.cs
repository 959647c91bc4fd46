/*
 * Holds the fixed settings of one Android build. The constructor sets every field once, and each
 * getter is an explicit IBuildType implementation, so callers reach the values only through an
 * IBuildType reference.
 */
using UnityEngine;

/// <summary>
/// Build settings for the Android OLPC Full build.
/// </summary>
public class AndroidOLPCFullBuildType : IBuildType {

	private string buildName;
	private string rateUrl;
	private string marketUrl;
	private string proUrl;
	private bool isMobile;
	private bool isMouseScrollCorrectionNeded;
	private string[] availableSystems;
	
	public AndroidOLPCFullBuildType(){
		buildName = "AndroidOLPCFull";
		isMobile = true;
		isMouseScrollCorrectionNeded = false;
		// The Full build offers every system of both genders.
		availableSystems = new string[]{"M_Skeletal System","F_Skeletal System","M_Muscular System","F_Muscular System"};
		
		// The rate and market links point to the same store page; only the pro link differs.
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
	
	string[] IBuildType.GetAvailableSystems(){
		// The field's own array is returned, not a copy, so a caller that edits it changes this
		// build's list.
		if(availableSystems == null){
			Debug.LogError("availableSystems not set!");
		}
		return availableSystems;
	}
}
