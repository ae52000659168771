/*
 * Holds Processing_Fabdet rows under a three-part key, saves them through
 * Processing_Fabdet_Factory, and finds one row by pcsId, pcfOrd and lmfId.
 */
using ValvoNia.Base;
using System.Data;
using System.Web;

namespace NormeLin.Plm.Production
	{
    public class Processing_Fabdet_Table : Table<Processing_Fabdet_Row>
    {
        public bool FastSvg { get; set; }

        public Processing_Fabdet_Table(SP_DataTable dt) : base(dt) { }

        protected override void SetDescription()
        {
            nomTable = CST.G_solrozo2866;
            sChampId = "";
            CreateStandardColumn();
            CreateColumn(CST.G_solrozo2839);
            CreateKey(CST.G_solrozo2840, CST.G_solrozo2509, CST.G_solrozo2855);
        }

        protected override void GoFactorySave()
        {
            Processing_Fabdet_Factory.Save(this);
        }
        public Processing_Fabdet_Row FindById(int pcsId, int pcfOrd, int lmfId)
        {
            Processing_Fabdet_Row result;
            // Uses the primary-key lookup when IsPrimaryKey confirms the key. Otherwise it filters
            // the rows and returns the first match, or null when nothing matches.
            if (IsPrimaryKey(CST.G_solrozo2849, CST.G_solrozo2844, CST.G_solrozo2878))
            {
                result = FindPrimaryKey(pcsId, pcfOrd, lmfId);
            }
            else
            {
                DataRow[] sels = SelectDataRows(string.Format(CST.G_solrozo2896, pcsId, lmfId, pcfOrd));
                result = (sels.Length) > 0 ? sels[0].ToSpRow<Processing_Fabdet_Row>() : null;
            }
            return result;
        }
    }
    }
