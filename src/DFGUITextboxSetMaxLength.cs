/*
 * Applies an integer from a PlayMaker variable to a dfTextbox's MaxLength on entry, and on each
 * frame when everyFrame is set. With resetOnExit, the limit in force on entry is stored in
 * _previousValue before it is overwritten, and OnExit writes it back; without it, the new limit
 * stays after the state ends. cachedTarget ties OnEnter, OnUpdate and OnExit to one component.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - Textbox")]
[Tooltip("Sets the component's MaxLength property")]
public sealed class DFGUITextboxSetMaxLength : FsmStateAction
{
    #region Public Properties

    [RequiredField]
    [CheckForComponent(typeof(dfTextbox))]
    [Tooltip("The GameObject containing the dfTextbox instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfTextbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfTextbox targetComponent;

    [RequiredField]
    [Tooltip("Stores the MaxLength value")]
    public FsmInt storeMaxLength;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    [Tooltip("If checked, resets the value of MaxLength when exiting.")]
    public bool resetOnExit;

    #endregion

    #region Private Variables

    private int _previousValue = 0;

    private dfTextbox cachedTarget = null;

    #endregion

    #region Public methods

    public override void Reset()
    {
        this.cachedTarget = null;

        this.target = null;
        this._previousValue = 0;
        this.storeMaxLength = new FsmInt();
        this.everyFrame = false;
        this.resetOnExit = false;
    }

    public override void OnEnter()
    {
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfTextbox>();

        if( resetOnExit )
        {
            _previousValue = cachedTarget.MaxLength;
        }

        // For example, an entry limit of 50 with an input of 10 gives 10 while the state runs, and
        // 50 again after exit when resetOnExit is set.
        cachedTarget.MaxLength = storeMaxLength.Value;

        if( !everyFrame )
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if( everyFrame )
        {
            cachedTarget.MaxLength = storeMaxLength.Value;
        }
    }

    public override void OnExit()
    {
        if( resetOnExit )
        {
            cachedTarget.MaxLength = _previousValue;
        }

        // The saved limit is zeroed here, so none from this visit remains and the next entry saves
        // a new one.
        this._previousValue = 0;
        this.cachedTarget = null;
    }

    #endregion
}
