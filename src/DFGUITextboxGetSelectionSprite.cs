using HutongGames.PlayMaker;
using UnityEngine;

/// <summary>
/// Gets the component's SelectionSprite property
/// </summary>
[ActionCategory("Daikon Forge GUI - Textbox")]
[Tooltip("Gets the component's SelectionSprite property")]
public sealed class DFGUITextboxGetSelectionSprite : FsmStateAction
{
  #region Private variables

    /// <summary>
    /// Kept only while the state is active.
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
    /// Must be bound to a string variable to receive the selection sprite name.
    /// </summary>
    [RequiredField()]
    [UIHint(UIHint.Variable)]
    [Tooltip("Stores the SelectionSprite value")]
    public FsmString storeSelectionSprite;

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
        storeSelectionSprite = new FsmString();
        everyFrame = false;
    }

    public override void OnEnter()
    {
        // An explicit targetComponent is preferred over searching the owner.
        cachedTarget = targetComponent ?? this.Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTextbox>();
        
// Copies the sprite value when the state is entered.
storeSelectionSprite.Value = cachedTarget.SelectionSprite;
        

        if (!everyFrame)
        {
            // One-shot mode reads once and then finishes.
            this.Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
        
// Re-reads every frame, so sprite changes reach the variable.
storeSelectionSprite.Value = cachedTarget.SelectionSprite;
        
        }
    }

    public override void OnExit()
    {
		// Forgets the target so the next entry resolves it again.
		cachedTarget = null;
    }
  #endregion
}
