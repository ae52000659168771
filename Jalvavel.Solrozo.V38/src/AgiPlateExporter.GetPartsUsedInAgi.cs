/*
 * Builds a record of which parts are used in one number's AGI output files by scanning matching
 * files in a directory, loading each one and noting every part with a positive nested quantity
 * against the file's base name. Each file is loaded into the exporter's session through
 * LoadAgiRin, read through agiSession, and then SaveAgiRin is called before moving to the next
 * file.
 */
namespace Jalvavel.Solrozo.V38
{
    #region Using Directives

    using Jalvavel.Solrozo.Base;
    using Jalvavel.Solrozo.Base.Applications;
    using Jalvavel.Solrozo.Base.Model;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base.Extensions;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using AgiFormats;

    #endregion


    internal partial class AgiPlateExporter : AgiApplication
    {
        #region Public Methods

            public override PartsUsedInAgi GetPartsUsedInAgi(int nesBon, string agiOutputPath, string agiFileName = null)
            {
                var val = new PartsUsedInAgi(agiFileName);
                try
                {
                    // The search pattern is the number's text followed by a looked-up suffix, and
                    // any exception from directory access or loading reaches the caller.
                    string[] files = System.IO.Directory.GetFiles(agiOutputPath, nesBon.ToString() + ResourceStrings.LookupString(17311));
                    for (var num = 0; num < files.Length; num++)
                    {
                        string text = files[num];
                        // Files whose path contains the looked-up marker text are skipped without
                        // being loaded.
                        if (!text.Contains(ResourceStrings.LookupString(17380)))
                        {
                            Log.WriteLog(LogEventType.Info, ResourceStrings.LookupString(17385) + text, "", "");
                            LoadAgiRin(text);
                            if (agiSession != null)
                            {
                                string str = Path.GetFileNameWithoutExtension(text);
                                // The session's parts are copied into a separate list before they
                                // are examined.
                                var list2 = new List<AgiPart>();
                                foreach (AgiPart item in agiSession.Parts)
                                {
                                    list2.Add(item);
                                }

                                foreach (AgiPart item2 in list2)
                                {
                                    // Keys that do not convert become -1, so they fail the part >
                                    // 0 test just as zero keys do; for example, key "12" with
                                    // NestedQty 3 is recorded under the file's name.
                                    int part = ObjectExtensions.ToInt32(item2.Key, -1);
                                    if (item2.NestedQty > 0 && part > 0)
                                    {
                                        val.AddPartUsed(part, str);
                                    }
                                }

                                SaveAgiRin(false, null);
                            }
                        }
                    }

                    Log.WriteLog(LogEventType.Info, ResourceStrings.LookupString(17352), "", "");
                }
                catch (Exception ex)
                {
                    throw ex;
                }

                return val;
            }

        #endregion
    }
}
