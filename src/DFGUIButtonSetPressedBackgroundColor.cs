/*
 * Writes the color in storePressedBackgroundColor to a dfButton's PressedBackgroundColor during a
 * PlayMaker state, optionally undoing it at exit. OnEnter resolves the button, records the
 * existing color when resetOnExit is on, and sets the new color. It then finishes, or repeats the
 * write each frame in OnUpdate when everyFrame is on. OnExit restores the recorded color if
 * requested and then clears its saved value and the cached button.
 */
using UnityEngine;

using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - Button")]
[Tooltip("Sets the component's PressedBackgroundColor property")]
public sealed class DFGUIButtonSetPressedBackgroundColor : FsmStateAction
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
    [Tooltip("Stores the PressedBackgroundColor value")]
    public FsmColor storePressedBackgroundColor;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    [Tooltip("If checked, resets the value of PressedBackgroundColor when exiting.")]
    public bool resetOnExit;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        _previousValue = new Color32();
        storePressedBackgroundColor = new FsmColor();
        everyFrame = false;
        resetOnExit = false;
    }

    public override void OnEnter()
    {
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfButton>();
        if (resetOnExit)
        {
            _previousValue = cachedTarget.PressedBackgroundColor;
        }

        cachedTarget.PressedBackgroundColor = storePressedBackgroundColor.Value;

        if (!everyFrame)
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            cachedTarget.PressedBackgroundColor = storePressedBackgroundColor.Value;
        }
    }

    public override void OnExit()
    {
        // The restore uses the button cached in OnEnter, so it must run before that reference is
        // cleared below.
        if (resetOnExit)
        {
            cachedTarget.PressedBackgroundColor = _previousValue;
        }

        _previousValue = new Color32();
        cachedTarget = null;
    }
}
