using UnityEngine;

/// <summary>
/// Build settings for the iOS Pro build of the male body only.
/// </summary>
public class iOSMaleProBuildType : IBuildType {

	private string buildName;
	private string rateUrl;
	private string marketUrl;
	private string proUrl;
	private bool isMobile;
	private bool isMouseScrollCorrectionNeded;
	private string[] availableSystems;
	
	public iOSMaleProBuildType(){
		buildName = "iOSMalePro";
		isMobile = true;
		isMouseScrollCorrectionNeded = false;
		// Only the male systems are offered, so the female ones show as [PRO].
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
	
	string[] IBuildType.GetAvailableSystems(){
		if(availableSystems == null){
			Debug.LogError("availableSystems not set!");
		}
		return availableSystems;
	}
}
