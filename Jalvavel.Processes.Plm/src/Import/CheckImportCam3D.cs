 /*
  * Loads, read-only, the Cam3D data of the parts reached from a set of ids and merges it into one
  * result. OnRun hands the ids to ApplyFilter, which turns them into one-column PRP_ID records and
  * runs the part factory query chosen by the level given to the constructor. The PCE_ID rows it
  * returns are batched into chunks of ChunkSize records. Each chunk goes to ClearLockParts, which
  * loads those parts with their toolings and folds every Cam3D found into the shared _cam3d. After
  * the last chunk, that merged Cam3D becomes the run result, while NbProcessed and NbError count
  * across all chunks.
  */
 using System;
using System.Collections.Generic;
using System.Linq;
using ElnoRa;
using ValvoNia.Base;
using NormeLin;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Part;
using NormeLin.Base.Product;
using Jalvavel.Processes.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Enums;
using ElnoRa.Link;
using ValvoNia.Cad.Analyzer3D;
using NormeLin.Base.MacroTechnologies;
using System.Data;
using ValvoNia.Cad.Cam3D;
using Microsoft.SqlServer.Server;

namespace Jalvavel.Processes.Plm.Import
{
    public class CheckImportCam3D : ApplicationProcess<int[], ILinkImportResultWithCam3D>
    {
        /// <summary>
        /// Number of PCE_ID records per batch sent to ClearLockParts. It must be positive, because
        /// zero makes the modulo test in OnRun throw DivideByZeroException, which the outer catch
        /// reports as an abort.
        /// </summary>
        private int _chunkSize = 100;
        public int ChunkSize { get { return _chunkSize; } set { _chunkSize = value; } }

        /// <summary>
        /// Also used as the prefix of the cancellation log messages.
        /// </summary>
        public override string Name
        {
            get { return "Cam3DImportChecking"; }
        }
        public override string Text
        {
            get { return "Contrôle import Cam3D"; }
        }
        /// <summary>
        /// Chooses which factory query ApplyFilter runs, so the same ids are resolved through the
        /// project, drawing, assembly or part query.
        /// </summary>
        private Refresh3DPartLevel _level;
        public CheckImportCam3D(Refresh3DPartLevel level)
        {
            _level = level;
        }

        private int[] _ids = null;
        /// <summary>
        /// Result of the ApplyFilter query; column 0 of each row holds the PCE_ID that is batched.
        /// </summary>
        private System.Data.DataTable _value;
        /// <summary>
        /// Exists only while a chunk is being read; ClearLockParts disposes it and sets it to null
        /// at the end of each chunk that is not cancelled.
        /// </summary>
        private NormeLin.Plm.Cam3D.Cam3DPartTableManager _manager;
        /// <summary>
        /// Accumulates the Cam3D of every part across all chunks and becomes the run result.
        /// </summary>
        private ValvoNia.Cad.Cam3D.Cam3D _cam3d;
        /// <summary>
        /// Set once OnCancelled has been raised, here or inside ClearLockParts, so a cancel seen in
        /// both places is reported only once.
        /// </summary>
        private bool _cancelSignalled;
        protected override void OnRun(RunParam<int[], ILinkImportResultWithCam3D> param)
        {
            _ids = param.Args;
            _cancelSignalled = false;
            // The empty-array check sits outside the try, so the caller gets the ArgumentException
            // instead of an aborted run.
            if (_ids.Length == 0)
                throw new ArgumentException("Pas assez de paramétre !");

			OnLog( ValvoNia.Base.Enums.LogEventType.Debug, "-------> Contrôle import Cam3D <-------" );
			OnLog( ValvoNia.Base.Enums.LogEventType.Debug, "_level: ", _level.ToString() );

            this.OnStarted(ValvoNia.Base.Traduction.TradWord("Démarrage"));

            try
            {
                this.OnInitializing(Traduction.TradWord("Préparation"));
                // When the query yields no PCE_ID rows, the chunk loop is skipped and the run goes
                // straight to building the result.
                if (ApplyFilter())
                {
                    // The counters are set after the query, so NbTotal is the row count shown as
                    // the denominator of the progress messages.
                    this.NbTotal = _value.Rows.Count;
                    NbLocked = 0;
                    NbProcessed = 0;
                    NbError = 0;
                    this.OnInitialized(Traduction.TradWord("Préparation terminée"));
                    var table = new List<SqlDataRecord>();
                    int i = 0;

                    while (i < NbTotal)
                    {
                        var record = new SqlDataRecord(new SqlMetaData("PCE_ID", SqlDbType.Int));
                        record.SetInt32(0, _value.Rows[i][0].ToInt32(0));
                        table.Add(record);

                        // A chunk is flushed when it reaches ChunkSize records or at the last row.
                        // With 250 rows and ChunkSize 100, ClearLockParts receives 100, 100 and
                        // then 50 records, and each flushed list is replaced by a fresh one.
                        if (table.Count % ChunkSize == 0 || (i + 1) == this.NbTotal)
                        {
                            ClearLockParts(table);
                            table = new List<SqlDataRecord>();
                        }

                        // Cancel is checked after every row, so a cancel caught inside
                        // ClearLockParts is noticed as soon as it returns. Returning here skips
                        // setting Result and OnCompleted.
                        if (Cancel)
                        {
                            if (!_cancelSignalled)
                            {
                                this.OnLog( ValvoNia.Base.Enums.LogEventType.Debug, this.Name + " annulé !");
                                _cancelSignalled = true;
                                OnCancelled("");
                            }
                            return;
                        }

                        ++i;
                    }
                }

                // The merged Cam3D is wrapped in the private wr type; when nothing was merged the
                // result is null.
                if (_cam3d != null)
                {
                    var res = new wr();
                    res.Cam3D.Add(_cam3d);
                    param.Result = res;
                }
                else
                    param.Result = null;

                OnLog( ValvoNia.Base.Enums.LogEventType.Debug, "-------------Fin d'importation--------------" );

                this.OnCompleted(ValvoNia.Base.Traduction.TradWord("Terminé"));
            }
            catch (Exception ex)
            {
                this.OnLog(ex, "Démarage");
                this.OnAborted(ex);
            }

        }

