// Stand-in for the UI package's tooltip: the text last shown is kept in shownText for the host.
using UnityEngine;

public class UITooltip : MonoBehaviour
{
	public static string shownText = "";

	public static void ShowText(string text)
	{
		shownText = text;
	}
}
