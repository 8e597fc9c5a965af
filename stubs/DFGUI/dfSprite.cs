// Stand-in for the GUI library's sprite (dfSprite): stored fill values, and a SpriteName whose
// change is raised as an event.
using System;

/// <summary>
/// A control that draws a named sprite.
/// </summary>
public class dfSprite : dfControl
{
	#region Stored values

	public float FillAmount { get; set; } = 1f;

	public bool InvertFill { get; set; }

	#endregion

	#region Sprite name

	private string spriteName;

	public event Action<dfControl, string> SpriteNameChanged;

	/// <summary>
	/// The name of the sprite drawn; a new name raises SpriteNameChanged.
	/// </summary>
	public string SpriteName
	{
		get { return this.spriteName; }
		set { this.SetAndRaise( ref this.spriteName, value, this.SpriteNameChanged ); }
	}

	#endregion
}
