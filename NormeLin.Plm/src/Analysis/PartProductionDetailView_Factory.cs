/*
 * Builds a query text by appending fragments in a fixed order, choosing which ones from the
 * filter's Level and IsMultiple, the global Param.bPhase flag and the subcontract and shipment
 * switches. It then creates a command and binds parameters under the same level and multiple-id
 * tests used for the text. The command fills an SP_DataTable that is wrapped in a
 * PartProductionDetailView_Table. The order of the appends is the order of the final text, so
 * moving one changes the query.
 */
using System;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data.Common;

using NormeLin;
using NormeLin.Plm.Enums;
using ValvoNia.Base;

namespace NormeLin.Plm.Analysis
{
    public static class PartProductionDetailView_Factory
    {
        /// <summary>
        /// The parameter bindings below repeat the tests of the text branches (IsMultiple or
        /// Fabjob, Phase, Job); when editing one side, keep the matching test on the other in step.
        /// </summary>
        public static PartProductionDetailView_Table GetDetailPartAnalysisMonitor(int cpyId,int dwgId, int assId, int pceId, int fbdTypId,
            AnalysisFilterObject analysisFilterObject, bool subcontract, bool shipment)
        {
            // Stays null until GetSPTableEtDataAdapter fills it by reference.
            SP_DataTable eTable = null;           

            string strCom = lm.iwe(1979001) + Environment.NewLine;
            // IsMultiple or a Fabjob level adds this fragment, and the identical test later binds
            // MultipleIds as an int list.
            if (analysisFilterObject.IsMultiple() || analysisFilterObject.Level == ProjectAnalysisFilter.Fabjob)
            {
                strCom += lm.iwe(1981301) + Environment.NewLine;
            }
            // Job and Phase levels each add these two fragments here, then one more that is
            // specific to the level after the common fragment.
            if (analysisFilterObject.Level == ProjectAnalysisFilter.Job || analysisFilterObject.Level == ProjectAnalysisFilter.Phase)
            {
                strCom += lm.iwe(1981223) + Environment.NewLine;
                strCom += lm.iwe(1981206) + Environment.NewLine;
            }

            strCom += lm.iwe(1981135) + Environment.NewLine;


            // Phase and Job are exclusive branches, so at most one of these fragments is appended;
            // any other level adds neither.
            if (analysisFilterObject.Level == ProjectAnalysisFilter.Phase)
            {
                strCom += lm.iwe(1981077) + Environment.NewLine;
            }
            else if (analysisFilterObject.Level == ProjectAnalysisFilter.Job)
            {
                strCom += lm.iwe(1981055) + Environment.NewLine;
            }


            // Part
            strCom += Environment.NewLine;

            // bFilterWorkshop is the negation of Param.bPhase, so with bPhase true the first
            // branch runs and with bPhase false the second one does.
            bool bFilterWorkshop = !ValvoNia.Base.Param.bPhase;
            if (!bFilterWorkshop) 
                strCom += lm.iwe(1981017);
            else
                strCom += lm.iwe(2015589);

            // Neither workshop fragment carries its own newline, so this line ends it.
            strCom += Environment.NewLine;

            strCom += lm.iwe(2016223) + Environment.NewLine;
            
            // PartProduction
            strCom += Environment.NewLine;

            if (subcontract)
            {
                strCom += lm.iwe(2015985) + Environment.NewLine;                
            }

            strCom += lm.iwe(2016419) + Environment.NewLine;            
            if (ValvoNia.Base.Param.bPhase)
            {
                // This same fragment is appended a second time inside the subcontract query
                // section when bPhase is set.
                strCom += lm.iwe(2017018) + Environment.NewLine;                
            }

            if (subcontract)
            {
                // No newline is added here; it comes only with the shipment fragment, which
                // therefore continues this line.
                strCom += lm.iwe(2019757);
                if (shipment)
                    strCom += lm.iwe(2019716) + Environment.NewLine;
            }


            // Query
            strCom += lm.iwe(2019593) + Environment.NewLine;            
            // With subcontract set, shipment adds one fragment before the middle fragment and six
            // after it, and the closing fragment is appended in every subcontract case.
            if (subcontract)
            {
                strCom += lm.iwe(2020060) + Environment.NewLine;
                if (ValvoNia.Base.Param.bPhase)
                    strCom += lm.iwe(2017018) + Environment.NewLine;
                

                strCom += lm.iwe(2020542) + Environment.NewLine;


                if (shipment)
                {
                    strCom += lm.iwe(2020507) + Environment.NewLine;
                }
                strCom += lm.iwe(2021285) + Environment.NewLine;

                if (shipment)
                {
                    strCom += lm.iwe(2021669) + Environment.NewLine;
                    strCom += lm.iwe(2021471) + Environment.NewLine;
                    strCom += lm.iwe(2021603) + Environment.NewLine;
                    strCom += lm.iwe(2021406) + Environment.NewLine;
                    strCom += lm.iwe(2022266) + Environment.NewLine;
                    strCom += lm.iwe(2023887) + Environment.NewLine;                
                }
                strCom += lm.iwe(2023799) + Environment.NewLine;
            }


            DbCommand cmd = ConnexionManager.PlmMain.GetCommand(strCom);
            if (analysisFilterObject.IsMultiple() || analysisFilterObject.Level == ProjectAnalysisFilter.Fabjob)
            {
                ConnexionManager.PlmMain.AddIntListParameter(cmd, lm.iwe(2023769), analysisFilterObject.MultipleIds);
            }


            // The drawing, assembly and piece ids are bound on every call, whatever the filter
            // level.
            ConnexionManager.PlmMain.AddIntParameter(cmd, lm.iwe(2023719), dwgId);
            ConnexionManager.PlmMain.AddIntParameter(cmd, lm.iwe(2024902), assId);
            ConnexionManager.PlmMain.AddIntParameter(cmd, lm.iwe(2023968), pceId);

            // Phase binds FasId and Job binds JobId, mirroring the level branches in the text;
            // Fabjob and any other level bind neither.
            if (analysisFilterObject.Level == ProjectAnalysisFilter.Phase)
            {
                ConnexionManager.PlmMain.AddIntParameter(cmd, lm.iwe(2024926), analysisFilterObject.FasId);
            }

            if (analysisFilterObject.Level == ProjectAnalysisFilter.Job)
            {
                ConnexionManager.PlmMain.AddIntParameter(cmd, lm.iwe(2024918), analysisFilterObject.JobId);
            }

            // fbdTypId is bound on every call, after all other parameters.
            ConnexionManager.PlmMain.AddIntParameter(cmd, lm.iwe(2024813), fbdTypId);
            
            // The adapter this call returns is not kept, unlike the GadgetValues factories that
            // store theirs for Save, which fits rows that report every property as read-only.
            ConnexionManager.PlmMain.GetSPTableEtDataAdapter(cmd, ref eTable, false, false);
            
            // eTable was filled by reference in the call above.
            return new PartProductionDetailView_Table(eTable);
        }
    }
}
