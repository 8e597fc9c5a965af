/*
 * Relays a dfTabstrip's SelectedIndexChanged notifications as a PlayMaker FSM event while the
 * state is active. OnEnter resolves the tabstrip and subscribes OnEventRaised; OnExit unsubscribes
 * from the same cached instance, and the pairing prevents the handler from firing after the state
 * is left. Each notification can fill the optional control and index variables before the event is
 * sent locally or broadcast.
 */
using HutongGames.PlayMaker;

    [Tooltip("Sends an FSM event when a component's SelectedIndexChanged event is raised")]
    [ActionCategory("Daikon Forge GUI - Tabstrip")]
    public sealed class DFGUITabstripSelectedIndexChangedEvent : FsmStateAction
    {
        /// <summary>
        /// Tabstrip subscribed in OnEnter; OnExit needs this same instance to remove the handler.
        /// </summary>
        dfTabstrip cachedTarget;
        
        [RequiredField]
        [Tooltip("The dfTabstrip instance")]
        [CheckForComponent(typeof(dfTabstrip))]
        public FsmOwnerDefault target;

        [Tooltip("If there is more than one dfTabstrip component on the GameObject, drag the specific instance onto this slot. Leave blank otherwise.")]
        public dfTabstrip targetComponent;

        [RequiredField]
        [Tooltip("The FSM event to send when the event is raised.")]
        public FsmEvent sendEvent;
        [Tooltip("If checked, the event will be broadcast globally")]
        public bool broadcastEvent;

        /// <summary>
        /// When set, the first notification finishes the action; the handler stays subscribed until
        /// OnExit.
        /// </summary>
        public bool finishWhenEventFired;
	
        [UIHint(UIHint.Variable)]
        public FsmObject _control;
        
        [UIHint(UIHint.Variable)]
        public FsmInt _value;
	
        public override void Reset()
        {
            cachedTarget = null;
            target = null;
            sendEvent = null;
            _control = null;
            _value = null;
        }

        public override void OnEnter()
        {
            cachedTarget = targetComponent ?? Fsm.GetOwnerDefaultTarget(target).GetComponent<dfTabstrip>();
            cachedTarget.SelectedIndexChanged += OnEventRaised;
        }

        public override void OnExit()
        {
            cachedTarget.SelectedIndexChanged -= OnEventRaised;
            cachedTarget = null;
        }

        void OnEventRaised( dfControl control, int value )
        {
            // Unset output variables are skipped, so storing the sender and index is optional.
            _control?.Value = control;
            _value?.Value = value;

            // Broadcasting sends the event to every PlayMaker FSM; otherwise only the FSM that
            // owns this action receives it.
            if (broadcastEvent)
            {
                PlayMakerFSM.BroadcastEvent(sendEvent);
            }
            else
            {
                Fsm.Event(sendEvent);
            }

            if (finishWhenEventFired)
                Finish();
        }
    }
