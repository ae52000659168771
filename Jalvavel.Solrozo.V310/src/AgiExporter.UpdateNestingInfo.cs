/*
 * Opens the file named by the material data under the output path and writes extra values onto
 * each task of a collection read dynamically from context. Each value is written through one
 * runtime-named method that takes a key and a value: sorted, distinct strings collected from the
 * task's bars, entries from the two optional dictionaries, and fields of the plate nesting that
 * matches the task. Every member name comes from ResourceLoader.GetSetting and is bound at runtime
 * by the three helper methods. context is read only after LoadAgiRin has run. SaveAgiRin follows
 * the loop, and plate nestings get a file date only when something was written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.Solrozo.V310
{
    internal partial class AgiExporter : AgiApplication
    {
        /// <summary>
        /// Returns true when bar-derived values or a dictionary entry were written for any task;
        /// writes taken from a plate nesting alone leave it false. A missing file, a null context,
        /// a null task collection or a count of zero also give false without saving anything.
        /// </summary>
        public override bool UpdateNestingInfo(MaterialData materialData, string agiOutputPath, string userName, Dictionary<string, string> barIdts = null, Dictionary<string, int> barInfosComplement = null)
        {
            bool result = false;
            try
            {
                string text = Path.Combine(agiOutputPath, materialData.GetFileName());
                if (File.Exists(text))
                {
                    this.LoadAgiRin(text);
                    string tasksName = ResourceLoader.GetSetting(16161);
                    // The && chain short-circuits, so no member is bound on a null value; the last
                    // test needs a numeric member of the task collection to be greater than zero.
                    if (context != null && GetDynamicMember(context, tasksName) != null && GetDynamicMember(GetDynamicMember(context, tasksName), ResourceLoader.GetSetting(16168)) > 0)
                    {
                        foreach (object task in GetDynamicMember(context, tasksName))
                        {
                            // A new comparer is built for each task and given that task, so the
                            // plate nesting lookup below matches against the current task only.
                            DynamicNameComparer nameComparer = new DynamicNameComparer();
                            nameComparer.agiNesting = task;
                            // Any exception thrown while the bar values are collected or written
                            // is discarded here, so the dictionary and plate nesting updates for
                            // the same task still run.
                            try
                            {
                                List<string> list = new List<string>();
                                foreach (object bar in GetDynamicMember(task, ResourceLoader.GetSetting(16174)))
                                {
                                    // Each bar yields one string from a runtime-named method
                                    // called with a setting string; null or empty results are
                                    // skipped, and Contains keeps each value once.
                                    string text2 = InvokeDynamicMember(GetDynamicMember(bar, ResourceLoader.GetSetting(16136)), ResourceLoader.GetSetting(16186), ResourceLoader.GetSetting(16143));
                                    if (!string.IsNullOrEmpty(text2) && !list.Contains(text2))
                                    {
                                        list.Add(text2);
                                    }
                                }
                                if (list.Count > 0)
                                {
                                    // Example: bars yielding "B", "A", "B" give the list A, B,
                                    // joined with the configured separator before it is written.
                                    list.Sort();
                                    InvokeDynamicAction(GetDynamicMember(task, ResourceLoader.GetSetting(16229)), ResourceLoader.GetSetting(16151), ResourceLoader.GetSetting(16239), string.Join(ResourceLoader.GetSetting(16247), list));
                                    result = true;
                                }
                                // This second pass runs only when the nested member, indexed by
                                // the same key the pass later writes, holds a non-null value.
                                if (GetDynamicMember(GetDynamicMember(task, ResourceLoader.GetSetting(16204)), ResourceLoader.GetSetting(16251))[ResourceLoader.GetSetting(16213)] != null)
                                {
                                    List<string> list2 = new List<string>();
                                    // The bars are walked again with a different argument, so a
                                    // second distinct, sorted list is built independently of the
                                    // first.
                                    foreach (object bar in GetDynamicMember(task, ResourceLoader.GetSetting(16174)))
                                    {
                                        string text3 = InvokeDynamicMember(GetDynamicMember(bar, ResourceLoader.GetSetting(16136)), ResourceLoader.GetSetting(16186), ResourceLoader.GetSetting(16220));
                                        if (!string.IsNullOrEmpty(text3) && !list2.Contains(text3))
                                        {
                                            list2.Add(text3);
                                        }
                                    }
                                    if (list2.Count > 0)
                                    {
                                        list2.Sort();
                                        InvokeDynamicAction(GetDynamicMember(task, ResourceLoader.GetSetting(16229)), ResourceLoader.GetSetting(16151), ResourceLoader.GetSetting(16213), string.Join(ResourceLoader.GetSetting(16247), list2));
                                        result = true;
                                    }
                                }
                            }
                            catch
                            {
                            }
                            // The dictionary is asked through a runtime-named method whether it
                            // holds the task's key, and only then read by indexer; the empty check
                            // skips that call for an empty dictionary.
                            if (barIdts != null && barIdts.Count > 0 && InvokeDynamicMember(barIdts, ResourceLoader.GetSetting(16036), GetDynamicMember(task, ResourceLoader.GetSetting(16048))))
                            {
                                InvokeDynamicAction(GetDynamicMember(task, ResourceLoader.GetSetting(16229)), ResourceLoader.GetSetting(16151), ResourceLoader.GetSetting(16055), barIdts[GetDynamicMember(task, ResourceLoader.GetSetting(16048))]);
                                result = true;
                            }
                            if (barInfosComplement != null && barInfosComplement.Count > 0 && InvokeDynamicMember(barInfosComplement, ResourceLoader.GetSetting(16036), GetDynamicMember(task, ResourceLoader.GetSetting(16048))))
                            {
                                InvokeDynamicAction(GetDynamicMember(task, ResourceLoader.GetSetting(16229)), ResourceLoader.GetSetting(16151), ResourceLoader.GetSetting(16063), barInfosComplement[GetDynamicMember(task, ResourceLoader.GetSetting(16048))]);
                                result = true;
                            }
                            // Find returns the first plate nesting the comparer accepts, or null,
                            // in which case this task gets no plate fields.
                            if (materialData.PlateNestings != null && materialData.PlateNestings.Count > 0)
                            {
                                PlateNesting plateNesting = materialData.PlateNestings.Find(nameComparer.MatchesNameDynamic);
                                if (plateNesting != null)
                                {
                                    // Each plate field is written only when it carries a value:
                                    // strings when non-empty, Commande only when StockPlate
                                    // exists, BundleId only when non-zero.
                                    if (!string.IsNullOrEmpty(plateNesting.BarCode))
                                    {
                                        InvokeDynamicAction(GetDynamicMember(task, ResourceLoader.GetSetting(16229)), ResourceLoader.GetSetting(16151), ResourceLoader.GetSetting(16004), plateNesting.BarCode);
                                    }
                                    if (!string.IsNullOrEmpty(plateNesting.MefName))
                                    {
                                        InvokeDynamicAction(GetDynamicMember(task, ResourceLoader.GetSetting(16229)), ResourceLoader.GetSetting(16151), ResourceLoader.GetSetting(16015), plateNesting.MefName);
                                    }
                                    if (!string.IsNullOrEmpty(plateNesting.MefDescription))
                                    {
                                        InvokeDynamicAction(GetDynamicMember(task, ResourceLoader.GetSetting(16229)), ResourceLoader.GetSetting(16151), ResourceLoader.GetSetting(16022), plateNesting.MefDescription);
                                    }
                                    if (plateNesting.StockPlate != null)
                                    {
                                        if (!string.IsNullOrEmpty(plateNesting.StockPlate.Commande))
                                        {
                                            InvokeDynamicAction(GetDynamicMember(task, ResourceLoader.GetSetting(16229)), ResourceLoader.GetSetting(16151), ResourceLoader.GetSetting(16102), plateNesting.StockPlate.Commande);
                                        }
                                    }
                                    if (plateNesting.BundleId != 0)
                                    {
                                        InvokeDynamicAction(GetDynamicMember(task, ResourceLoader.GetSetting(16229)), ResourceLoader.GetSetting(16151), ResourceLoader.GetSetting(16110), plateNesting.BundleId);
                                    }
                                    if (!string.IsNullOrEmpty(plateNesting.Comment))
                                    {
                                        InvokeDynamicAction(GetDynamicMember(task, ResourceLoader.GetSetting(16229)), ResourceLoader.GetSetting(16151), ResourceLoader.GetSetting(16119), plateNesting.Comment);
                                    }
                                }
                            }
                        }
                        // Called once after every task has been visited, and also when nothing was
                        // written, with result passed through.
                        this.SaveAgiRin(result, null);
                        if (result && materialData.PlateNestings != null)
                        {
                            // The file date is read once and then applied to every plate nesting
                            // in the list through SetFileDate.
                            AgiRinState rinState = new AgiRinState();
                            rinState.agiFileDate = base.GetAgiFileDate(materialData);
                            materialData.PlateNestings.ForEach(rinState.SetFileDate);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return result;
        }

        /// <summary>
        /// Builds a new C# runtime-binder call site on each call and reads the named property or
        /// field of target, binding with AgiExporter as the access context. The result is returned
        /// as dynamic, so callers can enumerate it, index it or compare it.
        /// </summary>
        private static dynamic GetDynamicMember(object target, string name)
        {
            CallSite<Func<CallSite, object, object>> site = CallSite<Func<CallSite, object, object>>.Create(
                Binder.GetMember(CSharpBinderFlags.None, name, typeof(AgiExporter), new[]
                {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                }));
            return site.Target(site, target);
        }

        /// <summary>
        /// Calls the named method on target with one argument and returns its result as dynamic;
        /// the callers use that result either as a string or as a condition.
        /// </summary>
        private static dynamic InvokeDynamicMember(object target, string name, object argument)
        {
            CallSite<Func<CallSite, object, object, object>> site = CallSite<Func<CallSite, object, object, object>>.Create(
                Binder.InvokeMember(CSharpBinderFlags.None, name, null, typeof(AgiExporter), new[]
                {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                }));
            return site.Target(site, target, argument);
        }

        /// <summary>
        /// Calls the named method on target with key and value and discards any result, so the
        /// bound method may be void.
        /// </summary>
        private static void InvokeDynamicAction(object target, string name, object key, object value)
        {
            CallSite<Action<CallSite, object, object, object>> site = CallSite<Action<CallSite, object, object, object>>.Create(
                Binder.InvokeMember(CSharpBinderFlags.ResultDiscarded, name, null, typeof(AgiExporter), new[]
                {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                }));
            site.Target(site, target, key, value);
        }
    }
}
