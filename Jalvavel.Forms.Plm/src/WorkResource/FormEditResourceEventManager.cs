/*
 * Drives a dialog that edits one resource event row: a name, start and end dates with hours, an
 * all-day flag, a recurrence choice and a frequency. Initialize loads the recurrence list and then
 * copies the row into the controls, and the Enter handlers keep each date or hour picker's limits
 * consistent with its partner while the user edits. Closing with OK runs the checks in a fixed
 * order: required fields, name uniqueness when creating, then date order. The row is written back
 * only after all of them pass, and any failure cancels the close so the dialog stays open. Delete
 * and Cancel close without touching the row and only report their choice through DialogResult.
 */
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.TradCombos;
using ValvoNia.UI;
using Jalvavel.Forms.Data;
using NormeLin.Plm.WorkResource.ResourceEvent;
using System;
using System.Transactions;
using System.Windows.Forms;

namespace Jalvavel.Forms.Plm.WorkResource
{
    /// <summary>
    /// Manager for the event dialog; the caller reads Form.DialogResult afterwards: OK means the
    /// row was updated, Abort means delete was asked for, and Cancel means nothing changed.
    /// </summary>
    public class FormEditResourceEventManager : FormManager<FormEditResourceEvent>
    {
        /// <summary>
        /// Required-field checker; it starts with the name only and gains or loses the frequency
        /// field as the recurrence choice changes.
        /// </summary>
        private ChampObligatoire _champObligatoire;
        /// <summary>
        /// Row that FillControl reads and GetEvent writes; when it is null the controls stay empty
        /// and GetEvent returns false, so OK can never close the dialog.
        /// </summary>
        private ResourceEvent_Row _eventRow;
        private ResourceEvent_Table _eventTable;
        /// <summary>
        /// When true, the name must not already exist in _eventTable before the dialog may close
        /// with OK.
        /// </summary>
        private bool _creating;

        public FormEditResourceEventManager(ResourceEvent_Table eventTable, ResourceEvent_Row eventRow, bool creating) : base()
        {
            _champObligatoire = new ChampObligatoire() { ErrorProvider = Form.errorProvider1 };
            _champObligatoire.Add(Form.sptbEventName);
            _eventRow = eventRow;
            _eventTable = eventTable;
            _creating = creating;

            // Cancel is the default so that closing with the window's close box skips the OK-only
            // validation in form_FormClosing.
            Form.DialogResult = DialogResult.Cancel;
        }

        protected override void Initialize()
        {
            base.Initialize();

            Form.cbbRecur.DisplayMember = "Display";
            Form.cbbRecur.ValueMember = "ID";
            // The recurrence list is bound before FillControl runs, so that assigning
            // SelectedValue from the row can match an entry.
            EventRecurCollection recurCollection = EventRecurCollection.GetAll();
            recurCollection.DoTrad();
            Form.cbbRecur.DataSource = recurCollection;

            FillControl();
        }
        protected override void HandleEvents()
        {
            Form.btnOK.Click += btnOK_Click;
            Form.btnCancel.Click += btnCancel_Click;
            Form.btnDelete.Click += btnDelete_Click;
            Form.FormClosing += new FormClosingEventHandler(form_FormClosing);
            Form.cbEventAllDay.CheckValueChanged += cbEventAllDay_CheckValueChanged;
            Form.dtiEventStartDate.Enter += DtiEventStartDate_Enter;
            Form.dtiEventEndDate.Enter += DtiEventEndDate_Enter;
            Form.dtiEventStartHour.Enter += DtiEventStartHour_Enter;
            Form.dtiEventEndHour.Enter += DtiEventEndHour_Enter;
            Form.cbbRecur.SelectedIndexChanged += CbbRecur_SelectedIndexChanged;
        }
        protected override void UnhandleEvents()
        {
            Form.btnOK.Click -= btnOK_Click;
            Form.btnCancel.Click -= btnCancel_Click;
            Form.btnDelete.Click -= btnDelete_Click;
            Form.dtiEventStartDate.Enter -= DtiEventStartDate_Enter;
            Form.dtiEventEndDate.Enter -= DtiEventEndDate_Enter;
            Form.dtiEventStartHour.Enter -= DtiEventStartHour_Enter;
            Form.dtiEventEndHour.Enter -= DtiEventEndHour_Enter;
            // Removing a freshly created delegate still detaches the handler, because delegates
            // compare equal by target and method.
            Form.FormClosing -= new FormClosingEventHandler(form_FormClosing);
            Form.cbEventAllDay.CheckValueChanged -= cbEventAllDay_CheckValueChanged;
            Form.cbbRecur.SelectedIndexChanged -= CbbRecur_SelectedIndexChanged;
        }

        protected override void Trad()
        {
            base.Trad();

            Form.Text = Form.Text.TradWord();
        }

