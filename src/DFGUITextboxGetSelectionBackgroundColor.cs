using HutongGames.PlayMaker;
using UnityEngine;

/// <summary>
/// Gets the component's SelectionBackgroundColor property
/// </summary>
[ActionCategory("Daikon Forge GUI - Textbox")]
[Tooltip("Gets the component's SelectionBackgroundColor property")]
public sealed class DFGUITextboxGetSelectionBackgroundColor : FsmStateAction
{
  #region Private variables

    /// <summary>
    /// Cached only for the duration of one state visit.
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
    /// Must be a variable to receive the colour read from the textbox.
    /// </summary>
    [RequiredField()]
    [UIHint(UIHint.Variable)]
    [Tooltip("Stores the SelectionBackgroundColor value")]
    public FsmColor storeSelectionBackgroundColor;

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
        storeSelectionBackgroundColor = new FsmColor();
        everyFrame = false;
    }

    public override void OnEnter()
    {
        // Prefers an explicit targetComponent over the owner's component.
        cachedTarget = targetComponent ?? this.Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTextbox>();
        
// Copies the selection background colour on entry.
storeSelectionBackgroundColor.Value = cachedTarget.SelectionBackgroundColor;
        

        if (!everyFrame)
        {
            // Without everyFrame the action finishes after this one read.
            this.Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
        
// Repeated each frame so the variable tracks colour changes made at runtime.
storeSelectionBackgroundColor.Value = cachedTarget.SelectionBackgroundColor;
        
        }
    }

    public override void OnExit()
    {
		// Forgets the target so the next entry resolves it again.
		cachedTarget = null;
    }
  #endregion
}
