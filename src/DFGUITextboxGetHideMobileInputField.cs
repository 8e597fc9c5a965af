/*
 * Copies the HideMobileInputField flag of a dfTextbox into a PlayMaker bool variable. OnEnter uses
 * targetComponent if it is assigned, or else the owner GameObject's dfTextbox, caches it and
 * copies the flag. The action then finishes unless everyFrame is set; in that case OnUpdate keeps
 * copying until the state is left and OnExit drops the cache.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - Textbox")]
[Tooltip("Gets the component's HideMobileInputField property")]
public sealed class DFGUITextboxGetHideMobileInputField : FsmStateAction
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
    [Tooltip("Stores the HideMobileInputField value")]
    public FsmBool storeHideMobileInputField;

    /// <summary>
    /// Reset turns this off, which gives a single read on entry.
    /// </summary>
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

        // Reset leaves targetComponent as it is, and only target, the output variable and
        // everyFrame go back to their defaults.
        this.target = null;
        this.storeHideMobileInputField = new FsmBool();
        this.everyFrame = false;
    }

    public override void OnEnter()
    {
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfTextbox>();

        storeHideMobileInputField.Value = cachedTarget.HideMobileInputField;

        if( !everyFrame )
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if( everyFrame )
        {
            storeHideMobileInputField.Value = cachedTarget.HideMobileInputField;
        }
    }

    public override void OnExit()
    {
        this.cachedTarget = null;
    }

    #endregion
}
