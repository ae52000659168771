/*
 * Brings a set of project drawings into line with template drawings in one of three modes: update,
 * add or delete. OnRun calls Initialize to load the templated drawings table once, unless the
 * constructor was given one, then walks every entity flagged true in the arguments. Update mode
 * copies each matching template row into its drawing row under a lock, Add mode copies contract
 * elements from the first template entity into each target project, and Delete mode queues a
 * delete command. Changes collect on an SP_Database built on the shared transaction manager and
 * are saved once at the end, and the result always carries the collected exceptions.
 */
using Jalvavel.Processes.Base.Nesting;
using System.Collections.Generic;
using System;
using NormeLin.Plm.Drawing;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Contract;
using NormeLin.Base.Lock;
using NormeLin;

namespace Jalvavel.Processes.Plm.TemplatedEntities
{
    /// <summary>
    /// Cancellation is switched off in the constructor, so the Cancel check inside the loop in
    /// OnRun normally never stops a run.
    /// </summary>
    public class TemplatedDrawingsUpdater : TemplatedUpdaterProcess<TemplatedDrawingsInfos, TemplatedUpdaterResult>
    {
        #region Properties
        /// <summary>
        /// Process name.
        /// </summary>
        public override string Name => abc.lch(2526);

        public override string Text => abc.lch(2443);

        /// <summary>
        /// Must hold at least one entity, because Initialize and Add mode both call First() and
        /// throw on an empty array.
        /// </summary>
        private ProjectEntity[] _templateDrawingEntities;

        public ProjectEntity[] TemplateDrawingEntities => _templateDrawingEntities;

        /// <summary>
        /// When null at construction, Initialize fills it from the database; a table passed in is
        /// used as given.
        /// </summary>
        private Drawing_Table _templatedDrawingsTable;

        public Drawing_Table TemplatedDrawingsTable => _templatedDrawingsTable;

        /// <summary>
        /// Optional set of renamed template drawings; UpdateEntity matches its entries by name and
        /// then resolves the source template by that entry's id.
        /// </summary>
        private HashSet<ProjectEntity> _templateDrawingsRenamed;

        public HashSet<ProjectEntity> TemplateDrawingsRenamed => _templateDrawingsRenamed;

        /// <summary>
        /// Passed straight to UpdateChildRow for every updated drawing; false unless set before the
        /// run.
        /// </summary>
        private bool _qtyUpdate = false;

        public bool QtyUpdate
        {
            get { return _qtyUpdate; }
            set { _qtyUpdate = value; }
        }

        #endregion

        #region Constructors

