/*
 * Calls DisableTab on a dfTabstrip with the index from an FSM int, once when the state is entered
 * or again on every frame when everyFrame is set. OnEnter resolves and caches the tabstrip, so
 * OnUpdate repeats the call without looking it up again, and OnExit drops the reference.
 */
using HutongGames.PlayMaker;

    [ActionCategory("Daikon Forge GUI - Tabstrip")]
    public sealed class DFGUITabstripCallDisableTab : FsmStateAction
    {
		dfTabstrip cachedTarget;
		
		[RequiredField]
		[Tooltip("The GameObject containing the dfTabstrip component")]
        [CheckForComponent(typeof(dfTabstrip))]
        public FsmOwnerDefault target;

        [Tooltip("If there is more than one dfTabstrip component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
        public dfTabstrip targetComponent;

        [Tooltip("If checked, the action runs each frame.")]
        public bool everyFrame;
	
		[RequiredField]
		public FsmInt _index;
	
		public override void Reset()
		{
			cachedTarget = null;
        	target = null;
            everyFrame = false;
			_index = null;
		}

        public override void OnEnter()
        {
        	cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTabstrip>();
 			// The first call happens here, so the tab is disabled in the same frame the state
 			// starts.
 			cachedTarget.DisableTab(_index.Value);
       		if (!everyFrame) Finish();
		}

        public override void OnUpdate()
        {
        	if (everyFrame)
			{
	 			cachedTarget.DisableTab(_index.Value);
			}
		}
        
        public override void OnExit()
        {
        	cachedTarget = null;
        }

	}
