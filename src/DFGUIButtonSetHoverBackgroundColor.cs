/*
 * Writes the color held in storeHoverBackgroundColor into a dfButton's HoverBackgroundColor as a
 * PlayMaker state action. It can optionally put the old color back when the state ends. OnEnter
 * resolves the button, saves its current color if resetOnExit is set, and applies the new color.
 * It then finishes, or keeps reapplying the color in OnUpdate when everyFrame is set. OnExit
 * restores the saved color when asked, then clears the saved value and the cached button.
 */
using UnityEngine;

using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - Button")]
[Tooltip("Sets the component's HoverBackgroundColor property")]
public sealed class DFGUIButtonSetHoverBackgroundColor : FsmStateAction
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
    [Tooltip("Stores the HoverBackgroundColor value")]
    public FsmColor storeHoverBackgroundColor;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    [Tooltip("If checked, resets the value of HoverBackgroundColor when exiting.")]
    public bool resetOnExit;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        _previousValue = new Color32();
        storeHoverBackgroundColor = new FsmColor();
        everyFrame = false;
        resetOnExit = false;
    }

    public override void OnEnter()
    {
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfButton>();
        // The old color has to be read before the write below. If the order were reversed, the new
        // color would be saved and the restore on exit would change nothing.
        if (resetOnExit)
        {
            _previousValue = cachedTarget.HoverBackgroundColor;
        }

        cachedTarget.HoverBackgroundColor = storeHoverBackgroundColor.Value;

        if (!everyFrame)
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            cachedTarget.HoverBackgroundColor = storeHoverBackgroundColor.Value;
        }
    }

    public override void OnExit()
    {
        if (resetOnExit)
        {
            cachedTarget.HoverBackgroundColor = _previousValue;
        }

        _previousValue = new Color32();
        cachedTarget = null;
    }
}
