/*
 * Builds a list of the parts nested in the AGI file for one number. It searches the output folder
 * for that file, loads it, and reads its parts through the connection. It records each nested
 * part's numeric key with the file's base name in a PartsUsedInAgi result. A loaded file is saved
 * again with SaveAgiRin(false) before the next one is handled.
 */
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using AgiFormatCatalog;

namespace Jalvavel.Solrozo.V36
{
    internal partial class AgiExporter : AgiApplication
    {
        public override PartsUsedInAgi GetPartsUsedInAgi(int nesBon, string agiOutputPath, string agiFileName = null)
        {
            PartsUsedInAgi partsUsedInAgi = new PartsUsedInAgi(agiFileName);
            try
            {
                // The pattern has no wildcard, so it matches only a file in the top directory
                // named exactly like the number plus .agi; for example, 42 looks for 42.agi.
                string[] files = System.IO.Directory
                    .GetFiles(agiOutputPath, nesBon.ToString() + @".agi");
                for (int i = 0; i < files.Length; i++)
                {
                    string text = files[i];
                    // Any path containing ".save" is skipped.
                    if (!text.Contains(@".save"))
                    {
                        Log.WriteLog(LogEventType.Debug, @"Verarbeite " + text);
                        LoadAgiRin(text);
                        // If connection is null after loading, the file is neither read nor saved.
                        if (connection != null)
                        {
                            // This base name, such as "42", is stored against every part found in
                            // the file.
                            string by = Path.GetFileNameWithoutExtension(text);
                            // The parts are copied into a list first and only then processed.
                            List<AgiPart> list2 = new List<AgiPart>();
                            IEnumerable enumerable = connection.ConvertAgiPartExtensionsToAgiParts;
                            IEnumerator enumerator = enumerable.GetEnumerator();
                            try
                            {
                                while (enumerator.MoveNext())
                                {
                                    AgiPart item = (AgiPart)enumerator.Current;
                                    list2.Add(item);
                                }
                            }
                            finally
                            {
                                (enumerator as IDisposable)?.Dispose();
                            }
                            List<AgiPart>.Enumerator enumerator2 = list2.GetEnumerator();
                            try
                            {
                                while (enumerator2.MoveNext())
                                {
                                    AgiPart current = enumerator2.Current;
                                    int num = current.Key.ToInt32(-1);
                                    // A part is recorded only if its quantity and its converted
                                    // key are both positive; key "17" with NestedQty 2 adds part
                                    // 17 for "42".
                                    if (current.NestedQty > 0 && num > 0)
                                    {
                                        partsUsedInAgi.AddPartUsed(num, by);
                                    }
                                }
                            }
                            finally
                            {
                                enumerator2.Dispose();
                            }
                            SaveAgiRin(false);
                        }
                    }
                }
                Log.WriteLog(LogEventType.Debug, @"Agi verarbeitung beendet"
                    );
                // If no file matched, the result is empty.
                return partsUsedInAgi;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
