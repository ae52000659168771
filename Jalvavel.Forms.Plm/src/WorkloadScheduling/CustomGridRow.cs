/*
 * Renders a grid row normally, then draws a feedback-type slot when its Tag holds a
 * WorkloadSchedulingResource. The graphics, bounds and resource go to WorkloadSchedulingDrawing;
 * rows without such a tag keep only the base rendering.
 */
using DevComponents.DotNetBar.SuperGrid;

namespace Jalvavel.Forms.Plm.WorkloadScheduling
{
	internal class CustomGridRow : GridRow
	{
		public CustomGridRow()
		{
		}

		protected override void RenderOverride(GridRenderInfo renderInfo)
		{
			base.RenderOverride(renderInfo);
			System.Drawing.Rectangle bounds = base.Bounds;
			if (base.Tag == null || !(base.Tag is WorkloadSchedulingResource workloadSchedulingResource))
			{
				return;
			}
			WorkloadSchedulingDrawing.DrawFeedbackTypeVerticalSlot(renderInfo.Graphics, bounds, workloadSchedulingResource);
		}
	}
}