        public TemplatedDrawingsUpdater(ProjectEntity[] templateDrawingEntities, TemplatedUpdateMode updateMode, Drawing_Table templatedDrawingsTable,
            HashSet<ProjectEntity> templatDrawingsRenamed = null)
            : base()
        {
            CanCancel = false;
            base.TradStatus = false;
            _templateDrawingEntities = templateDrawingEntities;
            UpdateMode = updateMode;
            _templatedDrawingsTable = templatedDrawingsTable;
            _templateDrawingsRenamed = templatDrawingsRenamed;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Guarded by the initialized flag, so a second call keeps the table already loaded even if
        /// the entities changed.
        /// </summary>
        public void Initialize()
        {
            if (!initialized)
            {
                if (_templatedDrawingsTable == null)
                {
                    // The project name of the first entity is used for the whole lookup, so all
                    // template entities are read as one project.
                    var projectName = _templateDrawingEntities.First().ProjectName;

                    if (UpdateMode == TemplatedUpdateMode.Add)
                    {
                        // Add mode looks drawings up by name; the HashSet drops duplicate names
                        // before they become the array argument.
                        var drawingNames = _templateDrawingEntities.Select(ent => ent.DrawingName).ToHashSet();

                        _templatedDrawingsTable = Drawing_Factory.GetTemplatedNewDrawings(CurrentCompany.ID, projectName, drawingNames.ToArray());
                    }
                    else
                    {
                        // Other modes look drawings up by id, also deduplicated, and include the
                        // renamed set in the query.
                        var drawingIds = _templateDrawingEntities.Select(ent => ent.DrawingId).ToHashSet();

                        _templatedDrawingsTable = Drawing_Factory.GetTemplatedDrawings(projectName, drawingIds,
                            _templateDrawingsRenamed, false);
                    }
                }

                initialized = true;
            }
        }

        /// <summary>
        /// The command goes to the list run after the last table, so nothing is deleted before
        /// Save; spDatabase must already exist, which OnRun ensures before the loop.
        /// </summary>
        void DeleteEntity(ProjectEntity ent)
        {
            //On a plusieurs fois la même entity
            //Pour éviter un fail on met le delete à la fin!
            spDatabase.dbcExecAfterLastTable.Add(Drawing_Factory.GetDeleteCommand(ent.DrawingId, true));
        }

        /// <summary>
        /// Resolves which template drawing feeds this row and copies it in; if the lock cannot be
        /// taken, the row is skipped without error and OnRun still counts it as processed.
        /// </summary>
        void UpdateEntity(Drawing_Row drawing, Drawing_Table templateDrawings, ProjectEntity projectEntity)
        {
            var qrLock = new LockRequete(abc.lch(2460), new int[] { drawing.DWG_ID.ToInt32(0) },
                Name);

            if (qrLock.Add(true))
            {
                try
                {
                    ProjectEntity drawingRenamed = null;
                    // Example: if Source is "A" and the renamed set holds an entity named "A" with
                    // id 7, the source becomes the template entity with id 7 rather than one named
                    // "A".
                    if (_templateDrawingsRenamed != null && _templateDrawingsRenamed.Count > 0)
                    {
                        drawingRenamed = _templateDrawingsRenamed.FirstOrDefault(i => i.DrawingName == projectEntity.Source);
                    }

                    ProjectEntity sourceDrawing = null;
                    if (drawingRenamed == null)
                    {
                        sourceDrawing = _templateDrawingEntities.FirstOrDefault(ent => ent.DrawingName == projectEntity.Source);
                    }
                    else
                    {
                        sourceDrawing = _templateDrawingEntities.FirstOrDefault(ent => ent.DrawingId == drawingRenamed.DrawingId);
                    }

                    if (sourceDrawing == null)
                    {
                        throw new ArgumentNullException(abc.lch(2478));
                    }

                    // templateDrawings is the table OnRun loaded by the template ids, so it is
                    // keyed by drawing id.
                    var templatedDrawing = templateDrawings.FindPrimaryKey(sourceDrawing.DrawingId);

                    if (templatedDrawing == null)
                    {
                        throw new ArgumentNullException(abc.lch(3608));
                    }

                    drawing.UpdateChildRow(templatedDrawing, _qtyUpdate);
                }
                finally
                {
                    // The lock is released even when a lookup above throws, so a failed row does
                    // not keep the drawing locked.
                    qrLock.Delete();
                }
            }
        }

        #endregion

        #region Overrides

        protected override void OnRun(RunParam<TemplatedDrawingsInfos, TemplatedUpdaterResult> param)
        {
            OnLog(LogEventType.Information, Text + abc.lch(7795), "");

            OnStarted(Traduction.TradWord(abc.lch(7701)));

            try
            {
                // A missing argument is thrown into the catch below, so it ends as a logged abort
                // rather than escaping the method.
                if (param.Args == null)
                {
                    throw new ArgumentNullException(abc.lch(7716));
                }

                {
                    #region definitions

                    List<ProjectEntity> entities;
                    Drawing_Table drawings = null;

                    #endregion

                    OnInitializing(Traduction.TradWord(abc.lch(7617)));

                    Initialize();

                    // A null or empty templated table skips all work, but the finally block still
                    // sets the result.
                    if (_templatedDrawingsTable?.Count > 0)
                    {
                        // Only entities whose dictionary value is true are processed; NbTotal
                        // counts just these.
                        entities = param.Args.DrawingEntities.Where(kvp => kvp.Value).Select(kvp => kvp.Key).ToList();

                        if (entities?.Count > 0)
                        {
                            NbTotal = entities.Count;

                            // A fresh database batch per run; the templated table is added first
                            // so that row changes made by UpdateEntity are saved with it.
                            spDatabase = new SP_Database(transactionManager);

                            spDatabase.Add(_templatedDrawingsTable);

                            if (UpdateMode == TemplatedUpdateMode.Update)
                            {
                                // The template drawings themselves are loaded by id to serve as
                                // source rows for every update.
                                drawings = Drawing_Factory.GetByIds(_templateDrawingEntities.Select(ent => ent.DrawingId).ToHashSet());

                                if (drawings == null)
                                {
                                    throw new ArgumentNullException(abc.lch(7656));
                                }
                            }

                            // Mettre à jour chaque entité
                            foreach (var projectEntity in entities)
                            {
                                if (Cancel)
                                {
                                    // Returning here skips the save, so changes queued so far are
                                    // not written.
                                    return;
                                }

                                switch (UpdateMode)
                                {
                                    case TemplatedUpdateMode.Update:

                                        #region Update

                                        // Rows are found by project name and drawing name; an
                                        // entity with no row is skipped silently but still
                                        // counted.
                                        var templatedDrawing = _templatedDrawingsTable.FindPrimaryKey(projectEntity.ProjectName,
                                            projectEntity.DrawingName);

                                        if (templatedDrawing != null)
                                        {
                                            UpdateEntity(templatedDrawing, drawings, projectEntity);
                                        }
                                        #endregion

                                        break;

                                    case TemplatedUpdateMode.Add:

                                        #region Add

                                        #region Create file in database


                                        // Every added drawing copies from the first template
                                        // entity, including its quantity, however many template
                                        // entities were given.
                                        var originElement = new ContractElement(Level.Drawing, _templateDrawingEntities.First().DrawingId, ProjectGuid.Null,
                                            _templateDrawingEntities.First().DrawingName);

                                        var finalElement = new ContractElement(Level.Project, projectEntity.ProjectId, ProjectGuid.Null,
                                            projectEntity.ProjectName);

                                        Contract_Factory.CopieContractElements(originElement, finalElement, projectEntity.DrawingName,
                                            _templateDrawingEntities.First().Quantity);

                                        #endregion

                                        #endregion

                                        break;

                                    case TemplatedUpdateMode.Delete:

                                        #region Delete

                                        DeleteEntity(projectEntity);

                                        #endregion

                                        break;
                                }

                                NbProcessed++;

                                OnProgressChanged(-1, "", projectEntity);
                            }

                            // Save Changes
                            if (spDatabase.Count > 0)
                            {
                                // All queued row changes and the deferred delete commands are
                                // written here in a single save.
                                spDatabase.Save();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are reported and logged but not rethrown, so callers learn of
                // failures only through the result.
                ReportException(ex);

                OnAborted(ex);

                OnLog(ex, abc.lch(7556) + Text + abc.lch(7613));
            }
            finally
            {
                // Runs on success, cancellation and failure alike, so param.Result is always set.
                param.Result = new TemplatedUpdaterResult(exceptions);
            }
        }

        #endregion
    }

    /// <summary>
    /// Derived classes return a list of project entities for a given source entity.
    /// </summary>
    public abstract class TemplatedEntitiesInfos
    {
        public abstract List<ProjectEntity> GetEntities(ProjectEntity source);
    }
}
