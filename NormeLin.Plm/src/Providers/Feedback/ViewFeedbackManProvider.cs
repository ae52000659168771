/*
 * Builds the feedback view rows for one workstation. It loads the workstation row and rejects any
 * workstation whose parameters are not handling-and-load in single load mode. It then reads six
 * parameters for the workstation's company and turns them into flags and enum values. Those
 * values, the current employee id and a set of fixed literals go to View_Feedback_Man_Factory, and
 * ViewFeedbackManMapper converts the rows that come back.
 */
using System.Collections.Generic;
using NormeLin.Base.Providers;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using NormeLin.Plm.Providers.Mappers.Feedback;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Feedback.Interfaces;
using Jalvavel.Logic.Objects.Providers.Feedback;
using System;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Param;

namespace NormeLin.Plm.Providers.Feedback
{
    public class ViewFeedbackManProvider : ProviderBase, IViewFeedbackManProvider
    {


        public ViewFeedbackManProvider(IDbParams dbParams) : base(dbParams)
        {
        }

        public List<IViewFeedbackMan> GetByWorkstation(int workstationId)
        {
            // Each flag starts false and stays false when its parameter row is missing or
            // ToBoolean falls back to its false default.
            bool virtualMagEnabled = false,
                rewindEnabled = false,
                unloadEnabled = false,
                simulation = false;

            // The employee id comes from the provider's db parameters rather than from the caller.
            int empId = dbParams.EmpId;

            Ws_Row workstaionRow = Ws_Factory.GetById(workstationId, Connection).GetFirst();
            // An unknown workstation id throws InvalidOperationException with no message, and so
            // does the mode check below.
            if (workstaionRow == null)
            {
                throw new InvalidOperationException();
            }
            WsParamGetter wsParamGet = new WsParamGetter(WSPARAM_Factory.GetByWsIds(new HashSet<int>() { workstationId }, Connection));
            // Both conditions must hold; for example, handling mode DoHandlingAndLoad with any
            // load mode other than Single still throws.
            if (wsParamGet.GetHandlingValue(workstationId) != (int) HandlingMode.DoHandlingAndLoad || wsParamGet.GetHandlingLoadValue(workstationId) != (int) LoadMode.Single)
            {
                throw new InvalidOperationException();
            }
            // Parameters are fetched for the workstation's company only, and each name goes
            // through lm.Comp both here and in the loop below, so the comparisons use the same
            // form of each name.
            Param_Table cmpPrmsTab = Param_Factory.GetParams(new List<int>() {workstaionRow.CPY_ID.ToInt32() }, new List<string>() { lm.Comp("FB_VIRTUAL_MAG_ENABLED"), lm.Comp("FB_REWIND_ENABLED"), lm.Comp("FB_UNLOAD_ENABLED"),  lm.Comp("DEVICE"), lm.Comp("INF_TYPE_CALCULATE_COST_PROD"), lm.Comp("PAR_VIEW_FEEDBACK_PROD_DGR") }, Connection);
            // Both enums keep their default value when their parameter is absent.
            PreparationDegree viewFeedbackPrepDegree = default(PreparationDegree);
            ProdPriorityMode prodPriorityType = default(ProdPriorityMode);
            // Each name is trimmed before it is compared, and the checks are independent ifs, so
            // if two rows share a name the later row wins.
            foreach (Param_Row param in cmpPrmsTab)
            {
                if (param.PRM_NAM.ToTrim() == lm.Comp("FB_VIRTUAL_MAG_ENABLED"))
                    virtualMagEnabled = param.PRM_N.ToBoolean(false);
                if (param.PRM_NAM.ToTrim() == lm.Comp("FB_REWIND_ENABLED"))
                    rewindEnabled = param.PRM_N.ToBoolean(false);
                if (param.PRM_NAM.ToTrim() == lm.Comp("FB_UNLOAD_ENABLED"))
                    unloadEnabled = param.PRM_N.ToBoolean(false);
                if (param.PRM_NAM.ToTrim() == lm.Comp("PAR_VIEW_FEEDBACK_PROD_DGR"))
                    viewFeedbackPrepDegree = param.PRM_N.ToEnumType<PreparationDegree>();
                if (param.PRM_NAM.ToTrim() == lm.Comp("INF_TYPE_CALCULATE_COST_PROD"))
                    prodPriorityType = param.PRM_N.ToEnumType<ProdPriorityMode>();
                // The DEVICE parameter sets the simulation flag that is passed to the factory.
                if (param.PRM_NAM.ToTrim() == lm.Comp("DEVICE"))
                    simulation = param.PRM_N.ToBoolean(false);
            }
            // The company id is read from the workstation row again so that the query stays scoped
            // to the same company the parameters came from.
            return ViewFeedbackManMapper.ToPoco(
                View_Feedback_Man_Factory.GetForFormFeedbackWAPC(workstaionRow.CPY_ID.ToInt32(), 
                workstationId, empId, true, -1, true, false,false, false,
                    virtualMagEnabled,rewindEnabled,unloadEnabled,viewFeedbackPrepDegree, prodPriorityType, true, 
                    false, simulation, false, Connection));
        }
    }
}
