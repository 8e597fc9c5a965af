/*
 * Copies a dfTabstrip's BackgroundSprite name into an FSM string variable, once on entry or on
 * every frame while the state is active. OnEnter resolves and caches the tabstrip and performs the
 * first read, OnUpdate repeats the read when everyFrame is set, and OnExit drops the cached
 * reference.
 */
using HutongGames.PlayMaker;

    [Tooltip("Gets the component's BackgroundSprite property")]
    [ActionCategory("Daikon Forge GUI - Tabstrip")]
    public sealed class DFGUITabstripGetBackgroundSprite : FsmStateAction
    {
		/// <summary>
		/// Tabstrip resolved in OnEnter; OnUpdate reads from it without looking it up again.
		/// </summary>
		dfTabstrip cachedTarget;
		
		[RequiredField]
		[Tooltip("The GameObject containing the dfTabstrip instance")]
        [CheckForComponent(typeof(dfTabstrip))]
        public FsmOwnerDefault target;

        [Tooltip("If there is more than one dfTabstrip component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
        public dfTabstrip targetComponent;

		[RequiredField]
		[Tooltip("Stores the BackgroundSprite value")]
		[UIHint(UIHint.Variable)]
		public FsmString storeBackgroundSprite;
        [Tooltip("If checked, the action runs each frame.")]
        public bool everyFrame;
	
		public override void Reset()
		{
			cachedTarget = null;
			target = null;
			storeBackgroundSprite = new FsmString();
            everyFrame = false;
		}

        public override void OnEnter()
        {
        	// An explicitly assigned component takes priority over searching the target
        	// GameObject.
        	cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTabstrip>();
            storeBackgroundSprite.Value = cachedTarget.BackgroundSprite;
            // Without everyFrame the action ends after one read, so later sprite changes are not
            // reflected in the variable.
            if (!everyFrame) Finish();
        }

        public override void OnUpdate()
        {
            if (everyFrame)
                storeBackgroundSprite.Value = cachedTarget.BackgroundSprite;
        }
        
        public override void OnExit()
        {
        	cachedTarget = null;
        }

	}
