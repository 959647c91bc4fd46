using UnityEngine;

/// <summary>
/// Record DB keeps for a group, a transform of a system without a renderer. A group has no state of
/// its own; DB.GetGroupState reads it from the parts below.
/// </summary>
public class GroupData
{
}
