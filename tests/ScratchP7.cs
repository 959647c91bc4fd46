using UnityEngine;
using Xunit;
using Xunit.Abstractions;
public class ScratchP7
{
	readonly ITestOutputHelper o;
	public ScratchP7(ITestOutputHelper o) { this.o = o; }
	[Fact]
	public void Run()
	{
		Game game = Game.Male().Do("pick Femur, L", "wait 1", "click Sidepanel$SETTINGS", "wait 1");
		var s = Game.Find("Sidepanel").GetComponent<SidepanelTabColorScheme>();
		o.WriteLine("labels " + s.buttonLabels.Length + " " + (s.buttonLabels[1] == Game.Find("Sidepanel$DATA").GetComponent<UILabel>()) + " " + s.buttonLabels[1].color);
		game.Do("click ColorSchemeButton", "wait 1");
		o.WriteLine("after " + s.buttonLabels[1].color + " " + Game.Find("Sidepanel$DATA").GetComponent<UILabel>().color + " " + ColorSchemeControl.GetButtonTextColor());
		o.WriteLine(game.Do("click Sidepanel$HELP", "wait 1").Look());
	}
}
