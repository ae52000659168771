using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Nesting
{
    /// <summary>
    /// The priority list of the linear nesting settings (in no part), written from FormLinearParameterManager, which
    /// holds two of them: the stock kinds (stockPriority, read for the export link) and the warehouses
    /// (warehousePriority). Priority maps a kind or warehouse id to its rank; the settings save and reload it.
    /// Filling the list and reading the ranks back from it are in no piece, so Init and SetPriority throw.
    /// </summary>
    public class StockPriorityControl : UserControl
    {
        public Dictionary<int, int> Priority { get; set; } = new Dictionary<int, int>();

        public void Init()
        {
            throw new NotImplementedException("the priority list's entries are in no piece");
        }

        public void Init(int lnkId)
        {
            throw new NotImplementedException("the stock kinds listed for an export link are in no piece");
        }

        public void SetPriority()
        {
            throw new NotImplementedException("the ranks the list shows are in no piece");
        }
    }
}
