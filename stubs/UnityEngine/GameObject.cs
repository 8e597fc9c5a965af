// Stand-in for the game engine's GameObject: a named, tagged holder of components, kept in a list of
// live objects that the frame step and the lookups go through.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// An object in the scene, holding a Transform and the components added to it.
	/// </summary>
	public class GameObject : Object
	{
		#region Scene

		/// <summary>
		/// Every GameObject made and not destroyed, in the order they were made.
		/// </summary>
		internal static readonly List<GameObject> live = new List<GameObject>();

		internal readonly List<Component> components = new List<Component>();

		#endregion

		/// <summary>
		/// Makes a GameObject with its Transform and puts it in the scene.
		/// </summary>
		public GameObject( string name = "GameObject" )
		{
			this.name = name;
			this.transform = this.AddComponent<Transform>();
			live.Add( this );
		}

		/// <summary>
		/// The tag the scene gives this object ("MainCamera" marks the main camera).
		/// </summary>
		public string tag { get; set; } = "Untagged";

		/// <summary>
		/// The object's place in the scene and in the hierarchy.
		/// </summary>
		public Transform transform { get; private set; }

		/// <summary>
		/// Adds a component of type T and runs its Awake, as the engine does.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T();
			component.gameObject = this;
			component.name = this.name;
			this.components.Add( component );
			SendMessage( component, "Awake" );
			return component;
		}

		/// <summary>
		/// The first component that is a T, or null.
		/// </summary>
		public T GetComponent<T>() where T : Component
		{
			foreach( var component in this.components )
			{
				if( component is T found )
				{
					return found;
				}
			}
			return null;
		}

		/// <summary>
		/// Calls a component's message method by name (public or not, no arguments) where it has
		/// one, and says whether it had.
		/// </summary>
		internal static bool SendMessage( Component component, string message )
		{
			MethodInfo method = component.GetType().GetMethod( message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null );
			if( method == null )
			{
				return false;
			}
			method.Invoke( component, BindingFlags.DoNotWrapExceptions, null, null, null );
			return true;
		}
	}
}
