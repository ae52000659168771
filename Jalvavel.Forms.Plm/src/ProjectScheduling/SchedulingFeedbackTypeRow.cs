using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Base.Project;
using NormeLin.Base.Project_Fbk_Typ;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Drawing_Fbk_Typ;
using NormeLin.Plm.Feedback.FbkTypPrdScd;
using NormeLin.Plm.Job;
using NormeLin.Plm.Job_Fbk_Typ;
using NormeLin.Plm.Phase;
using NormeLin.Plm.Phase_Fbk_Typ;
using NormeLin.Plm.WorkResource.ScheduleEntity;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace Jalvavel.Forms.Plm.ProjectScheduling
{
    /// <summary>
    /// Ligne d'affectation des dates de planification pour un type de retour d'activité
    /// </summary>
    public class SchedulingFeedbackTypeRow : SchedulingBaseRow, IDataErrorInfo
    {
        #region Variables Privées

        private IRowForFeedbackType entityFbkTypRow; // ligne du type de retour d'activité associé à l'élément
        private FbkTypPrdScd_Table fbkTypPrdScdTable; // table des plannings par type de retour d'activité des éléments (Gantt)
        private FbkTypPrdScd_Row[] fbkTypPrdScdRowArray; // tableau de lignes de la semaine réelle en cours et des 3 semaines suivantes
        private ScheduleEntity_Table scheduleEntityTable; // table des planifications des éléments (Gantt)
        private ScheduleEntity_Row scheduleEntityRow; // ligne du planning global de l'élément associé
        private IRowForFTScheduling schedulingRow; // ligne de l'élément correspondant à la ligne en cours
        private SortedDictionary<WeekNumber, string> weeksToolTips; // info-bulles de la semaine réelle en cours et des 3 semaines suivantes
        private double scheduledTime; // somme des temps en réel et des 3 semaines suivantes
        private bool[] realDurIsNull = new bool[4]; // tableau de booléens selon que les durées en réel sont nulles ou non
        private bool[] subDurIsNull = new bool[4]; // tableau de booléens selon que les durées sur sous-traitance sont nulles ou non
        private double[] W1Durations = new double[3]; // temps en jours (utilisé, réel, sous-traitance) pour la semaine réelle en cours
        private double[] W2Durations = new double[3]; // temps en jours (utilisé, réel, sous-traitance) pour la semaine réelle suivante
        private double[] W3Durations = new double[3]; // temps en jours (utilisé, réel, sous-traitance) pour la 2ème semaine suivante
        private double[] W4Durations = new double[3]; // temps en jours (utilisé, réel, sous-traitance) pour la 3ème semaine suivante
        private SchedulingProjectRow parentRow; // Lignes parent (si le Gantt est détaillé jusqu'à un niveau plus profond que celui de l'élément associé)
        internal string DebugString = "";
        private string processingTime;
        private int planLvl = -1;

        #endregion

        #region Propriétés Publiques

        // identification de l'élément associé
        public override object ID
        {
            get
            {
                return schedulingRow.ID;
            }
        }

        public object COM_PLAN_MGT_LVL
        {
            get
            {
                return planLvl;
            }
        }

        /// <summary>
        /// Identification du type de retour d'activité
        /// </summary>
        public override object FDB_TYP_ID
        {
            get { return entityFbkTypRow.FDB_TYP_ID; }
        }

        /// <summary>
        /// Identification du type de retour d'activité
        /// </summary>
        public override object FDB_TYP_ID2
        {
            get { return entityFbkTypRow.FDB_TYP_ID; }
        }

        /// <summary>
        /// Temps total estimé en minutes à affecter à l'élément
        /// </summary>
        public override object EstimatedTime
        {
            get
            {
                return Helper.GetDurationFromOptionTimeSpanOrDouble(EstimatedTimeSeconds);
            }
        }

        /// <summary>
        /// Temps total estimé en secondes à affecter à l'élément
        /// </summary>
        public double EstimatedTimeSeconds
        {
            get
            {
                return entityFbkTypRow.TIM.ToDouble(0);
            }
        }

        /// <summary>
        /// Temps donné par le planificateur à un élément en cours de traitement
        /// </summary>
        public override object ProcessingTime
        {
            get
            {
                return processingTime;
            }
            set
            {
                processingTime = value.ToString();
                OnPropertyChanged("ProcessingTime");
            }
        }

        /// <summary>
        /// Temps restant à répartir sur l'un des intervalles de semaines
        /// </summary>
        public override object TimeToScheduling
        {
            get
            {
                return Helper.GetDurationFromOptionTimeSpanOrDouble(TimeToSchedulingSeconds);
            }
        }

        /// <summary>
        /// Temps restant non affecté déjà converti en secondes
        /// </summary>
        public double TimeToSchedulingSeconds
        {
            get
            {
                // Remaining time never goes negative; over-allocation is reported through
                // IDataErrorInfo on ScheduledTime instead. For example, with an estimate of 36000
                // s and 40000 s scheduled, this returns 0 and the error shows an overrun of 4000
                // s.
                if (entityFbkTypRow.TIM.ToDouble(0) - scheduledTime <= 0)
                {
                    return 0;
                }
                return entityFbkTypRow.TIM.ToDouble(0) - scheduledTime;
            }
        }

        /// <summary>
        /// Temps qui a été affecté à l'élément en cours à l'une des périodes (réel +/-3 semaines)
        /// </summary>
        public override object ScheduledTime
        {
            get
            {
                if (scheduledTime > 0)
                {
                    return GetFormattedTime(scheduledTime);
                }
                return "";
            }
        }

        /// <summary>
        /// Temps qui a été affecté à l'élément en cours à l'une des périodes (réel +/-3 semaines) sous forme numérique (seconds)
        /// </summary>
        public double ScheduledTimeSeconds 
        {
            get
            {
                return scheduledTime;
            }
        }

        /// <summary>
        /// Temps utilisé de la semaine 1 formatté
        /// </summary>
        public override object W1UsedTime
        {
            get
            {
                return Helper.GetDurationFromOption(W1Durations[0]);
            }
            set
            {
                if (W1Durations[0] != Helper.SetDurationFromOption(value))
                {
                    W1Durations[0] = Helper.SetDurationFromOption(value);
                    UpDateTimeWeekIndex("W1UsedTime");
                    UpdateW1();
                    OnPropertyChanged("W1UsedTime");
                }
            }
        }

        /// <summary>
        /// Temps qui a été affecté à l'élément en cours à l'une des périodes (réel +/-3 semaines) en numérique
        /// </summary>
        public override object LMM_DUR_W1
        {
            get
            {
                return Helper.GetDurationFromOptionStringEmpty(base.LMM_DUR_W1);
            }
        }

        /// <summary>
        /// Temps utilisé de la semaine 1 formatté
        /// </summary>
        public override object W1RealisedTime
        {
            get
            {
                // When no actual time is stored for the week, the planned time is shown as the
                // actual time, so the grid displays a value even though FBP_REAL_DUR is null.
                if (realDurIsNull[0])
                {
                    return Helper.GetDurationFromOption(W1Durations[0]);
                }
                return Helper.GetDurationFromOption(W1Durations[1]);
            }
            set
            {
                // The setter compares against the converted value so unchanged edits do not write
                // to the table or raise PropertyChanged.
                if (W1Durations[1] != Helper.SetDurationFromOption(value.ToDouble(0)))
                {
                    W1Durations[1] = Helper.SetDurationFromOption(value.ToDouble(0));
                    // Once an actual value is typed in, the week counts as having actual time, and
                    // UpDateTimeWeekIndex is then allowed to write FBP_REAL_DUR.
                    realDurIsNull[0] = false;
                    UpDateTimeWeekIndex("W1RealisedTime");
                    UpdateW1();
                    OnPropertyChanged("W1RealisedTime");
                }
            }
        }

        /// <summary>
        /// Temps sous-traitance de la semaine 1 formatté
        /// </summary>
        public override object W1SubContractorTime
        {
            get
            {
                return Helper.GetDurationFromOption(W1Durations[2]);
            }
            set
            {
                if (W1Durations[2] != Helper.SetDurationFromOption(value))
                {
                    W1Durations[2] = Helper.SetDurationFromOption(value);
                    subDurIsNull[0] = false;
                    UpDateTimeWeekIndex("W1SubContractorTime");
                    UpdateW1();
                    OnPropertyChanged("W1SubContractorTime");
                }
            }
        }

        /// <summary>
        /// Temps utilisé de la semaine 2 formatté
        /// </summary>
        public override object W2UsedTime
        {
            get
            {
                return Helper.GetDurationFromOption(W2Durations[0]);
            }
            set
            {
                if (W2Durations[0] != Helper.SetDurationFromOption(value))
                {
                    W2Durations[0] = Helper.SetDurationFromOption(value);
                    UpDateTimeWeekIndex("W2UsedTime");
                    // Despite its name, UpdateW1 recomputes the scheduled total across all weeks
                    // of this feedback type, so every week's setter calls it.
                    UpdateW1();
                    OnPropertyChanged("W2UsedTime");
                }
            }
        }

        /// <summary>
        /// Temps qui a été affecté à l'élément en cours à l'une des périodes (réel +/-3 semaines) en numérique
        /// </summary>
        public override object LMM_DUR_W2
        {
            get
            {
                return Helper.GetDurationFromOptionStringEmpty(base.LMM_DUR_W2);
            }
        }

        /// <summary>
        /// Temps utilisé de la semaine 2 formatté
        /// </summary>
        public override object W2RealisedTime
        {
            get
            {
                if (realDurIsNull[1])
                {
                    return Helper.GetDurationFromOption(W2Durations[0]);
                }
                return Helper.GetDurationFromOption(W2Durations[1]);
            }
            set
            {
                if (W2Durations[1] != Helper.SetDurationFromOption(value.ToDouble(0)))
                {
                    W2Durations[1] = Helper.SetDurationFromOption(value.ToDouble(0));
                    realDurIsNull[1] = false;
                    UpDateTimeWeekIndex("W2RealisedTime");
                    UpdateW1();
                    OnPropertyChanged("W2RealisedTime");
                }
            }
       }

        /// <summary>
        /// Temps sous-traitance de la semaine 2 formatté
        /// </summary>
        public override object W2SubContractorTime
        {
            get
            {
                return Helper.GetDurationFromOption(W2Durations[2]);
            }
            set
            {
                if (W2Durations[2] != Helper.SetDurationFromOption(value))
                {
                    W2Durations[2] = Helper.SetDurationFromOption(value);
                    subDurIsNull[1] = false;
                    UpDateTimeWeekIndex("W2SubContractorTime");
                    UpdateW1();
                    OnPropertyChanged("W2SubContractorTime");
                }
            }
        }

        /// <summary>
        /// Temps utilisé de la semaine 3 formatté
        /// </summary>
        public override object W3UsedTime
        {
            get
            {
                return Helper.GetDurationFromOption(W3Durations[0]);
            }
            set
            {
                if (W3Durations[0] != Helper.SetDurationFromOption(value))
                {
                    W3Durations[0] = Helper.SetDurationFromOption(value);
                    UpDateTimeWeekIndex("W3UsedTime");
                    UpdateW1();
                    OnPropertyChanged("W3UsedTime");
                }
            }
        }

        /// <summary>
        /// Temps qui a été affecté à l'élément en cours à l'une des périodes (réel +/-3 semaines) en numérique
        /// </summary>
        public override object LMM_DUR_W3
        {
            get
            {
                return Helper.GetDurationFromOptionStringEmpty(base.LMM_DUR_W3);
            }
        }

        /// <summary>
        /// Temps réalisé de la semaine 3 formatté
        /// </summary>
        public override object W3RealisedTime
        {
            get
            {
                if (realDurIsNull[2])
                {
                    return Helper.GetDurationFromOption(W3Durations[0]);
                }
                return Helper.GetDurationFromOption(W3Durations[1]);
            }
            set
            {
                if (W3Durations[1] != Helper.SetDurationFromOption(value.ToDouble(0)))
                {
                    W3Durations[1] = Helper.SetDurationFromOption(value.ToDouble(0));
                    realDurIsNull[2] = false;
                    UpDateTimeWeekIndex("W3RealisedTime");
                    UpdateW1();
                    OnPropertyChanged("W3RealisedTime");
                }
            }
        }

        /// <summary>
        /// Temps sous-traitance de la semaine 3 formatté
        /// </summary>
        public override object W3SubContractorTime
        {
            get
            {
                return Helper.GetDurationFromOption(W3Durations[2]);
            }
            set
            {
                if (W3Durations[2] != Helper.SetDurationFromOption(value))
                {
                    W3Durations[2] = Helper.SetDurationFromOption(value);
                    subDurIsNull[2] = false;
                    UpDateTimeWeekIndex("W3SubContractorTime");
                    UpdateW1();
                    OnPropertyChanged("W3SubContractorTime");
                }
            }
        }

        /// <summary>
        /// Temps utilisé de la semaine 4 formatté
        /// </summary>
        public override object W4UsedTime
        {
            get
            {
                return Helper.GetDurationFromOption(W4Durations[0]);
            }
            set
            {
                if (W4Durations[0] != Helper.SetDurationFromOption(value))
                {
                    W4Durations[0] = Helper.SetDurationFromOption(value);
                    UpDateTimeWeekIndex("W4UsedTime");
                    UpdateW1();
                    OnPropertyChanged("W4UsedTime");
                }
            }
        }

        /// <summary>
        /// Temps qui a été affecté à l'élément en cours à l'une des périodes (réel +/-3 semaines) en numérique
        /// </summary>
        public override object LMM_DUR_W4
        {
            get
            {
                return Helper.GetDurationFromOptionStringEmpty(base.LMM_DUR_W4);
            }
        }

        /// <summary>
        /// Temps réalisé de la semaine 4 formatté
        /// </summary>
        public override object W4RealisedTime
        {
            get
            {
                if (realDurIsNull[3])
                {
                    return Helper.GetDurationFromOption(W4Durations[0]);
                }
                return Helper.GetDurationFromOption(W4Durations[1]);
            }
            set
            {
                if (W4Durations[1] != Helper.SetDurationFromOption(value.ToDouble(0)))
                {
                    W4Durations[1] = Helper.SetDurationFromOption(value.ToDouble(0));
                    realDurIsNull[3] = false;
                    UpDateTimeWeekIndex("W4RealisedTime");
                    UpdateW1();
                    OnPropertyChanged("W4RealisedTime");
                }
            }
        }

        /// <summary>
        /// Temps sous-traitance de la semaine 4 formatté
        /// </summary>
        public override object W4SubContractorTime
        {
            get
            {
                return Helper.GetDurationFromOption(W4Durations[2]);
            }
            set
            {
                if (W4Durations[2] != Helper.SetDurationFromOption(value))
                {
                    W4Durations[2] = Helper.SetDurationFromOption(value);
                    subDurIsNull[3] = false;
                    UpDateTimeWeekIndex("W4SubContractorTime");
                    UpdateW1();
                    OnPropertyChanged("W4SubContractorTime");
                }
            }
        }

        /// <summary>
        /// Indique si le temps estimé
        /// est au moins égal à la somme des différentes affectations
        /// </summary>
        public bool IsScheduled
        {
            get
            {
                // A row with no estimate is never considered scheduled, however much time is
                // assigned.
                return EstimatedTimeSeconds.ToDouble(0) > 0 && ScheduledTimeSeconds.ToDouble(0) >= EstimatedTimeSeconds.ToDouble(0);
            }
        }

        /// <summary>
        /// Indique si les temps sont nuls dans la base de données
        /// </summary>
        public bool[] RealDurIsNull
        {
            get
            {
                return this.realDurIsNull;
            }
        }

        /// <summary>
        /// Indique si les temps sont nuls dans la base de données
        /// </summary>
        public bool[] SubDurIsNull
        {
            get
            {
                return this.subDurIsNull;
            }
        }

        /// <summary>
        /// Identifiant de la ligne de Gantt associé à l'élément
        /// </summary>
        public override object SceId
        {
            get
            {
                return schedulingRow.Scheduling_ID;
            }
        }

        /// <summary>
        /// Builds a filter on the entity column of the weekly planning table; when ID is not an int
        /// the filter compares against -1 so the clause stays valid SQL and matches nothing.
        /// </summary>
        public override string JoinExpression { get => $@"WHERE {(ID is int ? ID : "-1")} = {FbkTypPrdScd_Table.EntitySceID}"; }

        /// <summary>
        /// Tableau de numéros de semaines pour lesquelles il a des retours d'activités
        /// </summary>
        public WeekNumber[] WeekNumber
        {
            get
            {
                return this.weeksToolTips.Keys.ToArray();
            }
        }

        string IDataErrorInfo.Error
        {
            get
            {
                return null;
            }
        }

        string IDataErrorInfo.this[string columnName]
        {
            get
            {
                if (columnName == "ScheduledTime")
                {
                    // The overrun message is raised only on the ScheduledTime column and only when
                    // an estimate exists and is exceeded; an exact match is not an error.
                    if (EstimatedTimeSeconds.ToDouble(0) > 0 && ScheduledTimeSeconds > EstimatedTimeSeconds.ToDouble(0))
                    {
                        TimeSpan overTime = TimeSpan.FromSeconds(ScheduledTimeSeconds.ToDouble(0) - EstimatedTimeSeconds.ToDouble(0));
                        return Traduction.TradWord("Dépassement") + " : " + Helper.GetDurationFromOptionForToolTip(overTime);
                    }
                }
                return null;
            }
        }

        public override string LateLoadingJoinExpression
        {
            get
            {
                string joinExpression = "";
                object planLevel = COM_PLAN_MGT_LVL;
                // The plan level selects the key column and the cast of schedulingRow. Any level
                // outside 0 to 3 yields an empty expression.
                if (planLevel is int)
                {
                    switch ((int)planLevel)
                    {
                        case 0:
                            joinExpression = string.Format("WHERE COM_ID = {0} AND PRJ_ID = {1} AND FBP_TYPE = {2}", ((Project_Row)schedulingRow).COM_ID, ID, FDB_TYP_ID);
                            break;
                        case 1:
                            // Drawing_Row is cast through Drawing_Base_Row to reach COM_ID.
                            joinExpression = string.Format("WHERE COM_ID = {0} AND HDW_ID = {1} AND FBP_TYPE = {2}", ((Drawing_Base_Row)(Drawing_Row)schedulingRow).COM_ID, ID, FDB_TYP_ID);
                            break;
                        case 2:
                            joinExpression = string.Format("WHERE COM_ID = {0} AND PFD_ID = {1} AND FBP_TYPE = {2}", ((Phase_Row)schedulingRow).COM_ID, ID, FDB_TYP_ID);
                            break;
                        case 3:
                            joinExpression = string.Format("WHERE COM_ID = {0} AND JOB_ID = {1} AND FBP_TYPE = {2}", ((Job_Row)schedulingRow).COM_ID, ID, FDB_TYP_ID);
                            break;
                    }
                }
                return joinExpression;
            }
        }

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructuer de la ligne du type de retour d'activité
        /// </summary>
        /// <param name="entityFbkTypRow">Ligne de l'élément en cours (qui peut être un formulaire)</param>
        /// <param name="schedulingRow">Ligne associée du Gantt</param>
        /// <param name="planProjectType">L'identifiant du type de l'élément en format numérique</param>
        /// <param name="fbkTypPrdScdTable">La table de typage du Gantt</param>
        /// <param name="scheduleEntityTable">Table de planification de l'élément correspondant au type de retour d'activité</param>
        /// <param name="weeksToolTips">Info-bulles pour la semaine</param>
        /// <param name="parentRow">Ligne parent (là où la polyligne indiquant l'avancement est affichée si le Gantt va jusqu'à un niveau plus bas que l'élément associé</param>
        public SchedulingFeedbackTypeRow(IRowForFeedbackType entityFbkTypRow, IRowForFTScheduling schedulingRow,
            PlanProjectType planProjectType, FbkTypPrdScd_Table fbkTypPrdScdTable, ScheduleEntity_Table scheduleEntityTable,
            SortedDictionary<WeekNumber, string> weeksToolTips, SchedulingProjectRow parentRow) : base(null)
        {
            this.entityFbkTypRow = entityFbkTypRow;
            this.planLvl = (int)planProjectType;

            this.schedulingRow = schedulingRow;
            this.fbkTypPrdScdRowArray = new FbkTypPrdScd_Row[4] { null, null, null, null };
            this.fbkTypPrdScdTable = fbkTypPrdScdTable;
            this.scheduleEntityTable = scheduleEntityTable;

            this.weeksToolTips = weeksToolTips;

            this.parentRow = parentRow;
            // Registering with the parent is required because every week edit calls
            // parentRow.SetWeeks; for the same reason parentRow must not be null.
            this.parentRow.SetChild(this);

            // weeksToolTips must hold at least four keys in week order, because entries 0 to 3 map
            // to the current week and the three following weeks. A week without a stored row is
            // marked null for both actual and subcontracted time.
            for (int i = 0; i < 4; i++)
            {
                fbkTypPrdScdRowArray[i] = fbkTypPrdScdTable.SelectFirst("FBP_TYPE = " + entityFbkTypRow.FDB_TYP_ID.ToInt32(0) + " AND FBP_YEAR = " + weeksToolTips.ElementAt(i).Key.Year + " AND FBP_WEEK = " + weeksToolTips.ElementAt(i).Key.Number + " AND " + FbkTypPrdScd_Table.EntitySceID + " = " + schedulingRow.Scheduling_ID.ToInt32(0));
                if (fbkTypPrdScdRowArray[i] != null)
                {
                    NotNullOnlyForOneWeek(i);
                }
                else
                {
                    realDurIsNull[i] = true;
                    subDurIsNull[i] = true;
                }
            }

            // This is always null in the constructor, so the schedule entry is looked up once from
            // the element's Scheduling_ID.
            if (scheduleEntityRow == null)
                this.scheduleEntityRow = scheduleEntityTable.SelectFirst($"{ScheduleEntity_Table.EntityJobStepTypeID} = " + schedulingRow.Scheduling_ID.ToInt32(0));

            // The scheduled total is computed from the table after the week rows are loaded, so it
            // also counts rows outside the four displayed weeks.
            UpdateW1();

            // Debug dumps are collected best-effort; any failure is swallowed so that diagnostics
            // never prevent the row from being built.
            if (FormProjectSchedulingManager.IsDebugInfoRequired())
            {
                try
                {
                    this.DebugString = fbkTypPrdScdTable.DebugQuery + Environment.NewLine + scheduleEntityRow?.ContentDump + Environment.NewLine;
                    Project_Base_Row projectRow = schedulingRow as Project_Base_Row;
                    if (projectRow != null)
                    {
                        DebugString += projectRow.ContentDump;
                    }
                    else
                    {
                        Drawing_Base_Row drawingRow = schedulingRow as Drawing_Base_Row;
                        if (drawingRow != null)
                        {
                            DebugString += drawingRow.ContentDump;
                        }
                        else
                        {
                            Phase_Row phaseRow = schedulingRow as Phase_Row;
                            if (phaseRow != null)
                            {
                                DebugString += phaseRow.ContentDump;
                            }
                            else
                            {
                                Job_Row jobRow = schedulingRow as Job_Row;
                                if (jobRow != null)
                                {
                                    DebugString += jobRow.ContentDump;
                                }
                            }
                        }
                    }
                    Project_Fbk_Typ_Row ttRow = entityFbkTypRow as Project_Fbk_Typ_Row;
                    if (ttRow != null)
                    {
                        DebugString += Environment.NewLine + ttRow.ContentDump;
                    }
                    else
                    {
                        Drawing_Fbk_Typ_Row ttHdwRow = entityFbkTypRow as Drawing_Fbk_Typ_Row;
                        if (ttHdwRow != null)
                        {
                            DebugString += Environment.NewLine + ttHdwRow.ContentDump;
                        }
                        else
                        {
                            Phase_Fbk_Typ_Row ttPfdRow = entityFbkTypRow as Phase_Fbk_Typ_Row;
                            if (ttPfdRow != null)
                            {
                                DebugString += Environment.NewLine + ttPfdRow.ContentDump;
                            }
                            else
                            {
                                Job_Fbk_Typ_Row ttJobRow = entityFbkTypRow as Job_Fbk_Typ_Row;
                                if (ttJobRow != null)
                                {
                                    DebugString += Environment.NewLine + ttJobRow.ContentDump;
                                }
                            }
                        }
                    }
                    for (int i = 0; i < 4; i++)
                    {
                        if (fbkTypPrdScdRowArray[i] != null)
                        {
                            this.DebugString += Environment.NewLine + (i + 1) + "-" + fbkTypPrdScdRowArray[i].ContentDump;
                        }
                    }
                }
                catch
                {
                }
            }
        }

        #endregion

        #region Méthodes Publiques

        /// <summary>
        /// Reset l'état à nul ou non de la durée réelle
        /// </summary>
        /// <param name="propertyName">Nom de la propriété</param>
        public void ResetRealDur(string propertyName)
        {
            String fieldName = propertyName;
            int pos = 0;
            char weekNumberChar = '\0';

            int weekIndex = -1;

            // The week index comes from the first digit in the property name. For example,
            // "W3RealisedTime" gives index 2. A name with no digit changes nothing.
            while (pos < fieldName.Length)
            {
                weekNumberChar = fieldName[pos];
                if (Char.IsNumber(weekNumberChar))
                {
                    // This relies on the ToInt32 extension converting the digit character to its
                    // numeric value. A digit above 4 would give an index past the four weeks.
                    weekIndex = weekNumberChar.ToInt32(0) - 1;
                    break;
                }
                else
                {
                    pos++;
                }
            }

            if (weekIndex >= 0)
            {
                switch (weekIndex)
                {
                    case 0:
                        W1Durations[1] = 0;
                        break;
                    case 1:
                        W2Durations[1] = 0;
                        break;
                    case 2:
                        W3Durations[1] = 0;
                        break;
                    case 3:
                        W4Durations[1] = 0;
                        break;
                }
                // The in-memory value is cleared even when no week row exists, but the table, the
                // null flag and notifications are touched only when a row exists.
                if (fbkTypPrdScdRowArray[weekIndex] != null)
                {
                    fbkTypPrdScdRowArray[weekIndex].FBP_REAL_DUR = DBNull.Value;
                    realDurIsNull[weekIndex] = true;
                    UpDateTimeWeekIndex(propertyName);
                    UpdateW1();
                    OnPropertyChanged(propertyName);
                }
            }
        }

        /// <summary>
        /// Reset l'état à nul ou non de la durée sous-traitance
        /// </summary>
        /// <param name="propertyName">Nom de la propriété</param>
        public void ResetSubDur(string propertyName)
        {
            String fieldName = propertyName;
            int pos = 0;
            char weekNumberChar = '\0';

            int weekIndex = -1;

            while (pos < fieldName.Length)
            {
                weekNumberChar = fieldName[pos];
                if (Char.IsNumber(weekNumberChar))
                {
                    weekIndex = weekNumberChar.ToInt32(0) - 1;
                    break;
                }
                else
                {
                    pos++;
                }
            }
            if (weekIndex >= 0)
            {
                switch (weekIndex)
                {
                    case 0:
                        W1Durations[2] = 0;
                        break;
                    case 1:
                        W2Durations[2] = 0;
                        break;
                    case 2:
                        W3Durations[2] = 0;
                        break;
                    case 3:
                        W4Durations[2] = 0;
                        break;
                }
                if (fbkTypPrdScdRowArray[weekIndex] != null)
                {
                    fbkTypPrdScdRowArray[weekIndex].FBP_DUR_SUB = DBNull.Value;
                    subDurIsNull[weekIndex] = true;
                    UpDateTimeWeekIndex(propertyName);
                    UpdateW1();
                    OnPropertyChanged(propertyName);
                }
            }
        }

        /// <summary>
        /// Reset des statistiques d'accumulation
        /// </summary>
        public void ResetStats(int weekRealNumberIndex)
        {
            int weekIndex = weekRealNumberIndex - 1;

            // This expects a row for the given week; DeleteAll checks for it before calling. Rows
            // already deleted are left alone.
            if (fbkTypPrdScdRowArray[weekIndex].State == DataRowState.Deleted) return;

            // Notifies the "Final" property names rather than the editable week columns.
            String propertyName1 = $"W{weekRealNumberIndex}FinalUsedTime";
            String propertyName2 = $"W{weekRealNumberIndex}FinalRealisedTime";
            String propertyName3 = $"W{weekRealNumberIndex}FinalSubContractorTime";

            fbkTypPrdScdRowArray[weekIndex].FBP_DUR = DBNull.Value;

            fbkTypPrdScdRowArray[weekIndex].FBP_REAL_DUR = DBNull.Value;

            fbkTypPrdScdRowArray[weekIndex].FBP_DUR_SUB = DBNull.Value;

            // Only the actual-time flag is reset here; subDurIsNull keeps its previous value even
            // though FBP_DUR_SUB is cleared.
            realDurIsNull[weekIndex] = true;

            OnPropertyChanged(propertyName2);

            OnPropertyChanged(propertyName1);

            OnPropertyChanged(propertyName3);
        }

        /// <summary>
        /// Reset manuel des temps entrés dans les colonnes pertinentes
        /// </summary>
        public void PostponeReset()
        {
            // Planned and actual times are cleared, but subcontracted values stay until the week
            // rows are reloaded from the table below.
            W1Durations[0] = 0;
            W1Durations[1] = 0;
            W2Durations[0] = 0;
            W2Durations[1] = 0;
            W3Durations[0] = 0;
            W3Durations[1] = 0;
            W4Durations[0] = 0;
            W4Durations[1] = 0;

            for (int i = 0; i < 4; i++)
            {
                fbkTypPrdScdRowArray[i] = fbkTypPrdScdTable.SelectFirst("FBP_TYPE = " + entityFbkTypRow.FDB_TYP_ID.ToInt32(0) + " AND FBP_YEAR = " + weeksToolTips.ElementAt(i).Key.Year + " AND FBP_WEEK = " + weeksToolTips.ElementAt(i).Key.Number + " AND " + FbkTypPrdScd_Table.EntitySceID + " = " + schedulingRow.Scheduling_ID.ToInt32(0));
                if (fbkTypPrdScdRowArray[i] != null)
                {
                    NotNullOnlyForOneWeek(i);
                }
                else
                {
                    realDurIsNull[i] = true;
                    subDurIsNull[i] = true;
                }
            }

            UpdateW1();

            OnPropertyChanged("W1UsedTime");
            OnPropertyChanged("W1RealisedTime");
            OnPropertyChanged("W1SubContractorTime");

            OnPropertyChanged("W2UsedTime");
            OnPropertyChanged("W2RealisedTime");
            OnPropertyChanged("W2SubContractorTime");

            OnPropertyChanged("W3UsedTime");
            OnPropertyChanged("W3RealisedTime");
            OnPropertyChanged("W3SubContractorTime");

            OnPropertyChanged("W4UsedTime");
            OnPropertyChanged("W4RealisedTime");
            OnPropertyChanged("W4SubContractorTime");
        }

        /// <summary>
        /// Supprimer toutes les plannifications pour cette ligne
        /// </summary>
        /// <returns>Indique si une ligne a été supprimée ou non</returns>
        public bool DeleteAll()
        {
            // Selects every week of this feedback type for the element, not only the four
            // displayed weeks, so the removal also covers weeks outside the window.
            FbkTypPrdScd_Row[] rows = fbkTypPrdScdTable.Select("FBP_MRG_ENTITY = " + schedulingRow.Scheduling_ID.ToInt32(0) + " AND FBP_TYPE = " + FDB_TYP_ID.ToInt32(0));
            bool firstDeleted = false;
            W1Durations[0] = 0;
            W1Durations[1] = 0;
            W2Durations[0] = 0;
            W2Durations[1] = 0;
            W3Durations[0] = 0;
            W3Durations[1] = 0;
            W4Durations[0] = 0;
            W4Durations[1] = 0;
            W1Durations[2] = 0;
            W2Durations[2] = 0;
            W3Durations[2] = 0;
            W4Durations[2] = 0;
            // The four loaded week rows are cleared first, and then all matching rows are removed
            // from the table.
            foreach (int weekRealNumber in new[] { 1, 2, 3, 4 })
            {
                int index = weekRealNumber - 1;
                if (index >= 0 && fbkTypPrdScdRowArray[index] != null)
                {
                    ResetStats(weekRealNumber);
                    firstDeleted = true;
                }
            }

            // Returns true if any displayed week or any matching table row was cleared.
            if (rows.Count() > 0)
            {
                foreach (var row in rows)
                {
                    if (row.State != DataRowState.Deleted)
                    {
                        fbkTypPrdScdTable.Remove(row);
                    }
                }
                firstDeleted = true;
            }

            for (int i = 0; i < 4; i++)
            {
                if (fbkTypPrdScdRowArray[i] != null && (fbkTypPrdScdRowArray[i].State == DataRowState.Deleted || fbkTypPrdScdRowArray[i].State == DataRowState.Detached))
                {
                    fbkTypPrdScdRowArray[i] = null;
                    realDurIsNull[i] = true;
                    subDurIsNull[i] = true;
                }
                OnPropertyChanged($"W{i + 1}SubContractorTime");
            }

            scheduledTime = 0;
            return firstDeleted;
        }

        /// <summary>
        /// Indique si le planificateur a déjà planifié ou non l'élément
        /// On recherche à cette date
        /// </summary>
        /// <returns>La date de fin projet si le planificateur a déjà planifié l'élément</returns>
        public DateTime GetParentFinProd()
        {
            DateTime _parentFinProd = DateTime.MinValue;
            if (parentRow != null)
            {
                if (parentRow.COM_FIN_PROD != DBNull.Value)
                {
                    // DateTime.MinValue is returned when there is no parent or no end date,
                    // meaning not yet scheduled.
                    _parentFinProd = parentRow.COM_FIN_PROD.ToDateTime(true);
                }
            }

            return _parentFinProd;
        }

        #endregion

        #region Méthodes Privées

        /// <summary>
        /// Mise à jour du temps affecté à l'élément associé au type du retour d'activité sur les 3 semaines suivantes
        /// </summary>
        private void UpdateW1()
        {
            double _scheduledTime = 0;
            FbkTypPrdScd_Row[] _rows = fbkTypPrdScdTable.Select("FBP_TYPE = " + entityFbkTypRow.FDB_TYP_ID.ToInt32(0) + " AND " + FbkTypPrdScd_Table.EntitySceID + " = " + schedulingRow.Scheduling_ID.ToInt32(0));
            foreach (var row in _rows)
            {
                // For each week, actual time replaces planned time when it is present, and
                // subcontracted time is always added. For example, planned 8, actual 6 and
                // subcontracted 2 gives 8.
                if (!row.FBP_REAL_DUR.IsNullOrDbNull())
                {
                    _scheduledTime = _scheduledTime + row.FBP_REAL_DUR.ToDouble(0);
                }
                else
                {
                    _scheduledTime = _scheduledTime + row.FBP_DUR.ToDouble(0);
                }
                _scheduledTime = _scheduledTime + row.FBP_DUR_SUB.ToDouble(0);
            }

            scheduledTime = _scheduledTime;
        }

        /// <summary>
        /// Indique s'il existe soit uniquement en réel ou en sous-traitance, soit tous les temps de l'une des 3 semaines suivantes
        /// </summary>
        /// <param name="weekIndex">Indicce de la semaine associée à la ligne</param>
        private void NotNullOnlyForOneWeek(int weekIndex)
        {
            // The null flags record whether the stored columns were null, because null and zero
            // are handled differently on write-back.
            this.realDurIsNull[weekIndex] = fbkTypPrdScdRowArray[weekIndex].FBP_REAL_DUR.IsNullOrDbNull();
            this.subDurIsNull[weekIndex] = fbkTypPrdScdRowArray[weekIndex].FBP_DUR_SUB.IsNullOrDbNull();
            switch (weekIndex)
            {
                case 0:
                    W1Durations[0] = fbkTypPrdScdRowArray[weekIndex].FBP_DUR.ToDouble(0);
                    W1Durations[1] = fbkTypPrdScdRowArray[weekIndex].FBP_REAL_DUR.ToDouble(0);
                    W1Durations[2] = fbkTypPrdScdRowArray[weekIndex].FBP_DUR_SUB.ToDouble(0);
                    break;
                case 1:
                    W2Durations[0] = fbkTypPrdScdRowArray[weekIndex].FBP_DUR.ToDouble(0);
                    W2Durations[1] = fbkTypPrdScdRowArray[weekIndex].FBP_REAL_DUR.ToDouble(0);
                    W2Durations[2] = fbkTypPrdScdRowArray[weekIndex].FBP_DUR_SUB.ToDouble(0);
                    break;
                case 2:
                    W3Durations[0] = fbkTypPrdScdRowArray[weekIndex].FBP_DUR.ToDouble(0);
                    W3Durations[1] = fbkTypPrdScdRowArray[weekIndex].FBP_REAL_DUR.ToDouble(0);
                    W3Durations[2] = fbkTypPrdScdRowArray[weekIndex].FBP_DUR_SUB.ToDouble(0);
                    break;
                case 3:
                    W4Durations[0] = fbkTypPrdScdRowArray[weekIndex].FBP_DUR.ToDouble(0);
                    W4Durations[1] = fbkTypPrdScdRowArray[weekIndex].FBP_REAL_DUR.ToDouble(0);
                    W4Durations[2] = fbkTypPrdScdRowArray[weekIndex].FBP_DUR_SUB.ToDouble(0);
                    break;
            }
        }

        /// <summary>
        /// Mise à jour du temps affecté par l'élément associé au type du retour d'activité sur les 3 semaines suivantes
        /// </summary>
        /// <param name="editColumn">Nom de la propriété associée au champ à ajouter ou modifier</param>
        private void UpDateTimeWeekIndex(String editColumn)
        {
            double weekNewDur = -1;
            double weekNewRealDur = -1;
            double weekNewSubDur = -1;
            int weekIndex = -1;

            switch (editColumn)
            {
                case "W1UsedTime":
                    weekNewDur = W1Durations[0];
                    weekIndex = 0;
                    break;
                case "W2UsedTime":
                    weekNewDur = W2Durations[0];
                    weekIndex = 1;
                    break;
                case "W3UsedTime":
                    weekNewDur = W3Durations[0];
                    weekIndex = 2;
                    break;
                case "W4UsedTime":
                    weekNewDur = W4Durations[0];
                    weekIndex = 3;
                    break;
                case "W1RealisedTime":
                    weekNewRealDur = W1Durations[1];
                    weekIndex = 0;
                    break;
                case "W2RealisedTime":
                    weekNewRealDur = W2Durations[1];
                    weekIndex = 1;
                    break;
                case "W3RealisedTime":
                    weekNewRealDur = W3Durations[1];
                    weekIndex = 2;
                    break;
                case "W4RealisedTime":
                    weekNewRealDur = W4Durations[1];
                    weekIndex = 3;
                    break;
                case "W1SubContractorTime":
                    weekNewSubDur = W1Durations[2];
                    weekIndex = 0;
                    break;
                case "W2SubContractorTime":
                    weekNewSubDur = W2Durations[2];
                    weekIndex = 1;
                    break;
                case "W3SubContractorTime":
                    weekNewSubDur = W3Durations[2];
                    weekIndex = 2;
                    break;
                case "W4SubContractorTime":
                    weekNewSubDur = W4Durations[2];
                    weekIndex = 3;
                    break;
            }

            // weekNewDur stays -1 unless a UsedTime column was edited, so this branch only runs
            // when planned time is set to zero. With no actual time recorded the whole week row
            // may be removed; otherwise only the planned duration is zeroed and the actual time is
            // kept.
            if (weekNewDur == 0)
            {
                if (fbkTypPrdScdRowArray[weekIndex] != null)
                {
                    if (fbkTypPrdScdRowArray[weekIndex].FBP_REAL_DUR.IsNullOrDbNull())
                    {
                        RemoveUnusedWeek(weekIndex);
                        if (fbkTypPrdScdRowArray[weekIndex] != null)
                        {
                            fbkTypPrdScdRowArray[weekIndex].FBP_DUR = weekNewDur;
                        }
                    }
                    else
                    {
                        fbkTypPrdScdRowArray[weekIndex].FBP_DUR = weekNewDur;
                    }
                }
            }
            else if (weekNewDur > 0 || weekNewRealDur >= 0 || weekNewSubDur >= 0)
            {
                if (fbkTypPrdScdRowArray[weekIndex] != null)
                {
                    if (weekNewDur > 0)
                    {
                        fbkTypPrdScdRowArray[weekIndex].FBP_DUR = weekNewDur;
                    }
                    // An actual duration is written back only when the week row already had one; a
                    // week whose actual time is null keeps showing the planned time instead.
                    if (weekNewRealDur >= 0) //On affecte le temps réel, uniquement si à l'origine, il existait
                    {
                        if (!this.RealDurIsNull[weekIndex])
                            fbkTypPrdScdRowArray[weekIndex].FBP_REAL_DUR = weekNewRealDur;
                    }
                    if (weekNewSubDur >= 0) //On affecte le temps de sous-traitance, uniquement si à l'origine, il existait
                    {
                        if (!this.SubDurIsNull[weekIndex])
                            fbkTypPrdScdRowArray[weekIndex].FBP_DUR_SUB = weekNewSubDur;
                    }
                    UpdateScheduledEntity();
                }
                else
                {
                    // The schedule entry must exist before the new week row is created, because
                    // the new row takes its SCE_ID and schedulingRow is then pointed at that same
                    // SCE_ID.
                    UpdateScheduledEntity();

                    FbkTypPrdScd_Row row = new FbkTypPrdScd_Row(fbkTypPrdScdTable.GetDataTable());
                    row.FDB_TYP_ID = FDB_TYP_ID;
                    row.SCE_ID = scheduleEntityRow.SCE_ID;
                    fbkTypPrdScdTable.NewRow(row);

                    row.FBP_YEAR = weeksToolTips.ElementAt(weekIndex).Key.Year;
                    row.FBP_WEEK = weeksToolTips.ElementAt(weekIndex).Key.Number;

                    // A new week row created from an actual or subcontracted edit gets a planned
                    // duration of zero rather than the -1 sentinel.
                    row.FBP_DUR = weekNewDur > 0 ? weekNewDur : 0;
                    // FBP_DAY = -1 marks the row as a whole-week entry rather than a specific day.
                    row.FBP_DAY = -1;

                    if (weekNewRealDur >= 0)
                    {
                        row.FBP_REAL_DUR = weekNewRealDur;
                    }
                    if (weekNewSubDur >= 0)
                    {
                        row.FBP_DUR_SUB = weekNewSubDur;
                    }

                    fbkTypPrdScdRowArray[weekIndex] = row;
                    schedulingRow.Scheduling_ID = scheduleEntityRow.SCE_ID;
                }
            }
            // The parent row recomputes its weekly totals after every edit, including edits that
            // changed nothing in the table.
            parentRow.SetWeeks();
        }

        /// <summary>
        /// Mise à jour de l'identifiant du nouvel élément dans l'assistant de planification
        /// </summary>
        private void UpdateScheduledEntity()
        {
            if (scheduleEntityRow == null)
            {
                if (!schedulingRow.Scheduling_ID.IsNullOrDbNull())
                    scheduleEntityRow = scheduleEntityTable.SelectFirst(ScheduleEntity_Table.EntityJobStepTypeID + " = " + schedulingRow.Scheduling_ID.ToInt32(0));
            }
            // Returns early only when the existing entry is live and attached; a missing, deleted
            // or detached entry is replaced by a new row so later week rows always have a valid
            // SCE_ID.
            if (scheduleEntityRow != null && scheduleEntityRow.State != DataRowState.Deleted)
            {
                if (scheduleEntityRow.State != DataRowState.Detached)
                    return;
            }

            ScheduleEntity_Row row = new ScheduleEntity_Row(scheduleEntityTable.GetDataTable());
            // SCE_TYPE follows the same 0 to 3 order as the plan levels used in
            // LateLoadingJoinExpression: project, drawing, phase, job. Any other row type leaves
            // SCE_TYPE unset.
            if (entityFbkTypRow is Project_Fbk_Typ_Row)
            {
                row.SCE_TYPE = 0;
            }
            else if (entityFbkTypRow is Drawing_Fbk_Typ_Row)
            {
                row.SCE_TYPE = 1;
            }
            else if (entityFbkTypRow is Phase_Fbk_Typ_Row)
            {
                row.SCE_TYPE = 2;
            }
            else if (entityFbkTypRow is Job_Fbk_Typ_Row)
            {
                row.SCE_TYPE = 3;
            }

            scheduleEntityTable.NewRow(row);
            scheduleEntityRow = row;
        }

        /// <summary>
        /// Suppression de la planification de la semaine lorsque plus aucun temps n'y est affecté
        /// </summary>
        /// <param name="weekIndex">Indice de la semaine associée à la ligne</param>
        private void RemoveUnusedWeek(int weekIndex)
        {
            // A week row is removed only when both actual and subcontracted times are null, so
            // recorded actual or subcontracted time is never lost when planned time is cleared.
            if (realDurIsNull[weekIndex] && fbkTypPrdScdRowArray[weekIndex].FBP_DUR.ToDouble(0) >= 0)
            {
                if (subDurIsNull[weekIndex])
                {
                    fbkTypPrdScdTable.Remove(fbkTypPrdScdRowArray[weekIndex]);
                    fbkTypPrdScdRowArray[weekIndex] = null;
                    if (scheduleEntityRow != null)
                    {
                        // When the last week row that refers to this schedule entry is gone, the
                        // entry itself is removed and the element's Scheduling_ID is cleared. This
                        // keeps no orphaned entries in the Gantt table.
                        if (fbkTypPrdScdTable.Select(FbkTypPrdScd_Table.EntitySceID + " = " + scheduleEntityRow.SCE_ID.ToInt32(0)).Count() == 0)
                        {
                            schedulingRow.Scheduling_ID = DBNull.Value;
                            scheduleEntityTable.Remove(scheduleEntityRow);
                            scheduleEntityRow = null;
                        }
                    }
                }
            }
        }

        #endregion

    }
}
