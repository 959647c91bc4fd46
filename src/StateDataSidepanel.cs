/*
 * On entry, sets the tab state to Data, activates the tab named "DataTab" together with the first
 * button whose name contains "DATA", and broadcasts ShowSidepanel if the side panel is collapsed.
 * On exit, it deactivates the same pair found at entry.
 */
using UnityEngine;
using System.Linq;

public class StateDataSidepanel : SKState<SidepanelButtonsControl>
{


  GameObject tab;
  GameObject tabButton;

  string tabName = "Data";  


  public override void begin()
  {

    _machine.context.tabState = SidepanelButtonsControl.TabState.Data;

    tab = _machine.context.sidepanelTabList.Find(delegate(GameObject o) { return o.name == tabName + "Tab"; });  
    // The match is case-sensitive and uses Contains, so any button name holding "DATA" qualifies.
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
