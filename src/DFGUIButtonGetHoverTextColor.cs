/*
 * Copies a dfButton's HoverTextColor into an FSM color variable as a PlayMaker state action.
 * OnEnter chooses the button, reads the color once, and then either finishes or stays active. It
 * stays active when everyFrame is set, and OnUpdate rereads the color each frame. OnExit drops the
 * cached button, so the next entry looks it up again.
 */
using UnityEngine;

using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - Button")]
[Tooltip("Gets the component's HoverTextColor property")]
public sealed class DFGUIButtonGetHoverTextColor : FsmStateAction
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
    [Tooltip("Stores the HoverTextColor value")]
    public FsmColor storeHoverTextColor;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    public override void Reset()
    {
        cachedTarget = null;
        target = null;
        storeHoverTextColor = new FsmColor();
        everyFrame = false;
    }

    public override void OnEnter()
    {
        // An assigned targetComponent takes priority. Otherwise a dfButton is fetched with
        // GetComponent from the owner-default GameObject.
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfButton>();
        storeHoverTextColor.Value = cachedTarget.HoverTextColor;

        if (!everyFrame)
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            storeHoverTextColor.Value = cachedTarget.HoverTextColor;
        }
    }

    public override void OnExit()
    {
        cachedTarget = null;
    }
}
