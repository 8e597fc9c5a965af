// Stand-in for the GUI library's text label control (dfLabel): the text effect values that the
// Label actions get and set. It lays out and draws no text.
using UnityEngine;

/// <summary>
/// A label: stored outline, shadow, gradient, markup and tab values.
/// </summary>
public class dfLabel : dfControl
{
	#region Stored values

	public Color32 OutlineColor { get; set; }

	public int OutlineSize { get; set; }

	public bool ProcessMarkup { get; set; }

	public bool Shadow { get; set; }

	public Color32 ShadowColor { get; set; }

	public Vector2 ShadowOffset { get; set; }

	public bool ShowGradient { get; set; }

	public int TabSize { get; set; }

	#endregion
}