        private void form_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an OK result is validated; Cancel and Abort close at once.
            if (Form.DialogResult == DialogResult.OK)
            {
                // The required-field check comes first, and its errors stop the sequence before
                // the uniqueness and date checks run.
                _champObligatoire.Verify(true);
                if (_champObligatoire.ErrorProvider.ErrorCount > 0)
                {
                    e.Cancel = true;
                    return;
                }

                //If Event Creation
                if (_creating == true)
                {
                    // The duplicate-name check runs only in creation mode, so editing an existing
                    // event can keep its own name.
                    if (_eventTable.FindREV_NAM(Form.sptbEventName.Text) != null)
                    {
                        Form.errorProvider1.SetError(Form.sptbEventName, "IDS_EVENTEXIST".TradWord());
                        e.Cancel = true;
                        return;
                    }
                }

                if (!ValidateEvent())
                {
                    e.Cancel = true;
                    return;
                }

                // GetEvent is reached only after validation has passed, so the row is never partly
                // overwritten with rejected values.
                if (!GetEvent())
                {
                    e.Cancel = true;
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            // Abort tells the caller to delete; form_FormClosing ignores it and the row is left
            // unchanged here.
            Form.DialogResult = DialogResult.Abort;
            Form.Close();
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Form.DialogResult = DialogResult.Cancel;
            Form.Close();
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            Form.DialogResult = DialogResult.OK;
            Form.Close();
        }

        private void cbEventAllDay_CheckValueChanged(object sender, EventArgs e)
        {
            // Turning all-day on truncates the start to midnight and makes the end at least one
            // day later. For example, a start of 10 Mar 14:00 with an end on 10 Mar becomes 10 Mar
            // 00:00 to 11 Mar 00:00, and the hour pickers are set to midnight and locked.
            if (Form.cbEventAllDay.CheckValue == Form.cbEventAllDay.CheckValueChecked)
            {
                Form.dtiEventStartDate.Value = Form.dtiEventStartDate.Value.Date;
                if (Form.dtiEventEndDate.Value.Date <= Form.dtiEventStartDate.Value.Date)
                    Form.dtiEventEndDate.Value = Form.dtiEventStartDate.Value.Date.AddDays(1);
                else
                    Form.dtiEventEndDate.Value = Form.dtiEventEndDate.Value.Date;

                Form.dtiEventStartHour.Value = Form.dtiEventStartDate.Value.Date;
                Form.dtiEventEndHour.Value = Form.dtiEventEndDate.Value.Date;

                Form.dtiEventStartHour.Enabled = false;
                Form.dtiEventEndHour.Enabled = false;
            }
            else
            {
                // Turning all-day off collapses the event to the start date from 08:00 to 18:00,
                // which drops any later end date.
                Form.dtiEventEndDate.Value = Form.dtiEventStartDate.Value.Date;

                Form.dtiEventStartHour.Value = Form.dtiEventStartDate.Value.Date.AddHours(8);
                Form.dtiEventEndHour.Value = Form.dtiEventStartDate.Value.Date.AddHours(18);
                Form.dtiEventStartHour.Enabled = true;
                Form.dtiEventEndHour.Enabled = true;
            }
        }
        private void DtiEventStartDate_Enter(object sender, EventArgs e)
        {
            if (!Form.dtiEventEndDate.IsEmpty)
            {
                // The start date's MaxDate is taken from the end date, so on entry the start date
                // cannot follow the end date.
                Form.dtiEventStartDate.MaxDate = Form.dtiEventEndDate.Value.Date;
            }
        }
        private void DtiEventEndDate_Enter(object sender, EventArgs e)
        {
            if (!Form.dtiEventStartDate.IsEmpty)
            {
                // Setting MinDate from the start date keeps the end date from being set before the
                // start while this picker has focus.
                Form.dtiEventEndDate.MinDate = Form.dtiEventStartDate.Value.Date;
            }
        }
        private void DtiEventStartHour_Enter(object sender, EventArgs e)
        {
            if (!Form.dtiEventStartDate.IsEmpty)
            {
                if (!Form.dtiEventEndHour.IsEmpty)
                {
                    // The end hour is moved onto the start date while keeping its time of day, so
                    // that the hour limits compare times on the same day. For example, an end hour
                    // of 4 Mar 17:30 with a start date of 5 Mar becomes 5 Mar 17:30, the start
                    // maximum becomes 17:29, and an empty or later start is set to 17:29.
                    Form.dtiEventEndHour.Value = Form.dtiEventStartDate.Value.Date + Form.dtiEventEndHour.Value.TimeOfDay;
                    // The start hour's MaxDate is one minute before the end hour, so the start
                    // stays before the end while this picker has focus.
                    Form.dtiEventStartHour.MaxDate = Form.dtiEventEndHour.Value.AddMinutes(-1);
                    if (Form.dtiEventStartHour.IsEmpty || Form.dtiEventEndHour.Value < Form.dtiEventStartHour.Value)
                        Form.dtiEventStartHour.Value = Form.dtiEventEndHour.Value.AddMinutes(-1);
                }
            }
            else if (!Form.dtiEventEndDate.IsEmpty && !Form.dtiEventEndHour.IsEmpty)
            {
                // Without a start date, the end date becomes the reference day instead, and the
                // same one-minute gap is applied.
                Form.dtiEventEndHour.Value = Form.dtiEventEndDate.Value.Date + Form.dtiEventEndHour.Value.TimeOfDay;
                Form.dtiEventStartHour.MaxDate = Form.dtiEventEndHour.Value.AddMinutes(-1);
                if (Form.dtiEventStartHour.IsEmpty || Form.dtiEventEndHour.Value < Form.dtiEventStartHour.Value)
                    Form.dtiEventStartHour.Value = Form.dtiEventEndHour.Value.AddMinutes(-1);
            }
        }
        private void DtiEventEndHour_Enter(object sender, EventArgs e)
        {
            if (!Form.dtiEventStartDate.IsEmpty)
            {
                if (!Form.dtiEventStartHour.IsEmpty)
                {
                    // This mirrors the start-hour handler: the start hour is moved onto the start
                    // date, the end may not go below it, and an empty end or one not after the
                    // start becomes start plus one minute. For example, a start of 09:00 gives an
                    // end of 09:01.
                    Form.dtiEventStartHour.Value = Form.dtiEventStartDate.Value.Date + Form.dtiEventStartHour.Value.TimeOfDay;
                    Form.dtiEventEndHour.MinDate = Form.dtiEventStartHour.Value;
                    if (Form.dtiEventEndHour.IsEmpty || Form.dtiEventEndHour.Value <= Form.dtiEventStartHour.Value)
                        Form.dtiEventEndHour.Value = Form.dtiEventStartHour.Value.AddMinutes(1);
                }
            }
            else if (!Form.dtiEventEndDate.IsEmpty && !Form.dtiEventStartHour.IsEmpty)
            {
                // Without a start date, the end date supplies the day that the start hour is moved
                // onto.
                Form.dtiEventStartHour.Value = Form.dtiEventEndDate.Value.Date + Form.dtiEventStartHour.Value.TimeOfDay;
                Form.dtiEventEndHour.MinDate = Form.dtiEventStartHour.Value;
                if (Form.dtiEventEndHour.IsEmpty || Form.dtiEventEndHour.Value <= Form.dtiEventStartHour.Value)
                    Form.dtiEventEndHour.Value = Form.dtiEventStartHour.Value.AddMinutes(1);
            }
        }
        private void CbbRecur_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The first entry of the list is treated as no recurrence, so the frequency is
            // disabled and no longer required; any other entry makes it enabled and required.
            if (Form.cbbRecur.SelectedIndex == 0)
            {
                _champObligatoire.Remove(Form.iiEventFreq);
                Form.iiEventFreq.Enabled = false;
            }
            else
            {
                _champObligatoire.Add(Form.iiEventFreq);
                Form.iiEventFreq.Enabled = true;
            }
        }

