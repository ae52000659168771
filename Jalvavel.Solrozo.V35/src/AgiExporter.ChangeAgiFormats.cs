/*
 * Reloads a material's saved nest file and, for each entry in a collection on the loaded
 * connection whose identifier matches a key of the supplied map, calls a method of this class with
 * that entry and the stock plate the key maps to. It then saves the file. Members and methods are
 * reached by reflection, with names fetched from ResourceVault by numeric id through the two
 * helpers at the end.
 */
namespace Jalvavel.Solrozo.V35 {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using Jalvavel.Solrozo.Base.Model;
    using ValvoNia.Base.Enums;

    internal partial class AgiExporter : Jalvavel.Solrozo.Base.Applications.AgiApplication {

        /// <summary>
        /// Change Agi Formats (remnants) for a given nest-file.
        /// </summary>
        public override void ChangeAgiFormats(MaterialData md, Dictionary<int, int> newFormatsIds) {
            // A null map returns before anything is loaded or saved.
            if (newFormatsIds == null) {
                return;
            }
            try {
                string fileName = Path.Combine(Jalvavel.Solrozo.Base.Helpers.SolrozoPathHelper.GetMetResulPath(), md.GetFileName());
                LoadAgiRin(fileName);
                // If loading leaves the connection null, nothing is logged or saved.
                if (this.connection != null) {
                    // Only a value above zero for this looked-up member leads to logging,
                    // remapping and saving.
                    if ((dynamic)GetNamedMember(GetNamedMember(this.connection, 38914), 38924) > 0) {
                        typeof(ValvoNia.Base.Log).InvokeMember(ResourceVault.LookupString(38942), BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Static, null, null, new object[] { LogEventType.Information, (dynamic)GetNamedMember(GetNamedMember(this.connection, 38914), 38924) + ResourceVault.LookupString(38935) });
                        foreach (int oldId in newFormatsIds.Keys) {
                            // A new enumerator is made for each key, so the whole collection is
                            // scanned once per key.
                            IEnumerator enumerator = ((IEnumerable)GetNamedMember(this.connection, 38914)).GetEnumerator();
                            try {
                                while (enumerator.MoveNext()) {
                                    AgiModels.AgiFormat agiFormat = (AgiModels.AgiFormat)enumerator.Current;
                                    // The comparison is on strings, so key 12 matches identifier
                                    // "12" but not "012".
                                    if (agiFormat.Identifier != oldId.ToString()) {
                                        continue;
                                    }
                                    // The map value is the target plate Id. If no plate has that
                                    // Id, the entry is skipped without any error.
                                    StockPlate stockPlate = md.StockPlates.FirstOrDefault(sp => sp.Id == newFormatsIds[oldId]);
                                    if (stockPlate != null) {
                                        InvokeOwnMember(38971, agiFormat, stockPlate, InvokeOwnMember(38984, agiFormat.Key, GetNamedMember(this.connection, 38981)));
                                    }
                                }
                            }
                            finally {
                                // This disposes the enumerator the same way a foreach loop would.
                                IDisposable disposable = enumerator as IDisposable;
                                if (disposable != null) {
                                    disposable.Dispose();
                                }
                            }
                        }
                        // The file is saved once, after all keys are processed.
                        SaveAgiRin(true, null);
                    }
                }
            }
            catch (Exception ex) {
                throw ex;
            }
        }

        /// <summary>
        /// Reads a public instance property or field. A null target throws NullReferenceException.
        /// </summary>
        private static object GetNamedMember(object target, int nameId) {
            return target.GetType().InvokeMember(ResourceVault.LookupString(nameId), BindingFlags.GetProperty | BindingFlags.GetField | BindingFlags.Public | BindingFlags.Instance, null, target, null);
        }

        /// <summary>
        /// Resolves the method on the runtime type, whether it is public or non-public, and binds
        /// it by the supplied arguments.
        /// </summary>
        private object InvokeOwnMember(int nameId, params object[] args) {
            return GetType().InvokeMember(ResourceVault.LookupString(nameId), BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, this, args);
        }
    }
}
