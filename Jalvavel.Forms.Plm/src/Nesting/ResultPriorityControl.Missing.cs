using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.Nesting
{
    /// <summary>
    /// The result order list of the linear nesting settings (in no part), written from FormLinearParameterManager's
    /// resultPriority: Priority is the chosen order of the result criteria (saved and reloaded with the settings),
    /// Default the order used with the manual choice. Filling the list, its default order and reading it back are in
    /// no piece, so Init, Default and SetListResult throw.
    /// </summary>
    public class ResultPriorityControl : UserControl
    {
        public List<int> Priority { get; set; } = new List<int>();

        public List<int> Default
        {
            get { throw new NotImplementedException("the default result order is in no piece"); }
        }

        public void Init()
        {
            throw new NotImplementedException("the result criteria listed are in no piece");
        }

        public void SetListResult()
        {
            throw new NotImplementedException("the order the list shows is in no piece");
        }
    }
}
