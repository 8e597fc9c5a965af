/*
 * Reads a dfButton's PressedBackgroundColor into an FSM color variable as a PlayMaker state
 * action. OnEnter resolves the button, copies the color, and finishes unless everyFrame is set.
 * With everyFrame set, OnUpdate keeps copying the color each frame while the state is active.
 * OnExit clears the cached button reference.
 */
using UnityEngine;

using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - Button")]
[Tooltip("Gets the component's PressedBackgroundColor property")]
public sealed class DFGUIButtonGetPressedBackgroundColor : FsmStateAction
{
    private dfButton cachedTarget;

    [RequiredField]
    [CheckForComponent(typeof(dfButton))]
    [Tooltip("The GameObject containing the dfButton instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfButton component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfButton targetComponent;

    [RequiredField]
    [UIHint(UIHint.Variable)]
    [Tooltip("Stores the PressedBackgroundColor value")]
    public FsmColor storePressedBackgroundColor;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        storePressedBackgroundColor = new FsmColor();
        everyFrame = false;
    }

    public override void OnEnter()
    {
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfButton>();
        storePressedBackgroundColor.Value = cachedTarget.PressedBackgroundColor;

        // Finish marks the action done after this single read. With everyFrame set, this call is
        // skipped, so the action stays active and OnUpdate keeps refreshing the value.
        if (!everyFrame)
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            storePressedBackgroundColor.Value = cachedTarget.PressedBackgroundColor;
        }
    }

    public override void OnExit()
    {
        cachedTarget = null;
    }
}
