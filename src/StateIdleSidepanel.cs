/*
 * Records Idle as the tab state on entry. It touches no tab and only writes debug logs on every
 * update and on exit.
 */
using UnityEngine;

public class StateIdleSidepanel : SKState<SidepanelButtonsControl>
{


  public override void begin()
  {
    _machine.context.tabState = SidepanelButtonsControl.TabState.Idle;

  }

  public override void update(float deltaTime)
  {
          
    Debug.Log("Idle state update");
  }

  public override void end()
  {
    Debug.Log("Idle state ended");

  }
}
