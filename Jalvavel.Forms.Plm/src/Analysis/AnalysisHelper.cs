/*
 * Static helpers for the analysis screens. Two extension methods read a calendar model and return
 * the appointments whose tag is a ProjectAppointment, sorted by that tag's start time.
 * GetFeedbackDetails loads the feedback rows for a feedback id, gives a single bundled row a
 * nesting label, and shows the rows in a modal details form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using NormeLin.Plm;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Plm.Analysis;
using DevComponents.Schedule.Model;
using NormeLin.Base;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.Feedback;
using Jalvavel.Forms.Plm.Feedback;
using ElnoRa;
using ValvoNia.Base;
using NormeLin.Plm.Enums;
using NormeLin.Plm.Plan;
using Jalvavel.Forms.Plm.WorkloadScheduling;

namespace Jalvavel.Forms.Plm.Analysis
{
    public static class AnalysisHelper
    {
        #region Variables

        #endregion

        #region Methodes

        internal static Boolean IsOnDevMachine()
        {
            return Variables.RootParameters.IsOnDev;
        }

        public static List<Appointment> GetOrderedAppointments(this CalendarModel calendarModel)
        {
            // Appointments whose Tag is null or of another type are dropped. The items returned
            // are the calendar appointments, sorted by the start time stored in their tag.
            return calendarModel
                .Appointments
                .Where(appt => appt.Tag != null & appt.Tag is ProjectAppointment)
                .OrderBy(appt => ((ProjectAppointment)appt.Tag).StartTime)
                .ToList();
        }

        /// <summary>
        /// Gets all project appointments, but not all appointments
        /// </summary>
        public static List<ProjectAppointment> GetOrderedProjectAppointments(this CalendarModel calendarModel)
        {
            // Uses the same filter and order as GetOrderedAppointments, but returns the tags
            // themselves, so callers get ProjectAppointment objects.
            return calendarModel
                .Appointments
                .Where(appt => appt.Tag != null & appt.Tag is ProjectAppointment)
                .Select(appt => (ProjectAppointment)appt.Tag)
                .OrderBy(projAppt => projAppt.StartTime)
                .ToList();
        }


        public static void GetFeedbackDetails(int ffcId)
        {
            try
            {
                // Rows are fetched with no start or end date and without waiting rows, using the
                // Feedback analysis filter.
                var table = NormeLin.Plm.Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Factory.GetBarsFeedback(ffcId, startDate: null, endDate: null, includeWaiting: false, barAnalysisFilter: BarAnalysisFilter.Feedback);
                // When the result is null or empty, no form is opened and the method returns
                // silently.
                if (table != null && table.Count > 0)
                {
                    // The nesting label is set only for a lone row that has a bundle id, and only
                    // when that bundle lookup yields exactly one entry.
                    if (table.Count == 1 && !table[0].BDL_ID.IsNullOrDbNull())
                    {
                        var bundle = Bundle_Factory.GetById(table[0].BDL_ID.ToInt32(0));
                        if (bundle != null && bundle.Count == 1)
                        {
                            var bon = table[0].FFC_BON.ToStringValue();
                            if (!String.IsNullOrWhiteSpace(bon))
                                bon += " - ";

                            // For example, bon "B7" with BDL_ORD 3 gives "<Nesting>: B7 - 3",
                            // while a blank bon gives "<Nesting>: 3", where <Nesting> is the
                            // translated word.
                            table[0].FFC_NEST = String.Format("{0}: {1}{2}", Traduction.TradWord("Nesting"), bon, bundle[0].BDL_ORD);
                        }
                    }

                    // The form is shown modally, and the using block disposes it once the dialog
                    // closes.
                    using (var mgr = new FormWorkstationFbkDetailsManager(new BindingSource() { DataSource = table }))
                    {
                        mgr.Load();
                        mgr.ShowDialog();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the fetch, the lookup or the form is shown to the user and not
                // rethrown.
                ElnoRa.MessageBox.Show(ex);
            }
        }

        #endregion
    }
}
