/*
 * Applies the color in storeHoverTextColor to a dfButton's HoverTextColor from inside a PlayMaker
 * state, with an option to undo the change on exit. OnEnter resolves the button and remembers its
 * current color when resetOnExit is on. It writes the new color, then finishes or, with
 * everyFrame, rewrites it each frame in OnUpdate. OnExit restores the remembered color if
 * requested and clears the cached state.
 */
using UnityEngine;

using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - Button")]
[Tooltip("Sets the component's HoverTextColor property")]
public sealed class DFGUIButtonSetHoverTextColor : FsmStateAction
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
    [Tooltip("Stores the HoverTextColor value")]
    public FsmColor storeHoverTextColor;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    [Tooltip("If checked, resets the value of HoverTextColor when exiting.")]
    public bool resetOnExit;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        _previousValue = new Color32();
        storeHoverTextColor = new FsmColor();
        everyFrame = false;
        resetOnExit = false;
    }

    public override void OnEnter()
    {
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfButton>();
        if (resetOnExit)
        {
            _previousValue = cachedTarget.HoverTextColor;
        }

        cachedTarget.HoverTextColor = storeHoverTextColor.Value;

        if (!everyFrame)
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            cachedTarget.HoverTextColor = storeHoverTextColor.Value;
        }
    }

    public override void OnExit()
    {
        // For example, if the hover text color was white and storeHoverTextColor holds red, the
        // button shows red while the state runs. With resetOnExit it returns to white here.
        if (resetOnExit)
        {
            cachedTarget.HoverTextColor = _previousValue;
        }

        _previousValue = new Color32();
        cachedTarget = null;
    }
}
