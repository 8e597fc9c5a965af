// Stand-in for the game engine's textures (UnityEngine.Texture and Texture2D): named objects with
// a size, no pixels.
namespace UnityEngine
{
	/// <summary>
	/// An image the engine draws with.
	/// </summary>
	public class Texture : Object
	{
		public int width { get; set; }
		public int height { get; set; }
	}

	/// <summary>
	/// A two-dimensional texture; the host's part makes a blank one with a size.
	/// </summary>
	public class Texture2D : Texture
	{
		public Texture2D( int width, int height )
		{
			this.width = width;
			this.height = height;
		}
	}
}
