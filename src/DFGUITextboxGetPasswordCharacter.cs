using HutongGames.PlayMaker;
using UnityEngine;

/// <summary>
/// Gets the component's PasswordCharacter property
/// </summary>
[ActionCategory("Daikon Forge GUI - Textbox")]
[Tooltip("Gets the component's PasswordCharacter property")]
public sealed class DFGUITextboxGetPasswordCharacter : FsmStateAction
{
  #region Private variables

    /// <summary>
    /// Resolved on entry and dropped on exit, so a later entry picks up a different target.
    /// </summary>
    private dfTextbox cachedTarget = null;

  #endregion

  #region Public properties

    /// <summary>
    /// The GameObject containing the dfTextbox instance
    /// </summary>
    [CheckForComponent(typeof(dfTextbox))]
    [RequiredField()]
    [Tooltip("The GameObject containing the dfTextbox instance")]
    public FsmOwnerDefault target;
    
    /// <summary>
    /// If there is more than one dfTextbox component on the GameObject,
    /// drag the specific instances onto this slot. Otherwise leave blank.
    /// </summary>
    [Tooltip("If there is more than one dfTextbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfTextbox targetComponent;
    
    /// <summary>
    /// Must be bound to an FSM variable, because the component's PasswordCharacter is written into
    /// it.
    /// </summary>
    [RequiredField()]
    [UIHint(UIHint.Variable)]
    [Tooltip("Stores the PasswordCharacter value")]
    public FsmString storePasswordCharacter;

    /// <summary>
    /// If checked, the action runs each frame.
    /// </summary>
    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

  #endregion

  #region Methods

    public override void Reset()
    {
		cachedTarget = null;
		
		   // Cleared so the editor requires a fresh owner choice.
		   target = null;
        storePasswordCharacter = new FsmString();
        everyFrame = false;
    }

    public override void OnEnter()
    {
        // An explicit targetComponent wins over searching the owner GameObject.
        cachedTarget = targetComponent ?? this.Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTextbox>();
        
// The string is copied into the FSM variable when the state is entered.
storePasswordCharacter.Value = cachedTarget.PasswordCharacter;
        

        if (!everyFrame)
        {
            // Without everyFrame the action completes immediately, and later changes on the
            // textbox are not tracked.
            this.Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
        
// Polling each frame keeps the variable in step with the textbox while the state is active.
storePasswordCharacter.Value = cachedTarget.PasswordCharacter;
        
        }
    }

    public override void OnExit()
    {
		// Releases the cached component so the action holds no reference between state visits.
		cachedTarget = null;
    }
  #endregion
}
