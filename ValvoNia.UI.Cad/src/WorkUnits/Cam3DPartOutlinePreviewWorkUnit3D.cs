/*
 * Outline variant of the part-preview work unit: it hands the viewport to the base constructor and
 * only changes the inherited process name.
 */
using ValvoNia.UI.Cad.Viewports.Eyeshot;
using devDept.Eyeshot.Translators;
using devDept.Eyeshot.Entities;
using System.Windows.Forms;


namespace ValvoNia.UI.Cad.WorkUnits
{
	/// <summary>
	/// 3D CAM零件外形预览绘制元素进度单元
	/// </summary>
	public class Cam3DPartOutlinePreviewWorkUnit3D:Cam3DPartPreviewWorkUnit3D
	{
		public Cam3DPartOutlinePreviewWorkUnit3D(Viewports.Eyeshot.ViewportEyeshot3D viewport):base(viewport)
		{
			// processName comes from the base class; this label sets the inherited process name.
			processName = "收集零件外形";
		}
	}
}
