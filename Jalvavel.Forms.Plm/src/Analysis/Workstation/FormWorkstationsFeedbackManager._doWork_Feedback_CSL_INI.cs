/*
 * Four pairs of background worker handlers build chart data off the UI thread. One sums every
 * DetailedTimes property over workstation time feedbacks, one returns EnterpriseStationDates, and
 * two count START_ARTICLE feedbacks per calendar day. Each Completed handler first blocks on an
 * empty Invoke onto the form's thread, then calls Set on its chart's handle (charts 3 to 6) and
 * shows any worker error. When a source list is null, no result is set.
 */
using ElnoRa;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Feedback;
using Jalvavel.Forms.Data;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using MessageBox = ElnoRa.MessageBox;

namespace Jalvavel.Forms.Plm.Analysis.Workstation
{
    public sealed partial class FormWorkstationsFeedbackManager : FormStandardManager<FormWorkstationsFeedback>
    {
        private void _doWork_Feedback_CSL_INI(object sender, DoWorkEventArgs e)
        {
            if (workstationTimeFeedbacks != null)
            {
                var total = new DetailedTimes();

                // Each public DetailedTimes property is read from every matching feedback by
                // reflection, so the feedback items must be DetailedTimes instances. Each property
                // is then set to the total, so it must accept a double. For example, values of 1.5
                // and 2 give 3.5.
                var properties = typeof(DetailedTimes).GetProperties();

                for (var i = 0; i < properties.Length; i++)
                {
                    var property = properties[i];

                    property.SetValue(total, workstationTimeFeedbacks.Where(fbk => fbk.FFC_TYP.ToString() == "TEMPS_ON_WORKSTATION" || fbk.FFC_TYP.ToString() == "TEMPS_ON_WORKSTATION_CORRIGE").Sum(fbk => Convert.ToDouble(property.GetValue(fbk, null))), null);
                }

                e.Result = total;
            }
        }

        private void _doWork_Feedback_CSL_INI_Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            // The empty delegate does no work. The call only waits until the form's UI thread has
            // processed it.
            base.Form.Invoke(new Action(() => { }));

            if (eventHandleChart3 != null)
                eventHandleChart3.Set();

            // A non-null Error means DoWork threw. Result is not read here, so the only response
            // is the message box.
            if (e.Error != null)
                MessageBox.Show(e.Error.Message, Form.Titre, SP_Message_Image.Error, MessageBoxButtons.OK);
        }

        private void _doWork_Feedback_CSL_INI_Graph(object sender, DoWorkEventArgs e)
        {
            // Any exception from EnterpriseStationDates reaches the Completed handler as e.Error.
            e.Result = EnterpriseStationDates();
        }

        private void _doWork_Feedback_CSL_INI_Graph_Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            base.Form.Invoke(new Action(() => { }));

            if (eventHandleChart4 != null)
                eventHandleChart4.Set();

            if (e.Error != null)
                MessageBox.Show(e.Error.Message, Form.Titre, SP_Message_Image.Error, MessageBoxButtons.OK);
        }

        private void _doWork_Feedback_CSL_SELECT(object sender, DoWorkEventArgs e)
        {
            if (articleFeedbacks != null)
                e.Result = (from fbk in articleFeedbacks.Where(fbk => fbk.FFC_TYP.ToStringValue(null) == "START_ARTICLE")
                            group fbk by fbk.FFC_DAT_FIN.ToDateTime(true).Date into g
                            select new QuantityInfo
                            {
                                // Summing 1 per item gives the group's count.
                                Quantity = g.Sum(fbk => 1),
                                Date = g.Key,
                            }).ToList();
        }

        private void _doWork_Feedback_CSL_SELECT_Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            base.Form.Invoke(new Action(() => { }));

            if (eventHandleChart5 != null)
                eventHandleChart5.Set();

            if (e.Error != null)
                MessageBox.Show(e.Error.Message, Form.Titre, SP_Message_Image.Error, MessageBoxButtons.OK);
        }

        private void _doWork_Feedback_CSL_SELECT_Graph(object sender, DoWorkEventArgs e)
        {
            if (workstationTimeFeedbacks != null)
                e.Result = (from fbk in workstationTimeFeedbacks.Where(fbk => fbk.FFC_TYP.ToStringValue(null) == "START_ARTICLE" || fbk.FFC_TYP.ToStringValue(null) == "START_ARTICLE_FEEDBACK")
                            group fbk by fbk.FFC_DAT_FIN.ToDateTime(true).Date into g
                            select new QuantityInfo
                            {
                                Quantity = g.Sum(fbk => 1),
                                Date = g.Key,
                            }).ToList();
        }

        private void _doWork_Feedback_CSL_SELECT_Graph_Completed(object sender, RunWorkerCompletedEventArgs e)
        {
            base.Form.Invoke(new Action(() => { }));

            if (eventHandleChart6 != null)
                eventHandleChart6.Set();

            if (e.Error != null)
                MessageBox.Show(e.Error.Message, Form.Titre, SP_Message_Image.Error, MessageBoxButtons.OK);
        }
    }
}
