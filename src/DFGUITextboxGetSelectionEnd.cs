using HutongGames.PlayMaker;
using UnityEngine;

/// <summary>
/// Gets the component's SelectionEnd property
/// </summary>
[ActionCategory("Daikon Forge GUI - Textbox")]
[Tooltip("Gets the component's SelectionEnd property")]
public sealed class DFGUITextboxGetSelectionEnd : FsmStateAction
{
  #region Private variables

    /// <summary>
    /// Looked up on each entry and released on exit.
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
    /// Must be bound to an FSM int, which receives the selection end position.
    /// </summary>
    [RequiredField()]
    [UIHint(UIHint.Variable)]
    [Tooltip("Stores the SelectionEnd value")]
    public FsmInt storeSelectionEnd;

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
		
		   target = null;
        storeSelectionEnd = new FsmInt();
        everyFrame = false;
    }

    public override void OnEnter()
    {
        // An explicit targetComponent beats searching the owner GameObject.
        cachedTarget = targetComponent ?? this.Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTextbox>();
        
// Records the selection end as it is at state entry.
storeSelectionEnd.Value = cachedTarget.SelectionEnd;
        

        if (!everyFrame)
        {
            // Finishing means later caret or selection moves are not read.
            this.Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
        
// Reads each frame so the variable follows selection changes.
storeSelectionEnd.Value = cachedTarget.SelectionEnd;
        
        }
    }

    public override void OnExit()
    {
		// Drops the target so a new entry looks it up again.
		cachedTarget = null;
    }
  #endregion
}
