/*
 * Turns a link row into a plugin instance by loading the DLL named in the row from the interface
 * folder and taking the first link object that matches the row's link type and order value.
 * GetLinkExport and GetLinkImport only return that instance, or null. RunLinkExport also checks
 * the licence, loads the stored options, runs the export and may write the options back to the
 * row's table. When no loader is returned for the DLL, RunLinkExport falls back to a DllFile that
 * runs the export with XML options taken from the row.
 */
using System.IO;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin;
using NormeLin.Base.Link;
using VelviLor;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using System;
using System.Diagnostics;
using ElnoRa.Link;

namespace Jalvavel.Processes.Base.Link
{
    public static class LinkHelper
    {
        public static ILinkExport GetLinkExport(Link_Row linkRow)
        {
            // LinkType.Export is passed as the fallback for a type value that cannot be converted.
            var linkType = (LinkType)linkRow.LNK_TYP.ToEnumType(typeof(LinkType), LinkType.Export);

            // The path is built by joining the folder with a trailing slash to the DLL name, while
            // GetLinkImport uses Path.Combine.
            var dllLoader = LinkDllLoader.GetDllLoader(StringFunctions.AddSlashToDirectory(Variables.InterfaceFolder) + linkRow.LNK_DLL.ToString());
            if (dllLoader != null)
            {
                // An order value that cannot be converted becomes -1. The result is null when
                // there is no loader, no match, or an instance that does not implement
                // ILinkExport.
                var linkObject = dllLoader.LinkObjectCollection.GetItems(linkType,  linkRow.LNK_DLL_ORD.ToInt32(-1));
                if (linkObject != null)
                {
                    if (linkObject.Length > 0)
                    {
                        return linkObject[0].GetInstance() as ILinkExport;
                    }
                }
            }

            return null;
        }

        public static ILinkImport GetLinkImport(Link_Row linkRow)
        {
            var linkType = (LinkType)linkRow.LNK_TYP.ToEnumType(typeof(LinkType), LinkType.Import);

            var dllLoader = LinkDllLoader.GetDllLoader(Path.Combine(Variables.InterfaceFolder, linkRow.LNK_DLL.ToString()));
            if (dllLoader != null)
            {
                var linkObject = dllLoader.LinkObjectCollection.GetItems(linkType, linkRow.LNK_DLL_ORD.ToInt32(-1));
                if (linkObject != null)
                {
                    if (linkObject.Length > 0)
                    {
                        return linkObject[0].GetInstance() as ILinkImport;
                    }
                }
            }
            
            return null;
        }

        public static void RunLinkExport(IExportThreadingManager exportThreading, Link_Row linkRow, ILinkExportParameters exportParameters, bool saveOptionsAfterExport = false )
        {
            // Only server mode requires a threading manager; in other modes it may be null, and
            // the calls on it are skipped.
            if (exportThreading == null && Variables.ExecutionMode == ExecutionMode.Server)
                throw new InvalidOperationException("exportThreading ist null und die Applikation läuft im Server-Modus");

            Log.WriteLog(LogEventType.Debug, $"Export pcsId={linkRow}", "", "");
            exportThreading?.SetExportName(linkRow.LNK_NAM.ToString().Trim(), false);

            var linkType = (LinkType)linkRow.LNK_TYP.ToEnumType(typeof(LinkType), LinkType.Export);

            var dllLoader = LinkDllLoader.GetDllLoader(StringFunctions.AddSlashToDirectory(Variables.InterfaceFolder) + linkRow.LNK_DLL.ToString());
            // If a loader exists but yields no matching object or no ILinkExport instance, the
            // method returns without doing anything.
            if (dllLoader != null)
            {
                ILinkExport instance = null;
                var linkObject = dllLoader.LinkObjectCollection.GetItems(linkType, linkRow.LNK_DLL_ORD.ToInt32(-1));
                if (linkObject != null)
                {
                    if (linkObject.Length > 0)
                    {
                        instance = linkObject[0].GetInstance() as ILinkExport;
                        if (instance != null)
                        {
                            // The licence is checked before any options are loaded or run, and a
                            // failed check throws ProtectException.
                            if (!instance.CheckLicense())
                                throw new ProtectException((string)null);

                            // Form-based plugins show their own export form and are then disposed,
                            // so they skip the option loading, timing and saving below.
                            if (!(instance is ILinkObjectForm))
                            {
                                // Without stored options the plugin runs with the options it
                                // already has.
                                if (!CompareFunctions.NullOrDbNull(linkRow.LNK_OPT))
                                {
                                    instance.DeserializeOptions(linkRow.LNK_OPT.ToString());
                                }

                                // The export directory stays empty when the row has no LNK_DIR
                                // value.
                                var linkDir = string.Empty;
                                
                                if(!CompareFunctions.NullOrDbNull(linkRow.LNK_DIR))
                                {
                                    linkDir = linkRow.LNK_DIR.ToString().Trim();
                                }
                                
                                // The measured time covers the run and any option save.
                                var sw = new Stopwatch();
                                sw.Reset();
                                sw.Start();

                                instance.Run(linkRow,exportThreading, linkDir, exportParameters);
                              
                                // Options are written back either when the caller asks for it or
                                // when the plugin's options request saving after each run.
                                if (saveOptionsAfterExport || (instance.GetOptions() != null && instance.GetOptions().SaveAfterRun))
                                {
                                    // Persists the options changed by the run by saving the whole
                                    // table that owns the row.
                                    linkRow.LNK_OPT = instance.SerializeOptions();
                                    ((Row)linkRow).Table.FactorySave();
                                }
                                
                                sw.Stop();
                                
                                Log.WriteLog(LogEventType.Information, string.Format("Export ausgeführt in {0} ms", sw.ElapsedMilliseconds), nameof(RunLinkExport), "");

                            }
                            else
                            {
                                (instance as ILinkObjectForm).ShowFormExport(linkRow, exportParameters);
                                (instance as ILinkObjectForm).Dispose();
                            }
                        }
                    }
                }
            }
            else
            {
                // In this fallback path LNK_OPT and LNK_DIR are converted without the null checks
                // used above, and CPY_ID becomes 0 when it cannot be converted.
                var dllFile = DllFile.GetDllFile(Path.Combine(Variables.InterfaceFolder, linkRow.LNK_DLL.ToString()), (ILinkObject)null);
                var xmlOptions = XmlHelper.GetXmlDocument(linkRow.LNK_OPT.ToString());
                dllFile.RunExport(xmlOptions, linkRow.LNK_DIR.ToString(), linkRow.LNK_NAM.ToString(), linkRow.CPY_ID.ToInt32(0));

                // The XML document passed to RunExport is serialised back, so options changed by
                // the export are kept in the row.
                linkRow.LNK_OPT = XmlHelper.SetXmlDocument(xmlOptions);

                // The table is saved only when the row is no longer in the Unchanged state.
                if (((Row)linkRow).State != System.Data.DataRowState.Unchanged)
                {
                    ((Row)linkRow).Table.FactorySave();
                }
            }
        }
    }
}
