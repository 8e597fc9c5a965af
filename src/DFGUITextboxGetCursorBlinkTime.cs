/*
 * Copies a dfTextbox's CursorBlinkTime into an FSM float variable, once on entering the state or
 * every frame while it stays active. OnEnter resolves and caches the textbox and performs the
 * first read; OnUpdate repeats the read when everyFrame is set, and OnExit drops the cached
 * reference.
 */
using HutongGames.PlayMaker;

    [ActionCategory("Daikon Forge GUI - Textbox")]
    [Tooltip("Gets the component's CursorBlinkTime property")]
    public sealed class DFGUITextboxGetCursorBlinkTime : FsmStateAction
    {
		/// <summary>
		/// Textbox resolved in OnEnter and reused by OnUpdate, so the lookup happens once per state
		/// entry.
		/// </summary>
		dfTextbox cachedTarget;
		
		[RequiredField]
		[Tooltip("The GameObject containing the dfTextbox instance")]
        [CheckForComponent(typeof(dfTextbox))]
        public FsmOwnerDefault target;

        [Tooltip("If there is more than one dfTextbox component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
        public dfTextbox targetComponent;

		[RequiredField]
		[Tooltip("Stores the CursorBlinkTime value")]
		[UIHint(UIHint.Variable)]
		public FsmFloat storeCursorBlinkTime;
        [Tooltip("If checked, the action runs each frame.")]
        public bool everyFrame;
	
		public override void Reset()
		{
			cachedTarget = null;
			target = null;
			storeCursorBlinkTime = new FsmFloat();
            everyFrame = false;
		}

        public override void OnEnter()
        {
        	// An explicitly assigned component takes priority over searching the target
        	// GameObject.
        	cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTextbox>();
            storeCursorBlinkTime.Value = cachedTarget.CursorBlinkTime;
            // A single read finishes the action unless everyFrame asks for continuous updates.
            if (!everyFrame) Finish();
        }

        public override void OnUpdate()
        {
            if (everyFrame)
                storeCursorBlinkTime.Value = cachedTarget.CursorBlinkTime;
        }
        
        public override void OnExit()
        {
        	cachedTarget = null;
        }

	}
