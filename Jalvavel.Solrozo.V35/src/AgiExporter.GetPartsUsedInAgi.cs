/*
 * Collects, for one nest number, the ids of parts with a positive nested quantity across the saved
 * AGI temp files in an output folder. Each matching file is loaded, its part collection is read
 * from the shared connection by a run-time member lookup, and each qualifying part is recorded
 * against the file name without extension before SaveAgiRin is called.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base.Extensions;
using AgiModels;

namespace Jalvavel.Solrozo.V35
{
    internal partial class AgiExporter : Jalvavel.Solrozo.Base.Applications.AgiApplication
    {
        public override PartsUsedInAgi GetPartsUsedInAgi(int nesBon, string agiOutputPath, string agiFileName = null)
        {
            PartsUsedInAgi usedParts = new PartsUsedInAgi(agiFileName);
            try
            {
                // For nesBon 42 the pattern is 42_*_atmp*.agi*, and subfolders are not searched.
                string[] agiFiles = System.IO.Directory.GetFiles(agiOutputPath, nesBon.ToString() + "_*_atmp*.agi*", SearchOption.TopDirectoryOnly);
                for (int i = 0; i < agiFiles.Length; i++)
                {
                    string agiFile = agiFiles[i];
                    // Contains tests the whole path, so only files whose path holds .agisa are
                    // read.
                    if (agiFile.Contains(".agisa"))
                    {
                        Log.WriteLog(LogEventType.Message, "Searching saved: " + agiFile, "", "");
                        LoadAgiRin(agiFile);
                        // The connection field is checked after loading, and when it is null the
                        // file is skipped without saving.
                        if (connection != null)
                        {
                            string matKey = Path.GetFileNameWithoutExtension(agiFile);
                            List<AgiPart> parts = new List<AgiPart>();
                            // The member name comes from a resource string and is resolved at run
                            // time against the connection object; each item is then cast to
                            // AgiPart.
                            CallSite<Func<CallSite, object, object>> partsSite = CallSite<Func<CallSite, object, object>>.Create(
                                Binder.GetMember(CSharpBinderFlags.None, ResourceVault.LookupString(39511), typeof(AgiExporter),
                                    new[] { CSharpArgumentInfo.Create(CSharpArgumentInfoFlags.None, null) }));
                            foreach (object item in (IEnumerable)partsSite.Target(partsSite, connection))
                            {
                                parts.Add((AgiPart)item);
                            }
                            foreach (AgiPart part in parts)
                            {
                                if (part.NestedQty > 0)
                                {
                                    // Keys that fail conversion become -1, so both they and zero
                                    // fail the check below.
                                    int partId = (part.Key as object).ToInt32(-1);
                                    if (partId > 0)
                                    {
                                        usedParts.AddPartUsed(partId, matKey);
                                    }
                                }
                            }
                            SaveAgiRin(false, null);
                        }
                    }
                }
                Log.WriteLog(LogEventType.Message, "Search Done.", "", "");
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return usedParts;
        }
    }
}
