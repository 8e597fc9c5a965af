using HutongGames.PlayMaker;
using UnityEngine;

/// <summary>
/// Sets the component's ReadOnly property
/// </summary>
[ActionCategory("Daikon Forge GUI - Textbox")]
[Tooltip("Sets the component's ReadOnly property")]
public sealed class DFGUITextboxSetReadOnly : FsmStateAction
{
	#region Private variables
	
	/// <summary>
	/// The ReadOnly flag before this action's write. It is used only when resetOnExit is set.
	/// </summary>
	private bool _previousValue;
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
    /// Stores the ReadOnly value
    /// </summary>
    [RequiredField()]
    [Tooltip("Stores the ReadOnly value")]
    public FsmBool storeReadOnly;

    /// <summary>
    /// If checked, the action runs each frame.
    /// </summary>
    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    /// <summary>
    /// If checked, resets the value of ReadOnly when exiting.
    /// </summary>
    [Tooltip("If checked, resets the value of ReadOnly when exiting.")]
    public bool resetOnExit;

  #endregion

  #region Methods

    public override void Reset()
    {
		cachedTarget = null;
		
		   target = null;
        _previousValue = false;
        storeReadOnly = new FsmBool();
        everyFrame = false;
        resetOnExit = false;
    }

    public override void OnEnter()
    {
        // A specific targetComponent wins over searching the owner.
        cachedTarget = targetComponent ?? this.Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTextbox>();
        
        if (resetOnExit)
        {
            // Captured before the assignment below. Swapping the two would make exit restore the
            // new value.
            _previousValue = cachedTarget.ReadOnly;
        }
        
// The FSM bool is the source. The component's ReadOnly flag is the destination.
cachedTarget.ReadOnly = storeReadOnly.Value;
        

        if (!everyFrame)
        {
            // One-shot mode finishes after a single write.
            this.Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            // Re-asserts the FSM value each frame, undoing other changes made while the state is
            // active.
            cachedTarget.ReadOnly = storeReadOnly.Value;
        
        }
    }

    public override void OnExit()
    {
        if (resetOnExit)
        {
            // Restores the flag the textbox had on entry.
            cachedTarget.ReadOnly = _previousValue;
        }
        
		// Resets the saved flag and target so nothing carries into the next entry.
		_previousValue = false;
		cachedTarget = null;
    }
  #endregion
}
