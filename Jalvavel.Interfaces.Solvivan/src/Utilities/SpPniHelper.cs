/*
 * Sends a ProductionNestingIntegration object to a web endpoint or saves it to a file, and returns
 * false when the export fails. ExportWeb serializes the object, builds connection data with
 * optional Bearer or Basic credentials, and posts it, choosing the encoded post when the entry
 * point has an encoded form. It then logs the result, records web data feedback and disposes the
 * caller. ExportFile builds a target path, either from the given file name or from the order
 * parts' project names plus a timestamp, and saves through PniSerializer. Failures are logged and,
 * when a threading manager is supplied, also passed to it.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Interfaces.Solvivan.JobExport;
using Jalvavel.Pni;
using Jalvavel.Pni.Serialization;
using Jalvavel.Processes.Plm.WebApiTools.BaseData;
using NormeLin.Base.Link_Web_Data;
using System.Globalization;
using ValvoNia.Base.Enums;
using System.IO;
using CC = Jalvavel.Interfaces.Solvivan.PniConfigGlobal;

namespace Jalvavel.Interfaces.Solvivan.Utilities
{
    public static class SpPniHelper
    {
        /// <summary>
        /// Returns true if everything happened successful.
        /// </summary>
        /// <param name="pniObj"></param>
        /// <param name="options"></param>
        /// <returns></returns>
        public static bool ExportWeb(ProductionNestingIntegration pniObj, IExportThreadingManager exportThreading,
            ExportOptions options)
        {
            String entryPointOutEncoded = null;
            // Declared outside the try so the finally block can dispose it even when an exception
            // is thrown after construction.
            WaEntryPointCaller wpc = null;
            try
            {
                String serializedData =
                    new WaDataSerializer<ProductionNestingIntegration>().Serialize(pniObj);

                // Nothing to send is treated as success, so no connection is made and no feedback
                // is written.
                if (serializedData == null)
                    return true;

                string clientKeyOut = null;

                if (options.EntryPointOut != null)
                {
                    // When the entry point needs URL encoding, the encoded form comes back through
                    // the out argument and is later used to choose the encoded post.
                    clientKeyOut = WaBaseDataHelper.CheckIfNeedUrlEncoder(options.EntryPointOut, out entryPointOutEncoded);
                }
                // The client key is null when EntryPointOut is null, since the URL check above
                // only runs for a non-null entry point.
                var wad = new WaBaseData(options.PcName, options.PcPort, clientKeyOut);

                // Bearer puts the fetched token in UserName and leaves Password unset; Basic uses
                // the plain user and password. Any other method sets neither.
                if (options.VldAuthMethod == WaEntryPointCaller.AuthMethod.Bearer)
                    wad.UserName = WaBaseDataHelper.GetBearerToken(options.VldUrl, options.VldUsr, options.VldPwd,
                        options.VldCallType, options.VldBearerType);

                else if (options.VldAuthMethod == WaEntryPointCaller.AuthMethod.Basic)
                {
                    wad.UserName = options.VldUsr;
                    wad.Password = options.VldPwd;
                }

                wpc = new WaEntryPointCaller(wad, false, options.VldAuthMethod);

                // The calling parameter is worked out before posting and is only used for the
                // feedback record below.
                String callingParam =
                    Link_Web_Data_Helper.GetCallingParam(options.EntryPointOut, true, options.PcName, options.PcPort);
                String exceptionMsg = null;

                // A non-empty encoded entry point selects the encoded post; otherwise the plain
                // post is used with a null first argument.
                if (!String.IsNullOrEmpty(entryPointOutEncoded))
                {
                    wpc.HttpPostURLEncoded(entryPointOutEncoded, serializedData, null);
                }
                else
                {
                    wpc.HttpPost(null, serializedData, CC.Val(">Pni") + CC.Email + "?Subject=JSON-Eroor");
                }

                // Only status 200 counts as success; any other code, including other 2xx codes,
                // goes to the error branch.
                if (wpc.LastStatusCode == 200)
                {
                    Log.WriteLog(LogEventType.Information, CC.Val(">Pni"), "", "");
                }
                else
                {
                    // The caller's own exception text is preferred; without it the message falls
                    // back to a prefix plus the numeric status code.
                    if (!String.IsNullOrEmpty(wpc.LastException))
                        exceptionMsg = wpc.LastException;
                    else
                        exceptionMsg = CC.Val(">Pni") + wpc.LastStatusCode;
                    
                    Log.WriteLog(LogEventType.Error, exceptionMsg, "", "");
                    if (exportThreading != null)
                        exportThreading.AddLogMessage(exceptionMsg);
                }

                // Feedback is recorded for both success and failure, with a null message on
                // success. An HTTP error or a thrown exception makes the method return false.
                Link_Web_Data_Helper.CreateWebDataFeedback(serializedData,
                    exceptionMsg, wpc.LastStatusCode, callingParam, 9, 2, 0, 0, false);
                // Checked after the feedback call so that a failed post is still recorded before
                // returning false.
                if (wpc.LastStatusCode != 200)
                    return false;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "", "");
                if (exportThreading != null)
                    exportThreading.AddLogMessage(ex);
                return false;
            }
            finally
            {
                // The null-conditional call covers an exception thrown before the caller was
                // created, such as one from serialization or token retrieval.
                wpc?.Dispose();
            }

            return true;
        }


        /// <summary>
        /// Returns true if everything happened successful.
        /// </summary>
        public static bool ExportFile(ProductionNestingIntegration pniObj, String strFileNamePni,
            IExportThreadingManager exportThreading, ExportOptions options)
        {
            String location;
            // Read once, so every part of the generated name shares the same local time.
            DateTime dateNow = DateTime.Now;
            if (options.UsePrjNameInFileName)
            {
                // InvariantCulture keeps the time text independent of the thread's culture.
                String timeStr = dateNow.ToString(CC.Val("date") + "_" + CC.Val("time"), CultureInfo.InvariantCulture);
                // Deduplicates raw project names with the default case-sensitive comparer, so
                // "ab-1" and "Ab-1" stay separate even though both later normalize to the same
                // text.
                HashSet<String> hsProjects = new HashSet<String>();

                foreach (OrderPart pt in pniObj.OrderParts)
                {
                    hsProjects.Add(pt.Project);
                }

                // At the moment the exort project name will be used, much easier to handle.
                if (hsProjects.Count > 0)
                {
                    String part = null;

                    // When project names are used, the file name comes only from them and the time
                    // text, and strFileNamePni is not used.
                    location = string.Format(CC.Val("2x"), options.FilePath);

                    // Names are appended in HashSet enumeration order, which is not guaranteed to
                    // follow the order of OrderParts.
                    foreach (String projectName in hsProjects)
                    {
                        part = projectName.ToUpper().Trim();

                        char[] charArray = part.ToCharArray();

                        String strAppend = String.Empty;

                        for (int i = 0; i < charArray.Length; i++)
                        {
                            char single = charArray[i];
                            // Each character that is not a letter or digit is replaced, so "AB-1"
                            // becomes "AB", the replacement value, then "1".
                            if (Char.IsLetterOrDigit(single))
                            {
                                strAppend += single.ToString();
                            }
                            else
                            {
                                strAppend += CC.Val("undscr");
                            }
                        }

                        location += strAppend;
                        location += CC.Val("scln");
                    }

                    location += string.Format(CC.Val("{0}"), timeStr);
                }
                else
                {
                    // Reached when OrderParts is empty, so the given file name is used instead.
                    location = Path.Combine(options.FilePath, strFileNamePni);
                }
            }
            else
            {
                location = Path.Combine(options.FilePath, strFileNamePni);
            }

            try
            {
                PniSerializer.Save(pniObj, location);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "", "");
                if (exportThreading != null)
                    exportThreading.AddLogMessage(ex);
                // A save failure returns false; path building above is outside this try and is not
                // caught here.
                return false;
            }

            return true;
        }
    }
}
