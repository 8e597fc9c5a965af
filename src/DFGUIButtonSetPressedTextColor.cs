/*
 * Writes the color in storePressedTextColor to a dfButton's PressedTextColor as a PlayMaker state
 * action, with an optional revert when the state exits. OnEnter picks the button, saves its
 * current color if resetOnExit is on, and applies the new color. It then finishes, or reapplies
 * the color each frame in OnUpdate when everyFrame is set. OnExit writes back the saved color if
 * asked and clears the saved value and the cached button.
 */
using UnityEngine;

using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - Button")]
[Tooltip("Sets the component's PressedTextColor property")]
public sealed class DFGUIButtonSetPressedTextColor : FsmStateAction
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
    [Tooltip("Stores the PressedTextColor value")]
    public FsmColor storePressedTextColor;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    [Tooltip("If checked, resets the value of PressedTextColor when exiting.")]
    public bool resetOnExit;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        _previousValue = new Color32();
        storePressedTextColor = new FsmColor();
        everyFrame = false;
        resetOnExit = false;
    }

    public override void OnEnter()
    {
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfButton>();
        // The existing color is read before the write below, so that the exit restore returns the
        // button to how it looked on entry.
        if (resetOnExit)
        {
            _previousValue = cachedTarget.PressedTextColor;
        }

        cachedTarget.PressedTextColor = storePressedTextColor.Value;

        if (!everyFrame)
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            cachedTarget.PressedTextColor = storePressedTextColor.Value;
        }
    }

    public override void OnExit()
    {
        if (resetOnExit)
        {
            cachedTarget.PressedTextColor = _previousValue;
        }

        _previousValue = new Color32();
        cachedTarget = null;
    }
}
