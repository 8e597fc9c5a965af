using HutongGames.PlayMaker;
using UnityEngine;

/// <summary>
/// Sets the component's PasswordCharacter property
/// </summary>
[ActionCategory("Daikon Forge GUI - Textbox")]
[Tooltip("Sets the component's PasswordCharacter property")]
public sealed class DFGUITextboxSetPasswordCharacter : FsmStateAction
{
	#region Private variables
	
	/// <summary>
	/// The PasswordCharacter string seen before the first write. It stays null unless resetOnExit
	/// is set.
	/// </summary>
	private string _previousValue;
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
    /// Stores the PasswordCharacter value
    /// </summary>
    [RequiredField()]
    [Tooltip("Stores the PasswordCharacter value")]
    public FsmString storePasswordCharacter;

    /// <summary>
    /// If checked, the action runs each frame.
    /// </summary>
    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    /// <summary>
    /// If checked, resets the value of PasswordCharacter when exiting.
    /// </summary>
    [Tooltip("If checked, resets the value of PasswordCharacter when exiting.")]
    public bool resetOnExit;

  #endregion

  #region Methods

    public override void Reset()
    {
		cachedTarget = null;
		
		   target = null;
        _previousValue = null;
        storePasswordCharacter = new FsmString();
        everyFrame = false;
        resetOnExit = false;
    }

    public override void OnEnter()
    {
        // An assigned targetComponent is preferred over the component found on the owner.
        cachedTarget = targetComponent ?? this.Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTextbox>();
        
        if (resetOnExit)
        {
            // This is captured before overwriting, so exit restores the pre-state value.
            _previousValue = cachedTarget.PasswordCharacter;
        }
        
// storePasswordCharacter supplies the new value rather than receiving one.
cachedTarget.PasswordCharacter = storePasswordCharacter.Value;
        

        if (!everyFrame)
        {
            // One-shot mode finishes here, and OnUpdate is then never called.
            this.Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            // Writes every frame, overriding any other change made to the textbox during the
            // state.
            cachedTarget.PasswordCharacter = storePasswordCharacter.Value;
        
        }
    }

    public override void OnExit()
    {
        if (resetOnExit)
        {
            // Only restores when the value was captured on entry under the same flag.
            cachedTarget.PasswordCharacter = _previousValue;
        }
        
		// Clearing prevents a stale string from being restored after a later entry.
		_previousValue = null;
		cachedTarget = null;
    }
  #endregion
}
