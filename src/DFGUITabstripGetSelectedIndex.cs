/*
 * Copies a dfTabstrip's SelectedIndex into an FSM int variable, once when the state starts or
 * every frame while it runs. OnEnter resolves and caches the tabstrip and reads the index straight
 * away; OnUpdate re-reads it only when everyFrame is set, and OnExit clears the cached reference.
 */
using HutongGames.PlayMaker;

    [ActionCategory("Daikon Forge GUI - Tabstrip")]
    [Tooltip("Gets the component's SelectedIndex property")]
    public sealed class DFGUITabstripGetSelectedIndex : FsmStateAction
    {
		/// <summary>
		/// Tabstrip resolved in OnEnter and read again by OnUpdate; null while the state is
		/// inactive.
		/// </summary>
		dfTabstrip cachedTarget;
		
		[RequiredField]
		[Tooltip("The GameObject containing the dfTabstrip instance")]
        [CheckForComponent(typeof(dfTabstrip))]
        public FsmOwnerDefault target;

        [Tooltip("If there is more than one dfTabstrip component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
        public dfTabstrip targetComponent;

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
        	// An explicitly assigned component takes priority over searching the target
        	// GameObject.
        	cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTabstrip>();
            storeSelectedIndex.Value = cachedTarget.SelectedIndex;
            // With everyFrame off the variable holds only the index seen at entry.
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