        /// <summary>
        /// Reads one chunk of parts and folds each part's Cam3D into _cam3d.
        /// </summary>
        private void ClearLockParts(List<SqlDataRecord> table)
        {
            OnLog( ValvoNia.Base.Enums.LogEventType.Debug, "Nombre de pièces à vérifier : " + table.Count );
            if ((table != null) && (table.Count > 0))
            {
                this.OnWorking(Traduction.TradWord("Quelques pièces sont encours de vérification"));
                OnLog( ValvoNia.Base.Enums.LogEventType.Debug, "Lecture des pièces" );
                // The chunk records go to the factory as a table of part ids. A new manager is
                // then set to read-only mode at tooling level, with toolings taken from the
                // database, before Load is called.
                Part_Table pOut = Part_Factory.GetPartsForCam3DImportChecking(table);
                _manager = new Cam3DPartTableManager(pOut, null);
                OnLog( ValvoNia.Base.Enums.LogEventType.Debug, "Paramétrage du contexte" );
                _manager.Context.Level = Cam3DUpdateLevel.Toolings;
                _manager.Context.ToolingsSource = Cam3DUpdateToolingsSource.Database;
                _manager.Context.Mode = NormeLin.Cam3DUpdateMode.ReadOnly;
                OnLog( ValvoNia.Base.Enums.LogEventType.Debug, "Contexte paramétré" );
                OnLog( ValvoNia.Base.Enums.LogEventType.Debug, "Chargement" );
                _manager.Load();

                // Manager rows are indexed by chunk position, so this relies on the manager
                // holding at least as many rows as the chunk has records.
                for (int i = 0; i < table.Count; ++i)
                {
                    if (Cancel)
                        break;
                    // NbProcessed is not reset between chunks, so progress is an overall count:
                    // the first row of the second 100-record chunk shows 101/250.
                    NbProcessed += 1;
                    this.OnProgressChanged(-1, ValvoNia.Base.Traduction.TradWord("Importation :") +" \n"+ " " + NbProcessed + "/" + NbTotal + ".");
                    try
                    {
                        // The first Cam3D found is cloned to start the merge, and later ones are
                        // cloned and added to it. The result then keeps its own objects rather
                        // than the rows of a manager that is disposed at the end of the chunk.
                        if (_cam3d == null)
                        {
                            if (_manager.Rows[i].Cam3D != null)
                                _cam3d = (ValvoNia.Cad.Cam3D.Cam3D)_manager.Rows[i].Cam3D.Clone();
                        }
                        else
                        {
                            if (_manager.Rows[i].Cam3D != null)
                                _cam3d.AddCam3D((ValvoNia.Cad.Cam3D.Cam3D)_manager.Rows[i].Cam3D.Clone());
                        }
                    }
                    catch (Exception ex)
                    {
                        NbError += 1;
                        this.OnLog( ValvoNia.Base.Enums.LogEventType.Error, "Erreur de lecture Cam3D",
                            "PCE_ID: " + _manager.Rows[i].PartBaseRow.PCE_ID + ", PCE_NAM: " + _manager.Rows[i].PartBaseRow.PCE_NAM + ".");
                        this.OnLog(ex, "");
                    }
                }
                // On cancel this returns before the dispose step, leaving _manager set for Dispose
                // to release.
                if (Cancel)
                {
                    this.OnLog( ValvoNia.Base.Enums.LogEventType.Debug, this.Name + " annulé !");
                    _cancelSignalled = true;
                    OnCancelled("");
                    return;
                }

                this.OnLog( ValvoNia.Base.Enums.LogEventType.Debug, "-------------Dispose-------------");
                _manager.Dispose();
                _manager = null;
            }
        }

