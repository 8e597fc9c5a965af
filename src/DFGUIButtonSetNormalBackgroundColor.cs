/*
 * Sets a dfButton's NormalBackgroundColor from the storeNormalBackgroundColor field as a PlayMaker
 * state action, optionally reverting it on exit. OnEnter picks the button, keeps its current color
 * if resetOnExit is set, and applies the field's color. It then finishes, or reapplies the color
 * every frame in OnUpdate when everyFrame is on. OnExit writes back the kept color if asked and
 * clears the kept value and the cached button.
 */
using UnityEngine;

using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - Button")]
[Tooltip("Sets the component's NormalBackgroundColor property")]
public sealed class DFGUIButtonSetNormalBackgroundColor : FsmStateAction
{
    private Color32 _previousValue;
    private dfButton cachedTarget;

    [RequiredField]
    [CheckForComponent(typeof(dfButton))]
    [Tooltip("The GameObject containing the dfButton instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfButton component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfButton targetComponent;

    [RequiredField]
    [Tooltip("Stores the NormalBackgroundColor value")]
    public FsmColor storeNormalBackgroundColor;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    [Tooltip("If checked, resets the value of NormalBackgroundColor when exiting.")]
    public bool resetOnExit;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        _previousValue = new Color32();
        storeNormalBackgroundColor = new FsmColor();
        everyFrame = false;
        resetOnExit = false;
    }

    public override void OnEnter()
    {
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfButton>();
        // Saving happens only when a restore will follow, so with resetOnExit off the button is
        // never read here.
        if (resetOnExit)
        {
            _previousValue = cachedTarget.NormalBackgroundColor;
        }

        cachedTarget.NormalBackgroundColor = storeNormalBackgroundColor.Value;

        if (!everyFrame)
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        // Reapplying each frame keeps the button in step with the FSM color, even if that color
        // changes while the state is active.
        if (everyFrame)
        {
            cachedTarget.NormalBackgroundColor = storeNormalBackgroundColor.Value;
        }
    }

    public override void OnExit()
    {
        if (resetOnExit)
        {
            cachedTarget.NormalBackgroundColor = _previousValue;
        }

        _previousValue = new Color32();
        cachedTarget = null;
    }
}
