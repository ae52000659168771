/*
 * Loads an AGI file named after the material into agiContext, then points AGI formats at stock
 * plates chosen through an old-to-new id map, and saves the file once after all entries are
 * handled.
 */
using Jalvavel.Solrozo.Base.Applications;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Solrozo.V39
{
    partial class AgiFileWriter : AgiApplication
    {
        public override void ChangeAgiFormats(Base.Model.MaterialData md, Dictionary<int, int> newFormatsIds)
        {
            // A null map returns before anything is loaded or saved.
            if (newFormatsIds == null)
                return;

            try
            {
                string d = System.IO.Path.Combine(Base.Helpers.SolrozoPathHelper.GetMetResulPath(), md.GetFileName());

                // The checks and loops below read agiContext.
                LoadAgiRin(d);

                if (agiContext != null)
                {
                    if (agiContext.AgiFormats.Count > 0)
                    {
                        Log.WriteLog(LogEventType.Info, agiContext.AgiFormats.Count + " AGI formats");

                        foreach (int oldId in newFormatsIds.Keys)
                        {
                            IEnumerable ienum = agiContext.AgiFormats;
                            foreach (AgiFormatCatalog.AgiFormat af in ienum)
                            {
                                // Identifiers are compared as strings, so old id 7 matches only
                                // identifier "7".
                                if (af.Identifier == oldId.ToString())
                                {
                                    // The map value is a stock plate id; if no plate has it, the
                                    // format stays unchanged.
                                    var sp = md.StockPlates.FirstOrDefault(sp1 => sp1.Id == newFormatsIds[oldId]);

                                    if (sp != null)
                                    {
                                        SetAgiFormatLength(af, sp, GetAgiFormatName(af.Key, agiContext.Name));
                                    }                                   
                                }
                            }
                        }

                        // Saving runs only when the file had at least one format.
                        SaveAgiRin(true);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
