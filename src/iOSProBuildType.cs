/*
 * Holds the fixed settings of the iOS Pro build, which is mobile and offers all four systems. Each
 * value is set once in the constructor and is reachable only through an IBuildType reference.
 */
using UnityEngine;

/// <summary>
/// Build settings for the iOS Pro build.
/// </summary>
public class iOSProBuildType : IBuildType {

	private string buildName;
	private string rateUrl;
	private string marketUrl;
	private string proUrl;
	private bool isMobile;
	private bool isMouseScrollCorrectionNeded;
	private string[] availableSystems;
	
	public iOSProBuildType(){
		buildName = "iOSPro";
		isMobile = true;
		isMouseScrollCorrectionNeded = false;
		// Every system of both genders is offered in this build.
		availableSystems = new string[]{"M_Skeletal System","F_Skeletal System","M_Muscular System","F_Muscular System"};
		
		// These three URLs are identical in every build class shown; the builds differ only in
		// name, flags and system list.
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
	/// Returns the stored array, not a copy, so changes to its entries persist.
	/// </summary>
	string[] IBuildType.GetAvailableSystems(){
		if(availableSystems == null){
			Debug.LogError("availableSystems not set!");
		}
		return availableSystems;
	}
}
