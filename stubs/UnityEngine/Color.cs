// Stand-in for the game engine's colour structs (UnityEngine.Color, with float channels, and
// Color32, one byte a channel) and the conversions between them both ways.
using System;

namespace UnityEngine
{
	/// <summary>
	/// A colour with float channels, 0 to 1 in normal use.
	/// </summary>
	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color( float r, float g, float b, float a = 1f )
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		/// <summary>
		/// Each channel clamped to 0..1 and rounded to the nearest of 256 byte steps.
		/// </summary>
		public static implicit operator Color32( Color c )
		{
			return new Color32( ToByte( c.r ), ToByte( c.g ), ToByte( c.b ), ToByte( c.a ) );
		}

		public static implicit operator Color( Color32 c )
		{
			return new Color( c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f );
		}

		private static byte ToByte( float channel )
		{
			return (byte)Math.Round( Math.Clamp( channel, 0f, 1f ) * 255f, MidpointRounding.AwayFromZero );
		}

		public override string ToString()
		{
			return string.Format( "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", this.r, this.g, this.b, this.a );
		}
	}

	/// <summary>
	/// A colour with one byte a channel.
	/// </summary>
	public struct Color32
	{
		public byte r;
		public byte g;
		public byte b;
		public byte a;

		public Color32( byte r, byte g, byte b, byte a )
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString()
		{
			return string.Format( "RGBA({0}, {1}, {2}, {3})", this.r, this.g, this.b, this.a );
		}
	}
}
