/*
 * A GUI control tagged with an Inspector-set screen type, which GUIManager uses to find it.
 */
using UnityEngine;

public class BaseGUIScreen : BaseGUIControl
{
    [SerializeField] private ScreenTypes screenType;

    public ScreenTypes ScreenType => screenType;

    public override void Activate(bool isImmediately = false, System.Action callback=null)
    {
        base.Activate(isImmediately, callback);
    }
}
