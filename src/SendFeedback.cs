/*
 * A click sends the label text as feedback over HTTP, unless the text is empty or one of the three
 * messages this script writes into the label. The sendable flag blocks further clicks until the
 * request ends. On success the label shows "Feedback sent!" for four seconds and then the "Type
 * here..." prompt.
 */
using UnityEngine;
using System.Collections;

public class SendFeedback : MonoBehaviour {

	public UILabel inputText;
	public bool sendable = true;

	void OnClick () {
		if ( sendable ) {
			sendable = false;		
			if ( inputText.text != "Type here..." && inputText.text != string.Empty && inputText.text != "Please type something..." && inputText.text != "Feedback sent!") {
				StartCoroutine (SendFeedbackMessage ( inputText.text )); 
			} else {
				inputText.text = "Please type something...";
				sendable = true;
			}
		}
	}
	
	IEnumerator SendFeedbackMessage (string feedback) {
		
		// Spaces become hyphens before URL escaping, so "good app" is sent as good-app.
		feedback = feedback.Replace (" " , "-" );
		
		Debug.Log ( "Feedback : " + feedback );
		
		WWW www = new WWW ( "http://www.feedback-site.example/process-submission.php?object=&image=&text=&book=&email=&message=" + WWW.EscapeURL ( feedback ) );
		yield return www;		
		// On a request error the text is not reported sent: it stays in the field to be sent again.
		if ( www.error != null ) {
			// Print Error
			Debug.Log ( www.error );
			www.Dispose ();
			sendable = true;
			yield break;
		}		
		// Cleanup
		www.Dispose ();
		
		inputText.text = "Feedback sent!";
		yield return new WaitForSeconds ( 4f );
		sendable = true;
		inputText.text = "Type here...";		
	}
}
