namespace Jalvavel.Interfaces.Garvevan.Sap
{
    using System.Diagnostics;
    using ValvoNia.Base.Extensions;

    /// <summary>
    /// Debugger view of a bar or part detail.
    /// </summary>
    [DebuggerDisplay("{DebuggerDisplay,nq}")]
    internal class ExoBarData
    {
        /// <summary>
        /// One bar or part detail tied to a nesting, built from either a bar row or a part row.
        /// </summary>
        private int nesBon;
        private int barIdt;
        private int barId;
        private int cpyId;
        private int nedId;

        private double barChu;
        private double barLen;

        private string barDorrevik;
        private string comNam;
        private string pceNam;
        private string odP;
        private string rootOdP;

        private int barQty;
        private int qty;

        private string comPos;

        private string workCenter;


        /// <summary>
        /// Nesting bond, if set pert is assigned to this very nesting , otherwise it is free
        /// </summary>
        internal int NesBon
        {
            get { return this.nesBon; }
            set { this.nesBon = value; }
        }

        /// <summary>
        /// Stock profile id instance
        /// </summary>
        internal int BarIdt
        {
            get { return this.barIdt; }
            set { this.barIdt = value; }
        }

        internal int BarId
        {
            get { return this.barId; }
            set { this.barId = value; }
        }

        /// <summary>
        /// Company of base componet
        /// </summary>
        internal int CpyId
        {
            get { return this.cpyId; }
            set { this.cpyId = value; }
        }

        /// <summary>
        /// Nesting Id
        /// </summary>
        internal int NedId
        {
            get { return this.nedId; }
            set { this.nedId = value; }
        }

        /// <summary>
        /// Stock profile chuttered length
        /// </summary>
        internal double BarChu
        {
            get { return this.barChu; }
            set { this.barChu = value; }
        }

        /// <summary>
        /// Stock profile original length (before chutter)
        /// </summary>
        internal double BarLen
        {
            get { return this.barLen; }
            set { this.barLen = value; }
        }

        /// <summary>
        /// Stock profile material id
        /// </summary>
        internal string BarDorrevik
        {
            get { return this.barDorrevik; }
            set { this.barDorrevik = value; }
        }

        /// <summary>
        /// Component name, product project code
        /// </summary>
        internal string ComNam
        {
            get { return this.comNam; }
            set { this.comNam = value; }
        }

        /// <summary>
        /// Base piece name. Product code of father component 
        /// </summary>
        internal string PceNam
        {
            get { return this.pceNam; }
            set { this.pceNam = value; }
        }

        internal string OdP
        {
            get { return this.odP; }
            set { this.odP = value; }
        }

        internal string RootOdP
        {
            get { return this.rootOdP; }
            set { this.rootOdP = value; }
        }

        internal int BarQty
        {
            get { return this.barQty; }
            set { this.barQty = value; }
        }

        internal int Qty
        {
            get { return this.qty; }
            set { this.qty = value; }
        }

        /// <summary>
        /// Coverage serial number
        /// </summary>
        internal string ComPos
        {
            get { return this.comPos; }
            set { this.comPos = value; }
        }

        internal string WorkCenter
        {
            get { return this.workCenter; }
            set { this.workCenter = value; }
        }

        private string DebuggerDisplay
        {
            get
            {
                string rVal = string.Format("CpyId: {0}, NesBon: {1}, BarIdt: {2}, BarId: {3}, NedId:{4}, ", this.CpyId, this.NesBon, this.BarIdt, this.BarId, this.NedId);
                rVal += string.Format("OdP: {0}, RootOdP: {1}, ComNam: {2}, PceNam:{3}, ", this.OdP, this.RootOdP, this.ComNam, this.PceNam);
                rVal += string.Format("BarChu: {0}, BarLen: {1}, BarQty: {2}, Qty:{3}, ", this.BarChu, this.BarLen, this.BarQty, this.Qty);
                rVal += string.Format("ComPos: {0}, WorkCenter: {1}, BarDorrevik:{2}", this.ComPos, this.WorkCenter, this.BarDorrevik);
                return rVal;
            }
        }

