/*
 * Sets the HideMobileInputField flag of a dfTextbox from a PlayMaker bool variable, once on entry
 * or each frame with everyFrame. If resetOnExit is set, OnEnter records the flag before
 * overwriting it and OnExit writes that record back, so the textbox returns to its entry state
 * when the state ends. The component found on entry is cached in cachedTarget and released on
 * exit.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - Textbox")]
[Tooltip("Sets the component's HideMobileInputField property")]
public sealed class DFGUITextboxSetHideMobileInputField : FsmStateAction
{
    #region Public Properties

    [RequiredField]
    [CheckForComponent(typeof(dfTextbox))]
    [Tooltip("The GameObject containing the dfTextbox instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfTextbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfTextbox targetComponent;

    [RequiredField]
    [Tooltip("Stores the HideMobileInputField value")]
    public FsmBool storeHideMobileInputField;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    [Tooltip("If checked, resets the value of HideMobileInputField when exiting.")]
    public bool resetOnExit;

    #endregion

    #region Private Variables

    /// <summary>
    /// This field matters only while resetOnExit is set; otherwise it stays false and is never
    /// read.
    /// </summary>
    private bool _previousValue = false;

    private dfTextbox cachedTarget = null;

    #endregion

    #region Public methods

    public override void Reset()
    {
        this.cachedTarget = null;

        this.target = null;
        this._previousValue = false;
        this.storeHideMobileInputField = new FsmBool();
        this.everyFrame = false;
        this.resetOnExit = false;
    }

    public override void OnEnter()
    {
        // The lookup must come before the saved value is read, because both the read and the write
        // go through cachedTarget.
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfTextbox>();

        if( resetOnExit )
        {
            _previousValue = cachedTarget.HideMobileInputField;
        }

        cachedTarget.HideMobileInputField = storeHideMobileInputField.Value;

        if( !everyFrame )
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if( everyFrame )
        {
            cachedTarget.HideMobileInputField = storeHideMobileInputField.Value;
        }
    }

    public override void OnExit()
    {
        if( resetOnExit )
        {
            cachedTarget.HideMobileInputField = _previousValue;
        }

        this._previousValue = false;
        this.cachedTarget = null;
    }

    #endregion
}
