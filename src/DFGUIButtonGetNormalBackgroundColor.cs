/*
 * Reads a dfButton's NormalBackgroundColor into an FSM color variable from inside a PlayMaker
 * state. The button is resolved and read once in OnEnter. If everyFrame is off the action finishes
 * right away; if it is on, OnUpdate repeats the read each frame. OnExit forgets the cached button,
 * so later entries resolve it afresh.
 */
using UnityEngine;

using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - Button")]
[Tooltip("Gets the component's NormalBackgroundColor property")]
public sealed class DFGUIButtonGetNormalBackgroundColor : FsmStateAction
{
    private dfButton cachedTarget;

    [RequiredField]
    [CheckForComponent(typeof(dfButton))]
    [Tooltip("The GameObject containing the dfButton instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfButton component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfButton targetComponent;

    /// <summary>
    /// UIHint.Variable limits this slot to FSM variables, because the action writes its result here
    /// rather than reading from it.
    /// </summary>
    [RequiredField]
    [UIHint(UIHint.Variable)]
    [Tooltip("Stores the NormalBackgroundColor value")]
    public FsmColor storeNormalBackgroundColor;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        storeNormalBackgroundColor = new FsmColor();
        everyFrame = false;
    }

    public override void OnEnter()
    {
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfButton>();
        storeNormalBackgroundColor.Value = cachedTarget.NormalBackgroundColor;

        if (!everyFrame)
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            storeNormalBackgroundColor.Value = cachedTarget.NormalBackgroundColor;
        }
    }

    public override void OnExit()
    {
        cachedTarget = null;
    }
}
