/*
 * Copies a dfButton's PressedSprite string into an FSM string variable from within a PlayMaker
 * state. OnEnter picks the button, reads the sprite name once, and finishes unless everyFrame is
 * set. With everyFrame set, OnUpdate repeats the read on each frame. OnExit releases the cached
 * button.
 */
using UnityEngine;

using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - Button")]
[Tooltip("Gets the component's PressedSprite property")]
public sealed class DFGUIButtonGetPressedSprite : FsmStateAction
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
    [Tooltip("Stores the PressedSprite value")]
    public FsmString storePressedSprite;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        storePressedSprite = new FsmString();
        everyFrame = false;
    }

    public override void OnEnter()
    {
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfButton>();
        storePressedSprite.Value = cachedTarget.PressedSprite;

        if (!everyFrame)
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            storePressedSprite.Value = cachedTarget.PressedSprite;
        }
    }

    /// <summary>
    /// Clearing the cache means the next entry resolves the button again. That picks up any change
    /// made to target or targetComponent in between.
    /// </summary>
    public override void OnExit()
    {
        cachedTarget = null;
    }
}
