// Stand-in for FabTrol Pro's stock bar (FabTrol Pro is not served by any registry).
using System;

namespace Fabtrol.McKenzie.DataAbstraction.WorkCompletion.SupportClasses
{
    public class BarDetail
    {
        public Guid BarKey { get; set; }

        public string SteelQuality { get; set; }

        public string ProfileType { get; set; }

        public string ProgarlaVel { get; set; }

        public int Quantity { get; set; }

        public decimal Length { get; set; }

        public decimal Width { get; set; }
    }
}
