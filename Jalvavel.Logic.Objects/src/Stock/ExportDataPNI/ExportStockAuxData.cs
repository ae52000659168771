/*
 * Holds eight integer ids, each paired with a description string, for use in stock export data.
 * The default constructor calls Reset, so every id starts at -1 and every description starts
 * empty. The copy constructor instead reads all sixteen values from another IExportStockAuxData.
 * Warehouse and Storage are read-only views of StrDesc and LocDesc, and GetComDescOrCntDesc
 * chooses between two of the descriptions.
 */
namespace Jalvavel.Logic.Objects.Stock.ExportDataPNI
{
    public class ExportStockAuxData : IExportStockAuxData, ILogicObject
    {
        #region Fields

        /// <summary>
        /// Each Id field has a Desc field with the same prefix. The class never checks that a pair
        /// belongs together, and every setter accepts any value, including null descriptions.
        /// </summary>
        private int cntId;
        private int comId;
        private int supId;
        private int empId;
        private int locId;
        private int strId;
        private int untId;
        private int ctyId;
        private string cntDesc;
        private string comDesc;
        private string supDesc;
        private string empDesc;
        private string locDesc;
        private string strDesc;
        private string untDesc;
        private string ctyDesc;

        #endregion

        #region Properties

        public int CntId
        {
            get { return cntId; }
            set { cntId = value; }
        }

        public int ComId
        {
            get { return comId; }
            set { comId = value; }
        }

        public int SupId
        {
            get { return supId; }
            set { supId = value; }
        }

        public int EmpId
        {
            get { return empId; }
            set { empId = value; }
        }

        public int LocId
        {
            get { return locId; }
            set { locId = value; }
        }

        public int StrId
        {
            get { return strId; }
            set { strId = value; }
        }

        public int UntId
        {
            get { return untId; }
            set { untId = value; }
        }

        public int CtyId
        {
            get { return ctyId; }
            set { ctyId = value; }
        }

        public string CntDesc
        {
            get { return cntDesc; }
            set { cntDesc = value; }
        }

        public string ComDesc
        {
            get { return comDesc; }
            set { comDesc = value; }
        }

        public string SupDesc
        {
            get { return supDesc; }
            set { supDesc = value; }
        }

        public string EmpDesc
        {
            get { return empDesc; }
            set { empDesc = value; }
        }

        public string LocDesc
        {
            get { return locDesc; }
            set { locDesc = value; }
        }

        public string StrDesc
        {
            get { return strDesc; }
            set { strDesc = value; }
        }

        public string UntDesc
        {
            get { return untDesc; }
            set { untDesc = value; }
        }

        public string CtyDesc
        {
            get { return ctyDesc; }
            set { ctyDesc = value; }
        }

        /// <summary>
        /// Read-only alias with no backing field of its own: every read returns the current
        /// StrDesc, so setting StrDesc is the only way to change it.
        /// </summary>
        public string Warehouse
        {
            get { return StrDesc; }
        }

        /// <summary>
        /// Read-only alias of LocDesc, in the same way that Warehouse mirrors StrDesc.
        /// </summary>
        public string Storage
        {
            get { return LocDesc; }
        }

        #endregion

        #region Constructor

        public ExportStockAuxData()
        {
            Reset();
        }

        /// <summary>
        /// Copies all eight ids and eight descriptions from dataInp without calling Reset first, so
        /// the new object mirrors the source exactly, null descriptions included. A null dataInp
        /// throws NullReferenceException at the first property read.
        /// </summary>
        public ExportStockAuxData(IExportStockAuxData dataInp)
        {
            CntId = dataInp.CntId;
            ComId = dataInp.ComId;
            SupId = dataInp.SupId;
            EmpId = dataInp.EmpId;
            LocId = dataInp.LocId;
            StrId = dataInp.StrId;
            UntId = dataInp.UntId;
            CtyId = dataInp.CtyId;

            CntDesc = dataInp.CntDesc;
            ComDesc = dataInp.ComDesc;
            SupDesc = dataInp.SupDesc;
            EmpDesc = dataInp.EmpDesc;
            LocDesc = dataInp.LocDesc;
            StrDesc = dataInp.StrDesc;
            UntDesc = dataInp.UntDesc;
            CtyDesc = dataInp.CtyDesc;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Restores the state the default constructor produces. Afterwards Warehouse, Storage and
        /// GetComDescOrCntDesc all return empty strings.
        /// </summary>
        public void Reset()
        {
            CntId = -1;
            ComId = -1;
            SupId = -1;
            EmpId = -1;
            LocId = -1;
            StrId = -1;
            UntId = -1;
            CtyId = -1;

            CntDesc = "";
            ComDesc = "";
            SupDesc = "";
            EmpDesc = "";
            LocDesc = "";
            StrDesc = "";
            UntDesc = "";
            CtyDesc = "";
        }

        /// <summary>
        /// Falls back to CntDesc when ComDesc is null or empty. With ComDesc empty and CntDesc "A"
        /// it returns "A"; with ComDesc "B" it returns "B" whatever CntDesc holds. If both are
        /// empty or null, CntDesc is returned as is, so the result can be null.
        /// </summary>
        public string GetComDescOrCntDesc()
        {
            return (string.IsNullOrEmpty(ComDesc) ? CntDesc : ComDesc);
        }

        #endregion
    }
}
