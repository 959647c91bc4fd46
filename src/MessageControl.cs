/*
 * Shows text messages on a UILabel with a fade. Show moves the object to x = 0 and adds an
 * UnfadeWidget, and Hide moves it to x = -600 and adds a FadeWidget. Each fade lasts 0.5 s and
 * removes itself. Start sets placeholder text and fades it out.
 */
using UnityEngine;

public class MessageControl : MonoBehaviour {

	public UILabel Message;

	private void Start() {
		Message.text = "Message";
		gameObject.AddComponent<FadeWidget>().duration = 0.5f;
	}

	public void MessageInfo(string msg) {
		Message.text = msg;
		Show();
	}

	public void Hide() {
		gameObject.transform.position = new Vector3(-600, gameObject.transform.position.y, gameObject.transform.position.z);
		gameObject.AddComponent<FadeWidget>().duration = 0.5f;
	}

	public void Show() {
		gameObject.transform.position = new Vector3(0, gameObject.transform.position.y, gameObject.transform.position.z);
		gameObject.AddComponent<UnfadeWidget>().duration = 0.5f;
	}
}
