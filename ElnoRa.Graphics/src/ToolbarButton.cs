namespace ElnoRa.Graphics
{
	/// <summary>
	/// Identifies toolbar buttons; Unknown is zero and therefore the default value.
	/// </summary>
	public enum ToolbarButton
	{
		Unknown,
		Refresh,
		Menu,
		Zoom,
		ZoomWindow,
		ZoomFit,
		Rotate,
		Pan,
		PartialPreview,
		View3D,
		Minimize
	}
}
