/*
 * On entry, records Settings as the tab state, activates the tab named "SettingsTab" and the first
 * button whose name contains "SETTINGS", and broadcasts ShowSidepanel if the side panel is
 * collapsed. On exit, it deactivates the pair found at entry.
 */
using UnityEngine;
using System.Linq;

public class StateSettingsSidepanel : SKState<SidepanelButtonsControl>
{


  GameObject tab;
  GameObject tabButton;

  string tabName = "Settings";  


  public override void begin()
  {
    _machine.context.tabState = SidepanelButtonsControl.TabState.Settings;

    // Find returns null when no name matches, and that null then reaches both ActivateTab and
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
