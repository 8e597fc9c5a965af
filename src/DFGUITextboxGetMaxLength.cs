/*
 * Copies the MaxLength setting of a dfTextbox into a PlayMaker integer variable. OnEnter caches
 * the component, copies the value once and finishes. With everyFrame set, the action stays active
 * and OnUpdate refreshes the variable each frame. OnExit clears the cached component.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - Textbox")]
[Tooltip("Gets the component's MaxLength property")]
public sealed class DFGUITextboxGetMaxLength : FsmStateAction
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
    [Tooltip("Stores the MaxLength value")]
    public FsmInt storeMaxLength;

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
        this.storeMaxLength = new FsmInt();
        this.everyFrame = false;
    }

    public override void OnEnter()
    {
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfTextbox>();

        // The first copy happens on entry in both modes, so the variable holds the value before
        // the first OnUpdate.
        storeMaxLength.Value = cachedTarget.MaxLength;

        if( !everyFrame )
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if( everyFrame )
        {
            storeMaxLength.Value = cachedTarget.MaxLength;
        }
    }

    public override void OnExit()
    {
        // Because the cache is cleared here, the next entry looks the component up again and picks
        // up a changed targetComponent or owner.
        this.cachedTarget = null;
    }

    #endregion
}
