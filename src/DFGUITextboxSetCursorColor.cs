/*
 * Applies a color from a PlayMaker variable to a dfTextbox's CursorColor, either once on entry or
 * on every frame while the state runs. When resetOnExit is set, the color present on entry is kept
 * in _previousValue and put back in OnExit. The component is cached from OnEnter to OnExit.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - Textbox")]
[Tooltip("Sets the component's CursorColor property")]
public sealed class DFGUITextboxSetCursorColor : FsmStateAction
{
    #region Public Properties

    [RequiredField]
    [CheckForComponent(typeof(dfTextbox))]
    [Tooltip("The GameObject containing the dfTextbox instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfTextbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfTextbox targetComponent;

    [RequiredField]
    [Tooltip("Stores the CursorColor value")]
    public FsmColor storeCursorColor;

    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    [Tooltip("If checked, resets the value of CursorColor when exiting.")]
    public bool resetOnExit;

    #endregion

    #region Private Variables

    /// <summary>
    /// The saved color is held as a Color32, one byte per channel, so the restore passes through
    /// that form.
    /// </summary>
    private Color32 _previousValue;

    private dfTextbox cachedTarget = null;

    #endregion

    #region Public methods

    public override void Reset()
    {
        this.cachedTarget = null;

        this.target = null;
        this._previousValue = default(Color32);
        this.storeCursorColor = new FsmColor();
        this.everyFrame = false;
        this.resetOnExit = false;
    }

    public override void OnEnter()
    {
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfTextbox>();

        if( resetOnExit )
        {
            // The color is saved only when a restore is requested; otherwise the field keeps its
            // default and OnExit does not read it.
            _previousValue = cachedTarget.CursorColor;
        }

        cachedTarget.CursorColor = storeCursorColor.Value;

        if( !everyFrame )
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if( everyFrame )
        {
            cachedTarget.CursorColor = storeCursorColor.Value;
        }
    }

    public override void OnExit()
    {
        if( resetOnExit )
        {
            // This uses the cachedTarget set in OnEnter, so the restore depends on OnEnter having
            // run during the same visit to the state.
            cachedTarget.CursorColor = _previousValue;
        }

        this._previousValue = default(Color32);
        this.cachedTarget = null;
    }

    #endregion
}
