/*
 * For each path in the list that exists, loads the file, reads members of the loaded connection by
 * runtime name lookup, and proceeds only when a nested member compares greater than zero. It then
 * calls a method on itself by name, passing another connection member, copies the connection's
 * collection into typed parts, applies the group from the dictionary to each part whose key
 * matches, and saves. GetMember and InvokeOwnMember bind members by string name at runtime. Any
 * exception is logged and rethrown.
 */
using Microsoft.CSharp.RuntimeBinder;
using Jalvavel.Solrozo.Base.Applications;
using ValvoNia.Base;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;

namespace Jalvavel.Solrozo.V35
{
    internal partial class AgiExporter : AgiApplication
    {
        public override void UpdateNestingPartsGroups(List<string> fileList, Dictionary<string, string> dicPartGuidGroup)
        {
            try
            {
                foreach (string f in fileList)
                {
                    // Paths that do not exist are skipped without error.
                    if (File.Exists(f))
                    {
                        this.LoadAgiRin(f);
                        // The connection read here is the one set by LoadAgiRin. When the check
                        // fails, nothing is changed or saved for that file.
                        if (this.connection != null && (dynamic)GetMember(GetMember(this.connection, ResourceVault.LookupString(39131)), ResourceVault.LookupString(39109)) > 0)
                        {
                            this.InvokeOwnMember(ResourceVault.LookupString(39125), GetMember(this.connection, ResourceVault.LookupString(39153)));
                            // Every element is cast to AgiPart before any update, so an element of
                            // another type throws before any part is changed.
                            var items = new List<AgiModels.AgiPart>();
                            foreach (object part in (dynamic)GetMember(this.connection, ResourceVault.LookupString(39131)))
                            {
                                items.Add((AgiModels.AgiPart)(dynamic)part);
                            }
                            foreach (AgiModels.AgiPart item in items)
                            {
                                // Parts whose key is not in the dictionary keep their current
                                // fields.
                                if (dicPartGuidGroup.TryGetValue(item.Key, out string group))
                                {
                                    this.UpdatePalletizingPartFields(item, group);
                                }
                            }
                            this.SaveAgiRin(true, null);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Files handled before the failure have already been saved.
                Log.WriteLog(ex, "", "", false);
                throw ex;
            }

        }

        private static object GetMember(object target, string memberName)
        {
            // A new call site is built on every call, and the member is bound with AgiExporter as
            // the access context.
            var site = CallSite<Func<CallSite, object, object>>.Create(
                Binder.GetMember(CSharpBinderFlags.None, memberName, typeof(AgiExporter),
                    new[] { CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null) }));
            return site.Target(site, target);
        }

        private void InvokeOwnMember(string methodName, object argument)
        {
            // The receiver is bound by its compile-time type with AgiExporter as the access
            // context, so a private method of this class can be resolved, and its result is
            // discarded.
            var site = CallSite<Action<CallSite, AgiExporter, object>>.Create(
                Binder.InvokeMember(CSharpBinderFlags.ResultDiscarded, methodName, null, typeof(AgiExporter),
                    new[]
                    {
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.UseCompileTimeType, null),
                        CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null)
                    }));
            site.Target(site, this, argument);
        }
    }
}
