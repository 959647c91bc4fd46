/*
 * A click stores this button's Gender in DB.Gender, requests "Skeletal System" and hides the
 * gender selector.
 */
using UnityEngine;

public class GenderSelectOnClick : MonoBehaviour {

public enum gender {Male, Female}
public gender Gender;

private void OnClick(){
	if (Gender == gender.Male) {
		DB.Gender = DB.gender.Male;
	}else if (Gender == gender.Female) {
		DB.Gender = DB.gender.Female;
	}

	Messenger<string>.Broadcast("LoadSystem", "Skeletal System");

	Messenger.Broadcast("HideGenderSelector");
}
}
