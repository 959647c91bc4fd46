/*
 * Shows the text "Hovered" while the pointer is over the object and an empty tooltip when it
 * leaves.
 */
using UnityEngine;

public class Tooltip : MonoBehaviour {
	void OnTooltip ( bool s) {
		if ( s ) {
			UITooltip.ShowText ( "Hovered" );
		} else {
			UITooltip.ShowText ( string.Empty );
		}
	}
}
