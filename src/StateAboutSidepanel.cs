/*
 * On entry, sets the tab state to About, finds the tab named "AboutTab" and the first button whose
 * name contains "ABOUT", and activates them. It also broadcasts ShowSidepanel if the side panel is
 * collapsed. On exit, the same pair is deactivated.
 */
using UnityEngine;

public class StateAboutSidepanel : SKState<SidepanelButtonsControl>
{


  GameObject tab;
  GameObject tabButton;

  string tabName = "About";  


  public override void begin()
  {
    _machine.context.tabState = SidepanelButtonsControl.TabState.About;

    // Find returns null when no name matches, and that null is what ActivateTab and DeactivateTab
    // receive.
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
