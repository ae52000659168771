/*
 * Collects the ids of the parts nested in each AGI file of one nest, tagged with that file's name.
 * It lists the matching .amg files in the output folder and loads each one through LoadAgiRin,
 * which fills the shared connection field. It reads that connection's AgiParts and re-saves the
 * file with SaveAgiRin before moving to the next file.
 */
using AgiModel;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Jalvavel.Solrozo.V37
{
    internal partial class AgiFileGenerator : Jalvavel.Solrozo.Base.Applications.AgiApplication
    {
        /// <summary>
        /// Loads every AGI file of a nest, saves it again and returns the list of AGI's PartsUsed
        /// </summary>
        /// <param name="nesBon">Nest number</param>
        /// <param name="agiOutputPath">Path where is AGI's location</param>
        public override Jalvavel.Solrozo.Base.PartsUsedInAgi GetPartsUsedInAgi(int nesBon, string agiOutputPath, string agiFileName = null)
        {
            // Built before the scan, so it is returned empty when no file matches or every file is
            // skipped.
            var partsUsed = new Jalvavel.Solrozo.Base.PartsUsedInAgi(agiFileName);
            try
            {
                // The wildcard matches any name starting with the nest digits, so nest 37 matches
                // both "37.amg" and "370-b.amg".
                var agiFiles = System.IO.Directory.GetFiles(agiOutputPath, nesBon + "*.amg");
                for (var p = 0; p < agiFiles.Length; p++)
                {
                    var agiFile = agiFiles[p];
                    // The check runs on the full path that GetFiles returns and is case-sensitive.
                    if (agiFile.Contains("-resumen"))
                    {
                        continue;
                    }
                    Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, "Procesing AGI: " + agiFile, "", "");

                    LoadAgiRin(agiFile);
                    // A file counts as loaded only when connection is non-null after LoadAgiRin.
                    bool loaded = connection != null;
                    if (loaded)
                    {
                        var agiName = System.IO.Path.GetFileNameWithoutExtension(agiFile);
                        var agiParts = new List<AgiPart>();
                        // The parts are copied into a list first, so the enumeration over the
                        // connection ends and is disposed before any part is examined.
                        var enumerator = ((IEnumerable)connection.AgiParts).GetEnumerator();
                        try
                        {
                            while (enumerator.MoveNext())
                            {
                                var agiPart = (AgiPart)enumerator.Current;
                                agiParts.Add(agiPart);
                            }
                        }
                        finally
                        {
                            var disposable = enumerator as System.IDisposable;
                            if (disposable != null)
                            {
                                disposable.Dispose();
                            }
                        }

                        var iterator = agiParts.GetEnumerator();
                        try
                        {
                            while (iterator.MoveNext())
                            {
                                var key = iterator.Current;
                                // Parts with a nested quantity of zero or less are not counted as
                                // used.
                                if (key.NestedQty <= 0)
                                {
                                    continue;
                                }

                                // The key is converted with -1 passed as the fallback, and only
                                // ids above zero are recorded.
                                var partId = key.Key.ToInt32(-1);
                                if (partId <= 0)
                                {
                                    continue;
                                }

                                // The part is recorded under the file name without its folder and
                                // extension, for example "37-a" for "C:\out\37-a.amg".
                                partsUsed.AddPartUsed(partId, agiName);
                            }
                        }
                        finally
                        {
                            iterator.Dispose();
                        }

                        // The file is saved again only when it was loaded, after its parts have
                        // been read.
                        SaveAgiRin(false, null);
                    }
                }

                Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Info, "END PartsUsedInAgi", "", "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return partsUsed;
        }
    }
}
