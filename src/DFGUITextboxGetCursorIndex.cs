/*
 * Reads the CursorIndex of a dfTextbox into a PlayMaker integer variable, either once on state
 * entry or on every frame. OnEnter finds the component, stores it in cachedTarget and copies the
 * value. Finish ends the action unless everyFrame is set; in that case OnUpdate keeps the variable
 * current until OnExit clears the cache.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - Textbox")]
[Tooltip("Gets the component's CursorIndex property")]
public sealed class DFGUITextboxGetCursorIndex : FsmStateAction
{
    #region Public Properties

    [RequiredField]
    [CheckForComponent(typeof(dfTextbox))]
    [Tooltip("The GameObject containing the dfTextbox instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfTextbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfTextbox targetComponent;

    [RequiredField]
    [UIHint( UIHint.Variable )]
    [Tooltip("Stores the CursorIndex value")]
    public FsmInt storeCursorIndex;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    #endregion

    #region Private Variables

    private dfTextbox cachedTarget = null;

    #endregion

    #region Public methods

    public override void Reset()
    {
        this.cachedTarget = null;

        this.target = null;
        this.storeCursorIndex = new FsmInt();
        this.everyFrame = false;
    }

    public override void OnEnter()
    {
        // An assigned targetComponent takes priority, and the owner GameObject is asked for its
        // dfTextbox only when that slot is null.
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfTextbox>();

        storeCursorIndex.Value = cachedTarget.CursorIndex;

        // Finishing here stops PlayMaker from calling OnUpdate for this action.
        if( !everyFrame )
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if( everyFrame )
        {
            storeCursorIndex.Value = cachedTarget.CursorIndex;
        }
    }

    public override void OnExit()
    {
        this.cachedTarget = null;
    }

    #endregion
}
