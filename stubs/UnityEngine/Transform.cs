// Stand-in for the game engine's Transform: a position, a move, and a parent with its children.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// The position of a GameObject and its place in the hierarchy.
	/// </summary>
	public class Transform : Component
	{
		private readonly List<Transform> children = new List<Transform>();
		private Transform parentTransform;

		/// <summary>
		/// The position in the scene.
		/// </summary>
		public Vector3 position { get; set; }

		/// <summary>
		/// Moves the position by the given offset.
		/// </summary>
		public void Translate( Vector3 translation )
		{
			this.position = this.position + translation;
		}

		/// <summary>
		/// The Transform above this one, or null; setting it moves this one to the end of the new
		/// parent's children.
		/// </summary>
		public Transform parent
		{
			get { return this.parentTransform; }
			set
			{
				this.parentTransform?.children.Remove( this );
				this.parentTransform = value;
				value?.children.Add( this );
			}
		}

		/// <summary>
		/// How many children this Transform has.
		/// </summary>
		public int childCount
		{
			get { return this.children.Count; }
		}

		/// <summary>
		/// The child at the given index, in the order they were parented.
		/// </summary>
		public Transform GetChild( int index )
		{
			return this.children[ index ];
		}
	}
}
