/*
 * Splits a source plate material into one copy per target nest, across a list of material files,
 * and links each copy to a matching item in the loaded session. Explode loads each file into
 * agiSession, finds the material whose Identifier equals the source nest id, sets its QtyUsed to
 * 1, and creates one copy per dictionary key. Each copy's Key goes to the first session item whose
 * member equals that key's guid string. The file is then saved and disposed, and its file date is
 * stamped on the nestings. Session members are reached by name at runtime through three helpers
 * built on C# runtime binder call sites.
 */
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia;
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.CompilerServices;
using AgiFormats;

namespace Jalvavel.Solrozo.V38
{
    internal partial class AgiPlateExporter : AgiApplication
    {
        #region public methods

        /// <summary>
        /// Both arguments are checked before any file is opened, so a bad call changes nothing.
        /// </summary>
        public override void Explode(List<MaterialData> materialDataList, String agiOutputPath,
                                     Int32 sourceNestDorrevikId,
                                     Dictionary<Int32, String> nestDorrevikIdsWithBarGuids)
        {
            if (materialDataList == null)
                throw new ArgumentNullException(nameof(materialDataList));

            // An empty dictionary throws the same exception as null, because with no keys no
            // copies could be made.
            if (nestDorrevikIdsWithBarGuids == null || nestDorrevikIdsWithBarGuids.Count == 0)
                throw new ArgumentNullException(nameof(nestDorrevikIdsWithBarGuids));

            try
            {
                String agiFullFileName;

                foreach (MaterialData materialData in materialDataList)
                {
                    // Unlike UpdateWs, this path does not check that the file exists before
                    // loading it.
                    agiFullFileName = Path.Combine(agiOutputPath, materialData.GetFileName());
                    LoadAgiRin(agiFullFileName);

                    // If loading leaves agiSession null, the material is skipped: nothing is saved
                    // or disposed for it.
                    if (agiSession != null)
                    {
                        try
                        {
                        // Set only when a copy is linked to an item, so a file with no guid match
                        // is saved with false.
                        bool write = false;

                        // The collection's count is read through dynamic binding, and the
                        // comparison with 0 guards the loop.
                        if ((dynamic)GetDynamicMember(GetDynamicMember(agiSession, ResourceStrings.LookupString(16943)), ResourceStrings.LookupString(16933)) > 0)
                        {
                            foreach (var mat in (IEnumerable)GetDynamicMember(agiSession, ResourceStrings.LookupString(16943)))
                            {
                                // Identifier is a string, so the integer id is compared as text:
                                // for example, 42 matches "42".
                                if (((AgiFormat)mat).Identifier == sourceNestDorrevikId.ToString())
                                {
                                    ((AgiFormat)mat).QtyUsed = 1;
                                    foreach (var key in nestDorrevikIdsWithBarGuids.Keys)
                                    {
                                        // One copy is made per key, by invoking a member on the
                                        // material collection with the source material as the
                                        // argument.
                                        AgiFormat newMat = (AgiFormat)InvokeDynamicMember(GetDynamicMember(agiSession, ResourceStrings.LookupString(16943)), ResourceStrings.LookupString(16955), (AgiFormat)mat);
                                        // Keys may be negative, and the identifier takes the
                                        // absolute value: key -17 gives "17".
                                        newMat.Identifier = Math.Abs(key).ToString();
                                        foreach (var truc in (IEnumerable)GetDynamicMember(agiSession, ResourceStrings.LookupString(16901)))
                                        {
                                            // The guid string is compared with each item's member
                                            // by dynamic equality.
                                            if (nestDorrevikIdsWithBarGuids[key] == (dynamic)GetDynamicMember(truc, ResourceStrings.LookupString(16914)))
                                            {
                                                // Once the copy's Key is handed to the matching
                                                // item, break stops the search, so each key links to
                                                // at most one item.
                                                InvokeDynamicAction(truc, ResourceStrings.LookupString(16919), ResourceStrings.LookupString(16993), newMat.Key);
                                                write = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Save runs on every loaded file, with write telling it whether anything
                        // changed.
                        SaveAgiRin(write, null);

                        if (write && materialData.PlateNestings != null)
                        {
                            // The date is read once, after the save, and the same value goes to
                            // every nesting.
                            DateTime agiFileDate = GetAgiFileDate(materialData);

                            materialData.PlateNestings.ForEach(p => p.FileDateUTC = agiFileDate);
                        }

                        }
                        finally
                        {
                            // Runs even if editing or saving throws, so each session is released
                            // before the next file loads.
                            DisposeAgiRin();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Files that do not exist are skipped silently, and for the others ReadStages runs before
        /// UpdageAgiWs.
        /// </summary>
        public override void UpdateWs(List<MaterialData> bradavanMaterialData, String agiOutputPath, String userName, Color color)
        {
            foreach (MaterialData materialData in bradavanMaterialData)
            {
                var agiFullFileName = Path.Combine(agiOutputPath, materialData.GetFileName());

                if (!File.Exists(agiFullFileName))
                    continue;

                ReadStages(materialData, agiOutputPath);

                UpdageAgiWs(materialData, agiFullFileName);
            }
        }

        /// <summary>
        /// Only another AgiPlateExporter source is merged; any other implementation returns with no
        /// change.
        /// </summary>
        public override void MergeFromAgi(MaterialData materialData, Solrozo.Base.Interfaces.IAgiApplication agiAppSrc,
                                      Int32 dprGenerationMethod, String userName, Boolean forceExplode = false)
        {
            if (!(agiAppSrc is AgiPlateExporter))
                return;

            MergeFromAgi(materialData, (AgiPlateExporter)agiAppSrc, dprGenerationMethod, forceExplode);
        }

        #endregion

        #region private methods

        /// <summary>
        /// Builds a new call site on every call, which acts like reading
        /// ((dynamic)target).memberName, with AgiPlateExporter as the access context.
        /// </summary>
        private static object GetDynamicMember(object target, String memberName)
        {
            var callSite = CallSite<Func<CallSite, object, object>>.Create(
                Binder.GetMember(CSharpBinderFlags.None, memberName, typeof(AgiPlateExporter),
                                 new[] { CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null) }));

            return callSite.Target(callSite, target);
        }

        /// <summary>
        /// UseCompileTimeType makes the binder treat the argument as AgiFormat, whatever its
        /// runtime type.
        /// </summary>
        private static object InvokeDynamicMember(object target, String memberName, AgiFormat argument)
        {
            var callSite = CallSite<Func<CallSite, object, AgiFormat, object>>.Create(
                Binder.InvokeMember(CSharpBinderFlags.None, memberName, null, typeof(AgiPlateExporter),
                                    new[]
                                    {
                                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null)
                                    }));

            return callSite.Target(callSite, target, argument);
        }

        /// <summary>
        /// ResultDiscarded binds the call as a statement, and the first string argument is flagged
        /// as a constant.
        /// </summary>
        private static void InvokeDynamicAction(object target, String memberName, String firstArgument, String secondArgument)
        {
            var callSite = CallSite<Action<CallSite, object, String, String>>.Create(
                Binder.InvokeMember(CSharpBinderFlags.ResultDiscarded, memberName, null, typeof(AgiPlateExporter),
                                    new[]
                                    {
                                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.Constant, null),
                                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null)
                                    }));

            callSite.Target(callSite, target, firstArgument, secondArgument);
        }

        #endregion
    }
}
