/*
 * Produces image bytes for parts. GetRowIds wraps the single part id, and GetResult reads an id
 * from the first column of each record. It loads that part row through the overridable GetPartRow,
 * takes a screenshot with CapturePartRow and encodes it in the base class's image format.
 * BuildCaptureControl sets up a 300 by 300 preview control with its own manager type.
 */
using System.Collections.Generic;
using System.Drawing;
using Microsoft.SqlServer.Server;
using ElnoRa.Graphics;
using ElnoRa.Graphics.Preview;
using NormeLin.Plm;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.Part;
using Jalvavel.Processes.Base.Capture;

namespace Jalvavel.Processes.Plm.Capture
{
	public class PartCaptureManager : BaseCaptureManager
	{
		public override string Name
		{
			get
			{
				return "PartCaptureManager";
			}
		}

		public PartCaptureManager(int pceId)
			: base(pceId)
		{
		}

		protected override List<int> GetRowIds(int id)
		{
			return new List<int> { id };
		}

		/// <summary>
		/// Returns null for null or empty input. Unlike the nesting version it has no Cancel check,
		/// progress report or try block, so an exception from loading a part, or from Add on a
		/// duplicate id, leaves the method.
		/// </summary>
		protected override Dictionary<int, byte[]> GetResult(List<SqlDataRecord> rowIds)
		{
			if (rowIds != null)
			{
				if (rowIds.Count <= 0)
				{
					return null;
				}
				Dictionary<int, byte[]> dictionary = new Dictionary<int, byte[]>();
				{
					foreach (SqlDataRecord rowId in rowIds)
					{
						int pceId = rowId.GetInt32(0);
						using (System.Drawing.Bitmap bitmap = CapturePartRow(GetPartRow(pceId)))
						{
							dictionary.Add(pceId, BaseCaptureManager.BitmapToBytes(bitmap, base.ImageFormat));
						}
					}
					return dictionary;
				}
			}
			return null;
		}

		/// <summary>
		/// Virtual so that a subclass can change how a part row is found by id; the result is the
		/// first row of the lookup.
		/// </summary>
		protected virtual Part_Row GetPartRow(int pceId)
		{
			return Part_Factory.GetById(pceId, false, false, false, null).GetFirst();
		}

		protected override PreviewControl BuildCaptureControl()
		{
			PreviewControl previewControl = base.BuildCaptureControl();
			if (previewControl != null)
			{
				((System.Windows.Forms.Control)previewControl).Size = new System.Drawing.Size(300, 300);
				((GraphicControl)previewControl).AddManager((ManagerType)1);
				((GraphicControl)previewControl).CreateViewports((ViewportType)2, (ManagerType)7935, "", (DataType)0, "", "");
				((GraphicControl)previewControl).Activate((ManagerType)1, true);
			}
			return previewControl;
		}

		/// <summary>
		/// Returns null when the row is null, its manager has no graphics, GetViewport finds no
		/// viewport, or anything throws. Here the graphics are assigned inside the invoked
		/// delegate, just before the screenshot of that viewport is taken.
		/// </summary>
		protected System.Drawing.Bitmap CapturePartRow(Part_Row partRow)
		{
			System.Drawing.Bitmap bmp = null;
			try
			{
				if (partRow == null)
				{
					throw new System.ArgumentNullException("Part_Row != null");
				}
				Cam3DPartRowManager partMgr = partRow.GetManager(false);
				if (((Cam3DRowManager)partMgr).Graphics != null)
				{
					base.OnInvokeMethod(new MethodInvoker(delegate
					{
						IGraphicViewport viewport = ((GraphicControl)base.Capt3DControl).GetViewport((ViewportType)2);
						if (viewport != null)
						{
							((GraphicControl)base.Capt3DControl).Graphics = ((Cam3DRowManager)partMgr).Graphics;
							bmp = ((GraphicControl)base.Capt3DControl).GetScreenshot(viewport);
						}
					}));
				}
			}
			catch
			{
				bmp = null;
			}
			return bmp;
		}
	}
}
