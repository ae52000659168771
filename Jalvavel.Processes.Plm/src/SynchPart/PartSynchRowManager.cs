/*
 * Runs part synchronisation for one mode. Load reads the parts to process for an id, SynchWith
 * fills each part's candidate list from the parts of a target project, and GetResult collects the
 * chosen pairings. The mode fixed at construction decides which query Load uses. Database rows
 * become PartProcessed or Part objects read from the same named columns, with text fields trimmed.
 * The expected order is Load, then SynchWith, then GetResult once each SelectedPart has been set,
 * either by the user or by the automatic choice.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Enums;
using NormeLin.Plm.Part;
using System;
using System.Collections.Generic;

namespace Jalvavel.Processes.Plm.SynchPart
{
    public class PartSynchRowManager
    {
        private PartSynchMode _mode;
        private IReadOnlyCollection<PartProcessed> _processedPartList;

        public IReadOnlyCollection<PartProcessed> ProcessedPartList => _processedPartList;

        public PartSynchRowManager(PartSynchMode mode)
        {
            this._mode = mode;
        }

        /// <summary>
        /// An id of zero or less clears the list. After that, SynchWith does nothing and GetResult
        /// returns an empty collection.
        /// </summary>
        public void Load(int id)
        {
            if (id > 0) _processedPartList = GetProcessedPart(_mode, id);
            else _processedPartList = null;
        }

        /// <summary>
        /// Without projectId, every processed part's candidate list is set to null. With one, the
        /// target project's parts are read once, and each processed part is matched against all of
        /// them using the material, name and tolerance options.
        /// </summary>
        public void SynchWith(int? projectId = null, bool checkMaterial = true, bool checkName = false, double tolerence = 0.01)
        {
            if (_processedPartList != null)
            {
                IReadOnlyCollection<Part> initializePartList = null;
                if (projectId.HasValue)
                {
                    // Zero or a negative id throws before any query runs.
                    if (projectId <= 0) throw new ArgumentOutOfRangeException(@"projectId");
                    initializePartList = GetProjectParts(projectId.Value);
                }

                foreach (var processedPart in _processedPartList)
                {
                    if (projectId.HasValue)
                    {
                        var partList = new List<Part>();
                        foreach (var part in initializePartList)
                        {
                            var (status, matched) = processedPart.Match(part, checkMaterial, checkName, tolerence);
                            if (matched)
                            {
                                partList.Add(part);
                                // This is set on each match, so when several parts match, the
                                // status of the last matched part is the one kept.
                                processedPart.SyncMissmatchStatus = status;
                            }
                        }
                        // Assigning the list resets the part's SelectedPart and may auto-select
                        // one. An empty list is assigned when nothing matched.
                        processedPart.SuggestionPartList = partList.AsReadOnly();
                    }
                    else processedPart.SuggestionPartList = null;
                }
            }
        }

        public IReadOnlyCollection<PartSynchResult> GetResult()
        {
            var resultList = new List<PartSynchResult>();

            if (_processedPartList != null)
            {
                foreach (var part in _processedPartList)
                {
                    // Parts still at Part.Null are skipped, so the result holds only chosen pairs
                    // of processed id and selected id.
                    if (part.SelectedPart != Part.Null) resultList.Add(new PartSynchResult(part.Id, part.SelectedPart.Id));
                }
            }

            return resultList.AsReadOnly();
        }

        public void ResetProcessedPartsSyncStatus()
        {
            // Expects a list already loaded with a positive id.
            foreach (var processedPart in _processedPartList) processedPart.SyncMissmatchStatus = PartProcessedSyncMissmatchStatus.NoMissmatch;
        }

        public static IReadOnlyCollection<PartProcessed> GetProcessedPart(PartSynchMode mode, int itemId)
        {
            switch (mode)
            {
                case PartSynchMode.Project:
                    // Project mode queries by project id with tooling checking on, and Fabjob mode
                    // uses its own query. Any other mode falls through to the exception.
                    return ConvertToProcessedParts(Part_Factory.GetByComIdForSynch(itemId, checkToolings: true));

                case PartSynchMode.Fabjob:
                    return ConvertToProcessedParts(Part_Factory.GetByMefIdForSynch(itemId));
            }

            throw new ArgumentOutOfRangeException(@"mode");
        }

        private static IReadOnlyCollection<PartProcessed> ConvertToProcessedParts(System.Data.DataTable tbl)
        {
            // An empty table yields an empty collection.
            if (tbl == null) throw new ArgumentNullException(@"tbl");

            var res = new List<PartProcessed>();
            foreach (System.Data.DataRow row in tbl.Rows)
            {
                // Each row becomes one PartProcessed. The unit is converted with Unite.Mm as the
                // default, and the source project, linked part name and tooling flag come from the
                // SourceProject, NomProjetLie and AnnexesOk columns.
                var part = new PartProcessed(
                    id: row[@"IdP"].ToInt32(),
                    name: row[@"Name"].ToString().Trim(),
                    project: new DbItem(row[@"IdO"].ToInt32(), row[@"ProjectRef"].ToString().Trim()),
                    profile: new DbItem(row[@"IdPrf"].ToInt32(), row[@"ProfileRef"].ToString().Trim()),
                    material: new DbItem(row[@"IdM"].ToInt32(), row[@"MaterialRef"].ToString().Trim()),
                    partLength: row[@"Length"].ToDouble(),
                    partWidth: row[@"Width"].ToDouble(),
                    partDescription: row[@"Description"].ToString().Trim(),
                    partComment1: row[@"Com1"].ToString().Trim(),
                    partComment2: row[@"Com2"].ToString().Trim(),
                    partComment3: row[@"Com3"].ToString().Trim(),
                    partComment4: row[@"Com4"].ToString().Trim(),
                    partUnit: row[@"Unitsystem"].ToEnumType(Unite.Mm),
                    projectSourceName: row[@"SourceProject"].ToString().Trim(),
                    partSourceName: row[@"NomProjetLie"].ToString().Trim(),
                    haveToolings: row[@"AnnexesOk"].ToBoolean()
                    );

                res.Add(part);
            }
            return res.AsReadOnly();
        }

        private static IReadOnlyCollection<Part> GetProjectParts(int projectId)
        {
            // This uses the same query as Project mode but with tooling checking off, and only the
            // base Part columns are read to form the matching candidates.
            var tbl = Part_Factory.GetByComIdForSynch(projectId, checkToolings: false);
            var part_list = new List<Part>();
            foreach (System.Data.DataRow row in tbl.Rows)
            {
                var part = new Part(
                    id: row[@"IdP"].ToInt32(),
                    name: row[@"Name"].ToString().Trim(),
                    project: new DbItem(row[@"IdO"].ToInt32(), row[@"ProjectRef"].ToString().Trim()),
                    profile: new DbItem(row[@"IdPrf"].ToInt32(), row[@"ProfileRef"].ToString().Trim()),
                    material: new DbItem(row[@"IdM"].ToInt32(), row[@"MaterialRef"].ToString().Trim()),
                    partLength: row[@"Length"].ToDouble(),
                    partWidth: row[@"Width"].ToDouble(),
                    partDescription: row[@"Description"].ToString().Trim(),
                    partComment1: row[@"Com1"].ToString().Trim(),
                    partComment2: row[@"Com2"].ToString().Trim(),
                    partComment3: row[@"Com3"].ToString().Trim(),
                    partComment4: row[@"Com4"].ToString().Trim(),
                    partUnit: row[@"Unitsystem"].ToEnumType(Unite.Mm)
                    );

                part_list.Add(part);
            }
            return part_list.AsReadOnly();
        }
    }
}
