/*
 * Sets a dfTextbox's CursorIndex from a PlayMaker integer variable. OnEnter caches the component,
 * saves the current index when resetOnExit is set, and writes the new one. The action then
 * finishes, or with everyFrame OnUpdate writes the variable's value every frame. OnExit restores
 * the saved index when resetOnExit is set and clears both private fields.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - Textbox")]
[Tooltip("Sets the component's CursorIndex property")]
public sealed class DFGUITextboxSetCursorIndex : FsmStateAction
{
    #region Public Properties

    [RequiredField]
    [CheckForComponent(typeof(dfTextbox))]
    [Tooltip("The GameObject containing the dfTextbox instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfTextbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfTextbox targetComponent;

    [RequiredField]
    [Tooltip("Stores the CursorIndex value")]
    public FsmInt storeCursorIndex;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    [Tooltip("If checked, resets the value of CursorIndex when exiting.")]
    public bool resetOnExit;

    #endregion

    #region Private Variables

    /// <summary>
    /// This holds the index read on entry. For example, a CursorIndex of 3 with an input of 7 is
    /// set to 7 and returned to 3 on exit.
    /// </summary>
    private int _previousValue = 0;

    private dfTextbox cachedTarget = null;

    #endregion

    #region Public methods

    public override void Reset()
    {
        this.cachedTarget = null;

        this.target = null;
        this._previousValue = 0;
        this.storeCursorIndex = new FsmInt();
        this.everyFrame = false;
        this.resetOnExit = false;
    }

    public override void OnEnter()
    {
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfTextbox>();

        if( resetOnExit )
        {
            _previousValue = cachedTarget.CursorIndex;
        }

        cachedTarget.CursorIndex = storeCursorIndex.Value;

        if( !everyFrame )
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        // With everyFrame the value is pushed every frame, so any other change to CursorIndex is
        // overwritten on the next update.
        if( everyFrame )
        {
            cachedTarget.CursorIndex = storeCursorIndex.Value;
        }
    }

    public override void OnExit()
    {
        if( resetOnExit )
        {
            cachedTarget.CursorIndex = _previousValue;
        }

        this._previousValue = 0;
        this.cachedTarget = null;
    }

    #endregion
}
