using System;
using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace NormeLin.Plm.Plan
{
    using System.Diagnostics;
    using NormeLin.Plm.Enums;

    /// <summary>
    /// The debugger text is ToString() followed directly by the raw StartTime and EndTime, so it
    /// shows both the period-adjusted dates and the stored ones.
    /// </summary>
    [DebuggerDisplay("{GetDebuggerDisplay(),nq}")]
    public class ProjectAppointment : IEquatable<ProjectAppointment>
    {
        /// <summary>
        /// The id.
        /// </summary>
        private int id;

        /// <summary>
        /// The label.
        /// </summary>
        private string label;

        /// <summary>
        /// The level
        /// </summary>
        private ProjectAnalysisFilter level;

        /// <summary>
        /// The ITEM id.
        /// </summary>
        private int itemId;

        /// <summary>
        /// The start time.
        /// </summary>
        private DateTime startTime;

        /// <summary>
        /// The end time.
        /// </summary>
        private DateTime endTime;

        /// <summary>
        /// The period start time
        /// </summary>
        private DateTime? periodStartTime;

        /// <summary>
        /// The period end time
        /// </summary>
        private DateTime? periodEndTime;

        /// <summary>
        /// The proj id.
        /// </summary>
        private int projId;

        /// <summary>
        /// The proj name.
        /// </summary>
        private string projName;

        /// <summary>
        /// The ws id.
        /// </summary>
        private int wsId;

        /// <summary>
        /// The ws name.
        /// </summary>
        private string wsName;

        /// <summary>
        /// The res type.
        /// </summary>
        private ResourceType resType;

        /// <summary>
        /// The item count.
        /// </summary>
        private int itemCount;

        /// <summary>
        /// The emp id.
        /// </summary>
        private int empId;

        /// <summary>
        /// The emp name.
        /// </summary>
        private string empName;

        /// <summary>
        /// The date details
        /// </summary>
        private List<DateDetail> dateDetails;

        /// <summary>
        /// Gets or sets the index of the current task
        /// </summary>
        private int index;

        /// <summary>
        /// The total number of tasks
        /// </summary>
        private int nbTotal;

        #region Properties
        /// <summary>
        /// Gets or sets Id.
        /// </summary>
        public int Id
        {
            get
            {
                return this.id;
            }

            set
            {
                this.id = value;
            }
        }

        /// <summary>
        /// Gets or sets Label.
        /// </summary>
        public string Label
        {
            get
            {
                return this.label;
            }

            set
            {
                this.label = value;
            }
        }

        /// <summary>
        /// Gets or sets Level.
        /// </summary>
        public ProjectAnalysisFilter Level
        {
            get
            {
                return this.level;
            }

            set
            {
                this.level = value;
            }
        }

        /// <summary>
        /// Gets or sets ItemId.
        /// </summary>
        public int ItemId
        {
            get
            {
                return this.itemId;
            }

            set
            {
                this.itemId = value;
            }
        }

        /// <summary>
        /// Gets or sets StartTime.
        /// </summary>
        public DateTime StartTime
        {
            get
            {
                return this.startTime;
            }

            set
            {
                this.startTime = value;
            }
        }

        /// <summary>
        /// Gets or sets EndTime.
        /// </summary>
        public DateTime EndTime
        {
            get
            {
                return this.endTime;
            }

            set
            {
                this.endTime = value;
            }
        }

        /// <summary>
        /// Gets or sets PeriodStartTime.
        /// </summary>
        public DateTime? PeriodStartTime
        {
            get
            {
                return this.periodStartTime;
            }

            set
            {
                this.periodStartTime = value;
            }
        }

        /// <summary>
        /// Gets or sets PeriodEndTime.
        /// </summary>
        public DateTime? PeriodEndTime
        {
            get
            {
                return this.periodEndTime;
            }

            set
            {
                this.periodEndTime = value;
            }
        }

        /// <summary>
        /// Gets or sets ProjectId.
        /// </summary>
        public int ProjectId
        {
            get
            {
                return this.projId;
            }

            set
            {
                this.projId = value;
            }
        }

        /// <summary>
        /// Gets or sets ProjectName.
        /// </summary>
        public string ProjectName
        {
            get
            {
                return this.projName;
            }

            set
            {
                this.projName = value;
            }
        }

        /// <summary>
        /// Gets or sets WsId.
        /// </summary>
        public int WsId
        {
            get
            {
                return this.wsId;
            }

            set
            {
                this.wsId = value;
            }
        }

        /// <summary>
        /// Gets or sets WsName.
        /// </summary>
        public string WsName
        {
            get
            {
                return this.wsName;
            }

            set
            {
                this.wsName = value;
            }
        }

        /// <summary>
        /// Gets or sets ResType.
        /// </summary>
        public ResourceType ResType
        {
            get
            {
                return this.resType;
            }

            set
            {
                this.resType = value;
            }
        }

        /// <summary>
        /// Gets or sets ItemCount.
        /// </summary>
        public int ItemCount
        {
            get
            {
                return this.itemCount;
            }

            set
            {
                this.itemCount = value;
            }
        }

        /// <summary>
        /// Gets or sets EmpId.
        /// </summary>
        public int EmpId
        {
            get
            {
                return this.empId;
            }

            set
            {
                this.empId = value;
            }
        }

        /// <summary>
        /// Gets or sets EmpName.
        /// </summary>
        public string EmpName
        {
            get
            {
                return this.empName;
            }

            set
            {
                this.empName = value;
            }
        }

        /// <summary>
        /// Gets or sets the DateDetais
        /// </summary>
        public List<DateDetail> DateDetails
        {
            get
            {
                return this.dateDetails;
            }

            set
            {
                this.dateDetails = value;
            }
        }

        /// <summary>
        /// Gets or sets the index of the current task
        /// </summary>
        public int Index
        {
            get
            {
                return this.index;
            }

            set
            {
                this.index = value;
            }
        }

        /// <summary>
        /// Gets or sets the total number of tasks
        /// </summary>
        public int NbTotal
        {
            get
            {
                return this.nbTotal;
            }

            set
            {
                this.nbTotal = value;
            }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectAppointment"/> class
        /// </summary>
        /// <param name="startTime">
        /// The start time
        /// </param>
        /// <param name="endTime">
        /// The end time
        /// </param>
        public ProjectAppointment(DateTime startTime, DateTime endTime)
        {
            // Only the two times are set here; every other field keeps its default, so Label,
            // names and ids are null or zero until assigned.
            this.StartTime = startTime;
            this.EndTime = endTime;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProjectAppointment"/> class
        /// </summary>
        /// <param name="prjAppt">
        /// The proj Appt.
        /// </param>
        public ProjectAppointment(ProjectAppointment prjAppt)
        {
            // Copies every field except Id, DateDetails, Index and NbTotal, so the copy has Id 0
            // and compares equal only to other appointments with Id 0.
            this.Label = prjAppt.Label;
            this.ItemCount = prjAppt.ItemCount;
            this.PeriodStartTime = prjAppt.PeriodStartTime;
            this.ProjectId = prjAppt.ProjectId;
            this.StartTime = prjAppt.StartTime;
            this.Level = prjAppt.Level;
            this.EndTime = prjAppt.EndTime;
            this.EmpId = prjAppt.EmpId;
            this.EmpName = prjAppt.EmpName;
            this.WsId = prjAppt.WsId;
            this.PeriodEndTime = prjAppt.PeriodEndTime;
            this.WsName = prjAppt.WsName;
            this.ResType = prjAppt.ResType;
            this.ProjectName = prjAppt.ProjectName;
            this.ItemId = prjAppt.ItemId;
        }

        /// <summary>
        /// Gets the debugger display.
        /// </summary>
        /// <returns>
        /// The System.String.
        /// </returns>
        private string GetDebuggerDisplay()
        {
            // No separator is added, so the raw times run straight on after the last line of
            // ToString().
            return this.ToString() + string.Format("StartTime={0}, EndTime={1}", this.StartTime, this.EndTime);
        }

        /// <summary>
        /// gets the index Info
        /// </summary>
        /// <returns>
        /// The index info
        /// </returns>
        public string GetIndexInfo()
        {
            // Returns null unless 1 <= Index <= NbTotal; for example Index 2 and NbTotal 5 give
            // "(tâche 2/5)", while Index 0 or Index 6 with NbTotal 5 give null.
            if (this.Index > 0)
            {
                if (this.NbTotal >= this.Index)
                {
                    return string.Format("(tâche {0}/{1})", this.Index, this.NbTotal);
                }
            }

            return null;
        }

        /// <summary>
        /// gets the label
        /// </summary>
        /// <returns>
        /// The label
        /// </returns>
        public string GetLabel()
        {
            // Label wins when it has visible text; otherwise the name matching ResType is used,
            // and any other ResType leaves the blank label in place.
            var label = this.Label;
            if (string.IsNullOrWhiteSpace(label))
            {
                switch (this.ResType)
                {
                    case ResourceType.Station:
                        label = this.WsName;
                        break;

                    case ResourceType.Operateur:
                        label = this.EmpName;
                        break;

                    case ResourceType.Project:
                        label = this.ProjectName;
                        break;
                }
            }

            // This second check also catches a blank name picked by the switch, so the result is
            // never null or whitespace.
            if (string.IsNullOrWhiteSpace(label))
            {
                label = Traduction.TradWord("Non nommé!");
            }

            return label;
        }

        /// <summary>
        /// gets start time
        /// </summary>
        /// <returns>
        /// The time
        /// </returns>
        public DateTime GetStartTime()
        {
            // A period start, when set, overrides StartTime for display and for ToString().
            return this.PeriodStartTime == null ? this.StartTime : this.PeriodStartTime.GetValueOrDefault();
        }

        /// <summary>
        /// gets end time
        /// </summary>
        /// <returns>
        /// The time
        /// </returns>
        public DateTime GetEndTime()
        {
            // A period end, when set, overrides EndTime in the same way.
            return this.PeriodEndTime == null ? this.EndTime : this.PeriodEndTime.GetValueOrDefault();
        }

        /// <summary>
        /// The to string.
        /// </summary>
        /// <returns>
        /// The System.String.
        /// </returns>
        public override string ToString()
        {
            string result = null;

            // The format string is passed through Traduction.TradWord before use, so a translated
            // text must keep the same {n} placeholders, or string.Format will throw.
            if (!string.IsNullOrWhiteSpace(this.ProjectName))
            {
                result = string.Format(Traduction.TradWord("Projet {0}\ndu {1} au {2}\non {3}"), this.ProjectName, this.GetStartTime(), this.GetEndTime(), this.WsName);
            }
            else
            {
                result = string.Format(Traduction.TradWord("Du {0} au {1}\non {2}"), this.GetStartTime(), this.GetEndTime(), this.WsName);
            }

            if (!string.IsNullOrWhiteSpace(this.EmpName))
            {
                // The operator line is added only when EmpName has visible text.
                result = result + "\n" + Traduction.TradWord("Opérateur").ToLowerInvariant() + " : " + this.EmpName + ".";
            }

            return result;
        }

        /// <summary>
        /// The equals.
        /// </summary>
        /// <param name="other">
        /// The other.
        /// </param>
        /// <returns>
        /// The System.Boolean.
        /// </returns>
        public bool Equals(ProjectAppointment other)
        {
            // Equality depends on Id alone, through the == operator, so two appointments with
            // different times but the same Id are equal.
            return this == other;
        }

        /// <summary>
        /// The equals.
        /// </summary>
        /// <param name="other">
        /// The other.
        /// </param>
        /// <returns>
        /// The System.Boolean.
        /// </returns>
        public override bool Equals(object other)
        {
            // Non-ProjectAppointment objects and null are never equal here.
            return other is ProjectAppointment && this == (ProjectAppointment)other;
        }

        /// <summary>
        /// The get hash code.
        /// </summary>
        /// <returns>
        /// The System.Int32.
        /// </returns>
        public override int GetHashCode()
        {
            // A constant hash agrees with Id-based equality even though Id can change, but every
            // instance falls into the same hash bucket, so hashed collections degrade to linear
            // search.
            return 0;
        }

        /// <summary>
        /// The ==.
        /// </summary>
        /// <param name="left">
        /// The left.
        /// </param>
        /// <param name="right">
        /// The right.
        /// </param>
        /// <returns>
        /// The System.Boolean.
        /// </returns>
        public static bool operator ==(ProjectAppointment left, ProjectAppointment right)
        {
            // The casts to object force reference null checks; using == on the typed values here
            // would call this operator again and recurse without end.
            if ((object)left == null && (object)right == null)
            {
                return true;
            }

            if ((object)left == null)
            {
                return false;
            }

            if ((object)right == null)
            {
                return false;
            }

            // Two non-null appointments are equal exactly when their Ids match.
            if (left.Id == right.Id)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The !=.
        /// </summary>
        /// <param name="left">
        /// The left.
        /// </param>
        /// <param name="right">
        /// The right.
        /// </param>
        /// <returns>
        /// The System.Boolean.
        /// </returns>
        public static bool operator !=(ProjectAppointment left, ProjectAppointment right)
        {
            // Defined through == so the two operators always give opposite answers.
            return !(left == right);
        }
    }
}
