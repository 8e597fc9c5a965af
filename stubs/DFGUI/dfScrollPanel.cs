// Stand-in for the GUI library's scrolling panel (dfScrollPanel): the stored values that the
// ScrollPanel actions get and set.
using UnityEngine;

/// <summary>
/// A control whose contents scroll.
/// </summary>
public class dfScrollPanel : dfControl
{
	#region Stored values

	public bool AutoLayout { get; set; }

	public bool AutoReset { get; set; }

	public Color32 BackgroundColor { get; set; } = new Color32( 255, 255, 255, 255 );

	public string BackgroundSprite { get; set; }

	public bool CanFocus { get; set; }

	public Vector2 ScrollPosition { get; set; }

	public int ScrollWheelAmount { get; set; }

	#endregion
}
