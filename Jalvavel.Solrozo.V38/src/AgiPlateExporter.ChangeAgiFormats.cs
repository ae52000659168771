/*
 * Reopens a material's stored AGI file and remaps its formats to stock plates. Each map key is
 * matched to a format identifier, and its value picks the stock plate by id. Each matching format
 * is changed along with the nestings found for its key in the session's part list, then the
 * session is saved. The loaded session is held in the agiSession field, so LoadAgiRin must run
 * first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using AgiFormats;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;

namespace Jalvavel.Solrozo.V38
{
    internal partial class AgiPlateExporter : AgiApplication
    {
        public override void ChangeAgiFormats(MaterialData md, Dictionary<int, int> newFormatsIds)
        {
            // A null map means nothing to remap, and the file is not loaded.
            if (newFormatsIds == null)
            {
                return;
            }

            try
            {
                var agiPath = Path.Combine(SolrozoPathHelper.GetMetResulPath(), md.GetFileName());
                LoadAgiRin(agiPath);

                // If loading leaves no session, all work is skipped, including the save.
                if (agiSession != null)
                {
                    var success = false;

                    // format der teileliste ermitteln
                    if (agiSession.Formats.Count > 0)
                    {
                        Log.WriteLog(LogEventType.Error, agiSession.Formats.Count + " nicht gefunden!");

                        // format anpassen
                        foreach (var item in newFormatsIds.Keys)
                        {
                            foreach (AgiFormat formats in agiSession.Formats)
                            {
                                // Int keys are compared as strings, so key 12 matches only
                                // identifier "12". Every format sharing that identifier is
                                // changed.
                                if (formats.Identifier != item.ToString())
                                {
                                    continue;
                                }

                                var stockPlate = md.StockPlates.FirstOrDefault(p => p.Id == newFormatsIds[item]);
                                // A mapped id with no matching stock plate leaves that format
                                // unchanged.
                                if (stockPlate != null)
                                {
                                    ChangeFormat(formats, stockPlate, FindNestings(formats.Key, agiSession.Teileliste));
                                }
                            }
                        }

                        // Saves once after all keys, even when no format matched.
                        SaveAgiRin(true, null);

                        if (success)
                        {
                            if (md.PlateNestings != null)
                            {
                                var agiFileDate = GetAgiFileDate(md);
                                md.PlateNestings.ForEach(pn => pn.FileDateUTC = agiFileDate);
                            }
                        }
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
