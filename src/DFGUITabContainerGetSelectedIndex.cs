/*
 * Copies a dfTabContainer's SelectedIndex into an FSM int variable, either once when the state is
 * entered or on every frame while the state stays active. OnEnter resolves the container, caches
 * it for OnUpdate and reads the index at once, so the variable is already valid on the first
 * frame; OnExit drops the cached reference.
 */
using HutongGames.PlayMaker;

    [ActionCategory("Daikon Forge GUI - TabContainer")]
    [Tooltip("Gets the component's SelectedIndex property")]
    public sealed class DFGUITabContainerGetSelectedIndex : FsmStateAction
    {
		/// <summary>
		/// Container resolved in OnEnter and read again by OnUpdate; null outside an active state.
		/// </summary>
		dfTabContainer cachedTarget;
		
		[RequiredField]
		[Tooltip("The GameObject containing the dfTabContainer instance")]
        [CheckForComponent(typeof(dfTabContainer))]
        public FsmOwnerDefault target;

        [Tooltip("If there is more than one dfTabContainer component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
        public dfTabContainer targetComponent;

		[RequiredField]
		[Tooltip("Stores the SelectedIndex value")]
		[UIHint(UIHint.Variable)]
		public FsmInt storeSelectedIndex;
        [Tooltip("If checked, the action runs each frame.")]
        public bool everyFrame;
	
		public override void Reset()
		{
			cachedTarget = null;
			target = null;
			storeSelectedIndex = new FsmInt();
            everyFrame = false;
		}

        public override void OnEnter()
        {
        	// An explicitly assigned component wins; otherwise Unity's GetComponent returns the
        	// first dfTabContainer on the chosen GameObject.
        	cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTabContainer>();
            storeSelectedIndex.Value = cachedTarget.SelectedIndex;
            // Without everyFrame the action finishes after this single read, so the variable keeps
            // this snapshot.
            if (!everyFrame) Finish();
        }

        public override void OnUpdate()
        {
            if (everyFrame)
                storeSelectedIndex.Value = cachedTarget.SelectedIndex;
        }
        
        public override void OnExit()
        {
        	cachedTarget = null;
        }

	}
