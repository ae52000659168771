/*
 * Builds and refreshes DotNetBar calendar appointments for production planning and registers the
 * named colour categories they use. Each typed GetTaskFromRow overload maps one kind of planning
 * record onto SetAppointment, which fills in the subject, tooltip, times and tentative marking,
 * then calls SetColor to choose the category from the event colour and resource type. SetTooltip
 * supplies the tooltip markup both at creation and in UpdateAppointment, which rebuilds an
 * appointment from the BaseAppointment kept in its Tag. InitCalendarColors should run before
 * appointments whose category is an enum description are shown, since those names must already
 * exist in CategoryColors.
 */
using DevComponents.DotNetBar.Schedule;
using DevComponents.Schedule.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ZalneBex.Enums;
using System;
using System.Drawing;
using System.Text;

namespace NormeLin.Plm.Plan.CalendarEventColor
{
    /// <summary>
    /// Classe statique pour la couleur du calendrier de production
    /// </summary>
    public static class CalendarEventColorUtil
    {
        /// <summary>
        /// Ajoute les couleurs au calendrier
        /// </summary>
        /// <param name="calendar">Composant calendrier</param>
        public static void InitCalendarColors(CalendarView calendar)
        {
            // Each call registers one category under the enum's description text, the same string
            // SetColor's default branch assigns, so these names must stay in step with
            // GetDescription.
            AddOperationDoneColor(calendar);
            AddOperationPendingColor(calendar);
            AddOperationValidateColor(calendar);
            AddActionPendingColor(calendar);
            AddActionBreakColor(calendar);
            AddActionValidateColor(calendar);
        }

        /// <summary>
        /// Ajoute la couleur des operations terminée
        /// </summary>
        /// <param name="calendar">Composant calendrier</param>
        public static void AddOperationDoneColor(CalendarView calendar)
        {
            // Done operations get a silver fill; the pending, action-pending and break categories
            // below share yellow, operation-validate is dark orange and action-validate
            // yellow-green.
            calendar.CategoryColors.Add(new AppointmentCategoryColor(CalendarEventColorName.OperationDone.GetDescription(), Color.Black,
                Color.LightGray, new ColorDef(Color.Silver)));
        }

        /// <summary>
        /// Ajoute la couleur des operations planifiés
        /// </summary>
        /// <param name="calendar">Composant calendrier</param>
        public static void AddOperationPendingColor(CalendarView calendar)
        {
            calendar.CategoryColors.Add(new AppointmentCategoryColor(CalendarEventColorName.OperationPending.GetDescription(), Color.Black,
                Color.SlateGray, new ColorDef(Color.Yellow)));
        }

        /// <summary>
        /// Ajoute la couleur des operations validées
        /// </summary>
        /// <param name="calendar">Composant calendrier</param>
        public static void AddOperationValidateColor(CalendarView calendar)
        {
            calendar.CategoryColors.Add(new AppointmentCategoryColor(CalendarEventColorName.OperationValidate.GetDescription(), Color.Black,
                Color.SlateGray, new ColorDef(Color.DarkOrange)));
        }

        /// <summary>
        /// Ajoute la couleur des operations en attentes
        /// </summary>
        /// <param name="calendar">Composant calendrier</param>
        public static void AddActionPendingColor(CalendarView calendar)
        {
            calendar.CategoryColors.Add(new AppointmentCategoryColor(CalendarEventColorName.ActionPending.GetDescription(), Color.Black,
                Color.SlateGray, new ColorDef(Color.Yellow)));
        }

        /// <summary>
        /// Ajoute la couleur des operation break
        /// </summary>
        /// <param name="calendar">Composant calendrier</param>
        public static void AddActionBreakColor(CalendarView calendar)
        {
            calendar.CategoryColors.Add(new AppointmentCategoryColor(CalendarEventColorName.ActionBreak.GetDescription(), Color.Black,
                Color.SlateGray, new ColorDef(Color.Yellow)));
        }

