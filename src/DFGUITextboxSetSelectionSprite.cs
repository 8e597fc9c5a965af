using HutongGames.PlayMaker;
using UnityEngine;

/// <summary>
/// Sets the component's SelectionSprite property
/// </summary>
[ActionCategory("Daikon Forge GUI - Textbox")]
[Tooltip("Sets the component's SelectionSprite property")]
public sealed class DFGUITextboxSetSelectionSprite : FsmStateAction
{
	#region Private variables
	
	/// <summary>
	/// The SelectionSprite before this action's first write. It stays null unless resetOnExit is
	/// set.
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
    /// Stores the SelectionSprite value
    /// </summary>
    [RequiredField()]
    [Tooltip("Stores the SelectionSprite value")]
    public FsmString storeSelectionSprite;

    /// <summary>
    /// If checked, the action runs each frame.
    /// </summary>
    [Tooltip("If checked, the action runs each frame.")]
    public bool everyFrame;

    /// <summary>
    /// If checked, resets the value of SelectionSprite when exiting.
    /// </summary>
    [Tooltip("If checked, resets the value of SelectionSprite when exiting.")]
    public bool resetOnExit;

  #endregion

  #region Methods

    public override void Reset()
    {
		cachedTarget = null;
		
		   target = null;
        _previousValue = null;
        storeSelectionSprite = new FsmString();
        everyFrame = false;
        resetOnExit = false;
    }

    public override void OnEnter()
    {
        // An assigned targetComponent wins over the owner's dfTextbox.
        cachedTarget = targetComponent ?? this.Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTextbox>();
        
        if (resetOnExit)
        {
            // Must precede the assignment below, or the restore would reuse the new sprite.
            _previousValue = cachedTarget.SelectionSprite;
        }
        
// The FSM string is written to the component's SelectionSprite.
cachedTarget.SelectionSprite = storeSelectionSprite.Value;
        

        if (!everyFrame)
        {
            // Applies the sprite once and finishes when everyFrame is off.
            this.Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
            // Re-applies the sprite each frame, overriding other changes made during the state.
            cachedTarget.SelectionSprite = storeSelectionSprite.Value;
        
        }
    }

    public override void OnExit()
    {
        if (resetOnExit)
        {
            // Restores the sprite captured on entry.
            cachedTarget.SelectionSprite = _previousValue;
        }
        
		// Clears the saved sprite and target so nothing leaks into a later entry.
		_previousValue = null;
		cachedTarget = null;
    }
  #endregion
}
