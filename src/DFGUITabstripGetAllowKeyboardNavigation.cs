/*
 * Reads a dfTabstrip's AllowKeyboardNavigation flag into an FSM bool variable. The value is read
 * at once in OnEnter; with everyFrame set, OnUpdate keeps re-reading it, so the variable follows
 * changes made elsewhere while the state is active. OnExit releases the cached tabstrip.
 */
using HutongGames.PlayMaker;

    [ActionCategory("Daikon Forge GUI - Tabstrip")]
    [Tooltip("Gets the component's AllowKeyboardNavigation property")]
    public sealed class DFGUITabstripGetAllowKeyboardNavigation : FsmStateAction
    {
		/// <summary>
		/// Tabstrip found in OnEnter and reused by OnUpdate, so the lookup happens once per state
		/// entry.
		/// </summary>
		dfTabstrip cachedTarget;
		
		[RequiredField]
		[Tooltip("The GameObject containing the dfTabstrip instance")]
        [CheckForComponent(typeof(dfTabstrip))]
        public FsmOwnerDefault target;

        [Tooltip("If there is more than one dfTabstrip component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
        public dfTabstrip targetComponent;

		[RequiredField]
		[Tooltip("Stores the AllowKeyboardNavigation value")]
		[UIHint(UIHint.Variable)]
		public FsmBool storeAllowKeyboardNavigation;
        [Tooltip("If checked, the action runs each frame.")]
        public bool everyFrame;
	
		public override void Reset()
		{
			cachedTarget = null;
			target = null;
			storeAllowKeyboardNavigation = new FsmBool();
            everyFrame = false;
		}

        public override void OnEnter()
        {
        	// An explicitly assigned component takes priority over searching the target
        	// GameObject.
        	cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTabstrip>();
            storeAllowKeyboardNavigation.Value = cachedTarget.AllowKeyboardNavigation;
            // A single read finishes the action; only everyFrame keeps the variable in step with
            // the tabstrip.
            if (!everyFrame) Finish();
        }

        public override void OnUpdate()
        {
            if (everyFrame)
                storeAllowKeyboardNavigation.Value = cachedTarget.AllowKeyboardNavigation;
        }
        
        public override void OnExit()
        {
        	cachedTarget = null;
        }

	}
