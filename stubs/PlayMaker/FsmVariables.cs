// Stand-in for the FSM host's variable and parameter types (HutongGames.PlayMaker.FsmBool,
// FsmInt, FsmFloat, FsmString, FsmColor, FsmVector2, FsmObject, FsmTexture, FsmEvent and
// FsmOwnerDefault): each variable holds a Value and converts implicitly from its value type.
using UnityEngine;

namespace HutongGames.PlayMaker
{
	/// <summary>
	/// An FSM variable holding one value of type T.
	/// </summary>
	public abstract class NamedVariable<T>
	{
		/// <summary>
		/// The variable's value.
		/// </summary>
		public T Value { get; set; }

		public override string ToString()
		{
			return this.Value?.ToString() ?? "null";
		}
	}

	public class FsmBool : NamedVariable<bool>
	{
		public static implicit operator FsmBool( bool value ) { return new FsmBool { Value = value }; }
	}

	public class FsmInt : NamedVariable<int>
	{
		public static implicit operator FsmInt( int value ) { return new FsmInt { Value = value }; }
	}

	public class FsmFloat : NamedVariable<float>
	{
		public static implicit operator FsmFloat( float value ) { return new FsmFloat { Value = value }; }
	}

	public class FsmString : NamedVariable<string>
	{
		public static implicit operator FsmString( string value ) { return new FsmString { Value = value }; }
	}

	public class FsmColor : NamedVariable<Color>
	{
		public static implicit operator FsmColor( Color value ) { return new FsmColor { Value = value }; }
	}

	public class FsmVector2 : NamedVariable<Vector2>
	{
		public static implicit operator FsmVector2( Vector2 value ) { return new FsmVector2 { Value = value }; }
	}

	public class FsmObject : NamedVariable<Object>
	{
		public static implicit operator FsmObject( Object value ) { return new FsmObject { Value = value }; }
	}

	public class FsmTexture : NamedVariable<Texture>
	{
		public static implicit operator FsmTexture( Texture value ) { return new FsmTexture { Value = value }; }
	}

	/// <summary>
	/// A named event sent to FSMs.
	/// </summary>
	public class FsmEvent
	{
		public FsmEvent( string name )
		{
			this.Name = name;
		}

		public string Name { get; private set; }

		public override string ToString()
		{
			return this.Name;
		}
	}

	/// <summary>
	/// Which GameObject an action works on: the FSM's owner, or one it names.
	/// </summary>
	public enum OwnerDefaultOption
	{
		UseOwner,
		SpecifyGameObject
	}

	/// <summary>
	/// An action's target: the FSM's owner, or the GameObject it names.
	/// </summary>
	public class FsmOwnerDefault
	{
		public OwnerDefaultOption OwnerOption { get; set; }

		public GameObject GameObject { get; set; }
	}
}
