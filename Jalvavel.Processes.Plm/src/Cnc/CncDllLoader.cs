/*
 * Scans the machine folder once, in the constructor, and sorts the DLL files it can load into a
 * post-processor set and a transmission set, which the getters hand out as arrays. Each file is
 * first tried with the older loader and, only if that returns null, with the newer one. The type
 * the loaded object reports decides which set it joins. Files that neither loader accepts are
 * skipped silently.
 */
using ValvoNia.Cad;
using NormeLin.Plm;
using Jalvavel.Processes.Plm.Import;
using Jalvavel.Processes.Plm.Import.Objects;
using Jalvavel.Processes.Plm.ProductionTree;
using Jalvavel.Processes.Plm.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using static ValvoNia.Base.Variables;
using static ValvoNia.Base.Log;

namespace Jalvavel.Processes.Plm.Cnc
{
    /// <summary>
    /// Klasse zum laden der *.dll im Maschnienordner
    /// </summary>
    public class CncDllLoader
    {
        /// <summary>
        /// Gibt die Liste der gefundenen PostPro Dlls zurück
        /// </summary>
        /// <returns></returns>
        public ICncDllFile[] GetPostProDllList()
        {
            // Copies the set into a new array, so callers cannot change the loader's set; the
            // order follows HashSet enumeration and is not guaranteed.
            return postProDllList.ToArray();
        }

        /// <summary>
        /// Gibt die Liste der gefundenen Transmission Dlls zurück
        /// </summary>
        /// <returns></returns>
        public ICncDllFile[] GetTransmissionDllList()
        {
            return transmissionDllList.ToArray();
        }
        #region Privat fields
        private HashSet<ICncDllFile> postProDllList;

        private HashSet<ICncDllFile> transmissionDllList;
        #endregion

        #region Construktor

        /// <summary>
        /// Aufruf des Konstruktors der Klasse CncDllLoader
        /// </summary>
        /// <param name="withEmptyValues">Ist dieser Parameter auf true, werden die Transmission und PostPro Dll Einträge auf <code>CncDllFileType.Empty</code> gesetzt, wenn keine gefunden wurden</param>
        public CncDllLoader(bool withEmptyValues = true)
        {
            #region Deklaration des Template Bibliothek-Arrays
            postProDllList = new HashSet<ICncDllFile>();
            transmissionDllList = new HashSet<ICncDllFile>();
            #endregion

            #region Wenn auf true gesetzt wird, werden die Transmission und PostPro Dll Einträge auf <code>CncDllFileType.Empty</code> gesetzt, wenn keine gefunden wurden
            // With the default true, each set starts with a CncDllFileEmpty entry, so both getters
            // return at least one element even when the folder is missing or holds no usable DLL;
            // with false they may return empty arrays.
            if (withEmptyValues == true)
            {
                postProDllList.Add(new CncDllFileEmpty());
                transmissionDllList.Add(new CncDllFileEmpty());
            }
            #endregion

            #region Pfad der Maschinen-Dlls
            string path = MachineFolder;
            #endregion

            #region Ordner existiert -> Maschinen-Dlls laden
            // A missing folder is not an error: the constructor ends with the sets as prepared
            // above.
            if (Directory.Exists(path) == true)
            {
                #region Deklaration der Maschinen-Dll-Dateien

                // Only top-level files named Postpro_*.dll are taken, transmission DLLs included;
                // their role comes from the loaded Type, not from the file name.
                string[] machineDlls = Directory.GetFiles(path, @"Postpro_*.dll", SearchOption.TopDirectoryOnly);
                #endregion

                #region ALle Maschinen-Dlls durchlaufen
                for (int i = 0; i < machineDlls.Length; i++)
                {
                    #region 'Vorbelegung' der Variablen

                    //Die Datei
                    string file = machineDlls[i];
                    ICncDllFile dll = null;
                    #endregion

                    #region Dll einladen
                    dll = CncDllFileHelper.GetDllFromFile(file);
                    #endregion

                    // A non-null result from the older loader whose Type is neither Postpro nor
                    // Transmission is dropped, and the newer loader is not tried for it.
                    if (dll != null)
                    {
                        #region anhänging des Dlltypes, die Dll der Liste hinzufügen
                        if (dll.Type == CncDllType.Postpro)
                            postProDllList.Add(dll);
                        else if (dll.Type == CncDllType.Transmission)
                            transmissionDllList.Add(dll);
                        #endregion
                    }
                    else
                    {
                        #region Dll im neuen Format einladen
                        // Fallback for files the older loader returned null for; here only
                        // PostproNew and TransmissionNew are accepted.
                        dll = CncDllFileHelper.GetDllFromFileNew(file);
                        if (dll != null)
                        {
                            if (dll.Type == CncDllType.PostproNew)
                                postProDllList.Add(dll);
                            else if (dll.Type == CncDllType.TransmissionNew)
                                transmissionDllList.Add(dll);
                        }
                        #endregion
                    }
                }
                #endregion
            }
            #endregion
        }
        #endregion

    }
}
