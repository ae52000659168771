/*
 * Builds the status text for the employee feedback form from the selected tab, and releases the
 * schedule calendar view when the manager is disposed. RefreshStateString reads the tab strip and
 * binding sources of Form and passes the result to SetStateString.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ElnoRa;
using NormeLin;
using NormeLin.Base;
using Jalvavel.Forms;
using Jalvavel.Forms.Data;
using NormeLin.Plm;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Base;
using ElnoRa.Data.Alridex.Plan;
using ElnoRa.Data;
using NormeLin.Plm.Plan;
using ElnoRa.Data.Alridex;
using NormeLin.Plm.EmployeeActivity;
using System.Drawing.Drawing2D;
using ValvoNia;
using DevComponents.Schedule;
using DevComponents.Schedule.Model;
using DevComponents.DotNetBar;
using ValvoNia.Base.Enums;

namespace Jalvavel.Forms.Plm.Analysis.Employee
{
    public sealed partial class FormEmployeesFeedbackManager : FormStandardManager<FormEmployeesFeedback>
    {
        /// <summary>
        /// The information tab takes its text from employeeInformationControl1. Every other tab
        /// shows the row count of a binding source followed by a translated label.
        /// </summary>
        private void RefreshStateString()
        {
            string text = default;
            string stateString = null;
            if (base.Form.spTabStrip1.SelectedTab == base.Form.btnLevelInformations)
            {
                stateString = base.Form.employeeInformationControl1.GetStateString();
            }
            else
            {
                // bsEmployee and its label stay in use when the selected tab is neither the bars
                // tab nor the parts tab.
                BindingSource employee = base.Form.bsEmployee;
                text = Traduction.TradWord("");
                if (base.Form.spTabStrip1.SelectedTab == base.Form.btnLevelBars)
                {
                    employee = base.Form.bsBarFeedbackFbkCsl;
                    text = Traduction.TradWord("");
                }
                else if (base.Form.spTabStrip1.SelectedTab == base.Form.btnLevelParts)
                {
                    employee = base.Form.bsPartFeedbackFbkCsl;
                    text = Traduction.TradWord("");
                }
                // With 12 rows in the chosen source, this gives "12 " followed by the label.
                stateString = string.Format("{0} {1}", employee.Count, text);
            }
            SetStateString(stateString);
        }
        
        /// <summary>
        /// Dispose form
        /// </summary>
        /// <returns></returns>
        public override bool Dispose()
        {
            // The calendar view is released before base.Dispose runs.
            Helpers.DisposeCalendarView(Form.cvSchedule);
            return base.Dispose();
        }
    }
}
