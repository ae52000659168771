using System;
using System.Collections.Generic;
using System.Linq;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Feedback.FeedbackEquivDrawing;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Processes.Plm.Feedback.SharedConsolidators
{
    class DrawingConsolidator
    {
        private static Drawing_Table mDWGs;
        private static Drawing_Row mDWG;
        private static FeedbackEquivDrawing_Table mFFRs;
        private static FeedbackEquivDrawing_Row mFFR;
        private static bool _RefreshAll;

        internal static int DrawingConsolidate(string pFFR_DWG, int pCPY_ID, int pCOM_ID, out int pDWG_ID, out byte pFFR_DWG_MM)
        {
            bool jSave = false;
            // prima cosa da fare è recuperare le liste
            if (mDWGs == null || _RefreshAll)
                mDWGs = NormeLin.Plm.Drawing.Drawing_Factory.GetOnlyNameIdAndCom();
            if (mFFRs == null || _RefreshAll)
                mFFRs = FeedbackEquivDrawing_Factory.GetAll();
            // a questo punto dell'esecuzione le liste devono esistere di certo
            _RefreshAll = false;
            // prima cosa da fare è verificare se il mdae esista già
            mDWG = mDWGs.FindName(pCOM_ID, pFFR_DWG);
            if (mDWG != null)
            {
                // bene il modello esiste già
                pDWG_ID = mDWG.DWG_ID.ToInt32();
                mDWG = null;
                pFFR_DWG_MM = 0;
                return 1;
            }
            // se non esiste allora verifico se non sia stato appena inserito
            var mFFRs_Detect = mFFRs.Where(line => line.COM_ID.ToInt32() == pCOM_ID &&
                line.FED_NAM.ToString() == pFFR_DWG && line.FED_STA.ToByte() == 0 && ((DateTime?)line.FED_DATV ?? DateTime.MaxValue) >= DateTime.Now);
            // Only a single pending equivalence counts as confirmed; with none or several matches
            // the name falls through to the suggestion step. A null validity date is treated as
            // never expiring.
            if (mFFRs_Detect.Count() == 1)
            {
                mFFR = mFFRs_Detect.First();
                // ok appena è stato inserito. Posso solo estrapolare l'id
                pDWG_ID = mFFR.DWG_ID.ToInt32();
                pFFR_DWG_MM = 0;
                mFFR = null;
                return 1;
            }
            // bien il modello non esiste ancora
            // ora devo inserirlo
            // prima di inserierlo devo verificare che l'utente a cui obe è stato segnalato
            // possa inserire il modello
            var mDWG_Detect = mDWGs.Where(line => 
                // length di modello
                line.DWG_NAM.ToString().StartsWith(pFFR_DWG)
                // il modello deve appartenere alla commessa dell'utente
                && line.COM_ID.ToInt32() == pCOM_ID
                // se l'utente riconosce il modello non è stato insrito un ulteriore collegamento
                && !mFFRs.Any(l => l.COM_ID.ToInt32() == pCOM_ID && l.FED_NAM.ToString() == pFFR_DWG
                && l.DWG_ID.ToInt32() == line.DWG_ID.ToInt32())
                );
            if(mDWG_Detect.Count() > 0)
            {
                var mFFRs_Sel = mFFRs.Where(l => l.COM_ID.ToInt32() == pCOM_ID && l.FED_NAM.ToString() == pFFR_DWG);
                // New suggestions continue numbering after the highest existing state for this
                // name, starting from 0 when none exist. Each added row takes the next value, so
                // three candidates after a maximum of 2 get 2, 3 and 4.
                byte mSTA = mFFRs_Sel.Select(l => ((byte?)l.FED_STA).GetValueOrDefault()).DefaultIfEmpty((byte)0).Max();
                foreach (var line in mDWG_Detect)
                {
                    mFFR = new FeedbackEquivDrawing_Row(mFFRs.GetTable());
                    mFFR.COM_ID = pCOM_ID;
                    mFFR.DWG_ID = line.DWG_ID.ToInt32();
                    mFFR.FED_NAM = pFFR_DWG;
                    mFFR.FED_STA = mSTA;
                    mFFR.FED_DATV = DBNull.Value;
                    mFFR.DATC = DateTime.Now;
                    mFFR.DATM = DateTime.Now;
                    mFFRs.NewRow(mFFR);
                    mSTA++;
                    jSave = true;
                }
            }
            try
            {
                if (jSave)
                {
                    mFFRs.FactorySave();
                    mFFRs.AcceptChanges();
                }
            }catch{
                mFFRs = null;
                mFFRs = FeedbackEquivDrawing_Factory.GetAll();
            }
            
            // Reaching here always means the name is unresolved, whether or not suggestions were
            // saved.
            pDWG_ID = -1;
            pFFR_DWG_MM = 1;
            return 0;
        }
    }
}
