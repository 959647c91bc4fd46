/*
 * Serializable abstract base that holds one system's name, availability and status flags, its
 * object transforms, and dictionaries of object and group data keyed by transform. Each flag is a
 * serialized private field exposed through a plain property with no checks or side effects. The
 * protected constructor means only derived classes create instances.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public abstract class Systems
{
	public string name;
	public bool available;

	/// <summary>
	/// System's load progress.
	/// </summary>
	[SerializeField]
	private bool _isLoaded;
	[SerializeField]
	private bool _isLoadingStarted;
  [SerializeField]
  private bool _isVisible;
  [SerializeField]
  private bool _isProcessed;
  [SerializeField]
  private bool _isReactive;
  [SerializeField]
  private bool _hasColliders;

	[SerializeField]
	public List<Transform> ObjectTransformList = new List<Transform> ();

	/// <summary>
	/// Unity does not serialize dictionaries, so unlike the list above, these two start empty after
	/// loading and have to be filled at runtime.
	/// </summary>
	public Dictionary<Transform,ObjectData> systemObjectData = new Dictionary<Transform, ObjectData>();
	public Dictionary<Transform,GroupData> systemGroupData = new Dictionary<Transform, GroupData>();


  public bool IsLoaded
  {
    get { return _isLoaded; }
    set { _isLoaded = value; }
  }

  public bool IsLoadingStarted
  {
    get { return _isLoadingStarted; }
    set { _isLoadingStarted = value; }
  }

  public bool HasColliders
  {
    get { return _hasColliders; }
    set { _hasColliders = value; }
  }

  public bool IsVisible
  {
    get { return _isVisible; }
    set { _isVisible = value; }
  }

  public bool IsProcessed
  {
    get { return _isProcessed; }
    set { _isProcessed = value; }
  }

  //Should object be reactive to user's rayscrasts
  public bool IsReactive
  {
    get { return _isReactive; }
    set { _isReactive = value; }
  }
	protected Systems(){}
}