        /// <summary>
        /// Ajoute la couleur les operations valider
        /// </summary>
        /// <param name="calendar">Composant calendrier</param>
        public static void AddActionValidateColor(CalendarView calendar)
        {
            calendar.CategoryColors.Add(new AppointmentCategoryColor(CalendarEventColorName.ActionValidate.GetDescription(), Color.Black,
                Color.SlateGray, new ColorDef(Color.YellowGreen)));
        }

        public static void AddTaskFromRow(int id, CalendarModel calendarModel, string taskName, DateTime start, DateTime finish, string itemName,
           CalendarEventColorName eventColor, ResourceType resType = ResourceType.PersonalSolrozo, string comment = "", string elements = "", bool showDuration = false)
        {
            // itemCount is left at its default of -1 here, so no piece count appears in the
            // subject.
            Appointment appointment = GetTaskFromRow(id, taskName, start, finish, itemName, eventColor, resType: resType, comment: comment, elements: elements, showDuration: showDuration);
            // A null result means the catch-all overload swallowed an error, such as both dates
            // missing, so the row is silently skipped rather than added.
            if (appointment != null)
            {
                calendarModel.Appointments.Add(appointment);
            }
        }

        public static Appointment GetTaskFromRow(ProjectAppointment projectAppt)
        {
            Appointment appointment = null;
            string taskName = projectAppt.GetLabel();
            // ProductionResume normally maps to the blue category in SetColor, and the piece count
            // and showDuration add the "(n pcs)" suffix and the duration line.
            appointment = SetAppointment(id: projectAppt.Id, taskName: taskName, start: projectAppt.StartTime,
                finish: projectAppt.EndTime, itemName: projectAppt.WsName, eventColor: CalendarEventColorName.ProductionResume,
                resType: projectAppt.ResType, itemCount: projectAppt.ItemCount, indexInfo: projectAppt.GetIndexInfo(), showDuration: true);
            // With at least one piece, the blue category from SetColor is replaced by "Project"
            // and the record is kept in Tag, which UpdateAppointment later requires; with no
            // pieces Tag stays unset.
            if (projectAppt.ItemCount > 0)
            {
                appointment.CategoryColor = "Project";
                appointment.Tag = projectAppt;
            }
            return appointment;
        }

        public static Appointment GetTaskFromRow(OperationAppointment opeAppt)
        {
            var taskName = opeAppt.GetLabel();
            // Operations use ActionSolrozo with no owner key; isOperation makes SetAppointment
            // copy the elements into the Description, and the elements and comments also go into
            // the tooltip.
            Appointment appointment = SetAppointment(id: opeAppt.Id, taskName: taskName, start: opeAppt.StartTime,
                finish: opeAppt.EndTime, itemName: null, eventColor: opeAppt.Color,
                resType: ResourceType.ActionSolrozo, elements: opeAppt.Elements, comment: opeAppt.Comments, showDuration: true, isOperation: true);
            // Tag holds the source record so UpdateAppointment can rebuild label, description and
            // duration from it.
            appointment.Tag = opeAppt;
            return appointment;
        }

        public static Appointment GetTaskFromRow(AttendanceAppointment attAppt)
        {
            var taskName = attAppt.GetLabel();
            // Attendance rows use PersonalSolrozo and pass no elements or comment, so the tooltip
            // shows only subject, dates and duration.
            Appointment appointment = SetAppointment(id: attAppt.Id, taskName: taskName, start: attAppt.StartTime,
                finish: attAppt.EndTime, itemName: null, eventColor: attAppt.Color,
                resType: ResourceType.PersonalSolrozo, showDuration: true);
            appointment.Tag = attAppt;
            return appointment;
        }

