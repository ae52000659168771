/*
 * Remaps format entries in an AGI file to stock plates of the given material. It loads the file
 * named by the material from the results folder. Then, for each pair in the dictionary, it finds
 * formats whose Identifier matches the key and the stock plate whose Id matches the value, applies
 * that plate with the format's additional data, and saves once at the end.
 */
using Microsoft.Win32;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Solrozo.V36
{
    internal partial class AgiExporter : AgiApplication
    {
        // Modifica formati agi.
        public override void ChangeAgiFormats(MaterialData md, Dictionary<int, int> newFormatsIds)
        {
            // A null map returns before any file is loaded or saved.
            if (newFormatsIds is null)
                return;

            try
            {
                var filePath = System.IO.Path.Combine(SolrozoPathHelper.GetMetResulPath(), md.GetFileName());

                LoadAgiRin(filePath);
                // Without a connection or with zero formats, nothing is changed or saved.
                if (connection != null)
                {
                    if (connection.AgiFormats.Count > 0)
                    {
                        Log.WriteLog(LogEventType.Debug, connection.AgiFormats.Count + StringTable.GetString(33430));

                        #region Liste eview ufficiali

                        // For example, {5: 12} gives every format with Identifier "5" the stock
                        // plate with Id 12.
                        foreach (int newId in newFormatsIds.Keys)
                        {
                            var item = new
                            {
                                oldId = newId,
                                newId = newFormatsIds[newId]
                            };

                            var agiFormats = connection.AgiFormats;

                            foreach (AgiFormatCatalog.AgiFormat agiItem in agiFormats)
                            {
                                // valore del formato nella lista Solrozo
                                if (agiItem.Identifier == item.oldId.ToString())
                                {
                                    // controllo formato
                                    var stockPlate = md.StockPlates.FirstOrDefault(f => f.Id == item.newId);
                                    // An unknown stock plate Id leaves that format unchanged,
                                    // without an error.
                                    if (stockPlate != null)
                                    {
                                        ChangeAgiStockPlate(agiItem, stockPlate, GetAgiAdditionalData(agiItem.Key, connection.AgiAdditionnalData));
                                    }
                                }
                            }
                        }

                        #endregion Liste eview ufficiali

                        // Saving happens only when formats were present.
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
