/*
 * For each material whose file exists in the output folder, the file is loaded and its format
 * identifiers are rewritten through the old-to-new id map. The file is then saved, and when
 * anything changed, every plate nesting of that material gets the file's date. The loop reads and
 * edits the shared context field after each LoadAgiRin call, so loading must come before the edits
 * and SaveAgiRin.
 */
using System;

using System.Collections.Generic;

using System.IO;



using Jalvavel.Solrozo.Base.Applications;

using Jalvavel.Solrozo.Base.Properties;

using ValvoNia.Base;

using ValvoNia.Base.Enums;


using Jalvavel.Solrozo.Base.Helpers;

using Jalvavel.Solrozo.Base.Model;




namespace Jalvavel.Solrozo.V310

{
    partial class AgiExporter : AgiApplication

    {

        public override void UpdateFormatsIds(List<Jalvavel.Solrozo.Base.Model.MaterialData> materialDataList, string agiOutputPath, Dictionary<int, int> newFormatsIds)

        {

            string agiFilePath;



            // A null map returns before any file is opened, so no nesting dates change.
            if (newFormatsIds == null)

                return;



            try

            { 

                foreach (Jalvavel.Solrozo.Base.Model.MaterialData materialData in materialDataList)

                {

                    agiFilePath = Path.Combine(agiOutputPath, materialData.GetFileName());
                    // A material with no file in the output folder is skipped without logging.
                    if (!File.Exists(agiFilePath))
                        continue;



                    LoadAgiRin(agiFilePath);



                    // If the context is null or has no formats, the file is not saved and its
                    // nesting dates stay as they were.
                    if (context != null)

                    {

                        if (this.context.AgiFormats.Count > 0)

                        {

                            bool editedRin = false;



                            Log.WriteLog(LogEventType.Trace, this.context.AgiFormats.Count + "Ids previos del archivo de rin ");



                            // Each old id renames at most the first format carrying it, because
                            // the inner loop breaks after one match. A format already renamed is
                            // skipped, so with chained mappings (5→7 and 7→9) it is not renamed twice.
                            var renamedFormats = new HashSet<AgiModels.AgiFormat>();
                            foreach (int formatId in newFormatsIds.Keys)

                            {

                                foreach (AgiModels.AgiFormat agiFormat in this.context.AgiFormats)

                                {

                                    // Ids are compared as text, so key 5 matches the identifier
                                    // "5" but not "05".
                                    if (agiFormat.Identifier == formatId.ToString() && !renamedFormats.Contains(agiFormat))

                                    {

                                        agiFormat.Identifier = newFormatsIds[formatId].ToString(); ;
                                        renamedFormats.Add(agiFormat);

                                        Log.WriteLog(LogEventType.Trace, String.Format("Id {0} cambiado por {1}", formatId, newFormatsIds[formatId]));



                                        editedRin = true;

                                        break;

                                    }

                                }

                            }



                            // This is reached even when no id matched, and editedRin is passed as
                            // false.
                            SaveAgiRin(editedRin);



                            if (editedRin)

                            {

                                if (materialData.PlateNestings != null)

                                {

                                    // The date is read after SaveAgiRin, and every nesting of this
                                    // material receives this one value.
                                    var agiFileDate = GetAgiFileDate(materialData);

                                    materialData.PlateNestings.ForEach(delegate (Jalvavel.Solrozo.Base.Model.PlateNesting plateNesting)

                                    {

                                        plateNesting.FileDateUTC = agiFileDate;

                                    });

                                }

                            }

                        }

                    }

                }

            }

            catch (Exception e)

            {

                throw e;

            }

        }

    }

}
