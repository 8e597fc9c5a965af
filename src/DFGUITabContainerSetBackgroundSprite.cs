/*
 * Writes an FSM string into a dfTabContainer's BackgroundSprite, once on entering the state or on
 * every frame while it is active. OnEnter resolves and caches the container, saves the current
 * sprite name if asked, then applies the new one. OnExit puts the saved name back when resetOnExit
 * is set and clears the cached state.
 */
using HutongGames.PlayMaker;

    [Tooltip("Sets the component's BackgroundSprite property")]
    [ActionCategory("Daikon Forge GUI - TabContainer")]
    public sealed class DFGUITabContainerSetBackgroundSprite : FsmStateAction
    {
        /// <summary>
        /// Sprite name captured before the first write; used only when resetOnExit is set.
        /// </summary>
        string _previousValue;
		dfTabContainer cachedTarget;
		
		[RequiredField]
		[Tooltip("The GameObject containing the dfTabContainer instance")]
        [CheckForComponent(typeof(dfTabContainer))]
        public FsmOwnerDefault target;

        [Tooltip("If there is more than one dfTabContainer component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
        public dfTabContainer targetComponent;

		[RequiredField]
		[Tooltip("Stores the BackgroundSprite value")]
		public FsmString storeBackgroundSprite;
        [Tooltip("If checked, the action runs each frame.")]
        public bool everyFrame;
        [Tooltip("If checked, resets the value of BackgroundSprite when exiting.")]
        public bool resetOnExit;
	
		public override void Reset()
		{
			cachedTarget = null;
			target = null;
			_previousValue = null;
			storeBackgroundSprite = new FsmString();
            everyFrame = false;
            resetOnExit = false;
		}

        public override void OnEnter()
        {
        	cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTabContainer>();
            
            // The old value must be read before the assignment below: with sprite "A" showing and
            // "B" supplied, this saves "A", so OnExit restores "A" and not "B".
            if (resetOnExit)
                _previousValue = cachedTarget.BackgroundSprite;

            cachedTarget.BackgroundSprite = storeBackgroundSprite.Value;
            // With everyFrame off the sprite is applied once; later changes to the variable are
            // not picked up.
            if (!everyFrame) Finish();
        }

        public override void OnUpdate()
        {
            // Re-applies the variable each frame, which overrides any other change to the sprite
            // while the state is active.
            if (everyFrame)
                cachedTarget.BackgroundSprite = storeBackgroundSprite.Value;
        }
        
        public override void OnExit()
        {
            if (resetOnExit)
                cachedTarget.BackgroundSprite = _previousValue;

            _previousValue = null;
        	cachedTarget = null;
        }

	}
