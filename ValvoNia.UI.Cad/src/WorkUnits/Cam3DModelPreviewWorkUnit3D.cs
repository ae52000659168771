/*
 * Declares an internal class with a parameterless constructor that does nothing.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using ValvoNia.UI.Cad.Viewports.Eyeshot;

namespace ValvoNia.UI.Cad.WorkUnits
{
	/// <summary>
	/// 3D CAM模型预览绘制元素进度单元
	/// </summary>
	class Cam3DModelPreviewWorkUnit3D
	{
		/// <summary>
		/// The empty body leaves each instance with no state.
		/// </summary>
		public Cam3DModelPreviewWorkUnit3D()
		{ }
	}
}
