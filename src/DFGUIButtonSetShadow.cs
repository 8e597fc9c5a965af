/*
 * Sets a dfButton's Shadow flag from the FSM bool storeShadow during a PlayMaker state, optionally
 * restoring the old flag on exit. OnEnter resolves the button, remembers its current flag when
 * resetOnExit is on, and writes the new one. It then finishes, or rewrites the flag each frame in
 * OnUpdate when everyFrame is set. OnExit puts the remembered flag back if asked and clears the
 * remembered flag and the cached button.
 */
using UnityEngine;

using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - Button")]
[Tooltip("Sets the component's Shadow property")]
public sealed class DFGUIButtonSetShadow : FsmStateAction
{
    private bool _previousValue;
    private dfButton cachedTarget;

    [RequiredField]
    [CheckForComponent(typeof(dfButton))]
    [Tooltip("The GameObject containing the dfButton instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfButton component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfButton targetComponent;

    [RequiredField]
    [Tooltip("Stores the Shadow value")]
    public FsmBool storeShadow;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    [Tooltip("If checked, resets the value of Shadow when exiting.")]
    public bool resetOnExit;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        _previousValue = false;
        storeShadow = new FsmBool();
        everyFrame = false;
        resetOnExit = false;
    }

    public override void OnEnter()
    {
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfButton>();
        if (resetOnExit)
        {
            _previousValue = cachedTarget.Shadow;
        }

        cachedTarget.Shadow = storeShadow.Value;

        if (!everyFrame)
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            cachedTarget.Shadow = storeShadow.Value;
        }
    }

    public override void OnExit()
    {
        // For example, if Shadow was true and storeShadow is false, the shadow stays off during
        // the state and resetOnExit turns it back on here.
        if (resetOnExit)
        {
            cachedTarget.Shadow = _previousValue;
        }

        _previousValue = false;
        cachedTarget = null;
    }
}
