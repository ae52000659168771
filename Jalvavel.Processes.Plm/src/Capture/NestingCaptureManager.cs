/*
 * Produces image bytes for the bars of a nesting. GetRowIds lists the BAR_ID of each bar row for a
 * nesting id. GetResult reloads the rows named by the given records, renders each one into the
 * base class's capture control and encodes it in the base class's image format.
 * BuildCaptureControl and the static GetCapt3DControl set up a preview control the same way. The
 * two CaptureNestBarRow overloads load a row's 3D manager graphics into a control and take a
 * screenshot: the instance one goes through OnInvokeMethod on Capt3DControl, while the static one
 * uses the caller's control on the current thread.
 */
using System.Collections.Generic;
using System.Drawing;
using Microsoft.SqlServer.Server;
using ElnoRa.Graphics;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.NestBar;
using Jalvavel.Processes.Base.Capture;
using ElnoRa.Graphics.Preview;

namespace Jalvavel.Processes.Plm.Capture
{
	public class NestingCaptureManager : BaseCaptureManager
	{
		public override string Name
		{
			get
			{
				return "NestingCaptureManager";
			}
		}

		public NestingCaptureManager(int nesId)
			: base(nesId)
		{
		}

		/// <summary>
		/// Returns null, not an empty list, when the lookup finds no table or an empty one;
		/// otherwise it returns one BAR_ID per bar row, in table order.
		/// </summary>
		protected override List<int> GetRowIds(int id)
		{
			List<int> list = null;
			NestBar_Table byNesId = NestBar_Factory.GetByNesId(id, false, false);
			if (byNesId != null)
			{
				if (byNesId.Count > 0)
				{
					list = new List<int>();
					foreach (NestBar_Row item in byNesId)
					{
						list.Add(item.BAR_ID.ToInt32(0));
					}
					return list;
				}
				return null;
			}
			return null;
		}

		/// <summary>
		/// Builds a map from BAR_ID to encoded image. It returns null for null or empty input, and
		/// also when the row lookup yields nothing. When Cancel is set it stops early and returns
		/// only what was captured so far.
		/// </summary>
		protected override Dictionary<int, byte[]> GetResult(List<SqlDataRecord> rowIds)
		{
			System.GC.Collect();
			System.GC.Collect();
			if (rowIds != null && rowIds.Count > 0)
			{
				int num = 0;
				Dictionary<int, byte[]> dictionary = null;
				NestBar_Table byRowIds = NestBar_Factory.GetByRowIds(rowIds);
				if (byRowIds != null && byRowIds.Count > 0)
				{
					num = 0;
					dictionary = new Dictionary<int, byte[]>();
					foreach (NestBar_Row item in byRowIds)
					{
						if (base.Cancel)
						{
							break;
						}
						int num2 = item.BAR_ID.ToInt32(0);
						byte[] value = null;
						// A failed capture or encoding is logged and that bar is left out of the
						// map, but progress is still reported for it.
						try
						{
							using (Bitmap image = CaptureNestBarRow(item))
							{
								// The screenshot is copied into a new Bitmap before encoding, and
								// both bitmaps are disposed when the using blocks end.
								using (Bitmap bitmap = new Bitmap(image))
								{
									System.GC.Collect();
									System.GC.Collect();
									value = BaseCaptureManager.BitmapToBytes(bitmap, base.ImageFormat);
								}
							}
						}
						catch (System.Exception arg)
						{
							ValvoNia.Base.Log.WriteLog(arg, GetType().FullName + ".GetResult()", "", false);
						}
						if (value != null)
						{
							// Dictionary.Add throws if two rows share a BAR_ID, and because this
							// line sits outside the try, that exception leaves GetResult.
							dictionary.Add(item.BAR_ID.ToInt32(0), value);
							value = null;
						}
						// Progress is the share of processed rows as a percentage, truncated to
						// int; for example, the 2nd of 3 rows gives 2/3*100 = 66.67, reported as
						// 66.
						OnCaptureCreated(num2, ((object)item.BAR_IDT).ToString(), (int)((double)(++num) / (double)byRowIds.Count * 100.0));
					}
				}
				return dictionary;
			}
			return null;
		}

