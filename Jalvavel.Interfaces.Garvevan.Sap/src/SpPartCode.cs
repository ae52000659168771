/*
 * Represents a part code of four underscore-separated fields (position, order, workshop and
 * material), each trimmed on assignment, parsed from text by FromPceCod and written back by
 * ToString.
 */
using System;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
    internal class SpPartCode
    {
        string position = null;
        string material = null;
        string workshop = null;
        string odp = null;

        internal string Position { get => position; set => position = value?.Trim(); }
        internal string OdP { get => odp; set => odp = value?.Trim(); }
        internal string Workshop { get => workshop; set => workshop = value?.Trim(); }
        internal string Material { get => material; set => material = value?.Trim(); }
        internal SpPartCode() { }
        internal SpPartCode(string position, string odp, string workshop, string material)
        {
            this.Position = position;
            this.OdP = odp;
            this.Workshop = workshop;
            this.Material = material;
        }

        /// <summary>
        /// Fields are taken in order and missing ones stay null. Empty segments are dropped first,
        /// so "P1__W3" gives Position P1, OdP W3 and no workshop; a null code throws.
        /// </summary>
        internal static SpPartCode FromPceCod(string pceCode)
        {
            string[] codes = pceCode.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
            string position = codes.Length > 0 ? codes[0] : null;
            string odp = codes.Length > 1 ? codes[1] : null;
            string worshop = codes.Length > 2 ? codes[2] : null;
            string wMaterial = codes.Length > 3 ? codes[3] : null;

            return new SpPartCode(position, odp, worshop, wMaterial);
        }

        public override string ToString()
        {
            // Null fields become empty, so every result has three underscores.
            return Position + '_' + OdP + '_' + Workshop + '_' + Material;
        }
    }
}
