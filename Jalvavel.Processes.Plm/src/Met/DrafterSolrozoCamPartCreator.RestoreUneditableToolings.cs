/*
 * Adjusts Cam3D toolings and tracks which drafter parts were created. Tooling entries matching
 * saved ones can be dropped, and rectangular chamfer angles can be clamped to a machine limit read
 * from WsParamGetter. Parts are tracked in fileCreationModes as New or Keep: Keep deletes New
 * parts for the given nestdet uids from the drafter, while Commit turns every New entry into Keep.
 * Export results and remote tools per part are read back as dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Enums;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.Part;
using NormeLin.Plm.PlateNesting;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Logic;
using Jalvavel.Processes.Base;

namespace Jalvavel.Processes.Plm.Met {
    public partial class DrafterSolrozoCamPartCreator : DrafterBasePartCreator {
        /// <summary>
        /// For each saved tooling, scans every part tooling list and removes the first entry with
        /// the same Id; the break right after Remove stops the index loop from running over the
        /// shifted list. A null or empty saved list leaves cam3D unchanged.
        /// </summary>
        private static void RestoreUneditableToolings(Cam3D cam3D, List<PartTooling> toolingsOfEditedParts) {
            if (toolingsOfEditedParts != null && toolingsOfEditedParts.Count > 0) {
                foreach (var savedTooling in toolingsOfEditedParts) {
                    foreach (var partToolings in cam3D.Toolings.Parts) { 
                        for (var i = 0; i < partToolings.Count; i++) {
                            var tool = partToolings[i];
                            if (savedTooling.Id == tool.Id) {
                                partToolings.Remove(tool);
                                break;
                            }
                        }
                    }
                }
            }
        }

        private void TrimChamferAngles(int machineTypeId, Cam3D cam3D) {
            // 사각형 파트인 경우 cam3d 의 톨링에서 기계의 설정에 의한 컷 각도를 체크하여 절단각이 설정되지 않도록 체크 하여 자른다.
            if (cam3D != null && cam3D.Toolings?.Parts?.Chamfers?.Count > 0) {
                if (WsParamGetter.IsChamferCheckCutEnabled(machineTypeId)) {
                    var cutAngle = WsParamGetter.GetChamferMaxCutAngle(machineTypeId);
                    // A limit of zero or below turns the clamp off even when the check is enabled.
                    if (cutAngle > 0) {
                        foreach (var chamfer in cam3D.Toolings.Parts.Chamfers) {
                            if (chamfer.Type == PartChamferType.Rectangular) {
                                // Clamps both angles into [-cutAngle, cutAngle]: with cutAngle 30,
                                // 45 becomes 30, -50 becomes -30 and 10 stays 10. Other chamfer
                                // types keep their angles.
                                chamfer.Angle = Math.Max(-cutAngle, Math.Min(cutAngle, chamfer.Angle));
                                chamfer.Angle2 = Math.Max(-cutAngle, Math.Min(cutAngle, chamfer.Angle2));
                            }
                        }
                    }
                }
            }
        }

        public override void Dispose() {
            base.Dispose();
            if (WsParamGetter != null) {
                // Detaching the handler drops the reference that the getter's event holds to this
                // creator.
                WsParamGetter.WsParamRequired -= OnWsParamRequired;
            }
        }

        internal void Keep(string[] nestdetUids, FileCreationMode? mode) {
            if (fileCreationModes != null && fileCreationModes.Count > 0) {
                lock (fileCreationModes) {
                    // Keys are copied to a list first, since removing from the map while the query
                    // still enumerates it would throw. Keep entries are never selected, so
                    // committed parts survive.
                    var partGuidsToRemove = fileCreationModes.Where(item => (item.Value == FileCreationMode.New) && nestdetUids.Contains(item.Key))
                        .Select(item => item.Key).ToList();
                    if (partGuidsToRemove?.Count > 0) {
                        using (var drafter = new DrafterApplicationProxy(ActcutManager.GetDrafterApplicationInstance())) {
                            if (drafter != null) {
                                foreach (var partGuid in partGuidsToRemove) {
                                    drafter.Obj.DeletePart(partGuid);
                                    // Dropping the entry means a second Keep call for the same
                                    // uids finds nothing to delete.
                                    fileCreationModes.Remove(partGuid);
                                }
                            }
                        }
                    }
                }
            }
        }


        internal void Commit() {
            if (fileCreationModes != null && fileCreationModes.Count > 0) {
                lock (fileCreationModes) {
                    // New keys are collected before the map changes. Each is then removed and
                    // re-added as Keep, so later Keep calls delete none of them.
                    var partGuidsNew = fileCreationModes.Where(item => item.Value == FileCreationMode.New)
                        .Select(item => item.Key)
                        .ToList();
                    foreach (var partGuid in partGuidsNew) {
                        fileCreationModes.Remove(partGuid);
                    }

                    foreach (var partGuid in partGuidsNew) {
                        fileCreationModes.Add(partGuid, FileCreationMode.Keep);
                    }
                }
            }
        }


        /// <summary>
        /// Maps each part key to itself for exports that were Created or Updated. Null uids means
        /// no filter; otherwise only keys in nestdetUids are kept.
        /// </summary>
        internal Dictionary<string, string> GetPartListGenerated(string[] nestdetUids) {
            if (nestdetUids == null) {
                return exportResults
                    .Where(part => part.Value == ExportPartResult.Created || part.Value == ExportPartResult.Updated)
                    .Select(part => new { part.Key, Value = part.Key, })
                    .ToDictionary(result => result.Key, result => result.Value);
            } else {
                return exportResults
                    .Where(part => nestdetUids.Contains(part.Key) && (part.Value == ExportPartResult.Created || part.Value == ExportPartResult.Updated))
                    .Select(part => new { part.Key, Value = part.Key, })
                    .ToDictionary(result => result.Key, result => result.Value);
            }
        }

        /// <summary>
        /// With null uids, parts whose tool list is null are left out; with uids, matching parts
        /// are returned even if their list is null.
        /// </summary>
        internal Dictionary<string, List<RemoteTool>> GetPartListTools(string[] nestdetGuid) {
            if (nestdetGuid == null) {
                return remoteToolsByPart
                    .Where(part => part.Value != null)
                    .ToDictionary(result => result.Key, result => result.Value);
            } else {
                return remoteToolsByPart
                    .Where(part => nestdetGuid.Contains(part.Key))
                    .ToDictionary(result => result.Key, result => result.Value);
            }
        }

        private AutoMarkPartStatList GetAutoMarkPartStats() => Part_Factory.GetPartStatForAutoMarking(MefId);

        private bool GetPartNestdetMatchingGuid(Nestdet_Row row) => NestdetUids.Contains(row.GetId());
    }
}
