/*
 * Row predicates for the partial ReportFilterControl class. Each one reads one column of a
 * DataRow, converts it with ToInt32 and returns true when that integer is in mq, mp or mr.
 */
using System;
using System.Data;

using ValvoNia.UI;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Edition
{
    /// <summary>
    /// Contrôle permettant de sélectionner les filtre à appliquer à la recherche d'un rapport
    /// </summary>
    public partial class ReportFilterControl : SpUserControl
    {
        private bool RetourTrueDSE(DataRow e)
        {
            return this.mq.Contains(e[this.DSE_RTY_ID].ToInt32());
        }

        private bool RetourTrueFICHIER(DataRow e)
        {
            return this.mq.Contains(e[this.FICHIER_RTY_ID].ToInt32());
        }

        private bool RetourTrueSE4(DataRow e)
        {
            return this.mp.Contains(e[this.DFT_ID].ToInt32());
        }

        private bool RetourTrueRLI(DataRow e)
        {
            return this.mp.Contains(e[this.RLI_RTY_ID].ToInt32());
        }
        private bool RetourTrueType2(DataRow e)
        {
            // Only this predicate tests mr; the other six test mq or mp.
            return this.mr.Contains(e[this.DFT_ID_TYPE2].ToInt32());
        }
        private bool RetourTrueType1(DataRow e)
        {
            return this.mp.Contains(e[this.DFT_ID_TYPE1].ToInt32());
        }
        private bool RetourTrueDFT2(DataRow e)
        {
            return this.mp.Contains(e[this.DFT_ID2].ToInt32());
        }
    }
}
