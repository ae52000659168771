/*
 * Builds a STEP preview file for one part after adjusting the machining operations that a
 * workstation's parameters report as disabled. GetUsinagesToUse turns a workstation id into the
 * list of machining kinds whose ParamGetter check returns false. CreatePartFilesForPreview takes
 * such a list and, for parts not analysed as Step, removes or alters the matching toolings on the
 * first project part before Modeler3D renders it into a memory stream. The stream is then written
 * to the given path, and the return value reports whether a STEP file was produced.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using Newtonsoft.Json.Linq;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Graphics.Options;
using ValvoNia.Services.Cad.Modeler;
using NormeLin;
using NormeLin.Plm.Part;
using NormeLin.Plm.WSPARAM;
using ZalneBex;
using ZalneBex.Enums;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.CadFile;
using CadOptions = ValvoNia.Cad.Graphics.Options;
using ToolingType = ValvoNia.Cad.Cam3D.ToolingType;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class FormLinearNestingManager : FormNestingManager<FormLinearNesting>
    {
        #region Private Methods

        /// <summary>
        /// Returns the machining kinds that are disabled for the workstation. For example, if
        /// drilling and contour are off for workstation 7, the result is [Percage, Contour] in that
        /// order.
        /// </summary>
        private List<Usinage> GetUsinagesToUse(int wsId)
        {
            var ret = new List<Usinage>();
            // Receives the flag from TryGetValue, so it must exist before the guard below runs.
            bool isEnabled = false;
            // The list stays empty unless the workstation appears in _wsParamTableCopy or is flagged true in
            // _tubeEditStates. A missing _tubeEditStates, an absent key or a false flag all count as not enabled.
            if (_wsParamTableCopy?.Any(ws => ws.WS_ID.ToInt32(0) == wsId) != true
                && (_tubeEditStates == null || !_tubeEditStates.TryGetValue(wsId, out isEnabled) || !isEnabled)) return ret;

            // Each kind is added when its check returns false, so the list names disabled
            // operations. Cutting and coping both map to Coupe, so Coupe can appear twice.
            if (!ParamGetter.IsDrillingEnabled(wsId)) ret.Add(Usinage.Percage);
            if (!ParamGetter.IsMarkingEnabled(wsId)) ret.Add(Usinage.Marquage);
            if (!ParamGetter.IsScribingEnabled(wsId)) ret.Add(Usinage.Scribing);
            if (!ParamGetter.IsCuttingEnabled(wsId)) ret.Add(Usinage.Coupe);
            if (!ParamGetter.IsCopingEnabled(wsId)) ret.Add(Usinage.Coupe);
            if (!ParamGetter.IsContourEnabled(wsId)) ret.Add(Usinage.Contour);
            return ret;
        }

        /// <summary>
        /// Writes a preview of a single part to path and returns Step when bytes were written,
        /// otherwise Undefined. Parts analysed as Step ignore usages and go straight through
        /// ConvertPartToStepFile.
        /// </summary>
        private Solrozo3DFileType CreatePartFilesForPreview(Part_Row part,
            ConvertToStepFileOptions stepFileOptions,
            string path, ViewportOptions viewOptions,
            List<Usinage> usages)
        {
            // The STEP converter works on a table, so the single row is wrapped in a new one.
            var partCollection = new Part_Table(new SP_DataTable());
            partCollection.Add(part);

            MemoryStream ms = null;
            try
            {
                ms = new MemoryStream();

                // Only an analysis value that converts to PartAnalysis.Step uses the converter;
                // every other value falls to the modeler preview below.
                switch (part.PCE_ANL.ToEnumType<PartAnalysis>())
                {
                    case PartAnalysis.Step:
                        {
                            using (var convertToStepFileProcess = new ConvertPartToStepFile(partCollection, stepFileOptions))
                            {
                                convertToStepFileProcess.Run(ms);
                            }

                            break;
                        }

                    default:
                        {
                            // Only the first part of the project structure is previewed. If there
                            // is none, nothing is written to ms and the method returns Undefined.
                            var pp = part.Cam3D.ProjectStructure.Parts.FirstOrDefault();
                            if (pp != null)
                            {
                                // A null usages list skips all tooling changes and previews the
                                // part as it is.
                                if (usages != null)
                                {
                                    // Toolings are collected across all usages first and removed
                                    // afterwards, so no removal happens while the tooling lists
                                    // are still being queried.
                                    var toolingToRemove = new List<PartTooling>();
                                    foreach (var usage in usages)
                                    {
                                        switch (usage)
                                        {
                                            // Outline contours are not removed. Instead each one
                                            // gets its own length set, and inner contours are left
                                            // unchanged.
                                            case Usinage.Contour:
                                                {
                                                    pp.GetToolings().OfType<PartContour>().Where(tl => tl.Type == PartContourType.Outline)
                                                        .ToList()
                                                        .ForEach(tl =>
                                                        {
                                                            // hack: mets entièrement le contour en usinage.
                                                            tl.SetValue(44, tl.Contour.Length);
                                                        })
                                                        ;
                                                    break;
                                                }
                                            // Percage, Marquage, Coupe and Scribing each queue
                                            // every tooling of the matching ToolingType for
                                            // removal. Usage values with no case here are ignored.
                                            case Usinage.Percage:
                                                {
                                                    pp.GetToolings().Where(tl => tl.ToolingType == ToolingType.Hole)
                                                        .ToList()
                                                        .ForEach(tl => toolingToRemove.Add(tl))
                                                        ;
                                                    break;
                                                }
                                            case Usinage.Marquage:
                                                {
                                                    pp.GetToolings().Where(tl => tl.ToolingType == ToolingType.Marking)
                                                        .ToList()
                                                        .ForEach(tl => toolingToRemove.Add(tl))
                                                        ;
                                                    break;
                                                }
                                            case Usinage.Coupe:
                                                {
                                                    pp.GetToolings().Where(tl => tl.ToolingType == ToolingType.Cut)
                                                        .ToList()
                                                        .ForEach(tl => toolingToRemove.Add(tl))
                                                        ;
                                                    break;
                                                }
                                            case Usinage.Scribing:
                                                {
                                                    pp.GetToolings().Where(tl => tl.ToolingType == ToolingType.Scribing)
                                                        .ToList()
                                                        .ForEach(tl => toolingToRemove.Add(tl))
                                                        ;
                                                    break;
                                                }
                                        }
                                    }

                                    if (toolingToRemove?.Count > 0)
                                    {
                                        foreach (var toRemove in toolingToRemove)
                                        {
                                            // The removals act on pp itself, the part object taken
                                            // from the row's project structure.
                                            pp.RemoveTooling(toRemove);
                                        }
                                    }
                                }

                                // Renders pp as a 3D unfolded STEP stream into ms using the
                                // caller's viewport options.
                                Modeler3D.GetInstance().GetNewPartPreview(pp,
                                    PreviewStyle._3D,
                                    PreviewStreamFormat.STEP, RepresentationMode.Deploye, ms,
                                    viewOptions);
                            }

                            break;
                        }
                }

                // An empty stream leaves any existing file at path untouched and yields Undefined.
                if (ms != null && ms.Length > 0)
                {
                    // Any previous file is deleted before it is recreated, so the preview never
                    // mixes old and new content.
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }

                    using (var fs = new FileStream(path, FileMode.Create, FileAccess.Write))
                    {
                        // WriteTo copies the whole buffer regardless of the stream's current
                        // position.
                        ms.WriteTo(fs);
                        fs.Close();
                    }

                    ms.Close();
                    return Solrozo3DFileType.Step;
                }

                return Solrozo3DFileType.Undefined;
            }
            finally
            {
                // Runs on both return paths and when an exception occurs. The stream may already
                // be closed by then, and disposing it again has no further effect.
                if (ms != null)
                {
                    ms.Dispose();
                }
            }
        }

        #endregion Private Methods
    }
}
