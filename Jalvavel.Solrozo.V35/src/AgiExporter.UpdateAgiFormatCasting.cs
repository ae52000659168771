/*
 * Updates the stock plates of a material from a saved AGI file. It looks for the file under the
 * result path, first directly and then in a subfolder named after the material code id. It loads
 * the file into the connection and matches each plate to formats by identifier or by key. For each
 * match it passes the plate's casting production, with the one found for that format, to
 * SetCastingProduction, and then saves.
 */
namespace Jalvavel.Solrozo.V35
{
    using System;
    using System.IO;
    using Jalvavel.Solrozo.Base.Applications;
    using Jalvavel.Solrozo.Base.Helpers;
    using Jalvavel.Solrozo.Base.Model;
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;

    using AgiModels;

    internal partial class AgiExporter : AgiApplication
    {
        public override void UpdateAgiFormatCasting(MaterialData md)
        {
            // A null or empty plate list returns at once, with no file lookup.
            if (md.StockPlates != null && md.StockPlates.Count != 0)
            {
                try
                {
                    var path = Path.Combine(SolrozoPathHelper.GetMetResulPath(), md.GetFileName());
                    if (!System.IO.File.Exists(path))
                    {
                        // With a zero id the first path is kept, so the check below returns.
                        if (md.MaterialCodeId != 0)
                            path = Path.Combine(SolrozoPathHelper.GetMetResulPath(), md.MaterialCodeId.ToString(), md.GetFileName());
                    }

                    if (!System.IO.File.Exists(path))
                        return;

                    this.LoadAgiRin(path);

                    if (this.connection != null)
                    {
                        if (this.connection.Formats.Count > 0)
                        {
                            Log.WriteLog(LogEventType.Information, this.connection.Formats.Count + "#39033");

                            foreach (var item in md.StockPlates)
                            {
                                foreach (AgiFormat format in this.connection.Formats)
                                {
                                    // A plate matching several formats triggers one call per
                                    // match, in format order.
                                    if (format.Identifier == item.Id.ToString() ||
                                        format.Key == item.FormatReference)
                                    {
                                        SetCastingProduction(item.CastingProduction, this.FindCastingProduction(format.Key, this.connection.Castings, item.FileName));
                                    }
                                }
                            }

                            // This saves whenever the loaded connection has any format, even if no
                            // plate matched.
                            this.SaveAgiRin(true, null);
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        private void WriteMessage(string i)
        {
            // This needs a loaded connection, since it is used without a null check.
            this.connection.Output.WriteLine(i);
        }
    }
}
