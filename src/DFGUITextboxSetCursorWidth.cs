/*
 * Sets a dfTextbox's CursorWidth from a PlayMaker integer variable, either once on state entry or
 * again on every frame. OnEnter resolves and caches the component, saves the current width in
 * _previousValue when resetOnExit is set, then writes the new width. OnExit writes the saved width
 * back under the same flag and clears the cache and the saved value.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - Textbox")]
[Tooltip("Sets the component's CursorWidth property")]
public sealed class DFGUITextboxSetCursorWidth : FsmStateAction
{
    #region Public Properties

    [RequiredField]
    [CheckForComponent(typeof(dfTextbox))]
    [Tooltip("The GameObject containing the dfTextbox instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfTextbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfTextbox targetComponent;

    [RequiredField]
    [Tooltip("Stores the CursorWidth value")]
    public FsmInt storeCursorWidth;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    /// <summary>
    /// OnEnter saves the old width only when this flag is true, so setting it only after entry
    /// makes OnExit restore the default of 0.
    /// </summary>
    [Tooltip("If checked, resets the value of CursorWidth when exiting.")]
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
        this.storeCursorWidth = new FsmInt();
        this.everyFrame = false;
        this.resetOnExit = false;
    }

    public override void OnEnter()
    {
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfTextbox>();

        if( resetOnExit )
        {
            _previousValue = cachedTarget.CursorWidth;
        }

        cachedTarget.CursorWidth = storeCursorWidth.Value;

        if( !everyFrame )
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if( everyFrame )
        {
            cachedTarget.CursorWidth = storeCursorWidth.Value;
        }
    }

    public override void OnExit()
    {
        if( resetOnExit )
        {
            // For example, a width of 2 that was changed to 4 on entry goes back to 2 here.
            cachedTarget.CursorWidth = _previousValue;
        }

        this._previousValue = 0;
        this.cachedTarget = null;
    }

    #endregion
}
