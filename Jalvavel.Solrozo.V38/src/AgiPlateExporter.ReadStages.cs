/*
 * Reads the nesting stages for one material from a file in the output folder and turns them into
 * PlateNesting objects. The file is loaded with LoadAgiRin, and agiSession is then read
 * late-bound. Member names come from ResourceStrings lookups and are resolved at run time by three
 * helpers that build dynamic call sites. Each element of the session's stage collection becomes
 * one PlateNesting, filled from the element's members and from methods of this class called by
 * name. The list is then stored on materialData and SaveAgiRin is called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.Solrozo.V38
{
    internal partial class AgiPlateExporter : AgiApplication
    {
        /// <summary>
        /// Returns an empty list, and leaves materialData untouched, when the file is missing or
        /// the stage collection is null or not above zero on the compared member.
        /// </summary>
        public override List<PlateNesting> ReadStages(MaterialData materialData, string agiOutputPath)
        {
            // Ritorna i dati dei nesting, riferiti ad un determinato materiale

            List<PlateNesting> plateNestings = new List<PlateNesting>();
            try
            {
                string filePath = Path.Combine(agiOutputPath, materialData.GetFileName());
                if (!File.Exists(filePath))
                {
                    return plateNestings;
                }

                LoadAgiRin(filePath);

                string stagesMember = ResourceStrings.LookupString(24078);

                // The && chain short-circuits, so a null session or a null collection skips the
                // loop and the save. The stages member is read again on each access rather than
                // cached.
                if (agiSession != null && ReadDynamicMember(agiSession, stagesMember) != null && ReadDynamicMember(ReadDynamicMember(agiSession, stagesMember), ResourceStrings.LookupString(24087)) > 0)
                {
                    // Ogni elemento corrisponde ad un Nesting
                    foreach (var nestingInfo in ReadDynamicMember(agiSession, stagesMember))
                    {
                        PlateNesting plateNesting = new PlateNesting();

                        plateNesting.Key = ReadDynamicMember(nestingInfo, ResourceStrings.LookupString(24089));
                        plateNesting.Name = ReadDynamicMember(nestingInfo, ResourceStrings.LookupString(24093));
                        // Stage comes from a method of this class found by name at run time, with
                        // the stage element as its argument.
                        plateNesting.Stage = InvokeOwnMember(CSharpBinderFlags.None, ResourceStrings.LookupString(24166), nestingInfo);

                        string leaderMember = ResourceStrings.LookupString(24175);
                        // LeadCutNumber is only assigned when this member is non-null; otherwise
                        // it keeps whatever PlateNesting sets by default.
                        if (ReadDynamicMember(nestingInfo, leaderMember) != null)
                            plateNesting.LeadCutNumber = InvokeDynamicMember(ReadDynamicMember(nestingInfo, leaderMember), ResourceStrings.LookupString(24181), ResourceStrings.LookupString(24135)) ?? 0;  // Essendo un dynamic, non ho uno StageInfo su cui specificare un default

                        List<GenericTool> turretTools = InvokeOwnMember(CSharpBinderFlags.InvokeSimpleName, ResourceStrings.LookupString(24142), nestingInfo);
                        if (turretTools != null)
                        {
                            if (turretTools.Count > 0)
                            {
                                // The tool list is created only when at least one tool exists, so
                                // it stays null for an empty result. The cast requires that list
                                // to be a List<GenericTool>.
                                if (plateNesting.TurretToolList == null) plateNesting.TurretToolList = new GenericToolList();
                                ((List<GenericTool>)plateNesting.TurretToolList).AddRange(turretTools);
                            }
                        }

                        List<PlateNestingInfos> plateNestingsInfo = InvokeOwnMember(CSharpBinderFlags.InvokeSimpleName, ResourceStrings.LookupString(23969), nestingInfo);
                        // A null or empty result leaves PlateNestingInfos as PlateNesting sets it.
                        if (plateNestingsInfo != null && plateNestingsInfo.Count > 0)
                        {
                            plateNesting.PlateNestingInfos = plateNestingsInfo;
                        }
                        plateNestings.Add(plateNesting);
                    }

                    // Stored and saved only when stages were found, and this is the same instance
                    // that is returned.
                    materialData.PlateNestings = plateNestings;

                    SaveAgiRin(false, null);
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }

            return plateNestings;
        }

        /// <summary>
        /// A new call site is built on every call, so no binding is reused. The member is bound
        /// from this class's context, and the C# binder throws RuntimeBinderException if it cannot
        /// be found.
        /// </summary>
        private static dynamic ReadDynamicMember(object target, string memberName)
        {
            CallSite<Func<CallSite, object, object>> site = CallSite<Func<CallSite, object, object>>.Create(
                Binder.GetMember(CSharpBinderFlags.None, memberName, typeof(AgiPlateExporter), new[]
                {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                }));
            return site.Target(site, target);
        }

        /// <summary>
        /// The argument is flagged as a compile-time-typed constant, so overload resolution treats
        /// it as a string.
        /// </summary>
        private static dynamic InvokeDynamicMember(object target, string memberName, string argument)
        {
            CallSite<Func<CallSite, object, string, object>> site = CallSite<Func<CallSite, object, string, object>>.Create(
                Binder.InvokeMember(CSharpBinderFlags.None, memberName, null, typeof(AgiPlateExporter), new[]
                {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType | CSharpArgumentInfoFlags.Constant, null)
                }));
            return site.Target(site, target, argument);
        }

        /// <summary>
        /// Passing this with its compile-time type lets binding reach private methods of this
        /// class. The argument's runtime type chooses the overload.
        /// </summary>
        private dynamic InvokeOwnMember(CSharpBinderFlags flags, string memberName, object argument)
        {
            CallSite<Func<CallSite, AgiPlateExporter, object, object>> site = CallSite<Func<CallSite, AgiPlateExporter, object, object>>.Create(
                Binder.InvokeMember(flags, memberName, null, typeof(AgiPlateExporter), new[]
                {
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null),
                    CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                }));
            return site.Target(site, this, argument);
        }
    }
}
