using UnityEngine;
using System.Collections;

/// <summary>
/// Applies render and raycast layer changes for object states and keeps the DB state in step.
/// </summary>
public class ObjectFSM : MonoBehaviour {

	void OnEnable(){
		Messenger<GameObject, GameObject>.AddListener ("HighlightChange", OnHighlightChange);
		Messenger<GameObject, UISprite>.AddListener ("ChangeObjectStateStatically", OnObjectStateChangeStatically);
		Messenger<GameObject, UISprite>.AddListener ("ChangeGroupStateStatically", OnGroupStateChangeStatically);
	}
	
	void OnDisable(){
		Messenger<GameObject, GameObject>.RemoveListener("HighlightChange", OnHighlightChange);
		Messenger<GameObject, UISprite>.RemoveListener("ChangeObjectStateStatically", OnObjectStateChangeStatically);
		Messenger<GameObject, UISprite>.RemoveListener("ChangeGroupStateStatically", OnGroupStateChangeStatically);
	}
	
	/// <summary>
	/// The stored and shown colour get their alpha back to 1; the DB state updates only when notify
	/// is true.
	/// </summary>
	public void MakeSolid(GameObject go, bool notifyStateChange){
		go.renderer.enabled = true;
		go.layer = LayerMask.NameToLayer("Default");
		Color tempColor = DB.GetObjectColor(go.transform);
		tempColor.a = 1f;
		DB.SetObjectColor(go.transform, tempColor);
		go.renderer.material.color = tempColor;
		
		go.renderer.material.shader = Shader.Find ("Diffuse");
		
		if(notifyStateChange){
			DB.SetObjectState(go.transform, OState.Solid, notifyStateChange);
		}	
	}
	
	public void MakeSolid(GameObject go){
		go.renderer.enabled = true;
		go.layer = LayerMask.NameToLayer("Default");
		Color tempColor = DB.GetObjectColor(go.transform);
		tempColor.a = 1f;
		DB.SetObjectColor(go.transform, tempColor);
		go.renderer.material.color = tempColor;
		
		go.renderer.material.shader = Shader.Find ("Diffuse");
		
			DB.SetObjectState(go.transform, OState.Solid);
	}	

	public void MakeHidden(GameObject go){
		go.renderer.enabled = false;
		// Moves the object to Ignore Raycast so hidden parts can't be picked.
		go.layer = LayerMask.NameToLayer("Ignore Raycast");
		DB.SetObjectState(go.transform, OState.Hidden);
	}
	
	
	public void MakeVisible(GameObject go){
		go.renderer.enabled = true;
		go.layer = LayerMask.NameToLayer("Default");
	}
	
	/// <summary>
	/// Hides the object without changing its DB state, so InRadius can restore it.
	/// </summary>
	public void OutOfRadius(GameObject go){
		go.renderer.enabled = false;
		go.layer = LayerMask.NameToLayer("Ignore Raycast");
	}
	
	
	public void InRadius(GameObject go){
		// Parts the user has hidden stay hidden when they come back within the radius.
		if(DB.GetObjectState(go.transform) != OState.Hidden){
			go.renderer.enabled = true;
			go.layer = LayerMask.NameToLayer("Default");
		}
	}
	
	public void MakeTransparent(GameObject go){
			
			go.renderer.material.shader = Shader.Find ("Transparent/Diffuse");
			Color tempColor = DB.GetObjectColor(go.transform);
			tempColor.a = 0.3f;
			DB.SetObjectColor(go.transform,tempColor);
			go.renderer.material.color = tempColor;
			
			DB.SetObjectState(go.transform, OState.Transparent);
	}

	/// <summary>
	/// Marked objects keep their mark look. A transparent object turns solid while hovered, and its
	/// transparency is kept in the meta state.
	/// </summary>
	public void AddHighlight(GameObject go){
		
		if(!DB.IsObjectMarked(go.transform)){
			if(DB.GetObjectState(go.transform) == OState.Transparent){
				DB.SetObjectMetaState(go.transform, DB.GetObjectState(go.transform));
				MakeSolid(go);
			}
			go.renderer.material.color = OHover.highlightColor;
		}
	}
	
	//Goes back to its original state afterwards.
	public void RemoveHighlight(GameObject go){
		
		// Restores transparency only when AddHighlight recorded it; the meta state is then
		// cleared. A marked part keeps it until the mark ends.
		if(!DB.IsObjectMarked(go.transform) && DB.GetObjectMetaState(go.transform) == OState.Transparent){
			go.MakeTransparent();
			DB.SetObjectMetaState(go.transform, OState.None);
		}
		
		go.renderer.material.color = DB.GetObjectColor(go.transform);
	}
	
	public void AddMark(GameObject go){
		StartCoroutine(Mark(go));
	}
	
	/// <summary>
	/// The mark lasts while the object stays marked and selected; afterwards the object takes the
	/// look DB holds for it (hidden, or the transparency saved in the meta state).
	/// </summary>
	private IEnumerator Mark(GameObject go){		
		go.MakeVisible();
		
		//Store the current transparency quality to meta data
		if(DB.GetObjectState(go.transform) == OState.Transparent){
			DB.SetObjectMetaState(go.transform, DB.GetObjectState(go.transform));
			MakeSolid(go);
		}
		
		DB.SetObjectMark(go.transform, true);
	
		while(DB.IsObjectMarked(go.transform) && OSelection.currentSelection == go){
			if(!go.GetComponent<Marker>()){
				go.gameObject.AddComponent<Marker>();
			}
			yield return null;
		}
		
		// Assumes the loop ran at least once so a Marker exists; otherwise this throws.
		go.GetComponent<Marker>().run = false;

		if(DB.GetObjectState(go.transform)==OState.Hidden){
			MakeHidden(go);
		}else if(DB.GetObjectMetaState(go.transform)==OState.Transparent){
			go.MakeTransparent();
		}
		DB.SetObjectMetaState(go.transform, OState.None);
	}
	
	void OnHighlightChange(GameObject goToAddHighlight, GameObject goToRemoveHighlight)
    {			
		// Either side may be null; an add is applied before the remove.
		if(goToAddHighlight != null){
			AddHighlight(goToAddHighlight);	
		}

        if (goToRemoveHighlight != null){
			RemoveHighlight(goToRemoveHighlight);
        }
    }

	/// <summary>
	/// A row's state button: the part goes solid -> transparent -> hidden -> solid and the row's
	/// sprite follows.
	/// </summary>
	void OnObjectStateChangeStatically(GameObject go, UISprite sprite){
		ChangeStateStatically(go, DB.GetObjectState(go.transform), sprite);
		Messenger.Broadcast("RecheckStateTextures");
	}
	
	/// <summary>
	/// A group's state button: every part of the group takes the look that follows the group's
	/// state (a mix reads as transparent, so it goes hidden).
	/// </summary>
	void OnGroupStateChangeStatically(GameObject group, UISprite sprite){
		OState groupState = DB.GetGroupState(group);
		foreach(Renderer r in group.GetComponentsInChildren<Renderer>()){
			ChangeStateStatically(r.gameObject, groupState, sprite);
		}
		Messenger.Broadcast("RecheckStateTextures");
	}
	
	private void ChangeStateStatically(GameObject go, OState s, UISprite sprite){
		if(s == OState.Solid){
			MakeTransparent(go);
			sprite.spriteName = "TransparentState";
		}else if(s == OState.Transparent){
			MakeHidden(go);
			sprite.spriteName = "HiddenState";
		}else{
			MakeSolid(go);
			sprite.spriteName = "SolidState";
		}
	}
}
