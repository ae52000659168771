/*
 * Restores and archives nesting result files, moving them between an output folder and the folder
 * returned by SolrozoPathHelper.GetMetResulPath. RestoreAgiFiles first lists matching files at the
 * top of the output folder. Only when there are none does it search subfolders, move each match
 * and its ".DEFUSE" companion into the result folder, and then list the top of the output folder
 * again. ArchiveAgiFiles moves a given list into an existing subfolder of the result folder. The
 * field helpers write "RECEPTION" and "FORMAT_SPECS" values through dynamic objects, and the
 * remaining virtual members return fixed defaults that subclasses can override.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Directory = System.IO.Directory;
using System.Linq;
using System.Windows.Forms;

using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Ini;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;

using System.Drawing;

using Jalvavel.Solrozo.Base.Helpers;


namespace Jalvavel.Solrozo.Base.Applications
{
    internal abstract partial class AgiApplication : ActcutBaseApplication, IAgiApplication
    {
        #region Methods

        protected string[] RestoreAgiFiles(string agiOutputPath, string filter, bool deletePreview)
        {
            string[] agiResultFiles = null;

            agiResultFiles = Directory.GetFiles(agiOutputPath, filter);
            if (agiResultFiles.Length == 0)
            {
                // The recursive search runs only when the top level has no match, and it drops any
                // path containing "\Unused\". That test is case-sensitive and uses backslashes.
                agiResultFiles = Directory.GetFiles(agiOutputPath, filter, SearchOption.AllDirectories).Where(fn => !fn.Contains(@"\Unused\")).ToArray();
                if (agiResultFiles.Length > 0)
                {
                    var tempPath = SolrozoPathHelper.GetMetResulPath();
                    
                    foreach (string filePath in agiResultFiles)
                    {
                        try
                        {
                            var fiSrc = new FileInfo(filePath);
                            // The companion name keeps the base name, so "A12.agi" gives
                            // "A12.DEFUSE". It is looked for only in the result file's own folder.
                            string nameDefuse = Path.GetFileNameWithoutExtension(fiSrc.Name) + ".DEFUSE";

                            // The result file is always first in the array, so index 0 is the file
                            // itself and any later entries are companions.
                            string[] previewFiles = new[] { filePath }.Concat(Directory.GetFiles(fiSrc.DirectoryName, nameDefuse)).ToArray();

                            for (int i = 0; i < previewFiles.Length; i++)
                            {
                                FileInfo fiPreviewSrc = new FileInfo(previewFiles[i]);
                                var fiDst = new FileInfo(Path.Combine(tempPath, fiPreviewSrc.Name));
                                // When the destination already exists, the newer copy is kept. A
                                // newer source deletes the destination so the move can go ahead.
                                // An equal or older source is deleted instead, since CompareTo
                                // returns 0 or less.
                                if (fiDst.Exists)
                                {
                                    var srcAgiWriteTime = fiPreviewSrc.LastWriteTimeUtc;
                                    if (srcAgiWriteTime.CompareTo(fiDst.LastWriteTimeUtc) > 0)
                                    {
                                        fiDst.Delete();
                                    }
                                    else
                                    {
                                        fiPreviewSrc.Delete();
                                    }
                                }

                                if (fiPreviewSrc.Exists)
                                {
                                    // When deletePreview is set, ".agi" previews are deleted instead
                                    // of being moved; the result file itself is always moved. The
                                    // comparison is case-sensitive, so ".AGI" is still moved.
                                    if (deletePreview && previewFiles[i] != filePath && fiPreviewSrc.Extension == ".agi")
                                    {
                                        fiPreviewSrc.Delete();
                                    }
                                    else
                                    {
                                        fiPreviewSrc.MoveTo(fiDst.FullName);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // The last argument is false, and the loop then goes on with the next
                            // result file. Moves already made for this file are not undone.
                            Log.WriteLog(ex, "RestoreAgiFiles", "Fail to copy agi files", false);
                        }
                    }
                }

                // Only the top level is listed again, so the result shows what lies there after
                // the moves, which may still be empty.
                agiResultFiles = Directory.GetFiles(agiOutputPath, filter);
            }

            // Gives the first listing when it had files; otherwise it gives the listing taken
            // after the moves.
            return agiResultFiles;
        }

        /// <summary>
        /// Does nothing for an empty subfolder name, a null or empty list, or a subfolder that does
        /// not exist, since it is never created. Each file replaces any file of the same name in
        /// the subfolder.
        /// </summary>
        protected void ArchiveAgiFiles(string[] fileList, string subDirName)
        {
            if (string.IsNullOrEmpty(subDirName)) return;
            if (fileList == null || fileList.Length == 0) return;

            string path = Path.Combine(SolrozoPathHelper.GetMetResulPath(), subDirName);
            if (!Directory.Exists(path)) return;

            for (int i = 0; i < fileList.Length; i++)
            {
                FileInfo fiSrc = new FileInfo(fileList[i]);
                FileInfo fiDst = new FileInfo(Path.Combine(path, fiSrc.Name));
                bool dstExist = fiDst.Exists;
                // The destination is deleted before the source is checked, so a missing source
                // still removes the archived copy.
                if (dstExist) fiDst.Delete();
                if (fiSrc.Exists) fiSrc.MoveTo(fiDst.FullName);
            }
        }

        /// <summary>
        /// Adds a "RECEPTION" user field with a translated label, a constant-string type and an
        /// empty default. A null object is ignored, and the members are resolved at runtime through
        /// dynamic.
        /// </summary>
        protected void CreatePalletizingPartFields(dynamic partFields)
        {
            if (partFields != null)
            {
                partFields.AddUDField("RECEPTION", Traduction.TradWord("RECEPTION"), SolrozoConstants.FieldType.agiConstStringField, "");
            }
        }

        protected void UpdatePalletizingPartFields(dynamic agiPart, string value)
        {
            if (agiPart != null)
            {
                // Sets the same "RECEPTION" field that CreatePalletizingPartFields declares.
                agiPart.FieldValue("RECEPTION", value);
            }
        }

        protected void UpdateAgiNestingFormatCasting(string castingProduction, IEnumerable agiNestings = null)
        {
            if (agiNestings != null)
            {
                foreach (dynamic item in agiNestings)
                {
                    // castingProduction is converted with the class's encoder once per nesting. A
                    // null castingProduction with a non-empty list reaches ToASCII on each item.
                    item.Fields.FieldValue("FORMAT_SPECS", castingProduction.ToASCII(encoder));
                }
            }
        }

        /// <summary>
        /// These base versions return null, true, an empty dictionary or nothing. Callers of
        /// GetPartsUsedInAgi, ReadAgiVersions and GetPgmNames must handle null unless a subclass
        /// overrides them.
        /// </summary>
        public virtual PartsGuidUsedInAgi GetPartsUsedInAgi(int nesBon, string agiFileName)
        {
            return null;
        }

        public virtual void MergeFromAgi(MaterialData materialDataSrc, MaterialData materialDataDst, string userName, Color color, bool forceExplode = false)
        {
        }

        public virtual Dictionary<string, string> CheckConnection(string cnxConfig = "", bool cnxTest = true)
        {
            return new Dictionary<string, string>();
        }

        public virtual bool ForceReconnection()
        {
            return true;
        }

        public virtual void DeleteAgiFiles(string agiRootName)
        {

        }

        public virtual Dictionary<string, int> ReadAgiVersions(string agiFilePath)
        {
            return null;
        }

        #endregion

        public virtual void GenerateAgiPreview(List<MaterialData> bradavanMaterialData)
        {
        }

        public virtual void UpdateListPlateName(string oldAgiName, string newAgiName, Dictionary<string, string> renamedNestings)
        {

        }

        /// <summary>
        /// Reports success without writing any backup.
        /// </summary>
        public virtual bool Backup(string cnxConfig, string fileName, string comment, bool minimalBackup, HashSet<int> nestingBonList)
        {
            return true;
        }

        public virtual void UpdateNestingPartsGroups(List<string> fileList, Dictionary<string, string> dicPartGuidGroup)
        {

        }

        public virtual Dictionary<string, string> GetPgmNames(List<string> barGuids)
        {
            return null;
        }
    }
}
