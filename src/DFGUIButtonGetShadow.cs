/*
 * Copies a dfButton's Shadow flag into an FSM bool variable from inside a PlayMaker state. OnEnter
 * resolves the button and reads the flag once. It finishes unless everyFrame is set, in which case
 * OnUpdate refreshes the flag each frame. OnExit clears the cached button.
 */
using UnityEngine;

using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - Button")]
[Tooltip("Gets the component's Shadow property")]
public sealed class DFGUIButtonGetShadow : FsmStateAction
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
    [Tooltip("Stores the Shadow value")]
    public FsmBool storeShadow;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        storeShadow = new FsmBool();
        everyFrame = false;
    }

    public override void OnEnter()
    {
        // The button found here is reused by OnUpdate until OnExit clears it.
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfButton>();
        storeShadow.Value = cachedTarget.Shadow;

        if (!everyFrame)
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            storeShadow.Value = cachedTarget.Shadow;
        }
    }

    public override void OnExit()
    {
        cachedTarget = null;
    }
}
