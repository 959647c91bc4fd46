/*
 * Repositions both tables when the component starts, skipping any table whose GameObject is
 * inactive.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TableRefresh : MonoBehaviour {

public UITable tbl;
public UITable mainTbl;


	private void Start () {
		StartCoroutine(RefreshTables());
	}

	private void TablesRefresh () {
		StartCoroutine(RefreshTables());
	}

	// reposition both tables twice, skipping inactive ones
	private IEnumerator RefreshTables(){
		// Both passes run in the same frame, since the yield comes after the loop.
		for (int pass = 0; pass < 2; pass++) {
			if (tbl.gameObject.active) {
				tbl.Reposition();
			}
			if (mainTbl.gameObject.active) {
				mainTbl.Reposition();
			}
		}
		yield return null;
	}
}
