// Stand-in for the GUI library's web sprite (dfWebSprite): the stored values that the WebSprite
// actions get and set. It downloads nothing.
using UnityEngine;

/// <summary>
/// A control that draws an image fetched from a URL.
/// </summary>
public class dfWebSprite : dfControl
{
	#region Stored values

	public bool AutoDownload { get; set; }

	/// <summary>
	/// The image drawn when the download fails; the host's part gives it a blank texture.
	/// </summary>
	public Texture2D ErrorImage { get; set; }

	#endregion
}
