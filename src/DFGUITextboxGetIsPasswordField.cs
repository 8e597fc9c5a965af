/*
 * Reads whether a dfTextbox is a password field and stores the answer in a PlayMaker bool
 * variable. The textbox is resolved on entry and cached for OnUpdate. A single copy is made and
 * the action finishes; with everyFrame, the copy repeats every frame until exit clears the cache.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - Textbox")]
[Tooltip("Gets the component's IsPasswordField property")]
public sealed class DFGUITextboxGetIsPasswordField : FsmStateAction
{
    #region Public Properties

    [RequiredField]
    [CheckForComponent(typeof(dfTextbox))]
    [Tooltip("The GameObject containing the dfTextbox instance")]
    public FsmOwnerDefault target;

    [Tooltip("If there is more than one dfTextbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfTextbox targetComponent;

    /// <summary>
    /// This must be bound to an FSM variable, because the action writes into it rather than reading
    /// from it.
    /// </summary>
    [RequiredField]
    [UIHint( UIHint.Variable )]
    [Tooltip("Stores the IsPasswordField value")]
    public FsmBool storeIsPasswordField;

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
        this.storeIsPasswordField = new FsmBool();
        this.everyFrame = false;
    }

    public override void OnEnter()
    {
        // The ?? checks the explicit component slot first, so the GameObject lookup runs only when
        // that slot is null.
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfTextbox>();

        storeIsPasswordField.Value = cachedTarget.IsPasswordField;

        if( !everyFrame )
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if( everyFrame )
        {
            storeIsPasswordField.Value = cachedTarget.IsPasswordField;
        }
    }

    public override void OnExit()
    {
        this.cachedTarget = null;
    }

    #endregion
}
