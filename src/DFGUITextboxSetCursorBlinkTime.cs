/*
 * Writes a float from a PlayMaker variable into a dfTextbox's CursorBlinkTime, either once on
 * entry or every frame. With resetOnExit, OnEnter first saves the current blink time in
 * _previousValue and OnExit writes it back, so the change lasts only while the state is active.
 * cachedTarget holds the component from OnEnter through OnExit, and exit clears both private
 * fields.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - Textbox")]
[Tooltip("Sets the component's CursorBlinkTime property")]
public sealed class DFGUITextboxSetCursorBlinkTime : FsmStateAction
{
    #region Public Properties

    [RequiredField]
    [CheckForComponent(typeof(dfTextbox))]
    [Tooltip("The GameObject containing the dfTextbox instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfTextbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfTextbox targetComponent;

    /// <summary>
    /// This field is read, not written: its value is copied onto the textbox on entry and, with
    /// everyFrame, on each update.
    /// </summary>
    [RequiredField]
    [Tooltip("Stores the CursorBlinkTime value")]
    public FsmFloat storeCursorBlinkTime;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    [Tooltip("If checked, resets the value of CursorBlinkTime when exiting.")]
    public bool resetOnExit;

    #endregion

    #region Private Variables

    private float _previousValue = 0;

    private dfTextbox cachedTarget = null;

    #endregion

    #region Public methods

    public override void Reset()
    {
        this.cachedTarget = null;

        this.target = null;
        this._previousValue = 0;
        this.storeCursorBlinkTime = new FsmFloat();
        this.everyFrame = false;
        this.resetOnExit = false;
    }

    public override void OnEnter()
    {
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfTextbox>();

        // The old value must be captured before the write below. For example, a blink time of 0.5
        // with an input of 0.2 becomes 0.2 while the state runs and is restored to 0.5 on exit.
        if( resetOnExit )
        {
            _previousValue = cachedTarget.CursorBlinkTime;
        }

        cachedTarget.CursorBlinkTime = storeCursorBlinkTime.Value;

        if( !everyFrame )
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if( everyFrame )
        {
            cachedTarget.CursorBlinkTime = storeCursorBlinkTime.Value;
        }
    }

    public override void OnExit()
    {
        if( resetOnExit )
        {
            cachedTarget.CursorBlinkTime = _previousValue;
        }

        this._previousValue = 0;
        this.cachedTarget = null;
    }

    #endregion
}
