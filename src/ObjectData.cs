using UnityEngine;

/// <summary>
/// Per-object record kept by a system: current state, the marked flag and the material the object
/// had before any state change, so the look can be restored.
/// </summary>
public class ObjectData
{
  /// <summary>
  /// State of the object <see cref="OState"/>
  /// </summary>
  private OState _objectState;

  /// <summary>
  /// <c>true</c>if the object has been marked.
  /// Used to determine if the change in ObjectState
  /// was automatic or made by the user
  /// </summary>
  private bool _marked;

  /// <summary>
  /// Original material of the object
  /// </summary>
  private Material _objectMaterial;

  /// <summary>
  /// Defaults to OState.None, and no constructor sets it, so it stays None until ObjectMetaState is
  /// assigned.
  /// </summary>
  private OState _objectMetaState = OState.None;


  /// <summary>
  /// Create new instance of <see cref="ObjectData"/>
  /// </summary>
  /// <param name="m">Material of an object</param>
  public ObjectData(Material m)
  {
    // State stays at the default OState value and Marked stays false with this overload.
    _objectMaterial = m;
  }

  /// <summary>
  /// Create new instance of <see cref="ObjectData"/>
  /// </summary>
  /// <param name="s">State of an object</param>
  /// <param name="m">Material of an object</param>
  public ObjectData(OState s, Material m)
  {
    _objectState = s;
    _objectMaterial = m;
  }

  /// <summary>
  /// Create new instance of <see cref="ObjectData"/>
  /// </summary>
  /// <param name="s">State of an object</param>
  /// <param name="mark">Marked</param>
  /// <param name="m">Material of an object</param>
  public ObjectData(OState s, bool mark, Material m)
  {
    _objectState = s;
    // Marked separates a state the user chose from one set automatically, so code that restores
    // automatic states can leave marked objects alone.
    _marked = mark;
    _objectMaterial = m;
  }

  /// <summary>
  /// Gets or sets the state of an object assigned to
  /// <see cref="ObjectData"/>
  /// </summary>
  /// <value>
  /// <c>state</c> <see cref="OState"/>
  /// </value>
  public OState ObjectState
  {
    get { return _objectState; }
    set { _objectState = value; }

  }

  /// <summary>
  /// Gets or sets the state of an object assigned to
  /// <see cref="ObjectData"/>
  /// </summary>
  /// <value>
  /// <c>state</c> <see cref="OState"/>
  /// </value>
  public OState ObjectMetaState
  {
    get { return _objectMetaState; }
    set { _objectMetaState = value; }

  }

  /// <summary>
  /// Gets or sets the value determining if object was marked
  /// </summary>
  /// <value>
  /// <c>Marked</c> <see cref="System.Boolean"/>
  /// </value>
  public bool Marked
  {
    get { return _marked; }
    set { _marked = value; }
  }

  /// <summary>
  /// Gets or sets the material of an object
  /// </summary>
  public Material ObjectMaterial
  {
    get { return _objectMaterial; }
    set { _objectMaterial = value; }
  }


}