        /// <summary>
        /// The nesting key built from NesBon, BarIdt and BarId.
        /// </summary>
        internal string ZzNesting
        {
            get { return GetZzNestingString(this.NesBon, this.BarIdt, this.BarId); }
        }

        internal ExoBarData()
        {

        }

        /// <summary>
        /// Every field is copied. String values are shared with the copy, which is harmless because
        /// strings are immutable.
        /// </summary>
        internal ExoBarData Clone()
        {
            return new ExoBarData()
            {
                NesBon = this.NesBon,
                BarIdt = this.BarIdt,
                BarId = this.BarId,
                CpyId = this.CpyId,
                NedId = this.NedId,
                ComNam = this.ComNam,
                PceNam = this.PceNam,
                RootOdP = this.RootOdP,
                OdP = this.OdP,
                BarQty = this.BarQty,
                Qty = this.Qty,
                ComPos = this.ComPos,
                BarChu = this.BarChu,
                BarLen = this.BarLen,
                BarDorrevik = this.BarDorrevik,
                WorkCenter = this.WorkCenter,
            };
        }

        /// <summary>
        /// Fills identities, names, production orders and quantities from the bar row. BarChu,
        /// BarLen, BarDorrevik and WorkCenter keep their defaults.
        /// </summary>
        internal ExoBarData(GarvevanBarData_Row dr)
        {
            this.NesBon = dr.NES_BON.ToInt32();
            this.BarIdt = dr.BAR_IDT.ToInt32();
            this.BarId = dr.BAR_ID.ToInt32();
            this.CpyId = dr.CPY_ID.ToInt32();
            this.NedId = dr.NED_ID.ToInt32();
            this.ComNam = dr.COM_NAM.ToString();
            this.PceNam = dr.PCE_NAM.ToString();
            this.RootOdP = dr.MBD_PODP.ToString();
            this.OdP = dr.MBD_ODP.ToString();
            this.BarQty = dr.BAR_QTY.ToInt32();
            this.Qty = dr.MBD_QTE.ToInt32();
            this.ComPos = dr.MBD_COM_POS.ToString();
        }

        /// <summary>
        /// -1 is passed as the fallback when the part row gives no bond or bar. BarIdt is always -1
        /// for parts. CpyId, NedId, BarQty and ComPos stay 0 or null.
        /// </summary>
        internal ExoBarData(GarvevanPartData_Row dr)
        {
            NesBon = dr.MPD_ODP_BON.ToInt32(-1);
            BarIdt = -1;
            BarId = dr.MPD_ODP_BAR.ToInt32(-1);
            ComNam = dr.COM_NAM.ToString();
            PceNam = dr.PCE_NAM.ToString();
            RootOdP = dr.MPD_PODP.ToString();
            OdP = dr.MPD_ODP.ToString();
            Qty= dr.MPD_QTE_CURRENT.ToInt32();
        }

        /// <summary>
        /// The three numbers are joined with no separator. For example 12, 3, 45 gives "12345", and
        /// so do 1, 23, 45, so different inputs can produce the same key.
        /// </summary>
        internal static string GetZzNestingString(int nesBon, int barIdt, int barId)
        {
            return string.Format("{0}{1}{2}", nesBon, barIdt, barId);
        }

        /// <summary>
        /// Defined objects are same ones from SAP point of view. It means:
        ///    same barnest bond number as well as same bar id and nesting id, and same quantity per bar
        /// </summary>
        /// <param name="other">Object to check whether it is a same object</param>
        /// <returns>true if it is a same one</returns>
        internal bool IsSameDetailSAPWise(ExoBarData other)
        {
            // Details match only when bond, bar and nesting id are equal and the quantity per bar
            // is equal.
            if (this.NesBon == other.NesBon)
            {
                if (this.BarId == other.BarId)
                {
                    if (this.NedId == other.NedId)
                    {
                        // This is integer division, so Qty 7 with BarQty 2 gives 3, the same as
                        // Qty 6. A BarQty of 0 on either side throws DivideByZeroException.
                        return (Qty / BarQty) == (other.Qty / other.BarQty);
                    }
                }
            }
            return false;
        }
    }
}