        /// <summary>
        /// Every case builds the same PRP_ID record list from _ids and differs only in the factory
        /// query it calls. The method returns true only when that query gives at least one row.
        /// </summary>
        private bool ApplyFilter()
        {
            OnLog( ValvoNia.Base.Enums.LogEventType.Debug, "ids nombre : " + _ids.Length );
            switch (_level)
            {
                case Refresh3DPartLevel.Project:
                    {
                        var data = new List<SqlDataRecord>();
                        for (int i = 0; i < _ids.Length; i++)
                        {
                            OnLog( ValvoNia.Base.Enums.LogEventType.Debug, "_ids i: " + _ids[i]);
                            var record = new SqlDataRecord(new SqlMetaData("PRP_ID", SqlDbType.Int));
                            record.SetInt32(0, _ids[i]);
                            data.Add(record);
                        }

                        _value = NormeLin.Plm.Part.Part_Factory.GetProjectsPartIdsForRefresh3D(data, false);

                        break;
                    }
                case Refresh3DPartLevel.Drawing:
                    {
                        var data = new List<SqlDataRecord>();
                        for (int i = 0; i < _ids.Length; i++)
                        {
                            OnLog( ValvoNia.Base.Enums.LogEventType.Debug, "_ids i: " + _ids[i]);
                            var record = new SqlDataRecord(new SqlMetaData("PRP_ID", SqlDbType.Int));
                            record.SetInt32(0, _ids[i]);
                            data.Add(record);
                        }

                        _value = NormeLin.Plm.Part.Part_Factory.GetDrawingsPartIdsForRefresh3D(data, false);

                        break;
                    }
                case Refresh3DPartLevel.Assembly:
                    {
                        var data = new List<SqlDataRecord>();
                        for (int i = 0; i < _ids.Length; i++)
                        {
                            OnLog( ValvoNia.Base.Enums.LogEventType.Debug, "_ids i: " + _ids[i]);
                            var record = new SqlDataRecord(new SqlMetaData("PRP_ID", SqlDbType.Int));
                            record.SetInt32(0, _ids[i]);
                            data.Add(record);
                        }

                        _value = NormeLin.Plm.Part.Part_Factory.GetAssembliesPartIdsForRefresh3D(data, false);

                        break;
                    }
                case Refresh3DPartLevel.Part:
                    {
                        var data = new List<SqlDataRecord>();
                        for (int i = 0; i < _ids.Length; i++)
                        {
                            OnLog( ValvoNia.Base.Enums.LogEventType.Debug, "_ids i: " + _ids[i]);
                            var record = new SqlDataRecord(new SqlMetaData("PRP_ID", SqlDbType.Int));
                            record.SetInt32(0, _ids[i]);
                            data.Add(record);
                        }

                        _value = NormeLin.Plm.Part.Part_Factory.GetPartsPartIdsForRefresh3D(data, false);

                        break;
                    }
            }

            if (_value.Rows != null && _value.Rows.Count > 0)
            {
                OnLog( ValvoNia.Base.Enums.LogEventType.Debug, "Nombre de PCE_ID dans la base de données : " + _value.Rows.Count);
                return true;
            }

            OnLog( ValvoNia.Base.Enums.LogEventType.Debug, "Il n'y a pas des PCE_ID dans la base de données");
            return false;
        }

        /// <summary>
        /// Releases a manager left over when a chunk ended early through a cancel or an exception,
        /// and drops the loaded id table.
        /// </summary>
        public override void Dispose()
        {
            if(_manager != null)
            {
                _manager.Dispose();
                _manager = null;
            }
            _value = null;
        }

        /// <summary>
        /// Empty LinkImportResult subtype whose only job is to carry the merged Cam3D as the run
        /// result.
        /// </summary>
        private class wr : LinkImportResult
        {
        }

        private int _nbLocked;
        public int NbLocked { get => _nbLocked; set => _nbLocked = value; }
        /// <summary>
        /// Counts rows whose Cam3D could not be read or merged.
        /// </summary>
        private int _nbError;
        public int NbError { get => _nbError; set => _nbError = value; }
    }
}
