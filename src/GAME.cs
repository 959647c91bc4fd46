using UnityEngine;

public class GAME : MonoBehaviour {
	
	public enum gameBuild {ANDROID_PRO,ANDROID_MALE_PRO,ANDROID_FEMALE_PRO,ANDROID_FREE, androidOLPCLite, androidOLPCFull, iOSFree,iOSPro,iOSMalePro,iOSFemalePro,iOSProSkeletal,iOSProMuscular,windowsFree,windowsPro,macOSFree,macOSPro,chromeFree,webFree};
	
	private static GAME _i;
	/// <summary>
	/// Looked up once by name and cached; the error is logged before the lookup, so a missing
	/// object is reported.
	/// </summary>
	public static GAME I{
		get{
			if(_i == null){
				if(!GameObject.Find("GAME")){
					Debug.LogError("No GameObject named 'GAME' found!");
				}
				_i = GameObject.Find("GAME").GetComponent<GAME>();
			}
			return _i;
		}
	}
	/// <summary>
	/// Set only in Awake, from build; each gameBuild value maps to one build type.
	/// </summary>
	public IBuildType BuildType;
	
	public gameBuild build = gameBuild.ANDROID_PRO;
	
	public bool genderSelector = true;
	
	private GameObject ROOT;
	
	void Awake(){
		// The root is used only by the iOS pro branches, which set its maximumHeight.
		ROOT = GameObject.Find("UI Root (2D)");
		if(ROOT == null){
			Debug.LogError("UI Root (2S) not found! Attempted in: " + gameObject.name);
		}
		
		// The male/female Android and iOS female builds take their platform's pro build type, and
		// the macOS builds the desktop ones.
		if(build == gameBuild.ANDROID_PRO || build == gameBuild.ANDROID_MALE_PRO || build == gameBuild.ANDROID_FEMALE_PRO){
			BuildType = new AndroidProBuildType();
		}else if(build == gameBuild.ANDROID_FREE){
			BuildType = new AndroidFreeBuildType();
		}else if(build == gameBuild.androidOLPCLite){
			BuildType = new AndroidOLPCLiteBuildType();
		}else if(build == gameBuild.androidOLPCFull){
			BuildType = new AndroidOLPCFullBuildType();
		}else if(build == gameBuild.chromeFree){
			BuildType = new ChromeFreeBuildType();
		}else if(build == gameBuild.windowsFree || build == gameBuild.macOSFree){
			BuildType = new WindowsFreeBuildType();
		}else if(build == gameBuild.iOSPro || build == gameBuild.iOSFemalePro){
			// Screens up to 640 pixels tall cap the UI at 540 and taller ones at 800: a 640-pixel
			// screen gets 540, a 1136-pixel one 800.
			UIRoot root = ROOT.GetComponent<UIRoot>();
			if(Screen.height <= 640){
				root.maximumHeight = 540;
			}else{
				root.maximumHeight = 800;
			}
			BuildType = new iOSProBuildType();
		}else if(build == gameBuild.iOSMalePro){
			// Same height rule as the iOSPro branch.
			UIRoot root = ROOT.GetComponent<UIRoot>();
			if(Screen.height <= 640){
				root.maximumHeight = 540;
			}else{
				root.maximumHeight = 800;
			}
			
			BuildType = new iOSMaleProBuildType();
		}else if(build == gameBuild.iOSFree){
			BuildType = new iOSFreeBuildType();
		}else if(build == gameBuild.iOSProSkeletal){
			UIRoot root = ROOT.GetComponent<UIRoot>();
			if(Screen.height <= 640){
				root.maximumHeight = 540;
			}else{
				root.maximumHeight = 800;
			}
			BuildType = new iOSProSkeletalBuildType();	
		}else if(build == gameBuild.iOSProMuscular){
			UIRoot root = ROOT.GetComponent<UIRoot>();
			if(Screen.height <= 640){
				root.maximumHeight = 540;
			}else{
				root.maximumHeight = 800;
			}
			BuildType = new iOSProMuscularBuildType();	
		}else if(build == gameBuild.windowsPro || build == gameBuild.macOSPro){
			BuildType = new WindowsProBuildType();
		}else if(build == gameBuild.webFree){
			BuildType = new WebFreeBuildType();
		}
	}
	
	/// <summary>
	/// Goes through I, so the first call finds and caches GAME; BuildType is assigned only in
	/// GAME's Awake, so calls must come after it.
	/// </summary>
	public static IBuildType GetBuildType(){
		return I.BuildType;
	}

	public static bool IsGenderSelectorAvailable(){
		return I.genderSelector;
	}
}
