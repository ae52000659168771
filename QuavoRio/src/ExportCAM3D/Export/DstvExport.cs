using ValvoNia.Base;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.PartData;
using QuavoRio.Api.Model.Operations;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Directory = System.IO.Directory;

namespace QuavoRio.ExportCAM3D.Export
{
    /// <summary>
    /// Exportación en formato Dstv de las piezas y tornillos
    /// </summary>
    public partial class DstvExport : ExportCAM3DBase
    {
        internal DstvExport(ExportCAM3D exportCAM3D) : base(exportCAM3D) { }

        /// <summary>
        /// Exportar Dstv de las piezas
        /// </summary>
        public void ExportDstv()
        {
            List<int> partsExport = null;
            int? exportDSTVParts = null;
            var item = "";

            // Crear el directorio donde se almacenará el fichero DSTV
            var folderName = Path.Combine(Variables.TempDirectory, Variables.TempImportDstvFolder);
            var createSeparateProfilePlates = ExportCAM3D.Application.Settings.UserOptions.Scribing;
            // The second existence check skips the whole export if the folder could not be
            // created.
            if (!Directory.Exists(folderName)) Directory.CreateDirectory(folderName);

            if (Directory.Exists(folderName))
            {
                // Crear Dstv
                var iOperation = (IOperation)ExportCAM3D.Api.CreateNewInstance(typeof(IOperation));

                // Recogida de los ids de las piezas
                partsExport = new List<int>();

                //Recoger la opción de exportar las piezas
                exportDSTVParts = ExportCAM3D.Application.Settings.UserOptions.ExportDSTVParts;

                // Option 0 exports every known part and option 1 only the parts that failed; any
                // other value exports just the deformed pieces.
                if (exportDSTVParts == 0 && ExportCAM3D.IpartsGuids.Values?.Count > 0)
                {
                    //Tomar todas la piezas
                    foreach (var item1 in ExportCAM3D.IpartsGuids.Values)
                    {
                        item1.PartCam3d.DefaultCadGeometry = DefaultCadGeometry.Architectural;
                        partsExport.Add(item1.IPart.Identifier.ID);
                    }
                }
                else
                {
                    //Tomar las piezas con error
                    if (ExportCAM3D.Application.Settings.UserOptions.ExportDSTVParts == 1 && ExportCAM3D.ErrorParts.Keys?.Count > 0)
                    {
                        foreach (var item3 in ExportCAM3D.ErrorParts.Keys)
                        {
                            // Si no contiene el id continuar con la siguiente
                            if (!ExportCAM3D.IpartsGuids.ContainsKey(item3.Identifier.ID)) continue;
                            // Failed parts that are missing from IpartsGuids cannot be resolved to
                            // a CAM3D part, so they are skipped.
                            ExportCAM3D.IpartsGuids[item3.Identifier.ID].PartCam3d.DefaultCadGeometry = DefaultCadGeometry.Architectural;
                            partsExport.Add(ExportCAM3D.IpartsGuids[item3.Identifier.ID].IPart.Identifier.ID);
                        }
                    }
                }

                //Incluir los componenetes deformados
                foreach (var item2 in ExportCAM3D.DeformedPieces)
                {
                    // Si ya esta no añadir otra vez
                    if (partsExport.Contains(item2.IPart.Identifier.ID)) continue;
                    partsExport.Add(item2.IPart.Identifier.ID);
                }

                foreach (var id in partsExport)
                {
                    // Si no existe la pieza continuar con la siguiente
                    if (!ExportCAM3D.IpartsGuids.ContainsKey(id)) continue;

                    // Pieza a exportar al dstv
                    var part = ExportCAM3D.IpartsGuids[id].PartCam3d;
                    // Ids without a CAM3D part produce no file and no entry.
                    if (part == null) continue;

                    // Recoger el contenido del Dstv
                    // This version's operation takes no createSeparateProfilePlates (the Scribing option).
                    iOperation.CreateNCFilesByPartId(PlatesAndBeamNCFiles, Path.Combine(folderName, part.GetProject().SourceName + ".nc3"), ExportCAM3D.IpartsGuids[id].IPart.Identifier, out item);

                    var cadFile = new PartCadFile();
                    cadFile.PartId = part.Id;
                    cadFile.Content = item;
                    cadFile.FileType = CadFileType.DSTV;

                    // Type 0 stores all files in one data set; any other value files them under
                    // the phase of the part's assembly.
                    if (ExportCAM3D.Application.Settings.UserOptions.FileExportType == 0)
                    {
                        ExportCAM3D.Cam3D.PartData.CadFiles.Add(cadFile);
                    }
                    else
                    {
                        // First throws if no phase matches the assembly's phase number, so every
                        // exported part's phase must already be in PhasesCam3D.
                        var keyValuePair = ExportCAM3D.PhasesCam3D.First(phase => phase.Key == ExportCAM3D.IpartsGuids[id].Assembly.Phase.PhaseNumber);
                        keyValuePair.Value.PartData.CadFiles.Add(cadFile);
                    }
                }
            }
        }

