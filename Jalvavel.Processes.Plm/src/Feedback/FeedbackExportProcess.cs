/*
 * Runs every feedback data export link configured across all companies, one row at a time. For
 * each row, it sets the shared CurrentCompany context and checks that the directory part of the
 * link path exists before running ExecExport. ExecExport loads the DLL the row names, takes the
 * first matching ILinkExport, feeds it the stored options and runs it, then writes any string
 * options it returns back into the row. The link table is saved once after the loop.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using ValvoNia.Base;
using NormeLin.Base.Link;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Base.Link;
using ValvoNia.Base.Extensions;
using Core = ValvoNia;
using Data = NormeLin;

namespace Jalvavel.Processes.Plm.Feedback
{
    public static class FeedbackExportProcess
    {
        public static void RunExports()
        {
            Log.WriteLog(Core.Base.Enums.LogEventType.INFORMATION, Utils.Ids.STR_2, Utils.Ids.STR_3);

            try
            {
                // Setting CurrentCulture on the current thread makes number and date formatting
                // during the exports follow Variables.Culture.
                Thread.CurrentThread.CurrentCulture = Variables.Culture;

                Link_Table linkCollection = Link_Factory.GetLinkByTypAnyCompany(Core.Base.Enums.LinkType.FeedbackDataExport);

                string tmpDirectory = "";
                DirectoryInfo directoryInfo = null;

                foreach (Link_Row row in linkCollection)
                {
                    // Rows whose STR_18 column converts to a nonzero value are skipped.
                    if (row[Utils.Ids.STR_18].ToInt32() != 0)
                        continue;

                    // CurrentCompany is static shared state, overwritten for each row, so
                    // ExecExport and everything it calls see the company of the row in progress.
                    CurrentCompany.ID = row.CPY_ID.ToInt32();
                    CurrentCompany.UsiCutting = Data.Base.Tooling.Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, Core.Base.Enums.Usinage.Cut);
                    CurrentCompany.UsiOutline = Data.Base.Tooling.Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, Core.Base.Enums.Usinage.Outline);
                    Log.WriteLog(Core.Base.Enums.LogEventType.INFORMATION, Utils.Ids.STR_4 + CurrentCompany.ID.ToString(), Utils.Ids.STR_3);

                    // Keeps everything up to and including the last backslash, so
                    // "C:\out\feed.csv" gives "C:\out\". With no backslash, LastIndexOf returns
                    // -1, Substring(0, 0) yields an empty string, and the row is only warned
                    // about.
                    tmpDirectory = row.LNK_DIR.ToString().Substring(0, row.LNK_DIR.ToString().LastIndexOf(@"\") + 1);
                    directoryInfo = null;

                    Log.WriteLog(Core.Base.Enums.LogEventType.DEBUG, string.Format(Utils.Ids.STR_5, tmpDirectory), "");

                    if (tmpDirectory.Length > 0)
                    {
                        directoryInfo = new DirectoryInfo(tmpDirectory);
                    }

                    // The length test must come first, because directoryInfo stays null for an
                    // empty path and the short-circuit keeps Exists from being read on it.
                    if (tmpDirectory.Length > 0 && directoryInfo.Exists)
                    {
                        Log.WriteLog(Core.Base.Enums.LogEventType.DEBUG, Utils.Ids.STR_6, "");
                        ExecExport(row);
                    }
                    else
                        Log.WriteLog(Core.Base.Enums.LogEventType.WARNING, string.Format(Utils.Ids.STR_7, row.LNK_NAM, tmpDirectory), Utils.Ids.STR_3);

                }

                // Saved only after the loop, so options written back by ExecExport persist only if
                // no exception escapes the loop.
                linkCollection.FactorySave();

                Log.WriteLog(Core.Base.Enums.LogEventType.INFORMATION, Utils.Ids.STR_8, Utils.Ids.STR_3);

            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, Utils.Ids.STR_3);
                throw ex;
            }
        }

        private static void ExecExport(Link_Row row)
        {
            ILinkExport linkExport = null;

            Core.Base.Enums.LinkType linkType = (Core.Base.Enums.LinkType)row.LNK_TYP.ToEnumType(typeof(Core.Base.Enums.LinkType), Core.Base.Enums.LinkType.PPGM);

            string dllFullName = Variables.InterfaceFolder;

            try
            {
                // If LNK_DLL is a rooted path, Path.Combine returns it unchanged and ignores the
                // interface folder. A failure here is logged and rethrown, so it ends RunExports.
                dllFullName = Path.Combine(dllFullName, row.LNK_DLL.ToString());
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, dllFullName);
                throw ex;
            }

            try
            {
                Log.WriteLog(Core.Base.Enums.LogEventType.DEBUG, string.Format(Utils.Ids.STR_9, dllFullName));
                LinkDllLoader dllLoader = LinkDllLoader.GetDllLoader(dllFullName);

                if (dllLoader != null)
                {
                    Log.WriteLog(Core.Base.Enums.LogEventType.DEBUG, Utils.Ids.STR_10);

                    // Only the first object returned is used, and only if it implements
                    // ILinkExport; otherwise linkExport stays null and the else branch logs a
                    // warning.
                    LinkTypeObject[] linkTypeCollection = dllLoader.LinkObjectCollection.GetItems(linkType, row.LNK_DLL_ORD.ToInt32(-1));
                    if (linkTypeCollection?.Length > 0)
                        linkExport = linkTypeCollection[0].GetInstance() as ILinkExport;
                }

                if (linkExport != null)
                {
                    if (!Core.Base.Tools.CompareFunctions.NullOrDbNull(row.LNK_OPT))
                        linkExport.DeserializeOptions(row.LNK_OPT.ToString());

                    string workDir = string.Empty;
                    if (!Core.Base.Tools.CompareFunctions.NullOrDbNull(row.LNK_DIR))
                        workDir = row.LNK_DIR.ToString().Trim();

                    Log.WriteLog(Core.Base.Enums.LogEventType.INFORMATION, Utils.Ids.STR_11 + row.LNK_NAM.ToString());
                    linkExport.Run(row, null, workDir, null);

                    Log.WriteLog(Core.Base.Enums.LogEventType.INFORMATION, Utils.Ids.STR_12);
                    Log.WriteLog(Core.Base.Enums.LogEventType.INFORMATION, Utils.Ids.STR_16);

                    // Only a string result replaces LNK_OPT; null or any other type leaves the
                    // stored options as they were.
                    object options = linkExport.SerializeOptions();
                    if (options != null)
                    {
                        if (options is string)
                            row.LNK_OPT = options as string;
                    }

                    Log.WriteLog(Core.Base.Enums.LogEventType.INFORMATION, string.Format(Utils.Ids.STR_13, row.LNK_NAM.ToString(), dllFullName), Utils.Ids.STR_17);
                }
                else
                    Log.WriteLog(Core.Base.Enums.LogEventType.WARNING, string.Format(Utils.Ids.STR_14, row.LNK_NAM.ToString(), dllFullName), Utils.Ids.STR_17);
            }
            catch (Exception ex)
            {
                // Failures are logged here and not rethrown, so one broken export does not stop
                // the remaining links. The message adds the inner exception's text when present
                // and, for a ReflectionTypeLoadException, each loader exception on its own line.
                StringBuilder stringBuilder = new StringBuilder();

                stringBuilder.AppendFormat(Utils.Ids.STR_15 + Environment.NewLine, row.LNK_NAM.ToString(), dllFullName, ex.InnerException == null ? ex.Message : ex.Message + Environment.NewLine + ex.InnerException.Message);

                if (ex is ReflectionTypeLoadException)
                {
                    Exception[] exArray = (ex as ReflectionTypeLoadException).LoaderExceptions;
                    for (int i = 0; i < exArray.Length; i++)
                    {
                        Exception loaderEx = exArray[i];
                        stringBuilder.AppendLine(loaderEx.Message);
                    }
                }

                Log.WriteLog(Core.Base.Enums.LogEventType.ERROR, stringBuilder.ToString(), Utils.Ids.STR_17);
            }
        }


    }
}
