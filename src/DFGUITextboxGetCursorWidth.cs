/*
 * Exposes a dfTextbox's CursorWidth to a PlayMaker FSM by writing it into an integer variable.
 * OnEnter looks up the component, keeps it in cachedTarget and copies the value straight away.
 * With everyFrame set, OnUpdate copies it again each frame so the variable follows later changes.
 * OnExit forgets the component.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - Textbox")]
[Tooltip("Gets the component's CursorWidth property")]
public sealed class DFGUITextboxGetCursorWidth : FsmStateAction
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
    [Tooltip("Stores the CursorWidth value")]
    public FsmInt storeCursorWidth;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    #endregion

    #region Private Variables

    /// <summary>
    /// OnEnter and OnUpdate share this field, and it is null outside an active state because Reset
    /// and OnExit both clear it.
    /// </summary>
    private dfTextbox cachedTarget = null;

    #endregion

    #region Public methods

    public override void Reset()
    {
        this.cachedTarget = null;

        this.target = null;
        this.storeCursorWidth = new FsmInt();
        this.everyFrame = false;
    }

    public override void OnEnter()
    {
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfTextbox>();

        storeCursorWidth.Value = cachedTarget.CursorWidth;

        if( !everyFrame )
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if( everyFrame )
        {
            // The width is re-read each frame so that changes made elsewhere reach the FSM
            // variable.
            storeCursorWidth.Value = cachedTarget.CursorWidth;
        }
    }

    public override void OnExit()
    {
        this.cachedTarget = null;
    }

    #endregion
}
