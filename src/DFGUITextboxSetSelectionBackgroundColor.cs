using HutongGames.PlayMaker;
using UnityEngine;

/// <summary>
/// Sets the component's SelectionBackgroundColor property
/// </summary>
[ActionCategory("Daikon Forge GUI - Textbox")]
[Tooltip("Sets the component's SelectionBackgroundColor property")]
public sealed class DFGUITextboxSetSelectionBackgroundColor : FsmStateAction
{
	#region Private variables
	
	/// <summary>
	/// Kept as Color32, so each channel is a byte from 0 to 255. A restored colour is this
	/// byte-precision copy, not the exact float value.
	/// </summary>
	private Color32 _previousValue;
	/// <summary>
	/// Valid only between OnEnter and OnExit.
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
    /// Stores the SelectionBackgroundColor value
    /// </summary>
    [RequiredField()]
    [Tooltip("Stores the SelectionBackgroundColor value")]
    public FsmColor storeSelectionBackgroundColor;

    /// <summary>
    /// If checked, the action runs each frame.
    /// </summary>
    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    /// <summary>
    /// If checked, resets the value of SelectionBackgroundColor when exiting.
    /// </summary>
    [Tooltip("If checked, resets the value of SelectionBackgroundColor when exiting.")]
    public bool resetOnExit;

  #endregion

  #region Methods

    public override void Reset()
    {
		cachedTarget = null;
		
		   target = null;
        _previousValue = default(Color32);
        storeSelectionBackgroundColor = new FsmColor();
        everyFrame = false;
        resetOnExit = false;
    }

    public override void OnEnter()
    {
        // An assigned targetComponent takes precedence over the owner lookup.
        cachedTarget = targetComponent ?? this.Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTextbox>();
        
        if (resetOnExit)
        {
            // Read before the write below, so exit can put back the entry colour.
            _previousValue = cachedTarget.SelectionBackgroundColor;
        }
        
// The FsmColor is the source, assigned to the component's SelectionBackgroundColor.
cachedTarget.SelectionBackgroundColor = storeSelectionBackgroundColor.Value;
        

        if (!everyFrame)
        {
            // One-shot mode applies the colour once and finishes.
            this.Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            // Reapplies the colour every frame, so edits to the FSM variable show up immediately.
            cachedTarget.SelectionBackgroundColor = storeSelectionBackgroundColor.Value;
        
        }
    }

    public override void OnExit()
    {
        if (resetOnExit)
        {
            // Restores the colour captured on entry.
            cachedTarget.SelectionBackgroundColor = _previousValue;
        }
        
		// Cleared so a stale colour is never reused after a later entry.
		_previousValue = default(Color32);
		cachedTarget = null;
    }
  #endregion
}
