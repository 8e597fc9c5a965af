using HutongGames.PlayMaker;
using UnityEngine;

/// <summary>
/// Sets the component's MobileAutoCorrect property
/// </summary>
[ActionCategory("Daikon Forge GUI - Textbox")]
[Tooltip("Sets the component's MobileAutoCorrect property")]
public sealed class DFGUITextboxSetMobileAutoCorrect : FsmStateAction
{
	#region Private variables
	
	/// <summary>
	/// Holds the component's value from before this action first wrote it. It is only meaningful
	/// while resetOnExit is set.
	/// </summary>
	private bool _previousValue;
	/// <summary>
	/// Resolved in OnEnter and cleared in OnExit, so each entry into the state looks the target up
	/// again.
	/// </summary>
	private dfTextbox cachedTarget = null;
	
	#endregion

  #region Public properties

    /// <summary>
    /// The GameObject containing the dfTextbox instance
    /// </summary>
    [RequiredField()]
    [CheckForComponent(typeof(dfTextbox))]
    [Tooltip("The GameObject containing the dfTextbox instance")]
    public FsmOwnerDefault target;
    
    /// <summary>
    /// If there is more than one dfTextbox component on the GameObject,
    /// drag the specific instances onto this slot. Otherwise leave blank.
    /// </summary>
    [Tooltip("If there is more than one dfTextbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
    public dfTextbox targetComponent;
    
    /// <summary>
    /// Stores the MobileAutoCorrect value
    /// </summary>
    [RequiredField()]
    [Tooltip("Stores the MobileAutoCorrect value")]
    public FsmBool storeMobileAutoCorrect;

    /// <summary>
    /// If checked, the action runs each frame.
    /// </summary>
    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    /// <summary>
    /// If checked, resets the value of MobileAutoCorrect when exiting.
    /// </summary>
    [Tooltip("If checked, resets the value of MobileAutoCorrect when exiting.")]
    public bool resetOnExit;

  #endregion

  #region Methods

    /// <summary>
    /// Editor defaults. Both flags are off, so by default the action writes once, finishes, and
    /// leaves the value in place.
    /// </summary>
    public override void Reset()
    {
		cachedTarget = null;
		
		   target = null;
        _previousValue = false;
        storeMobileAutoCorrect = new FsmBool();
        everyFrame = false;
        resetOnExit = false;
    }

    public override void OnEnter()
    {
        // An assigned targetComponent takes precedence. Otherwise the first dfTextbox on the
        // owner-default GameObject is used.
        cachedTarget = targetComponent ?? this.Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTextbox>();
        
        if (resetOnExit)
        {
            // The old value must be read before the write below, or exit would restore the value
            // this action set.
            _previousValue = cachedTarget.MobileAutoCorrect;
        }
        
// Despite its name, storeMobileAutoCorrect is the source here. Its value is written to the
// component.
cachedTarget.MobileAutoCorrect = storeMobileAutoCorrect.Value;
        

        if (!everyFrame)
        {
            // Finishing stops OnUpdate from being called, so a one-shot action writes exactly
            // once.
            this.Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            // Reapplies the FSM value every frame, so changes to the variable reach the component
            // while the state is active.
            cachedTarget.MobileAutoCorrect = storeMobileAutoCorrect.Value;
        
        }
    }

    public override void OnExit()
    {
        if (resetOnExit)
        {
            // Puts back the value that was captured on entry.
            cachedTarget.MobileAutoCorrect = _previousValue;
        }
        
		_previousValue = false;
		cachedTarget = null;
    }
  #endregion
}
