using System;
using DlhSoft.Windows.Data;
using ValvoNia.Base;
using NormeLin.Plm.Ws;

namespace ElnoRa.Data.Alridex.Plan.DataControl
{
    /// <summary>
    /// A <see cref="ResourceItem"/> representing a work station item.
    /// </summary>
    public class WorkstationResourceItem : DataRowResourceItem<Ws_Row>
    {
        /// <summary>
        /// Create a new instance base on a resource row and a work station row.
        /// </summary>
        /// <param name="resourceRow">The resource row.</param>
        /// <param name="wsRow">The work station row.</param>
        public WorkstationResourceItem(NormeLin.Plm.WorkResource.Resource.Resource_Row resourceRow, Ws_Row wsRow) : 
            base(resourceRow, wsRow)
        {
        }

        /// <inheritdoc />
        public override void ResetBinding()
        {
            // Trimmed because the name may carry padding; a null WS_NAM would throw here.
            this.Content = Row.WS_NAM.ToString().Trim();
        }
    }
}
