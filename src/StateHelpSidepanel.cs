/*
 * On entry, records Help as the tab state, activates the tab named "HelpTab" and the first button
 * whose name contains "HELP", and broadcasts ShowSidepanel if the side panel is collapsed. On
 * exit, it deactivates those two.
 */
using UnityEngine;

public class StateHelpSidepanel : SKState<SidepanelButtonsControl>
{


  GameObject tab;
  GameObject tabButton;

  string tabName = "Help";  

  public override void begin()
  {

    _machine.context.tabState = SidepanelButtonsControl.TabState.Help;
    // Find returns null when no name matches, and that null is passed on to ActivateTab and
    // DeactivateTab.
    tab = _machine.context.sidepanelTabList.Find(delegate(GameObject o) { return o.name == tabName + "Tab"; });  
    tabButton = _machine.context.sidepanelButtonList.Find(delegate(GameObject o) { return o.name.Contains(tabName.ToUpper()); });
    _machine.context.ActivateTab(tab, tabButton);
    if (!_machine.context.SidepanelExpanded)
      Messenger.Broadcast("ShowSidepanel");    
  }

  public override void update(float deltaTime)
  {

  }

  public override void end()
  {
    _machine.context.DeactivateTab(tab, tabButton);     
  }
}
