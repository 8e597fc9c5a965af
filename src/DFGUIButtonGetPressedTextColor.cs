/*
 * Reads a dfButton's PressedTextColor into an FSM color variable as a PlayMaker state action. The
 * button is chosen and read in OnEnter. The action then finishes, or, when everyFrame is set, lets
 * OnUpdate reread the color each frame. OnExit drops the cached button.
 */
using UnityEngine;

using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - Button")]
[Tooltip("Gets the component's PressedTextColor property")]
public sealed class DFGUIButtonGetPressedTextColor : FsmStateAction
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
    [Tooltip("Stores the PressedTextColor value")]
    public FsmColor storePressedTextColor;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    /// <summary>
    /// Restores the editor defaults: an empty FsmColor target variable and single-read mode.
    /// targetComponent is left as it is.
    /// </summary>
    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        storePressedTextColor = new FsmColor();
        everyFrame = false;
    }

    public override void OnEnter()
    {
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfButton>();
        storePressedTextColor.Value = cachedTarget.PressedTextColor;

        if (!everyFrame)
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            storePressedTextColor.Value = cachedTarget.PressedTextColor;
        }
    }

    public override void OnExit()
    {
        cachedTarget = null;
    }
}