        public static Appointment GetTaskFromRow(WsActivityAppointment wsActAppt)
        {
            var taskName = wsActAppt.GetLabel();
            // Workstation activities are owned by the workstation name and get no duration line,
            // since showDuration stays false.
            Appointment appointment = SetAppointment(id: wsActAppt.Id, taskName: taskName, start: wsActAppt.StartTime,
                finish: wsActAppt.EndTime, itemName: wsActAppt.WsName, eventColor: wsActAppt.Color,
                resType: ResourceType.WsSolrozo);
            appointment.Tag = wsActAppt;
            return appointment;
        }

        /// <summary>
        /// Unlike the typed overloads, this one catches every exception from SetAppointment and
        /// returns null instead.
        /// </summary>
        public static Appointment GetTaskFromRow(int id, string taskName, DateTime? start, DateTime? finish, string itemName,
            CalendarEventColorName eventColor, ResourceType resType = ResourceType.PersonalSolrozo, string comment = "", string elements = "",
            int itemCount = -1, bool showDuration = false)
        {
            Appointment appointment = null;
            try
            {
                appointment = SetAppointment(id: id, taskName: taskName, start: start, finish: finish, itemName: itemName,
                 eventColor: eventColor, resType: resType, elements: elements, comment: comment, itemCount: itemCount,
                 indexInfo: null, showDuration: showDuration);
            }
            catch
            { }

            return appointment;
        }

        private static Appointment SetAppointment(int id, string taskName, DateTime? start, DateTime? finish, string itemName,
           CalendarEventColorName eventColor, ResourceType resType, string elements = "", string comment = "", int itemCount = -1,
           string indexInfo = null, bool showDuration = false, bool isOperation = false)
        {
            // Only both dates missing is rejected; a single missing date is filled in further
            // down.
            if (!(start.HasValue) && !finish.HasValue)
            {
                throw new ArgumentNullException("Les dates de début et de fin ne doivent pas être nulles et null");
            }

            Appointment appt = new Appointment();
            // OwnerKey is the item name, which the operation and attendance overloads pass as
            // null.
            appt.OwnerKey = itemName;
            appt.Locked = true;

            #region Subject & Description

            // For taskName "Cut" and itemCount 3 the subject becomes the size-20 font wrapping
            // "&nbsp;Cut (3 pcs)"; with itemCount -1 the null suffix adds nothing.
            appt.Subject = string.Format("<font Size=\"20\">&nbsp;{0}</font>", taskName.ToHtmlString() + (itemCount > 0 ? string.Format(" ({0} pcs)", itemCount, indexInfo) : null));
            string resumeDuration = null;
            if (showDuration)
            {
                // A duration is only computed when both ends are known, so a record missing one
                // date shows none even if showDuration is set.
                if (start.HasValue && finish.HasValue)
                {
                    resumeDuration = "Durée ~ " + ConversionFunctions
                         .TimeSpanToString(finish.ToDateTime(true) - start.ToDateTime(true), true, true, false, null, false) + " ";
                }
            }

            appt.Id = id;
            // The tooltip is built from the subject before the duration line is appended, and
            // receives the duration as its own last line instead.
            appt.Tooltip = SetTooltip(appt.Subject, start, finish, elements, comment, resumeDuration);
            if (!string.IsNullOrWhiteSpace(resumeDuration))
            {
                appt.Subject += "<br><font Size=\"14\"> " + resumeDuration;
            }
            if (isOperation)
            {
                // Only operations get a Description, a size-16 rendering of the elements text.
                appt.Description = string.Format("<font Size=\"16\">&nbsp;{0}</font>", elements);
            }

            #endregion Subject & Description

            // A missing start becomes one second before the finish, for example finish 10:00:00
            // gives start 09:59:59, and the appointment is marked tentative to show the time is
            // not real.
            if (!start.HasValue)
            {
                start = finish - TimeSpan.FromSeconds(1);
                appt.TimeMarkedAs = Appointment.TimerMarkerTentative;
            }
            if (!finish.HasValue)
            {
                finish = start + TimeSpan.FromSeconds(1);
                appt.TimeMarkedAs = Appointment.TimerMarkerTentative;
            }
            appt.StartTime = start.Value;

            appt.EndTime = finish.Value;

            // SetColor runs after subject and tooltip are set because, for an unrecognised
            // resource type, it clears both.
            SetColor(appt, eventColor, resType);

            // Appointments carrying pieces are marked tentative unless a marker was already set by
            // a missing date or by SetColor.
            if (itemCount > 0 && appt.TimeMarkedAs == null)
                appt.TimeMarkedAs = Appointment.TimerMarkerTentative;

            return appt;
        }

