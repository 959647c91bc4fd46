/*
 * Each time it is enabled, it broadcasts RefreshHierarchyPanel so HControl rebuilds its list.
 */
using UnityEngine;

public class HierarchyPanelRefresh : MonoBehaviour {
    void OnEnable()
    {
		Debug.Log("Refresh");
		Messenger.Broadcast("RefreshHierarchyPanel");
	}
}