        /// <summary>
        /// Comprobar y/o crear el diccionario del DSTV especial de CAM3Dpa
        /// </summary>
        public void InitializeDstvExport()
        {
            var fileUsedFromModel = false;
            var onModel = false;
            var path = "";
            var name = "";

            try
            {
                //Nombre de la configiración del Dstv aReportDataDef_M_CAM3Dpa_dstv.def
                name = Variables.CAM3DPaName_Dstv;

                path = string.Empty;

                //Consultar si exite la configuración del dstv aReportDataDef_M_CAM3Dpa_dstv.def en la carpeta del modelo
                var path1 = this.ExportCAM3D.Api.CurrentModel.GetInfo().ModelPath;

                path = Path.Combine(path1, Variables.CAM3DPaTeklaSubDirectory);

                // Comprobar que existe la carpeta en el modelo
                if (Directory.Exists(path))
                {
                    onModel = true;

                    if (File.Exists(Path.Combine(path, name)))
                    {
                        // Avisar de que sí que existe el archivo
                        fileUsedFromModel = true;
                    }
                }

                // Si no ha encontrado el fichero en el modelo buscar la configuracion por defecto en la carpeta de los aplicativos de Tekla
                if (!fileUsedFromModel)
                {
                    // Contador de directorios posibles de Tekla
                    var num = 0;
                    onModel = false;
                    do
                    {
                        path = TeklaSystemPath(num);
                        // An index past the last entry of the system path list returns an empty
                        // string, so the search stops once every folder has been tried.
                        if (path.Length == 0) break;
                        if (!Directory.Exists(path)) { num++; continue; }
                        // Only the top level of each candidate folder is scanned, and only files
                        // whose names start with "defConfigurations" count; any non-empty match
                        // ends the loop.
                        var source = new List<string>(Directory.EnumerateFiles(path, "defConfigurations*", SearchOption.TopDirectoryOnly));
                        if (source?.Count > 0)
                        {
                            onModel = true;
                            foreach (var item in source)
                            {
                                // Comprobar si el fichero es el de la configuración
                                if (File.Exists(Path.Combine(path, name))) fileUsedFromModel = true;
                            }
                        }

                        // Nothing matched in this folder, so the loop moves on to the next entry
                        // of the system path list.
                        num++;
                    } while (!onModel);
                }

                // No ha encontrado el fichero poner la configuracion que viene predefinida
                if (!onModel) path = Path.Combine(path1, Variables.CAM3DPaTeklaSubDirectory);

                // Si no ha encontrado el fichero en ninguna de las ubicaciones, se copia el que viene incluido en la DLL
                if (!fileUsedFromModel && (!string.IsNullOrEmpty(path) && Directory.Exists(path)))
                {
                    using (var stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("QuavoRio.ExportCAM3D.Resources.Symbols.aReportDataDef_M_CAM3Dpa_dstv.def"))
                    {
                        if (stream != null)
                        {
                            // Leer el fichero completo
                            using (StreamReader file = new StreamReader(stream))
                            {
                                var txt = file.ReadToEnd();
                                file.Close();

                                // Abrir o crear el fichero
                                using (StreamWriter writer = new StreamWriter(Path.Combine(path, name), false))
                                {
                                    // Escribir el fichero completo
                                    writer.Write(txt);

                                    // Cerrar el fichero para que no esté en uso
                                    writer.Close();
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // No exportar el dstv
                this.ExportCAM3D.Application.Settings.UserOptions.ExportDstv = false;
                return;
            }
        }
        /// <summary>
        /// Returns the folder at the given position in the system path list, or an empty string
        /// when the list is empty or the index is out of range.
        /// </summary>
        private string TeklaSystemPath(int index)
        {
            // Path y directorios de instalación
            var path1 = this.ExportCAM3D.SystemPath;

            // Cambiar los caracteres del tilde debido a que no se reconoce correctamente
            path1 = path1.Replace(@"è;", @"è");

            // Si la ruta no está vacía
            if (path1.Length <= 0) return "";

            // Separador
            var sep = new[] { ';' };

            // Cortar por separador
            string[] cad = path1.Split(sep);
            // An empty string tells the caller there are no more folders to try.
            if (index >= cad.GetLength(0)) return "";

            // Devolver el path
            return cad[index];
        }
    }
}