        /// <summary>
        /// For the four listed resource types the category comes from the event colour; any other
        /// resource type gets the red category and an empty subject and tooltip.
        /// </summary>
        private static void SetColor(Appointment app, CalendarEventColorName eventColor, ResourceType resType)
        {
            if (resType == ResourceType.ProjectSolrozo || resType == ResourceType.ActionSolrozo
                || resType == ResourceType.PersonalSolrozo || resType == ResourceType.WsSolrozo)
            {
                switch (eventColor)
                {
                    // The three production colours map to built-in categories: ProductionResume to
                    // blue, ProductionItem to orange, ProductionBreak to green.
                    case CalendarEventColorName.ProductionResume:
                        app.CategoryColor = Appointment.CategoryBlue;
                        break;

                    case CalendarEventColorName.ProductionItem:
                        app.CategoryColor = Appointment.CategoryOrange;
                        break;

                    case CalendarEventColorName.ProductionBreak:
                        app.CategoryColor = Appointment.CategoryGreen;
                        break;

                    default:
                        // Other colours use their description as a category name, matching the
                        // categories registered by the Add*Color methods.
                        app.CategoryColor = eventColor.GetDescription();
                        break;
                }
                // Validated operations and actions and action breaks are also marked tentative.
                if (eventColor == CalendarEventColorName.OperationValidate || eventColor == CalendarEventColorName.ActionValidate
                    || eventColor == CalendarEventColorName.ActionBreak)
                {
                    app.TimeMarkedAs = Appointment.TimerMarkerTentative;
                }
                return;
            }

            app.CategoryColor = Appointment.CategoryRed;
            app.Subject = string.Empty;
            app.Tooltip = string.Empty;
        }

        #region Tooltip

        /// <summary>
        /// Builds an HTML template with numbered placeholders and fills it in a single format call:
        /// {0} is the translated "Phase" word, {1} the translated no-workstation text, {2} project,
        /// {3} workstation, {4} phase and {5} lot.
        /// </summary>
        public static string SetOperationDescription(string project, string workstation, string phase, string lot)
        {
            StringBuilder bodyDesc = new StringBuilder();
            bodyDesc.Append("<BR><FONT SIZE=\"1\">{0}</FONT> {1}");
            // With a project the template shows it underlined at size 12; without one it shows the
            // translated phase word in bold instead.
            if (!string.IsNullOrWhiteSpace(project))
            {
                bodyDesc.Append("<b><u><FONT SIZE=\"12\">{2}</FONT></u><b><BR>");
            }
            else
            {
                bodyDesc.Append(" <B>{0}</B>");
            }

            // Without a workstation, the translated no-workstation text is shown in its place,
            // followed by a newline.
            if (!string.IsNullOrWhiteSpace(workstation))
            {
                bodyDesc.Append("<FONT SIZE=\"12\">{3}</FONT><BR>");
            }
            else
            {
                bodyDesc.Append("{1}\n");
            }

            bodyDesc.Append("</BR> <BR><FONT SIZE=\"1\">{4}</FONT></BR>");
            bodyDesc.Append("<BR>");
            bodyDesc.Append("<BR>");
            bodyDesc.Append("<BR>");
            bodyDesc.Append("</BR> <BR><FONT SIZE=\"1\">{5}</FONT></BR>");
            return string.Format(bodyDesc.ToString(), Traduction.TradWord("Phase"), Traduction.TradWord("Aucun poste à charge"),
                project, workstation, phase, lot);
        }

