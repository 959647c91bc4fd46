/*
 * Repositions both NGUI tables as soon as the component is enabled, then again after waits:
 * dataViewsTable 1 s after enabling and dataTable 1.5 s after.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DataViewsTableRefresh : MonoBehaviour {

public UITable dataViewsTable;
public UITable dataTable;


	private void OnEnable () {
		dataViewsTable.Reposition();
		dataTable.Reposition();
		StartCoroutine(RefreshTables());
	}

	// routine for delayed refresh of main table
	private IEnumerator RefreshTables(){
		
		yield return new WaitForSeconds(0.5f);
		
		yield return new WaitForSeconds(0.5f);
		dataViewsTable.Reposition();
		yield return new WaitForSeconds(0.5f);
		dataTable.Reposition();
		
	}

	private void Refresh(){
		dataTable.Reposition();
		dataViewsTable.Reposition();
	}
}
