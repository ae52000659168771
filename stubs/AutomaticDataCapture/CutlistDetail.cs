// Stand-in for FabTrol Pro's cut list (FabTrol Pro is not served by any registry).
using System;

namespace Fabtrol.AutomaticDataCapture.Stock.ViewModel
{
    public class CutlistDetail
    {
        public Guid CutlistKey { get; set; }

        public string CutlistNumber { get; set; }

        public string CutlistName { get; set; }

        public string Status { get; set; }
    }
}