        private bool ValidateEvent()
        {
            // Validation runs in two passes. The first pass flags every empty picker at once, and
            // when any is empty the method returns before the second pass reads picker values.
            bool validate = true;
            //Control Date and Hour Cohérence
            if (Form.dtiEventStartDate.IsEmpty)
            {
                Form.errorProvider1.SetError(Form.dtiEventStartDate, "IDS_OBLGETDATA".TradWord());
                validate = false;
            }
            if (Form.dtiEventEndDate.IsEmpty)
            {
                Form.errorProvider1.SetError(Form.dtiEventEndDate, "IDS_OBLGETDATA".TradWord());
                validate = false;
            }
            // Hours are required only for timed events, because all-day mode locks the hour
            // pickers at midnight.
            if (!Form.cbEventAllDay.Checked)
            {
                if (Form.dtiEventStartHour.IsEmpty)
                {
                    Form.errorProvider1.SetError(Form.dtiEventStartHour, "IDS_OBLGEHOUR".TradWord());
                    validate = false;
                }
                if (Form.dtiEventEndHour.IsEmpty)
                {
                    Form.errorProvider1.SetError(Form.dtiEventEndHour, "IDS_OBLGEHOUR".TradWord());
                    validate = false;
                }
            }

            if (!validate)
                return validate;

            // Date order is checked first. A reversed pair marks both date pickers, and the hour
            // comparison is then skipped.
            if (Form.dtiEventStartDate.Value.Date > Form.dtiEventEndDate.Value.Date)
            {
                Form.errorProvider1.SetError(Form.dtiEventStartDate, "IDS_DATEERROR".TradWord());
                Form.errorProvider1.SetError(Form.dtiEventEndDate, "IDS_DATEERROR".TradWord());
                validate = false;
            }
            else if (Form.dtiEventStartDate.Value.Date + Form.dtiEventStartHour.Value.TimeOfDay >= Form.dtiEventEndDate.Value.Date + Form.dtiEventEndHour.Value.TimeOfDay)
            {
                if (!Form.cbEventAllDay.Checked)
                {
                    Form.errorProvider1.SetError(Form.dtiEventStartHour, "IDS_STARTENDTIMEERROR".TradWord());
                    Form.errorProvider1.SetError(Form.dtiEventEndHour, "IDS_STARTENDTIMEERROR".TradWord());
                    validate = false;
                }
            }

            return validate;
        }
        private void FillControl()
        {
            if (_eventRow != null)
            {
                Form.sptbEventName.Text = _eventRow.REV_NAM.ToString();
                // Each stored date-time is split between two controls: the date picker gets the
                // date part and the hour picker gets the full value. A missing date becomes
                // DBNull, which leaves both pickers empty.
                Form.dtiEventStartDate.ValueObject = _eventRow.REV_DTE_DEB.IsNullOrDbNull() ? (object)DBNull.Value : (object)_eventRow.REV_DTE_DEB.ToDateTime(true).Date;
                Form.dtiEventEndDate.ValueObject = _eventRow.REV_DTE_FIN.IsNullOrDbNull() ? (object)DBNull.Value : (object)_eventRow.REV_DTE_FIN.ToDateTime(true).Date;
                Form.dtiEventStartHour.ValueObject = _eventRow.REV_DTE_DEB.IsNullOrDbNull() ? DBNull.Value : (object)_eventRow.REV_DTE_DEB.ToDateTime(true);
                Form.dtiEventEndHour.ValueObject = _eventRow.REV_DTE_FIN.IsNullOrDbNull() ? DBNull.Value : (object)_eventRow.REV_DTE_FIN.ToDateTime(true);
                Form.cbbRecur.SelectedValue = _eventRow.REV_REC;
                Form.iiEventFreq.ValueObject = _eventRow.REV_FRQ;
                // In this method, whether the frequency is editable depends on the stored
                // recurrence value being above zero, not on the selected index.
                if (_eventRow.REV_REC.ToInt32(0) > 0)
                    Form.iiEventFreq.Enabled = true;
                else
                    Form.iiEventFreq.Enabled = false;

                Form.cbEventAllDay.CheckValue = _eventRow.REV_BOO_CPLT;
                // For an all-day row, the hour pickers are reset to midnight of the loaded dates
                // and locked, which matches what the all-day checkbox handler does.
                if (_eventRow.REV_BOO_CPLT.ToInt32(0) > 0)
                {
                    Form.dtiEventStartHour.ValueObject = Form.dtiEventStartDate.Value.Date;
                    Form.dtiEventStartHour.Enabled = false;
                    Form.dtiEventEndHour.ValueObject = Form.dtiEventEndDate.Value.Date;
                    Form.dtiEventEndHour.Enabled = false;
                }
            }
        }
        private bool GetEvent()
        {
            // An empty name, a null row or any empty picker returns false, and the caller then
            // cancels the close.
            if (_eventRow != null && Form.sptbEventName.Text.Length > 0)
            {
                if (!Form.dtiEventStartDate.IsEmpty && !Form.dtiEventEndDate.IsEmpty && !Form.dtiEventStartHour.IsEmpty && !Form.dtiEventEndHour.IsEmpty)
                {
                    if (!Form.dtiEventStartDate.IsEmpty)
                    {
                        _eventRow.REV_NAM = Form.sptbEventName.Text;
                        // The all-day flag goes first: a change of it moves the row's dates, and
                        // the dates below then replace them with the ones chosen on screen.
                        _eventRow.REV_BOO_CPLT = Form.cbEventAllDay.CheckValue;
                        // The stored start and end each combine a date picker's day with its hour
                        // picker's time. For example, a start date of 12 Mar with a start hour of
                        // 11 Mar 09:30 is stored as 12 Mar 09:30.
                        _eventRow.REV_DTE_DEB = Form.dtiEventStartDate.Value.Date + Form.dtiEventStartHour.Value.TimeOfDay;
                        _eventRow.REV_DTE_FIN = Form.dtiEventEndDate.Value.Date + Form.dtiEventEndHour.Value.TimeOfDay;
                        _eventRow.REV_REC = Form.cbbRecur.SelectedValue;
                        // Frequency is copied as it stands, even when the frequency field is
                        // disabled.
                        _eventRow.REV_FRQ = Form.iiEventFreq.ValueObject;

                        return true;
                    }
                }
            }

            return false;
        }
    }
}
