/*
 * Assigns the string in storePressedSprite to a dfButton's PressedSprite as a PlayMaker state
 * action, optionally reverting to the old sprite name on exit. OnEnter resolves the button, keeps
 * the existing name if resetOnExit is set, and writes the new one. It then finishes, or, with
 * everyFrame set, keeps rewriting it in OnUpdate each frame. OnExit puts the kept name back when
 * asked, then clears it and the cached button.
 */
using UnityEngine;

using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - Button")]
[Tooltip("Sets the component's PressedSprite property")]
public sealed class DFGUIButtonSetPressedSprite : FsmStateAction
{
    private string _previousValue;
    private dfButton cachedTarget;

    [RequiredField]
    [CheckForComponent(typeof(dfButton))]
    [Tooltip("The GameObject containing the dfButton instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfButton component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfButton targetComponent;

    [RequiredField]
    [Tooltip("Stores the PressedSprite value")]
    public FsmString storePressedSprite;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    [Tooltip("If checked, resets the value of PressedSprite when exiting.")]
    public bool resetOnExit;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        _previousValue = null;
        storePressedSprite = new FsmString();
        everyFrame = false;
        resetOnExit = false;
    }

    public override void OnEnter()
    {
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfButton>();
        // The current sprite name is captured before the assignment below overwrites it.
        if (resetOnExit)
        {
            _previousValue = cachedTarget.PressedSprite;
        }

        cachedTarget.PressedSprite = storePressedSprite.Value;

        if (!everyFrame)
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            cachedTarget.PressedSprite = storePressedSprite.Value;
        }
    }

    /// <summary>
    /// With resetOnExit off, the button keeps whatever sprite name was last written.
    /// </summary>
    public override void OnExit()
    {
        if (resetOnExit)
        {
            cachedTarget.PressedSprite = _previousValue;
        }

        _previousValue = null;
        cachedTarget = null;
    }
}
