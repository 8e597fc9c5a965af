/*
 * Sets a dfTextbox's IsPasswordField flag to the value of a PlayMaker bool variable, with optional
 * reapplication every frame and optional restore on exit. OnEnter caches the component, stores the
 * current flag in _previousValue when resetOnExit is set, and applies the variable. OnExit puts
 * the stored flag back and clears the private fields.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - Textbox")]
[Tooltip("Sets the component's IsPasswordField property")]
public sealed class DFGUITextboxSetIsPasswordField : FsmStateAction
{
    #region Public Properties

    [RequiredField]
    [CheckForComponent(typeof(dfTextbox))]
    [Tooltip("The GameObject containing the dfTextbox instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfTextbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfTextbox targetComponent;

    /// <summary>
    /// This field is the input for the action: its Value is assigned to the textbox, not filled
    /// from it.
    /// </summary>
    [RequiredField]
    [Tooltip("Stores the IsPasswordField value")]
    public FsmBool storeIsPasswordField;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    [Tooltip("If checked, resets the value of IsPasswordField when exiting.")]
    public bool resetOnExit;

    #endregion

    #region Private Variables

    private bool _previousValue = false;

    private dfTextbox cachedTarget = null;

    #endregion

    #region Public methods

    public override void Reset()
    {
        this.cachedTarget = null;

        this.target = null;
        this._previousValue = false;
        this.storeIsPasswordField = new FsmBool();
        this.everyFrame = false;
        this.resetOnExit = false;
    }

    public override void OnEnter()
    {
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfTextbox>();

        if( resetOnExit )
        {
            // For example, a textbox that is not a password field, entered with an input of true,
            // becomes one for the state and is set back to false on exit.
            _previousValue = cachedTarget.IsPasswordField;
        }

        cachedTarget.IsPasswordField = storeIsPasswordField.Value;

        if( !everyFrame )
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if( everyFrame )
        {
            cachedTarget.IsPasswordField = storeIsPasswordField.Value;
        }
    }

    public override void OnExit()
    {
        if( resetOnExit )
        {
            cachedTarget.IsPasswordField = _previousValue;
        }

        this._previousValue = false;
        this.cachedTarget = null;
    }

    #endregion
}
