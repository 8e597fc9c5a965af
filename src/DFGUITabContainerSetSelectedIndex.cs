/*
 * Writes an FSM int into a dfTabContainer's SelectedIndex, once on entering the state or on every
 * frame while it is active. OnEnter caches the container and, when resetOnExit is set, remembers
 * the index that was selected before writing the new one. OnExit writes that remembered index back
 * and clears the cached state.
 */
using HutongGames.PlayMaker;

    [ActionCategory("Daikon Forge GUI - TabContainer")]
    [Tooltip("Sets the component's SelectedIndex property")]
    public sealed class DFGUITabContainerSetSelectedIndex : FsmStateAction
    {
        /// <summary>
        /// Index seen on entry; zero is both its cleared value and a real index, so it only means
        /// something when resetOnExit captured it.
        /// </summary>
        int _previousValue;
		dfTabContainer cachedTarget;
		
		[RequiredField]
		[Tooltip("The GameObject containing the dfTabContainer instance")]
        [CheckForComponent(typeof(dfTabContainer))]
        public FsmOwnerDefault target;

        [Tooltip("If there is more than one dfTabContainer component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
        public dfTabContainer targetComponent;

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
        	cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTabContainer>();
            
            // Captured before the write below: if tab 2 is selected and storeSelectedIndex holds
            // 0, this saves 2, the container switches to 0, and OnExit switches it back to 2.
            if (resetOnExit)
                _previousValue = cachedTarget.SelectedIndex;

            cachedTarget.SelectedIndex = storeSelectedIndex.Value;
            if (!everyFrame) Finish();
        }

        public override void OnUpdate()
        {
            // Writing every frame overrides any selection the user or other code makes while the
            // state stays active.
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