		protected override PreviewControl BuildCaptureControl()
		{
			PreviewControl previewControl = base.BuildCaptureControl();
			if (previewControl != null)
			{
				((System.Windows.Forms.Control)previewControl).Size = new System.Drawing.Size(2006, 700);
				((GraphicControl)previewControl).AddManager((ManagerType)4);
				((GraphicControl)previewControl).CreateViewports((ViewportType)2, (ManagerType)7935, "", (DataType)0, "", "");
				((GraphicControl)previewControl).Activate((ManagerType)4, true);
			}
			return previewControl;
		}

		/// <summary>
		/// Any exception, including the null-argument check, is swallowed and yields null. The
		/// row's graphics are set on Capt3DControl before the screenshot delegate is handed to
		/// OnInvokeMethod. The method then reads bmp, which is non-null only if the delegate has
		/// already run.
		/// </summary>
		private System.Drawing.Bitmap CaptureNestBarRow(NestBar_Row nestBarRow)
		{
			System.Drawing.Bitmap bmp = null;
			try
			{
				if (nestBarRow == null)
				{
					throw new System.ArgumentNullException("NestBar_Row != null");
				}
				Cam3DNestBarRowManager cam3DNestBarRowManager = nestBarRow.GetManager();
				((Cam3DRowManager)cam3DNestBarRowManager).Context.Level = ((Cam3DUpdateLevel)12);
				((GraphicControl)base.Capt3DControl).Graphics = ((Cam3DRowManager)cam3DNestBarRowManager).Graphics;
				base.OnInvokeMethod(new MethodInvoker(delegate
				{
					bmp = ((GraphicControl)((BaseCaptureManager)this).Capt3DControl).GetScreenshot((IGraphicViewport)null);
				}));
			}
			catch
			{
				bmp = null;
			}
			return bmp;
		}

		/// <summary>
		/// Static counterpart of BuildCaptureControl, with the same size, manager and viewport
		/// setup, for callers that capture without a manager instance.
		/// </summary>
		public static PreviewControl GetCapt3DControl()
		{
			PreviewControl captureControl = BaseCaptureManager.GetCaptureControl();
			if (captureControl != null)
			{
				((System.Windows.Forms.Control)captureControl).Size = new System.Drawing.Size(2006, 700);
				((GraphicControl)captureControl).AddManager((ManagerType)4);
				((GraphicControl)captureControl).CreateViewports((ViewportType)2, (ManagerType)7935, "", (DataType)0, "", "");
				((GraphicControl)captureControl).Activate((ManagerType)4, true);
			}
			return captureControl;
		}

		/// <summary>
		/// Same steps as the private overload, but on the supplied control and the calling thread,
		/// without OnInvokeMethod; any failure returns null.
		/// </summary>
		public static System.Drawing.Bitmap CaptureNestBarRow(PreviewControl capt3DControl, NestBar_Row nestBarRow)
		{
			System.Drawing.Bitmap result = null;
			try
			{
				if (nestBarRow == null)
				{
					throw new System.ArgumentNullException("NestBar_Row != null");
				}
				Cam3DNestBarRowManager cam3DNestBarRowManager = nestBarRow.GetManager();
				((Cam3DRowManager)cam3DNestBarRowManager).Context.Level = ((Cam3DUpdateLevel)12);
				((GraphicControl)capt3DControl).Graphics = ((Cam3DRowManager)cam3DNestBarRowManager).Graphics;
				result = ((GraphicControl)capt3DControl).GetScreenshot((IGraphicViewport)null);
				return result;
			}
			catch
			{
				result = null;
			}
			return result;
		}
	}
}
