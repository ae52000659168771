/*
 * Runs contour analysis on a part row as one step of the part action framework. The analysis
 * settings object arrives as the action parameter and is handed to the row's AnalyzeContours call,
 * whose success flag becomes the step's result.
 */
using System;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using NormeLin.Plm.Part;
using Core = ValvoNia;

namespace Jalvavel.Processes.Plm.PartAction.Actions
{
    public class ContourAnalysisAction : PartActionBase
    {
        #region Public Overriden Propeties

        public override string Name { get { return "ContourAnalysis"; } }

        #endregion Public Overriden Propeties

        #region Constructors

        public ContourAnalysisAction( IPartActionContext partActionForm, Core.Cad.Cam3D.ContourAnalysisAction action )
            : base( partActionForm, action )
        {
        }

        #endregion Constructors

        #region Private Overriden Methods

        protected override bool ActionPartRow( Part_Row partRow,
            string checkedElementName,
            object param, bool multiPart )
        {
            OnProcessStarting( param );
            bool result = false;
            // A null param skips the analysis and returns false. A param of any other type throws
            // at the cast.
            if ( param != null )
            {
                // Cancel is checked before the analysis, so a cancel request stops the run by
                // exception rather than by a false result.
                if ( Cancel )
                {
                    throw new System.OperationCanceledException();
                }
                var action = (Core.Cad.Cam3D.ContourAnalysisAction)param;
                OnInvokeMethod( delegate ()
                    {
                        // The delegate captures the local, so AnalyzeContours' return value
                        // becomes this method's result.
                        result = partRow.AnalyzeContours( action );
                    } );
            }
            return result;
        }

        protected override string GetDescription()
        {
            return @"Analyzes the left and right contour to populate the part's analysis property.";
        }

        #endregion Private Overriden Methods
    }
}
