/*
 * Writes an FSM bool into a dfTabstrip's AllowKeyboardNavigation, once on entry or every frame
 * while the state is active. OnEnter caches the tabstrip, saves the current flag when resetOnExit
 * is set, then applies the new value. OnExit restores the saved flag under the same setting and
 * clears the cached state.
 */
using HutongGames.PlayMaker;

    [ActionCategory("Daikon Forge GUI - Tabstrip")]
    [Tooltip("Sets the component's AllowKeyboardNavigation property")]
    public sealed class DFGUITabstripSetAllowKeyboardNavigation : FsmStateAction
    {
        /// <summary>
        /// Flag captured on entry; false is also its cleared value, so it only matters when
        /// resetOnExit captured it.
        /// </summary>
        bool _previousValue;
		dfTabstrip cachedTarget;
		
		[RequiredField]
		[Tooltip("The GameObject containing the dfTabstrip instance")]
        [CheckForComponent(typeof(dfTabstrip))]
        public FsmOwnerDefault target;

        [Tooltip("If there is more than one dfTabstrip component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
        public dfTabstrip targetComponent;

		[RequiredField]
		[Tooltip("Stores the AllowKeyboardNavigation value")]
		public FsmBool storeAllowKeyboardNavigation;
        [Tooltip("If checked, the action runs each frame.")]
        public bool everyFrame;
        [Tooltip("If checked, resets the value of AllowKeyboardNavigation when exiting.")]
        public bool resetOnExit;
	
		public override void Reset()
		{
			cachedTarget = null;
			target = null;
			_previousValue = false;
			storeAllowKeyboardNavigation = new FsmBool();
            everyFrame = false;
            resetOnExit = false;
		}

        public override void OnEnter()
        {
        	cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTabstrip>();
            
            // Read before the write below: if navigation was on and the variable is false, this
            // saves true, the tabstrip turns navigation off, and OnExit turns it back on.
            if (resetOnExit)
                _previousValue = cachedTarget.AllowKeyboardNavigation;

            cachedTarget.AllowKeyboardNavigation = storeAllowKeyboardNavigation.Value;
            if (!everyFrame) Finish();
        }

        public override void OnUpdate()
        {
            // Writing every frame overrides any other change to the flag while the state stays
            // active.
            if (everyFrame)
                cachedTarget.AllowKeyboardNavigation = storeAllowKeyboardNavigation.Value;
        }
        
        public override void OnExit()
        {
            if (resetOnExit)
                cachedTarget.AllowKeyboardNavigation = _previousValue;

            _previousValue = false;
        	cachedTarget = null;
        }

	}
