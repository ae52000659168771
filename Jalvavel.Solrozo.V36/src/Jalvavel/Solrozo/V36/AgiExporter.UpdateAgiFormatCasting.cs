using System;
using System.IO;
using ValvoNia.Base;
using Jalvavel.Solrozo.Base.Applications;
using Jalvavel.Solrozo.Base.Model;
using AgiFormatCatalog;
using Jalvavel.Solrozo.Base.Helpers;
using ValvoNia.Base.Enums;
using Jalvavel.Solrozo.Base.Enums;

namespace Jalvavel.Solrozo.V36
{
    partial class AgiExporter : AgiApplication
    {
        /// <summary>
        /// Assigns each stock plate's casting material to the matching formats of the material's
        /// result file, then saves it; returns without change when there are no plates, no file or
        /// no formats.
        /// </summary>
        public override void UpdateAgiFormatCasting(MaterialData md)
        {
            if (md.StockPlates == null || md.StockPlates.Count == 0)
                return;

            try
            {
                // The file is looked for first directly in the result folder, then in a subfolder
                // named by MaterialCodeId; a zero id skips the subfolder attempt.
                var filepath = Path.Combine(SolrozoPathHelper.GetMetResulPath(), md.GetFileName());
                if (!File.Exists(filepath))
                {
                    if (md.MaterialCodeId != 0)
                    {
                        filepath = Path.Combine(SolrozoPathHelper.GetMetResulPath(), md.MaterialCodeId.ToString(), md.GetFileName());
                    }
                }

                if (!File.Exists(filepath))
                    return;

                // On charge le RIN
                LoadAgiRin(filepath);
                // On met à jour les formats Agi avec la matière de coulée des plaques de l'objet MaterialData
                if (this.connection != null && connection.Format.Count > 0)
                {
                    Log.WriteLog(LogEventType.FunctionCall, connection.Format.Count + "Mise à jour de la réference du format du RIN ");
                    // On parcourt les plaques
                    foreach(var sp in md.StockPlates)
                    {
                        // A plate may match several formats, and every match is updated, by either
                        // identifier or key.
                        foreach(AgiFormat f in connection.Format)
                        {
                            // if the identifier or the key of the Agi format matches the plate, we apply the casting material to the format
                            if(f.Identifier == sp.Id.ToString() || f.Key == sp.FormatReference)
                            {
                                SetFormatMaterial(sp.CastingProduction, this.FindFormat(f.Key, connection.FileName, sp.FileName));
                            }
                        }
                    }
                    // On enregistre les modifications
                    SaveAgiRin(true);
                    // Saving happens only when formats were loaded, so an empty format list leaves
                    // the file untouched.
                    return;

                }

            }
            catch (Exception ex)
            {
                // Rethrowing with "throw ex" resets the stack trace to this method.
                throw ex;
            }
        }
        private void WriteTrace(string i)
        {
            this.connection.Writer.WriteFile(i);
        }
    }
}
