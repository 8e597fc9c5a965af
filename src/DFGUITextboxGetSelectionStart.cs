using HutongGames.PlayMaker;
using UnityEngine;

/// <summary>
/// Gets the component's SelectionStart property
/// </summary>
[ActionCategory("Daikon Forge GUI - Textbox")]
[Tooltip("Gets the component's SelectionStart property")]
public sealed class DFGUITextboxGetSelectionStart : FsmStateAction
{
  #region Private variables

    /// <summary>
    /// Re-resolved on every state entry.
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
    /// Must be an FSM int variable, which receives the selection start position.
    /// </summary>
    [RequiredField()]
    [UIHint(UIHint.Variable)]
    [Tooltip("Stores the SelectionStart value")]
    public FsmInt storeSelectionStart;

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
        storeSelectionStart = new FsmInt();
        everyFrame = false;
    }

    public override void OnEnter()
    {
        // A specific targetComponent takes precedence over the owner's component.
        cachedTarget = targetComponent ?? this.Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTextbox>();
        
// Records where the selection starts at entry.
storeSelectionStart.Value = cachedTarget.SelectionStart;
        

        if (!everyFrame)
        {
            // Without everyFrame the start position is not updated after entry.
            this.Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
        
// Reads each frame so the variable follows caret and selection movement.
storeSelectionStart.Value = cachedTarget.SelectionStart;
        
        }
    }

    public override void OnExit()
    {
		// Drops the cached target when the state exits.
		cachedTarget = null;
    }
  #endregion
}
