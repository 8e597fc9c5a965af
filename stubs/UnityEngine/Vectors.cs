// Stand-in for the game engine's vector structs (UnityEngine.Vector2, Vector3, Vector4): the
// components, the operators and the conversions this project's files and the host's part use.
namespace UnityEngine
{
	/// <summary>
	/// A two-component vector.
	/// </summary>
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2( float x, float y )
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3( Vector2 v )
		{
			return new Vector3( v.x, v.y, 0f );
		}

		public static implicit operator Vector2( Vector3 v )
		{
			return new Vector2( v.x, v.y );
		}

		public override string ToString()
		{
			return string.Format( "({0:F2}, {1:F2})", this.x, this.y );
		}
	}

	/// <summary>
	/// A three-component vector.
	/// </summary>
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3( float x, float y, float z )
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +( Vector3 a, Vector3 b )
		{
			return new Vector3( a.x + b.x, a.y + b.y, a.z + b.z );
		}

		public override string ToString()
		{
			return string.Format( "({0:F2}, {1:F2}, {2:F2})", this.x, this.y, this.z );
		}
	}

	/// <summary>
	/// A four-component vector.
	/// </summary>
	public struct Vector4
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Vector4( float x, float y, float z, float w )
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public override string ToString()
		{
			return string.Format( "({0:F2}, {1:F2}, {2:F2}, {3:F2})", this.x, this.y, this.z, this.w );
		}
	}
}
