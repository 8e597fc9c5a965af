using System;
using System.Linq;
using System.Reflection;
using HutongGames.PlayMaker;
using UnityEngine;
using Xunit;

// The stand-ins keep one scene, so the tests run one at a time.
[assembly: CollectionBehavior( DisableTestParallelization = true )]

/// <summary>
/// Plays the FSM host's part for a test: a GameObject with a PlayMakerFSM and one state, and
/// frames that run the state and then the engine; the GameObject leaves the scene after.
/// </summary>
internal sealed class Host : IDisposable
{
	public static readonly FsmEvent Fired = new FsmEvent( "fired" );

	public static readonly Color Red = new Color( 1f, 0f, 0f, 1f );
	public static readonly Color Green = new Color( 0f, 1f, 0f, 1f );
	public static readonly Color Blue = new Color( 0f, 0f, 1f, 1f );

	public readonly GameObject Owner;
	public readonly Fsm Fsm;
	public readonly FsmState State;

	public Host( string name = "owner" )
	{
		this.Owner = new GameObject( name );
		this.Fsm = this.Owner.AddComponent<PlayMakerFSM>().Fsm;
		this.State = new FsmState( this.Fsm );
	}

	/// <summary>
	/// Adds an action of the named class as the editor does, then sets the given fields (a value
	/// for an FSM variable field goes into its Value).
	/// </summary>
	public FsmStateAction Add( string className, params (string field, object value)[] fields )
	{
		var action = this.State.AddAction( (FsmStateAction)Activator.CreateInstance( ActionType( className ) ) );
		foreach( var (field, value) in fields )
		{
			Set( action, field, value );
		}
		return action;
	}

	public void Frame( float deltaTime = 0.1f )
	{
		this.State.OnUpdate();
		EngineLoop.Step( deltaTime );
	}

	public void Dispose()
	{
		UnityEngine.Object.Destroy( this.Owner );
	}

	#region Reflection over actions and controls

	/// <summary>
	/// The action class of that name in src/.
	/// </summary>
	public static Type ActionType( string className )
	{
		return typeof( DFGUIControlGetHeight ).Assembly.GetTypes().Single( t => t.Name == className );
	}

	private static FieldInfo Field( object action, string name )
	{
		return action.GetType().GetField( name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic );
	}

	/// <summary>
	/// Sets a field; where it holds an FSM variable and the value is not one, sets the variable's
	/// Value.
	/// </summary>
	public static void Set( object action, string name, object value )
	{
		var field = Field( action, name );
		var variable = field.GetValue( action );
		if( variable != null && field.FieldType.GetProperty( "Value" ) != null && !field.FieldType.IsInstanceOfType( value ) )
		{
			field.FieldType.GetProperty( "Value" ).SetValue( variable, value );
			return;
		}
		field.SetValue( action, value );
	}

	/// <summary>
	/// A field's value; for an FSM variable its Value.
	/// </summary>
	public static object Get( object action, string name )
	{
		var value = Field( action, name ).GetValue( action );
		var property = value?.GetType().GetProperty( "Value" );
		return property != null ? property.GetValue( value ) : value;
	}

	public static object Property( object target, string name )
	{
		return Plain( target.GetType().GetProperty( name ).GetValue( target ) );
	}

	public static void SetProperty( object target, string name, object value )
	{
		var property = target.GetType().GetProperty( name );
		property.SetValue( target, value is Color color && property.PropertyType == typeof( Color32 ) ? (Color32)color : value );
	}

	/// <summary>
	/// A value as an FSM variable holds it: a Color32 as a Color.
	/// </summary>
	public static object Plain( object value )
	{
		return value is Color32 color ? (Color)color : value;
	}

	#endregion

	#region Jobs every family shares

	/// <summary>
	/// A Get action copies the property into its variable on entry and no more; with everyFrame
	/// it copies it again each frame. set(v) puts the property at v.
	/// </summary>
	public void GetJob( object control, string className, string property, object v1, object v2, Action<object> set = null )
	{
		set = set ?? ( v => SetProperty( control, property, v ) );
		string store = "store" + property;
		set( v1 );
		var action = this.Add( className, ("targetComponent", control) );
		this.State.OnEnter();
		Assert.Equal( Plain( v1 ), Get( action, store ) );
		set( v2 );
		this.Frame();
		Assert.Equal( Plain( v1 ), Get( action, store ) );
		this.State.OnExit();

		Set( action, "everyFrame", true );
		this.State.OnEnter();
		Assert.Equal( Plain( v2 ), Get( action, store ) );
		set( v1 );
		this.Frame();
		Assert.Equal( Plain( v1 ), Get( action, store ) );
		this.State.OnExit();
	}

	/// <summary>
	/// A Set action writes its variable on entry and, with everyFrame, each frame; with
	/// resetOnExit the value from before comes back on exit.
	/// </summary>
	public void SetJob( object control, string className, string property, object v0, object v1, object v2 )
	{
		string store = "store" + property;
		SetProperty( control, property, v0 );
		var action = this.Add( className, ("targetComponent", control), (store, v1), ("everyFrame", true), ("resetOnExit", true) );
		this.State.OnEnter();
		Assert.Equal( Plain( v1 ), Property( control, property ) );
		Set( action, store, v2 );
		this.Frame();
		Assert.Equal( Plain( v2 ), Property( control, property ) );
		Set( action, store, v1 );
		this.Frame();
		Assert.Equal( Plain( v1 ), Property( control, property ) );
		this.State.OnExit();
		Assert.Equal( Plain( v0 ), Property( control, property ) );
	}

	/// <summary>
	/// An event action, while its state is active, stores the sender in the variable bound to
	/// senderField and what the event carried in valueField (expected, where given), then sends its
	/// event to this FSM; after OnExit it hears nothing.
	/// </summary>
	public void EventJob( object sender, string className, Action raise, string senderField, string valueField, object expected = null )
	{
		var action = this.Add( className, ("targetComponent", sender), ("sendEvent", Fired) );
		// The designer binds the FSM variables; those same variables must receive the values.
		var bound = new[] { senderField, valueField }.Where( name => name != null ).Select( name => Field( action, name ) )
			.Where( field => field.FieldType.GetProperty( "Value" ) != null )
			.Select( field => (field, variable: Activator.CreateInstance( field.FieldType )) ).ToArray();
		foreach( var (field, variable) in bound )
		{
			field.SetValue( action, variable );
		}
		this.State.OnEnter();
		raise();
		Assert.Same( Fired, this.Fsm.ReceivedEvents.Last() );
		foreach( var (field, variable) in bound )
		{
			Assert.Same( variable, field.GetValue( action ) );
		}
		Assert.Same( sender, Get( action, senderField ) );
		if( valueField != null )
		{
			Assert.Equal( expected ?? Get( action, valueField ) ?? "stored", Get( action, valueField ) );
		}
		Assert.False( action.Finished );
		this.State.OnExit();
		int heard = this.Fsm.ReceivedEvents.Count;
		raise();
		Assert.Equal( heard, this.Fsm.ReceivedEvents.Count );
	}

	#endregion
}
