using HutongGames.PlayMaker;
using UnityEngine;

/// <summary>
/// Gets the component's SelectedText property
/// </summary>
[ActionCategory("Daikon Forge GUI - Textbox")]
[Tooltip("Gets the component's SelectedText property")]
public sealed class DFGUITextboxGetSelectedText : FsmStateAction
{
  #region Private variables

    /// <summary>
    /// Re-resolved every time the state is entered.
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
    /// Must be bound to a variable, because the currently selected text is copied into it.
    /// </summary>
    [RequiredField()]
    [UIHint(UIHint.Variable)]
    [Tooltip("Stores the SelectedText value")]
    public FsmString storeSelectedText;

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
        storeSelectedText = new FsmString();
        everyFrame = false;
    }

    public override void OnEnter()
    {
        // An assigned targetComponent takes priority over the owner's dfTextbox.
        cachedTarget = targetComponent ?? this.Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTextbox>();
        
// Captures the selection as it is on entry.
storeSelectedText.Value = cachedTarget.SelectedText;
        

        if (!everyFrame)
        {
            // Without everyFrame, selection changes after entry are not reflected.
            this.Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
        
// Polls the selection each frame, so the variable follows the user's edits.
storeSelectedText.Value = cachedTarget.SelectedText;
        
        }
    }

    public override void OnExit()
    {
		// Clearing the cache forces a fresh lookup on the next entry.
		cachedTarget = null;
    }
  #endregion
}
