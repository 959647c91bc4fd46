using UnityEngine;

/// <summary>
/// Build settings for the free web player build, whose mouse scroll needs correcting.
/// </summary>
public class WebFreeBuildType : IBuildType {

	private string buildName;
	private string rateUrl;
	private string marketUrl;
	private string proUrl;
	private bool isMobile;
	private bool isMouseScrollCorrectionNeded;
	private string[] availableSystems;
	
	public WebFreeBuildType(){
		buildName = "WebFree";
		isMobile = false;
		isMouseScrollCorrectionNeded = true;
		// Only the skeletal systems are offered; GoPro leads to the pro URL for the rest.
		availableSystems = new string[]{"M_Skeletal System","F_Skeletal System"};
		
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
		if(availableSystems == null){
			Debug.LogError("availableSystems not set!");
		}
		return availableSystems;
	}
}
