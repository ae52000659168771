/*
 * Runs Part_Factory.BuildGuidPart over a filtered, de-duplicated set of parts, as a cancellable
 * process with progress and log output. BuildPartGuidProcessArgs sets where the parts come from,
 * either an import number or a level with a set of ids. It also carries a BuildPartGuidOptions
 * whose PartFilter flags choose finished, master and other parts. OnRun loads part rows and
 * filters them into distinct ids, optionally gathers parts with a drawing quantity, then walks the
 * ids, skipping those parts and new ones, and finally stores the total and processed counts. The
 * option booleans are views onto the single PartFilter flag value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Runtime.CompilerServices;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base;
using NormeLin.Plm.Part;
using Jalvavel.Logic;
using Jalvavel.Processes.Plm.AutoProcessing;
using Jalvavel.Processes.Plm.PartAction;

namespace Jalvavel.Processes.Plm.BuildPartGuid
{
    public class BuildPartGuidProcess : ApplicationProcess<BuildPartGuidProcessArgs, int>, IAutoAction, IAutoActionResult
    {
        #region Properties

        public override string Name => "Ressort sur tous les documents";
        public override string Text => "Ressort sur tous les documents";

        #endregion

        #region Constructor

        public BuildPartGuidProcess()
        {
            CloseOnEnd = false;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The part source comes from param.Args: a non-null IdImport wins over Level, and when
        /// both are null the run stops with InvalidOperationException before any part is touched.
        /// </summary>
        protected override void OnRun(RunParam<BuildPartGuidProcessArgs, int> param)
        {
            OnProgressChanged(-1, "Chargement", null);
            DataTable partInfoTable;
            if (param.Args.IdImport != null)
                partInfoTable = Part_Factory.GetPartInfoForElementList(param.Args.IdImport.Value);
            else if (param.Args.Level != null)
                partInfoTable = Part_Factory.GetPartInfoForElementList(param.Args.Level.Value, param.Args.Ids);
            else
                throw new InvalidOperationException();

            // A HashSet is used so that a part listed in several rows is built once; totalCount
            // counts only the parts actually built.
            HashSet<int> idPartsDistinct = new HashSet<int>();
            int totalCount = 0;
            foreach (DataRow row in partInfoTable.Rows)
            {
                MasterPartState mpState;
                FinishedPieceState fpState;
                bool addPart;
                bool isMasterPart;

                // Unreadable or missing states fall back to No, which makes the part count as
                // "other".
                fpState = row["FinishedPieceState"].ToEnumType(FinishedPieceState.No);
                mpState = row["MasterPartState"].ToEnumType(MasterPartState.No);

                // isMasterPart starts true and is cleared by either flag, so it ends true only for
                // parts that are neither finished nor master. A part flagged both ways is added
                // when either of its bits is set. Example: finished Yes, master Yes, filter Master
                // only: the first block leaves addPart false, and the second sets it true.
                addPart = false;
                isMasterPart = true;
                if (fpState == FinishedPieceState.Yes)
                {
                    if ((param.Args.Options.PartFilter & BuildPartGuidPartType.Finished) == BuildPartGuidPartType.Finished)
                    {
                        addPart = true;
                    }

                    isMasterPart = false;
                }

                if (mpState == MasterPartState.Yes)
                {
                    if ((param.Args.Options.PartFilter & BuildPartGuidPartType.Master) == BuildPartGuidPartType.Master)
                    {
                        addPart = true;
                    }

                    isMasterPart = false;
                }

                // Only parts with neither flag are tested against the Other bit.
                if (isMasterPart && (param.Args.Options.PartFilter & BuildPartGuidPartType.Other) == BuildPartGuidPartType.Other)
                {
                    addPart = true;
                }

                if (addPart)
                {
                    // A non-zero IsPart3dIgnored keeps the part out of the set even when its type
                    // passed the filter.
                    if (row["IsPart3dIgnored"].ToInt32(0) == 0)
                    {
                        idPartsDistinct.Add(row["IdPart"].ToInt32(0));
                    }
                }
            }

            int progress, nbr;
            HashSet<int> idDrawings = null;

            // When Param.bQuantitePlan is set, the parts returned by GetPartsWithDrawingQuantity
            // are collected, so the loop below logs them as ghosts and does not build them.
            // Otherwise idDrawings stays null and no part is skipped for this reason.
            if (Param.bQuantitePlan)
            {
                idDrawings = new HashSet<int>();

                foreach (DataRow row in Part_Factory.GetPartsWithDrawingQuantity(idPartsDistinct).Rows)
                {
                    idDrawings.Add(row["IdPart"].ToInt32(0));
                }
            }

            OnProgressChanged(0, "");
            progress = 0;
            nbr = 0;
            // An empty set skips the loop, so the percentage division below never runs with a zero
            // count.
            foreach (int idPart in idPartsDistinct)
            {
                // Cancel is checked before each part, so a part already being built finishes; the
                // cancellation exception is raised only after the loop.
                if (Cancel)
                    break;
                nbr++;
                // DataRowCollection.Find searches by the table's primary key, so this lookup
                // expects that key to hold the IdPart values gathered above.
                var partInfoRow = partInfoTable.Rows.Find(idPart);
                string name;
                // At Project level the log name is the classification name and the reference
                // joined by a backslash, e.g. Class\Ref; other levels log the reference alone.
                if (param.Args.Level == Level.Project)
                    name = partInfoRow["ClassificationName"].ToString().Trim() + "\\" + partInfoRow["Reference"].ToString().Trim();
                else
                    name = partInfoRow["Reference"].ToString().Trim();

                OnLog(LogEventType.Info, name, "");

                // The ghost check comes before the new-part check. Both kinds are logged and
                // counted in NbTotal but not in NbProcessed.
                if (idDrawings != null && idDrawings.Contains(idPart))
                {
                    OnLog(LogEventType.Info, " - " + Traduction.TradWord("PartGhost"), "");
                }
                else if (partInfoRow["ContextState"].ToInt32(0) == (int)ContextState.New)
                {
                    OnLog(LogEventType.Info, " - " + Traduction.TradWord("PartCreating"), "");
                }
                else
                {
                    Part_Factory.BuildGuidPart(idPart);
                    totalCount++;
                    OnLog(LogEventType.Info, " - " + Traduction.TradWord("SavingPart3dFinished"), "");
                }

                // Progress is rounded to whole percent and sent only when it changes; with 3 parts
                // the values are 33, 67 and 100.
                int p = (int)Math.Round(((double)nbr / idPartsDistinct.Count) * 100);
                if (p != progress)
                {
                    progress = p;
                    OnProgressChanged(progress, "");
                }
            }

            // After a cancel, the counts are not stored and the completion log is not written; the
            // caller receives UserCanceledOperationException.
            if (Cancel)
            {
                OnCancelled("");
                throw new UserCanceledOperationException();
            }

            OnLog(LogEventType.Info, Traduction.TradWord("Finished") ?? "", "");
            OnProgressChanged(100, "Finished");
            // NbTotal includes the skipped ghost and new parts, so NbProcessed can be smaller.
            NbTotal = idPartsDistinct.Count;
            NbProcessed = totalCount;
            OnLog(LogEventType.Info, string.Format("{0} : {1}", Traduction.TradWord("Objects"), idPartsDistinct.Count), "");
            OnLog(LogEventType.Info, string.Format("{0} : {1}", Traduction.TradWord("Updated"), totalCount), "");
        }

        /// <summary>
        /// The explicit interface implementation lets the auto-processing path start the same Run
        /// as the base process.
        /// </summary>
        void IAutoAction.Run() => Run();

        #endregion
    }

    //Options de Build
    public class BuildPartGuidOptions : INotifyPropertyChanged
    {
        #region Properties

        #region Ids

        /// <summary>
        /// Holds the Master, Finished and Other bits that OnRun tests, starting from All. Assigning
        /// an equal value raises no PropertyChanged.
        /// </summary>
        [Bindable(BindableSupport.No)]
        public BuildPartGuidPartType PartFilter
        {
            get { return _partFilter; }
            set
            {
                if (_partFilter != value)
                {
                    _partFilter = value;
                    OnPropertyChanged("PartFilter");
                }
            }
        }
        BuildPartGuidPartType _partFilter = BuildPartGuidPartType.All;

        #endregion

        #region Options

        /// <summary>
        /// Bool view of the Master bit. The setter sets or clears only that bit and leaves the
        /// others as they are; the change notification it causes names PartFilter.
        /// </summary>
        public bool MasterPart
        {
            get { return (PartFilter & BuildPartGuidPartType.Master) == BuildPartGuidPartType.Master; }
            set
            {
                if (MasterPart != value)
                {
                    if (MasterPart)
                        PartFilter &= ~BuildPartGuidPartType.Master;
                    else
                        PartFilter |= BuildPartGuidPartType.Master;
                }
            }
        }

        /// <summary>
        /// Same pattern as MasterPart, for the Finished bit.
        /// </summary>
        public bool FinishedPart
        {
            get { return (PartFilter & BuildPartGuidPartType.Finished) == BuildPartGuidPartType.Finished; }
            set
            {
                if (FinishedPart != value)
                {
                    if (FinishedPart)
                        PartFilter &= ~BuildPartGuidPartType.Finished;
                    else
                        PartFilter |= BuildPartGuidPartType.Finished;
                }
            }
        }

        /// <summary>
        /// Same pattern for the Other bit, which OnRun applies only to parts with neither flag.
        /// </summary>
        public bool OtherPart
        {
            get { return (PartFilter & BuildPartGuidPartType.Other) == BuildPartGuidPartType.Other; }
            set
            {
                if (OtherPart != value)
                {
                    if (OtherPart)
                        PartFilter &= ~BuildPartGuidPartType.Other;
                    else
                        PartFilter |= BuildPartGuidPartType.Other;
                }
            }
        }

        #endregion

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Methods

        /// <summary>
        /// The handler is invoked only when one is attached, so raising with no subscribers does
        /// nothing.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }

    // Arguments du Process
    public class BuildPartGuidProcessArgs
    {
        /// <summary>
        /// The field defaults to Null (no level), but each constructor overwrites it; the first
        /// constructor accepts only Project, Drawing, Assembly or Part.
        /// </summary>
        private Level? _level = ValvoNia.Base.Enums.Level.Null;
        public Level? Level => this._level;

        /// <summary>
        /// Stays null when the args are built by the import constructor.
        /// </summary>
        private HashSet<int> _ids;
        public HashSet<int> Ids => this._ids;

        private BuildPartGuidOptions _options;
        public BuildPartGuidOptions Options => this._options;

        /// <summary>
        /// Only the import constructor sets this. When it is non-null, OnRun loads the parts by
        /// import and ignores Level and Ids.
        /// </summary>
        private int? _idImport;
        public int? IdImport => this._idImport;

        /// <summary>
        /// Used for an explicit selection; IdImport stays null, so OnRun loads the parts by Level
        /// and Ids.
        /// </summary>
        public BuildPartGuidProcessArgs(Level level, HashSet<int> ids, BuildPartGuidOptions options)
        {
            if (options == null)
                throw new ArgumentNullException("options");

            if (ids == null)
                throw new ArgumentNullException("ids");

            // Other levels are rejected here because the part query is keyed by
            // these ones.
            if (level != ValvoNia.Base.Enums.Level.Project && level != ValvoNia.Base.Enums.Level.Drawing && level != ValvoNia.Base.Enums.Level.Assembly && level != ValvoNia.Base.Enums.Level.Part)
                throw new ArgumentOutOfRangeException("level");

            this._level = level;
            this._options = options;
            this._ids = ids;
        }

        /// <summary>
        /// Builds args for an import. IdImport comes from the context's NoImport and Ids stays
        /// null. The three boolean assignments set or clear each filter bit from the processing
        /// object's active flags.
        /// </summary>
        public BuildPartGuidProcessArgs(IPartActionContext partActionContext, ProcessingObject guidProcessingObject)
        {
            if (partActionContext == null)
                throw new ArgumentNullException("partActionContext");

            if (guidProcessingObject == null)
                throw new ArgumentNullException("guidProcessingObject");

            this._idImport = partActionContext.NoImport;

            _options = new BuildPartGuidOptions();
            _options.MasterPart = guidProcessingObject.ActiveOnMasterParts;
            _options.FinishedPart = guidProcessingObject.ActiveOnFinishedParts;
            _options.OtherPart = guidProcessingObject.ActiveOnOtherParts;
            this._level = partActionContext.SelectedLevel;
        }

        /// <summary>
        /// Builds args for a selection: Level comes from the context, Ids from the caller, and
        /// IdImport stays null, so OnRun takes the Level branch. A null SelectedLevel makes OnRun
        /// throw InvalidOperationException.
        /// </summary>
        public BuildPartGuidProcessArgs(IPartActionContext partActionContext, HashSet<int> ids, ProcessingObject guidProcessingObject)
        {
            if (partActionContext == null)
                throw new ArgumentNullException("partActionContext");

            if (ids == null)
                throw new ArgumentNullException("ids");

            if (guidProcessingObject == null)
                throw new ArgumentNullException("guidProcessingObject");

            this._level = partActionContext.SelectedLevel;

            this._options = new BuildPartGuidOptions();
            this._options.MasterPart = guidProcessingObject.ActiveOnMasterParts;
            this._options.FinishedPart = guidProcessingObject.ActiveOnFinishedParts;
            this._options.OtherPart = guidProcessingObject.ActiveOnOtherParts;
            this._ids = ids;
        }

        public IPartActionContext PartActionContext
        {
            get
            {
                return null;
            }
        }
    }
}
