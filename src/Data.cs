/*
 * Builds the info text for the current selection. It loads a TextAsset from Resources at the path
 * DB gives for the selection, or returns a placeholder when nothing is found there.
 */
using UnityEngine;

public class Data {

    public Data() {    }

    public string GetObjectData() {
		GameObject selected = OSelection.currentSelection;
		string data;
        TextAsset dataTA = (TextAsset)Resources.Load(DB.GetObjectDataPath(selected), typeof(TextAsset));
        if (dataTA != null) {
            data = ProcessTextAsset(dataTA, selected.name);
        } else {
            data = " \nNo data available yet!";
        }
		
		return data;
    }

    /// <summary>
    /// Puts the object's name above the text. For example, name "Heart" gives "\nHeart\n\n"
    /// followed by the asset's text.
    /// </summary>
    private string ProcessTextAsset(TextAsset ta, string on) {
        string data;
        data = "\n" + on + "\n\n" + ta.text.ToString();
        return data;
    }
}
