/*
 * Copies a dfTextbox's MobileAutoCorrect flag into a PlayMaker bool variable. OnEnter finds the
 * component, from targetComponent or the owner GameObject, keeps it in cachedTarget and copies the
 * flag immediately. The action then finishes, or with everyFrame OnUpdate copies the flag again
 * each frame until OnExit releases the component.
 */
using UnityEngine;
using HutongGames.PlayMaker;

[ActionCategory("Daikon Forge GUI - Textbox")]
[Tooltip("Gets the component's MobileAutoCorrect property")]
public sealed class DFGUITextboxGetMobileAutoCorrect : FsmStateAction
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
    [Tooltip("Stores the MobileAutoCorrect value")]
    public FsmBool storeMobileAutoCorrect;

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
        this.storeMobileAutoCorrect = new FsmBool();
        this.everyFrame = false;
    }

    public override void OnEnter()
    {
        cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget( target ).GetComponent<dfTextbox>();

        storeMobileAutoCorrect.Value = cachedTarget.MobileAutoCorrect;

        // Without everyFrame the action finishes on the frame it is entered, and OnUpdate is not
        // called for it.
        if( !everyFrame )
        {
            Finish();
        }
    }

    public override void OnUpdate()
    {
        if( everyFrame )
        {
            // This is reached only while the action is unfinished, which here means everyFrame was
            // set.
            storeMobileAutoCorrect.Value = cachedTarget.MobileAutoCorrect;
        }
    }

    public override void OnExit()
    {
        this.cachedTarget = null;
    }

    #endregion
}
