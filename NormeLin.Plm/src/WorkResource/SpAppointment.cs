/*
 * A calendar appointment that keeps an attached resource event row in step with its own edits.
 * After the base handling runs, a change to the start time, end time or subject is copied into the
 * matching field of the row.
 */
namespace NormeLin.Plm.WorkResource
{
    using DevComponents.Schedule.Model;
    using System.ComponentModel;

    public class SpAppointment : Appointment
    {
        private ResourceEvent.ResourceEvent_Row resourceEventRow;

        public SpAppointment()
        {
        }

        public ResourceEvent.ResourceEvent_Row DataRow
        {
            get
            {
                return this.resourceEventRow;
            }
            set
            {
                this.resourceEventRow = value;
            }
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            string propertyName = null;
            // The base call comes first, so base handling happens whether or not a row is
            // attached.
            base.OnPropertyChanged(e);
            if (this.resourceEventRow != null)
            {
                // A Detached row is not part of any table, so edits are not copied into it.
                if (this.resourceEventRow.State == System.Data.DataRowState.Detached)
                    return;

                propertyName = e.PropertyName;

                // Each match writes one field and returns, so at most one field changes per
                // notification. Property names other than these three are ignored.
                if (propertyName == lm.iwe(509723))
                {
                    this.resourceEventRow.REV_DTE_DEB = (object)base.StartTime;
                    return;
                }
                if (propertyName == lm.iwe(510060))
                {
                    this.resourceEventRow.REV_DTE_FIN = (object)base.EndTime;
                    return;
                }

                if (propertyName == lm.iwe(510052))
                {
                    this.resourceEventRow.REV_NAM = base.Subject;
                }
            }
        }
    }
}
