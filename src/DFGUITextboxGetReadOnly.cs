using HutongGames.PlayMaker;
using UnityEngine;

/// <summary>
/// Gets the component's ReadOnly property
/// </summary>
[ActionCategory("Daikon Forge GUI - Textbox")]
[Tooltip("Gets the component's ReadOnly property")]
public sealed class DFGUITextboxGetReadOnly : FsmStateAction
{
  #region Private variables

    /// <summary>
    /// Looked up per state entry, not once for the action's lifetime.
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
    /// The target must be a variable, since the action writes the ReadOnly flag into it.
    /// </summary>
    [RequiredField()]
    [UIHint(UIHint.Variable)]
    [Tooltip("Stores the ReadOnly value")]
    public FsmBool storeReadOnly;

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
        storeReadOnly = new FsmBool();
        everyFrame = false;
    }

    public override void OnEnter()
    {
        // An explicit targetComponent overrides the lookup on the owner GameObject.
        cachedTarget = targetComponent ?? this.Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTextbox>();
        
// Copies the flag when the state is entered.
storeReadOnly.Value = cachedTarget.ReadOnly;
        

        if (!everyFrame)
        {
            // Finishing stops further reads, so the variable keeps the entry-time value.
            this.Finish();
        }
    }

    public override void OnUpdate()
    {
        if (everyFrame)
        {
        
// Re-reads every frame so the variable follows runtime changes to the flag.
storeReadOnly.Value = cachedTarget.ReadOnly;
        
        }
    }

    public override void OnExit()
    {
		// Dropped so the next entry resolves the target again.
		cachedTarget = null;
    }
  #endregion
}
