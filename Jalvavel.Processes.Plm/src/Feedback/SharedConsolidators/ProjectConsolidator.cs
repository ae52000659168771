/*
 * Looks up the project ID for a feedback project name within a company, or records candidate
 * matches when there is no clear one. The project list and the name-to-project suggestions are
 * cached in static fields across calls. An exact project name match wins first, then a single
 * pending suggestion that has not expired. Failing both, each project whose name starts with the
 * given text and is not yet suggested gets a new suggestion row, and all new rows are saved
 * together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Project;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.FeedbackEquivProject;

namespace Jalvavel.Processes.Plm.Feedback.SharedConsolidators
{
    class ProjectConsolidator
    {
        /// <summary>
        /// The cached tables are shared by every call and are loaded only when null or when
        /// _needReload is set.
        /// </summary>
        private static Project_Table _projectEquiv;
        private static Project_Row _proFnd;
        private static FeedbackEquivProject_Table _suggTab;
        private static FeedbackEquivProject_Row _suggLine;
        private static bool _needReload;

        /// <summary>
        /// Returns 1 with pCOM_ID set and pFFR_COM_MM 0 on a match; otherwise returns 0 with
        /// pCOM_ID -1 and pFFR_COM_MM 1.
        /// </summary>
        static internal int ProjectConsolidate(string pFFR_COM, int pCPY_ID, out int pCOM_ID, out byte pFFR_COM_MM)
        {
            bool changed = false;

            // -- ici s'il manque les fichiers a filtré --
            if (_projectEquiv == null || _needReload)
            {
                _projectEquiv = Project_Factory.GetOnlyNameIdAndCpyId();
            }

            if (_suggTab == null || _needReload)
            {
                _suggTab = FeedbackEquivProject_Factory.GetAll();

            }
            //le feedback est reinit
            _needReload = false;
            _proFnd = _projectEquiv.FindNameForCompany(pFFR_COM, pCPY_ID);//chargement 
            if (_proFnd != null)
            {
                pCOM_ID = _proFnd.COM_ID.ToInt32(0);
                _proFnd = null;                                       //reinit
                pFFR_COM_MM = 0;
                return 1;
            }
            //il se peut qi il soit déjà dans le suggtab
            var lines = _suggTab.Where(l => l.CPY_ID.ToInt32(0) == pCPY_ID && l.FEC_NAM.ToString() == pFFR_COM && l.FEC_STA.ToByte(0) == 0 && ((DateTime?)l.FEC_DATV ?? DateTime.MaxValue) >= DateTime.Now);

            // Only a lone candidate counts: status 0, same company and name, and a validity date
            // that is empty (read as DateTime.MaxValue) or not yet past. Zero or several
            // candidates fall through to the suggestion step.
            if (lines.Count() == 1)
            {
                _suggLine = lines.First();
                pCOM_ID = _suggLine.COM_ID.ToInt32(0);
                pFFR_COM_MM = 0;
                _proFnd = null;                                       //reinit

                return 1;
            }

            // -- s'il est pas assez le meme --
            var group = _projectEquiv.Where(proline => proline.COM_NAM.ToString().StartsWith(pFFR_COM) && proline.CPY_ID.ToInt32(0) == pCPY_ID && !_suggTab.Any(suggLine => suggLine.CPY_ID.ToInt32(0) == pCPY_ID && suggLine.FEC_NAM.ToString() == pFFR_COM && suggLine.COM_ID.ToInt32(0) == proline.COM_ID.ToInt32(0)));
            // This is a prefix match: the name "ABC" picks that company's projects "ABC" and
            // "ABC-2", minus those already suggested for this name.
            if (group.Count() > 0)
            {
                var cpyGrp = _suggTab.Where(l => l.CPY_ID.ToInt32(0) == pCPY_ID && l.FEC_NAM.ToString() == pFFR_COM);
                // Numbering starts at the highest status already used for this name and company,
                // or 0 if there is none: with statuses 0 and 2, the new rows get 2, 3 and so on.
                byte nxtSta = cpyGrp.Select(l => ((byte?)l.FEC_STA).GetValueOrDefault()).DefaultIfEmpty().Max();
                foreach (Project_Row proline in group)
                {
                    _suggLine = new FeedbackEquivProject_Row(_suggTab.GetTable())
                    {
                        FEC_NAM = pFFR_COM,
                        COM_ID = proline.COM_ID.ToInt32(0),
                        FEC_STA = nxtSta,
                        FEC_DATV = DBNull.Value,
                        CPY_ID = pCPY_ID,
                        DATC = DateTime.Now,
                        DATM = DateTime.Now
                    };
                    // nxtSta is a byte, so past 255 it wraps to 0 in the default unchecked
                    // context.
                    nxtSta++;
                    _suggTab.NewRow(_suggLine);


                    changed = true;
                }
            }
            try
            {
                if (changed)
                {
                    _suggTab.FactorySave();
                    _suggTab.AcceptChanges();
                }
            }
            catch
            {
                // After a failed save the cache is reloaded from storage, so rows added in memory
                // during this call are dropped.
                _suggTab = null;
                _suggTab = FeedbackEquivProject_Factory.GetAll();// probleme avec le factorysave, le contienne ne correpsod pas
            }
            // Reached both after adding suggestions and when nothing matched or several pending
            // suggestions exist.
            pCOM_ID = -1;
            pFFR_COM_MM = 1;
            return 0;
        }
    }
}
