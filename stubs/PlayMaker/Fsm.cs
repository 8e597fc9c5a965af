// Stand-in for the FSM host's state machine (HutongGames.PlayMaker.Fsm and the PlayMakerFSM
// behaviour that holds one): its owner, target lookup, and events delivered to it, kept in order.
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker
{
	/// <summary>
	/// A state machine owned by a GameObject.
	/// </summary>
	public class Fsm
	{
		public Fsm( GameObject owner )
		{
			this.GameObject = owner;
		}

		/// <summary>
		/// The GameObject that owns this FSM.
		/// </summary>
		public GameObject GameObject { get; private set; }

		/// <summary>
		/// The events this FSM received, in order.
		/// </summary>
		public List<FsmEvent> ReceivedEvents { get; } = new List<FsmEvent>();

		/// <summary>
		/// The owner when the target is null or set to use the owner, else the GameObject it names.
		/// </summary>
		public GameObject GetOwnerDefaultTarget( FsmOwnerDefault ownerDefault )
		{
			if( ownerDefault == null || ownerDefault.OwnerOption == OwnerDefaultOption.UseOwner )
			{
				return this.GameObject;
			}
			return ownerDefault.GameObject;
		}

		/// <summary>
		/// Delivers an event to this FSM.
		/// </summary>
		public void Event( FsmEvent fsmEvent )
		{
			this.ReceivedEvents.Add( fsmEvent );
		}
	}
}

/// <summary>
/// The behaviour that runs an FSM on its GameObject.
/// </summary>
public class PlayMakerFSM : MonoBehaviour
{
	/// <summary>
	/// The FSM, owned by this behaviour's GameObject.
	/// </summary>
	public HutongGames.PlayMaker.Fsm Fsm { get; private set; }

	private void Awake()
	{
		this.Fsm = new HutongGames.PlayMaker.Fsm( this.gameObject );
	}

	/// <summary>
	/// Delivers an event to every live PlayMakerFSM.
	/// </summary>
	public static void BroadcastEvent( HutongGames.PlayMaker.FsmEvent fsmEvent )
	{
		foreach( var gameObject in GameObject.live.ToArray() )
		{
			foreach( var component in gameObject.components.ToArray() )
			{
				( component as PlayMakerFSM )?.Fsm.Event( fsmEvent );
			}
		}
	}
}
