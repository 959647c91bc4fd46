using UnityEngine;

/// <summary>
/// The player's name as the menu knows it; GUIControl sets it when a new name is stored.
/// </summary>
public class PlayerControl {

	public static string Name;
}
