using HutongGames.PlayMaker;
using UnityEngine;

/// <summary>
/// Gets the component's SelectionLength property
/// </summary>
[ActionCategory("Daikon Forge GUI - Textbox")]
[Tooltip("Gets the component's SelectionLength property")]
public sealed class DFGUITextboxGetSelectionLength : FsmStateAction
{
  #region Private variables

    /// <summary>
    /// Resolved on entry and cleared on exit.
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
    /// Must be a variable, because the selection length is stored into it.
    /// </summary>
    [RequiredField()]
    [UIHint(UIHint.Variable)]
    [Tooltip("Stores the SelectionLength value")]
    public FsmInt storeSelectionLength;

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
        storeSelectionLength = new FsmInt();
        everyFrame = false;
    }

    public override void OnEnter()
    {
        // An assigned targetComponent overrides the owner lookup.
        cachedTarget = targetComponent ?? this.Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTextbox>();
        
// Stores the length of the selection at entry.
storeSelectionLength.Value = cachedTarget.SelectionLength;
        

        if (!everyFrame)
        {
            // Without everyFrame the length is read only once.
            this.Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
        
// Polls each frame so the variable follows the selection as it changes.
storeSelectionLength.Value = cachedTarget.SelectionLength;
        
        }
    }

    public override void OnExit()
    {
		// Releases the cached component when the state exits.
		cachedTarget = null;
    }
  #endregion
}
