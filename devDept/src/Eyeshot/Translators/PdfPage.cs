using System;
using System.Diagnostics;

using placeHolder = System.Tuple<System.Drawing.RectangleF, double>;

using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace devDept.Eyeshot.Translators
{
	public class PdfPage
	{
		/// <summary>
		/// Internal, so only the translator assembly creates pages.
		/// </summary>
		internal PdfPage() { }

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Size2D size;

		/// <summary>
		/// Page size in world units.
		/// </summary>
		public Size2D Size { get { return size; } set { size = value; } }

		/// <summary>
		/// Starts as an empty array, so a new page writes no entities.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private Entity[] entities = Array.Empty<Entity>();

		/// <summary>
		/// Array of entities to write.
		/// </summary>
		public Entity[] Entities { get { return entities; } set { entities = value; } }

		/// <summary>
		/// Starts null, unlike entities, so code reading this array must handle a page with no
		/// viewports assigned.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private placeHolder[] viewports;

		/// <summary>
		/// RectangleF: Writing area in Pdf page in points.
		/// double: Eyeshot zoom factor.
		/// </summary>
		public placeHolder[] Viewports { get { return viewports; } set { viewports = value; } }
	}
}
