// Stand-in for the GUI library's button control (dfButton): the appearance values that the
// Button actions get and set. It draws nothing and is never clicked.
using UnityEngine;

/// <summary>
/// A button: stored sizing, key, sprite, shadow and per-state colour values.
/// </summary>
public class dfButton : dfControl
{
	#region Stored values

	public bool AutoSize { get; set; }

	public bool ClickWhenSpacePressed { get; set; }

	public string PressedSprite { get; set; }

	public bool Shadow { get; set; }

	#endregion

	#region Colours, one byte a channel

	public Color32 DisabledTextColor { get; set; }

	public Color32 FocusBackgroundColor { get; set; }

	public Color32 FocusTextColor { get; set; }

	public Color32 HoverBackgroundColor { get; set; }

	public Color32 HoverTextColor { get; set; }

	public Color32 NormalBackgroundColor { get; set; }

	public Color32 PressedBackgroundColor { get; set; }

	public Color32 PressedTextColor { get; set; }

	#endregion
}
