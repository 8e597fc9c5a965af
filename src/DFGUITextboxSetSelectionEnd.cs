using HutongGames.PlayMaker;
using UnityEngine;

/// <summary>
/// Sets the component's SelectionEnd property
/// </summary>
[ActionCategory("Daikon Forge GUI - Textbox")]
[Tooltip("Sets the component's SelectionEnd property")]
public sealed class DFGUITextboxSetSelectionEnd : FsmStateAction
{
	#region Private variables
	
	/// <summary>
	/// The SelectionEnd value before this action wrote. It stays 0 unless resetOnExit is set.
	/// </summary>
	private int _previousValue;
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
    /// Stores the SelectionEnd value
    /// </summary>
    [RequiredField()]
    [Tooltip("Stores the SelectionEnd value")]
    public FsmInt storeSelectionEnd;

    /// <summary>
    /// If checked, the action runs each frame.
    /// </summary>
    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    /// <summary>
    /// If checked, resets the value of SelectionEnd when exiting.
    /// </summary>
    [Tooltip("If checked, resets the value of SelectionEnd when exiting.")]
    public bool resetOnExit;

  #endregion

  #region Methods

    public override void Reset()
    {
		cachedTarget = null;
		
		   target = null;
        _previousValue = 0;
        storeSelectionEnd = new FsmInt();
        everyFrame = false;
        resetOnExit = false;
    }

    public override void OnEnter()
    {
        // A specifically assigned targetComponent is used ahead of the owner's component.
        cachedTarget = targetComponent ?? this.Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTextbox>();
        
        if (resetOnExit)
        {
            // Taken before the write, so the exit restores the user's original selection end.
            _previousValue = cachedTarget.SelectionEnd;
        }
        
// storeSelectionEnd supplies the position written to the textbox.
cachedTarget.SelectionEnd = storeSelectionEnd.Value;
        

        if (!everyFrame)
        {
            // In one-shot mode the position is set once and the action completes.
            this.Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            // Forces the end position every frame, overriding selection changes made during the
            // state.
            cachedTarget.SelectionEnd = storeSelectionEnd.Value;
        
        }
    }

    public override void OnExit()
    {
        if (resetOnExit)
        {
            // Writes back the end position captured on entry.
            cachedTarget.SelectionEnd = _previousValue;
        }
        
		// Resets the saved position and target ahead of the next entry.
		_previousValue = 0;
		cachedTarget = null;
    }
  #endregion
}
