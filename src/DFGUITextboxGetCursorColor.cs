/*
 * Copies a dfTextbox's cursor color into a PlayMaker FSM color variable. OnEnter resolves the
 * textbox into cachedTarget and copies the color once. Without everyFrame it then calls Finish;
 * otherwise OnUpdate repeats the copy each frame while the state is active. OnExit clears the
 * cached reference.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - Textbox")]
[Tooltip("Gets the component's CursorColor property")]
public sealed class DFGUITextboxGetCursorColor : FsmStateAction
{
    #region Public Properties

    [RequiredField]
    [CheckForComponent(typeof(dfTextbox))]
    [Tooltip("The GameObject containing the dfTextbox instance")]
    public FsmOwnerDefault target;

    /// <summary>
    /// When this is assigned, that instance is used as is and the target GameObject is not
    /// searched.
    /// </summary>
    [Tooltip("If there is more than one dfTextbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfTextbox targetComponent;

    [RequiredField]
    [Tooltip("Stores the CursorColor value")]
    [UIHint( UIHint.Variable )]
    public FsmColor storeCursorColor;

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
        this.storeCursorColor = new FsmColor();
        this.everyFrame = false;
    }

    public override void OnEnter()
    {
        // The textbox is resolved once per entry, and OnUpdate reuses it rather than searching the
        // GameObject every frame.
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfTextbox>();

        storeCursorColor.Value = cachedTarget.CursorColor;

        if( !everyFrame )
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if( everyFrame )
        {
            storeCursorColor.Value = cachedTarget.CursorColor;
        }
    }

    public override void OnExit()
    {
        this.cachedTarget = null;
    }

    #endregion
}
