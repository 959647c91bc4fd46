/*
 * On entry, records Hierarchy as the tab state, looks up the tab named "HierarchyTab" and the
 * first button whose name contains "HIERARCHY", activates both, and broadcasts ShowSidepanel if
 * the side panel is collapsed. On exit, it deactivates that same pair.
 */
using UnityEngine;
using System.Linq;

public class StateHierarchySidepanel : SKState<SidepanelButtonsControl>
{


  GameObject tab;
  GameObject tabButton;

  string tabName = "Hierarchy";  


  public override void begin()
  {
    _machine.context.tabState = SidepanelButtonsControl.TabState.Hierarchy;

    tab = _machine.context.sidepanelTabList.Find(delegate(GameObject o) { return o.name == tabName + "Tab"; });   
    // The button is found by a case-sensitive substring match on the upper-cased tab name.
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
