/*
 * Writes an FSM int into a dfTabstrip's SelectedIndex, once on entry or every frame while the
 * state is active. OnEnter caches the tabstrip and, when resetOnExit is set, records the index
 * that was selected before writing the new one. OnExit writes that recorded index back and clears
 * the cached state.
 */
using HutongGames.PlayMaker;

    [ActionCategory("Daikon Forge GUI - Tabstrip")]
    [Tooltip("Sets the component's SelectedIndex property")]
    public sealed class DFGUITabstripSetSelectedIndex : FsmStateAction
    {
        /// <summary>
        /// Index seen on entry; zero is both its cleared value and a valid index, so it is
        /// meaningful only when resetOnExit captured it.
        /// </summary>
        int _previousValue;
		dfTabstrip cachedTarget;
		
		[RequiredField]
		[Tooltip("The GameObject containing the dfTabstrip instance")]
        [CheckForComponent(typeof(dfTabstrip))]
        public FsmOwnerDefault target;

        [Tooltip("If there is more than one dfTabstrip component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
        public dfTabstrip targetComponent;

		[RequiredField]
		[Tooltip("Stores the SelectedIndex value")]
		public FsmInt storeSelectedIndex;
        [Tooltip("If checked, the action runs each frame.")]
        public bool everyFrame;
        [Tooltip("If checked, resets the value of SelectedIndex when exiting.")]
        public bool resetOnExit;
	
		public override void Reset()
		{
			cachedTarget = null;
			target = null;
			_previousValue = 0;
			storeSelectedIndex = new FsmInt();
            everyFrame = false;
            resetOnExit = false;
		}

        public override void OnEnter()
        {
        	cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTabstrip>();
            
            // Captured before the write below: if tab 3 is selected and the variable holds 1, this
            // saves 3, the tabstrip switches to 1, and OnExit switches it back to 3.
            if (resetOnExit)
                _previousValue = cachedTarget.SelectedIndex;

            cachedTarget.SelectedIndex = storeSelectedIndex.Value;
            if (!everyFrame) Finish();
        }

        public override void OnUpdate()
        {
            // Writing every frame overrides any selection the user makes while the state is
            // active.
            if (everyFrame)
                cachedTarget.SelectedIndex = storeSelectedIndex.Value;
        }
        
        public override void OnExit()
        {
            if (resetOnExit)
                cachedTarget.SelectedIndex = _previousValue;

            _previousValue = 0;
        	cachedTarget = null;
        }

	}
