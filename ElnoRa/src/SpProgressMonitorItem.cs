using System.Drawing;
using System.Text;
using DevComponents.DotNetBar;
using ValvoNia.Base.ProgressMonitor;

namespace ElnoRa
{
    /// <summary>
    /// Item hosted in a tree cell (SpCell.HostedItem) that draws the progress bars of a ProgressMonitorData
    /// and offers them as a super tooltip (141's SpWorkstationLoad, 053's nesting and feedback trees).
    /// Written from its callers: the class came in no part.
    /// </summary>
    public class SpProgressMonitorItem : BaseItem
    {
        private readonly ProgressMonitorData data;

        public SpProgressMonitorItem(ProgressMonitorData data)
        {
            this.data = data;
        }

        /// <summary>
        /// Tooltip of the cell: the data's title as header, one line per bar value (bar title, value text, shown value).
        /// </summary>
        public SuperTooltipInfo SuperTooltipInfo
        {
            get
            {
                StringBuilder body = new StringBuilder();
                if (data != null)
                    foreach (ProgressMonitorValues values in data)
                        foreach (ProgressMonitorValue value in values.Values)
                        {
                            if (body.Length > 0)
                                body.AppendLine();
                            body.AppendFormat("{0} - {1} : {2}", values.Text, value.Text, value.DisplayValue ?? value.Value.ToString());
                        }
                return new SuperTooltipInfo(data?.Text ?? string.Empty, string.Empty, body.ToString(), null, null, eTooltipColor.Default);
            }
        }

        public override void Paint(ItemPaintArgs p)
        {
            if (data != null)
                data.Draw(p.Graphics, DisplayRectangle, p.Font);
        }

        public override BaseItem Copy()
        {
            return new SpProgressMonitorItem(data);
        }
    }
}
