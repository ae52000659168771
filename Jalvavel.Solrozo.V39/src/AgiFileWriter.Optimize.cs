/*
 * Runs an external optimisation step over each material batch's AGI file and returns the errors it
 * collected instead of throwing them. For each batch, Optimize builds the file path, raises a
 * before-event and checks for cancellation. It then either optimises the file in a Nester COM
 * document or runs a macro through that document's application. Next, if asked, it fills in
 * nesting fields and sequences the file in a PathFinder COM document. A failure inside one batch
 * is tagged with the file path and the loop moves on to the next batch. Both COM helpers at the
 * end build dynamic call sites so that agiContext members can be reached by names that come from
 * ResourceStrings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.CSharp.RuntimeBinder;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Path = System.IO.Path;
using File = System.IO.File;

namespace Jalvavel.Solrozo.V39
{
    internal partial class AgiFileWriter : AgiApplication
    {
        /// <summary>
        /// An empty materialDataList returns an empty list without creating any COM object. An
        /// empty result can also mean the loop stopped early because CancelPending was set.
        /// </summary>
        public override System.Collections.Generic.List<Exception> Optimize(List<MaterialData> materialDataList,
            string agiOutputPath, int maxTime, bool doPathFinder, bool doNesterOptimize = true)
        {
                var agiInputFile = "";
                // Held outside the loop so a PathFinder instance can outlive its batch until the
                // next batch replaces it or the outer finally closes it.
                PathFinder.Document app = null;
                var exceptions = new List<Exception>();

                try
                {
                    foreach (var materialData in materialDataList)
                    {
                        agiInputFile = Path.Combine(agiOutputPath, materialData.GetFileName());
                        RaiseBeforeOptimizeEvent(agiInputFile, materialData);

                        // Checked after the before-event, so a handler that sets CancelPending
                        // stops the run before this batch's file is touched.
                        if (CancelPending)
                            break;

                        global::Nester.Document nestDocument = null;
                        try
                        {
                            // The Nester document is created for every batch, even when
                            // doNesterOptimize is false, because the macro branch runs through its
                            // Application.
                            nestDocument =
                                (global::Nester.Document)Activator.CreateInstance(
                                    Marshal.GetTypeFromCLSID(new Guid("A2B26DFF-2272-4479-8C72-DA44EB0AB09D")));
                            if (doNesterOptimize)
                            {
                                try
                                {
                                    // The file is opened, optimised with maxTime, redrawn and
                                    // saved in that order; FileClose in the finally closes it even
                                    // when Optimize or FileSave throws.
                                    nestDocument.OpenWithoutNestings(agiInputFile);
                                    nestDocument.Optimize(maxTime, 0);
                                    nestDocument.UpdateGraphic();
                                    nestDocument.FileSave();
                                }
                                finally
                                {
                                    nestDocument.FileClose();
                                }
                            }
                            else
                            {
                                // Overwrites signNameFile.txt in the output folder on every batch
                                // so that it holds exactly one line, the current batch's file
                                // path, before the macro runs.
                                File.WriteAllLines(Path.Combine(agiOutputPath, "signNameFile.txt"),
                                    new[]{ agiInputFile});
                                var macro = Path.Combine(AppPath, "Macros", "PracticalE0_ouverture_tout.mac");
                                // A missing macro throws here; the per-batch catch records it and
                                // the next batch is still processed.
                                if (!File.Exists(macro))
                                    throw new Exception(Traduction.TradWord("Fichier introuvable"));

                                nestDocument.Application.RunMacro(macro);
                            }

                            RaiseOptimizeCompletedEvent(agiInputFile, materialData);

                            if (doPathFinder)
                            {
                                // Nestings are only annotated when the batch has no PlateNestings
                                // yet. A batch that already has them goes straight to PathFinder.
                                if (materialData.PlateNestings == null)
                                {
                                    // Reads only this batch's file so that agiContext holds its
                                    // nestings for the lookups below.
                                    ReadAgiFiles(new List<MaterialData> { materialData }, agiOutputPath, "", false, false);

                                    object agiNestings = GetDynamicMember(agiContext, ResourceStrings.Lookup(12968));
                                    dynamic nestingCount = agiNestings == null
                                        ? null
                                        : GetDynamicMember(agiNestings, ResourceStrings.Lookup(12977));
                                    // The nesting list from agiContext is only walked, and
                                    // SaveAgiRin only called, when the count read from it is above
                                    // zero.
                                    if (nestingCount > 0)
                                    {
                                        foreach (var item in (IEnumerable)GetDynamicMember(agiContext, ResourceStrings.Lookup(12968)))
                                        {
                                            var nestingContext = new NestingContext();
                                            nestingContext.agiNesting = (Agi34.AgiNesting)item;
                                            var plateNestingContext = new PlateNestingContext();
                                            // Find is called on materialData.PlateNestings, which
                                            // was null on entry; if ReadAgiFiles has not filled
                                            // it, the nesting finds no plate nesting.
                                            plateNestingContext.plateNesting =
                                                materialData.PlateNestings?.Find(nestingContext.MatchesNestingName);
                                            var plateNesting = plateNestingContext.plateNesting;

                                            var nestingStockPlate = plateNesting?.StockPlate;
                                            // Commande is written only when a stock plate exists
                                            // and its Commande is non-empty, so any existing field
                                            // value is otherwise left as it is.
                                            if (nestingStockPlate != null &&
                                                !string.IsNullOrEmpty(plateNesting.StockPlate.Commande))
                                                nestingContext.agiNesting.NestInfos.SetFieldValue(
                                                    ResourceStrings.Lookup(12991), plateNesting.StockPlate.Commande);

                                            if (materialData.StockPlates != null && plateNesting != null)
                                            {
                                                // Takes the first stock plate that the
                                                // MatchesStockPlateId predicate accepts; if none
                                                // matches, the format infos are not updated.
                                                var formatPlate = materialData.StockPlates.FirstOrDefault(
                                                    plateNestingContext.MatchesStockPlateId);
                                                if (formatPlate != null)
                                                    UpdateAgiNestingFormatInfos(nestingContext.agiNesting, formatPlate);
                                            }

                                            // A BundleId of zero is taken as no bundle and is not
                                            // written.
                                            if (plateNesting != null && plateNesting.BundleId != 0)
                                                nestingContext.agiNesting.NestInfos.SetFieldValue(
                                                    ResourceStrings.Lookup(12935), plateNesting.BundleId);

                                            // The material code type is stored as its integer
                                            // value, and only when it is not
                                            // MaterialCodeType.Nothing.
                                            if (materialData.MaterialCodeTyp != MaterialCodeType.Nothing)
                                                nestingContext.agiNesting.NestInfos.SetFieldValue(
                                                    ResourceStrings.Lookup(12942), (int)materialData.MaterialCodeTyp);

                                            // Always written: the enum value is cast to a char and
                                            // stored as a one-character string, so a value of 65
                                            // is stored as "A".
                                            nestingContext.agiNesting.NestInfos.SetFieldValue(
                                                ResourceStrings.Lookup(12959),
                                                ((char)materialData.ProfileCategory).ToString());
                                        }

                                        // Saves once after all nestings of this batch have been
                                        // annotated, before PathFinder opens the same file.
                                        SaveAgiRin(true, null);
                                    }
                                }

                                RaiseBeforePathFinderEvent(agiInputFile, materialData);

                                // A PathFinder left from an earlier batch is closed and fully
                                // released before a new one is created, so at most one instance is
                                // alive at a time.
                                if (app != null)
                                {
                                    try
                                    {
                                        app.Application.Close();
                                    }
                                    finally
                                    {
                                        Marshal.FinalReleaseComObject(app);
                                        app = null;
                                    }
                                }
                                app = (PathFinder.Document)Activator.CreateInstance(
                                    Marshal.GetTypeFromCLSID(new Guid(ResourceStrings.Lookup(13027))));
                                // PathFinder opens the file that the Nester step or the macro has
                                // just processed, sequences all formats and saves the file in
                                // place.
                                app.FileOpen(agiInputFile);
                                app.SequenceAllFormat();
                                app.FileSave();

                                RaisePathFinderCompletedEvent(agiInputFile, materialData);
                            }
                        }
                        catch (Exception e)
                        {
                            // The file path is attached to the exception so the caller can tell
                            // which batch failed.
                            e.Data.Add("agiFullFile", agiInputFile);
                            exceptions.Add(e);
                        }
                        finally
                        {
                            // Runs whether the batch succeeded or failed: the Nester COM object is
                            // released every time, and the agiContext member named by
                            // ResourceStrings is invoked whenever agiContext exists.
                            if (nestDocument != null)
                            {
                                Marshal.FinalReleaseComObject(nestDocument);
                                nestDocument = null;
                            }
                            if (agiContext != null)
                                InvokeDynamicMember(agiContext, ResourceStrings.Lookup(13021));
                        }

                        // A second cancellation check lets a cancel raised during this batch's
                        // events stop the run before the next batch begins.
                        if (CancelPending)
                            break;
                    }
                }
                catch (Exception e)
                {
                    // Only errors that escape the per-batch try, such as one thrown by
                    // RaiseBeforeOptimizeEvent, land here, and they end the loop.
                    exceptions.Add(e);
                }
                finally
                {
                    // The PathFinder instance is only the one from the last batch that reached it.
                    // Instances from earlier batches are closed before being replaced.
                    if (app != null)
                        try
                        {
                            app.Application.Close();
                            Marshal.FinalReleaseComObject(app);
                        }
                        catch (Exception e)
                        {
                            // A failure while closing is logged rather than added to the returned
                            // list.
                            Log.WriteLog(e, "ToolsManager.OpenNest", "Erreur lors de la fermeture de PathFinder");
                        }
                        finally
                        {
                            app = null;
                            // Forces a collection and waits for finalizers so that COM wrappers no
                            // longer referenced are finalized before the method returns.
                            GC.Collect();
                            GC.WaitForPendingFinalizers();
                        }
                }

                return exceptions;
        }

        /// <summary>
        /// Does a late-bound property get, like reading ((dynamic)target).memberName; the member is
        /// resolved at run time from the string, with AgiFileWriter as the access context. A new
        /// call site is built on every call.
        /// </summary>
        private static object GetDynamicMember(object target, string memberName)
        {
            var site = CallSite<Func<CallSite, object, object>>.Create(
                Binder.GetMember(CSharpBinderFlags.None, memberName, typeof(AgiFileWriter),
                    new[] { CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null) }));
            return site.Target(site, target);
        }

        /// <summary>
        /// Does a late-bound call of a method with no arguments and discards its result; the single
        /// argument info describes only the receiver.
        /// </summary>
        private static void InvokeDynamicMember(object target, string memberName)
        {
            var site = CallSite<Action<CallSite, object>>.Create(
                Binder.InvokeMember(CSharpBinderFlags.ResultDiscarded, memberName, null, typeof(AgiFileWriter),
                    new[] { CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null) }));
            site.Target(site, target);
        }
    }
}
