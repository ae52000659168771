using System;
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Services.Cad.Scribing;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartTool;
using Jalvavel.Graphics;

namespace Jalvavel.Processes.Plm.AssemblyAction.Actions
{
    // Written here: the per-assembly step did not come with the class. It runs 055's ComputeScribingProcess on the assembly with
    // the ScribingComputationOptions, as AddErectionMarksAssemblyAction runs ComputeErectionMarksProcess, and writes the scribings
    // and markings found to each part as assembly scribings and markings (those that RemoveScribingAssemblyAction removes).
    public partial class AddScribingAssemblyAction
    {
        protected override (ActionAssemblyRowResult, bool) ActionAssemblyRow(Assembly_Row assemblyRow, Part_Table partTable, PartTool_Table parttoolTable, string checkedElementName, object param)
        {
            OnProcessStarting(param);
            var options = (ScribingComputationOptions)param;
            var result = ActionAssemblyRowResult.NotUpdated;
            var updatePartAndTooling = false;

            if (!ValvoNia.Cad.LocalSettings.GraphicOptions.Activate3DEngine)
            {
                OnLog(LogEventType.Warning, string.Format("{0} {1}", checkedElementName, Traduction.TradWord("DEMARRAGE_CALCUL_3D")));
                return (result, false);
            }

            try
            {
                var cam = assemblyRow.GetManager().Cam3D;
                var assembly = cam != null ? ((Cam3D)cam.Clone()).ProjectStructure.Assemblies.GetFirst() : null;
                if (assembly != null)
                {
                    var graphics = assemblyRow.GetManager().Graphics as ProjectPreviewObject;
                    using (var process = new ComputeScribingProcess())
                    {
                        var scribingResult = process.Run(new ComputeScribingProcessRunArgs(assembly, graphics)
                        {
                            AddScribingOnSecondaries = options.AddScribingOnSecondaries,
                            MaximumDistance = options.MaximumDistance,
                            EdgeGap = options.EdgeGap,
                            FlangeGap = options.FlangeGap,
                            WebPartLocation = options.WebPartLocation,
                            ProfileOptions = options.ProfileOptions,
                            AddMarking = options.AddMarking,
                            MarkingLocation = options.MarkingLocation,
                            MarkingMainPartOnly = options.MarkingMainPartOnly,
                            OrientMarking = options.OrientMarking,
                            MaximumMarkingDistance = options.MaximumMarkingDistance,
                            MarkingSide = options.MarkingSide,
                            AddPositioningMark = options.AddPositioningMark,
                            PositioningMarkMode = options.PositioningMarkMode,
                            PositioningMarkLength = options.PositioningMarkLength,
                            NoWeldingCheck = options.NoWeldingCheck
                        });

                        // A null result: the assembly has a single part, or no main part and no scribing on the secondaries.
                        if (scribingResult != null)
                        {
                            foreach (Part_Row localRow in Part_Factory.GetByAssId(assemblyRow.ASS_ID.ToInt32(0)))
                            {
                                var partName = localRow.PCE_NAM.ToTrim();
                                var partRow = partTable.Select("PCE_ID = " + localRow.PCE_ID.ToInt32(0)).FirstOrDefault();
                                if (partRow == null)
                                    continue;

                                // Only the scribings on faces the process found scribable are written.
                                var scribings = scribingResult.Scribings.TryGetValue(partName, out var byId)
                                    ? byId.Values.SelectMany(s => s).Where(s => s.Item6 && s.Item5 != null).Select(s => new PartScribing(s.Item4, s.Item5) { Type = PartScribingType.Assembly }).ToList()
                                    : new List<PartScribing>();
                                // A marking carries the name of the other part where that part meets this one.
                                var markings = scribingResult.Markings.TryGetValue(partName, out var marksById)
                                    ? marksById.Values.SelectMany(m => m).Select(m => new PartMarking(m.Item2, m.Item6, m.Item5) { Angle = m.Item7, Type = PartMarkingType.Assembly, Process = options.MarkingProcess }).ToList()
                                    : new List<PartMarking>();
                                if (scribings.Count == 0 && markings.Count == 0)
                                    continue;

                                OnInvokeMethod(() => updatePartAndTooling = partRow.AddScribings(scribings, PartScribingType.Assembly) & partRow.AddMarkings(markings, PartMarkingType.Assembly));

                                PartTool_Factory.AffecteUsiCorrespondance(partRow.PCE_ID.ToInt32(0), partRow.GetManager(false).Cam, parttoolTable,
                                    partRow.ComNbRev, partRow, partRow.PRF_CAT, null);
                                partRow.BradavanUsi = new List<int>();
                                parttoolTable.Filter = "PCE_ID = " + partRow.PCE_ID;
                                foreach (PartTool_Row parttoolRow in parttoolTable)
                                {
                                    partRow.BradavanUsi.Add(Convert.ToInt32(parttoolRow.TOL_ID));
                                }
                                parttoolTable.Filter = null;
                                result = ActionAssemblyRowResult.Processed;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                OnLog(ex, checkedElementName);
            }
            finally
            {
                // The manager's Cam3D and graphics are only needed while this row is processed.
                assemblyRow.DisposeManager();
            }

            return (result, updatePartAndTooling);
        }
    }
}