        /// <summary>
        /// Placeholders are {0} subject, {1} and {2} the translated start and end labels, {3} and
        /// {4} the dates, {5} elements, {6} comment and {7} duration.
        /// </summary>
        public static string SetTooltip(string subject, DateTime? start, DateTime? finish, string elements, string comment, string duration)
        {
            StringBuilder body = new StringBuilder();
            body.Append("<b><u><FONT SIZE=\"12\">{0}</FONT></u></b>");
            body.Append("<FONT SIZE=\"10\">");
            // The elements and comment lines are added to the template only when non-blank, so
            // their placeholders are never rendered for empty values.
            body.Append((string.IsNullOrWhiteSpace(elements) ? "" : "<BR>{5}"));
            body.Append((string.IsNullOrWhiteSpace(comment) ? "" : "<BR><FONT COLOR=\"GREY\"><I>{6}</I></FONT>"));
            body.Append("</FONT>");
            body.Append("<BR><FONT SIZE=\"10\">{1} : {3}");
            body.Append("<BR>{2} : {4}");
            body.Append("<BR>{7}");
            body.Append("</FONT>");
            return String.Format(body.ToString(),
                subject,
                Traduction.TradWord("Début"),
                Traduction.TradWord("Fin"),
                (start.HasValue ? start.Value.ToString() : "~"),
                (finish.HasValue ? finish.Value.ToString() : "~"),
                elements,
                comment,
                (string.IsNullOrWhiteSpace(duration) ? null : duration));
        }

        #endregion Tooltip

        /// <summary>
        /// Rebuilds tooltip, colour and, where possible, subject and description from the
        /// BaseAppointment in Tag; a null appointment, a null Tag or a Tag of another type throws.
        /// </summary>
        public static void UpdateAppointment(Appointment app)
        {
            string duration = null;
            string subject = null;
            if (app == null)
            {
                throw new ArgumentNullException("L'appointement du calendrier ne peut pas être vide ou nul");
            }
            if (app.Tag == null)
            {
                throw new ArgumentNullException("L'appointement du calendrier ne peut pas être vide ou nul");
            }
            if (!(app.Tag is BaseAppointment))
            {
                throw new InvalidCastException("Type non recconu");
            }

            var baseApp = app.Tag as BaseAppointment;
            // The current subject is the fallback for Tag types other than operation and
            // attendance, which keep their existing text.
            subject = app.Subject;

            if (app.Tag != null)
            {
                // Only operations and attendances get a fresh label, an elements paragraph as
                // Description and a duration line, which stays null for a zero or negative
                // duration.
                if (app.Tag is OperationAppointment || app.Tag is AttendanceAppointment)
                {
                    BaseAppointment opeAction = (BaseAppointment)app.Tag;
                    subject = opeAction.GetLabel();
                    app.Description = string.Format("<P>{0}</P>", opeAction.Elements);
                    duration = (baseApp.GetDuration() <= TimeSpan.Zero ? null : "<BR><font Size=\"12\"><I>durée: " +
                        ConversionFunctions.TimeSpanToString(baseApp.GetDuration(), true, true, false, null, false) + "</I></font>");
                }
            }

            app.Tooltip = SetTooltip(subject, baseApp.StartTime, baseApp.EndTime, baseApp.Elements, baseApp.Comments, duration);

            // The subject is only rewritten when a duration exists; otherwise a refreshed label
            // reaches the tooltip but not the visible subject.
            if (!string.IsNullOrWhiteSpace(duration))
            {
                app.Subject = "<font Size=\"20\">&nbsp;" + subject + "</font>" + duration;
            }

            // SetColor comes last so the red fallback for an unlisted resource type can clear the
            // freshly built subject and tooltip.
            SetColor(app, baseApp.Color, baseApp.ResType);
        }
    }
}
