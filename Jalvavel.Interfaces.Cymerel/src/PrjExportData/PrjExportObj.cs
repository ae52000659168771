/*
 * Builds, caches and exports a per-project data set for one part selection. The constructor loads
 * the profile, material and selection-part tables. InitForProject then finds the project behind
 * the selection, sets up the cache, JSON and lock file paths, and either reloads the cached XML or
 * builds the DataSet from scratch (BuildDataSet, FillGeneralData, FillParts, FillPartsElements)
 * and writes it. ToJson turns the general-data and list tables into a PrjExportJSon object and
 * writes it to disk; SendToInfinity posts that string and stores a field of the reply on the
 * project row. The paths, project table and DataSet are set only by InitForProject, so members
 * that use them need it to have succeeded first.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using NormeLin;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.Project;
using NormeLin.Base.Users;
using NormeLin.Plm.CamBuild;
using NormeLin.Plm.Part;
using NormeLin.Plm.Select_Part;
using Jalvavel.Interfaces.Cymerel.PrjExport;
using Jalvavel.Interfaces.Cymerel.Utilities;
using Jalvavel.Processes.Plm.WebApiTools.BaseData;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using User = ValvoNia.Base.CurrentUser;

namespace Jalvavel.Interfaces.Cymerel.PrjExportData
{
    /// <summary>
    /// Implements IDisposable so that Dispose removes the lock file this instance created; it holds
    /// no other resource that Dispose releases.
    /// </summary>
    public class PrjExportObj : IDisposable
    {
        /// <summary>
        /// Only loads lookup tables here and touches no files. selPartTable is the selection that
        /// SelectionId2ComId and GetPartNumRow query later, and profTable and matTable are used
        /// when ToJson builds each item's code.
        /// </summary>
        public PrjExportObj(string strCachePath, PrjExportOptions options, int selectionId)
        {
            this.options = options;

            this.strCachePath = strCachePath;

            this.selectionId = selectionId;

            profTable = Profile_Factory.GetAllIdNameCategory();
            matTable = Material_Factory.GetAll();

            selPartTable = Select_Part_Factory.GetById(this.selectionId);
        }

        /// <summary>
        /// Root folder for the cached XML and the lock file; the JSON file goes into a subfolder of
        /// it, created by InitForProject.
        /// </summary>
        private string strCachePath;

        /// <summary>
        /// Path of the cached DataSet XML, named after comId; it stays null until InitForProject
        /// gets past its first check, so ResetData and SaveDataset depend on that call.
        /// </summary>
        private string strFullPathName;
        /// <summary>
        /// Path of the JSON written by ToJson; InitForProject asks the user to confirm when this
        /// file already exists.
        /// </summary>
        private string strJsonPathName;
        /// <summary>
        /// Lock file path, sitting beside the XML cache; its presence makes InitForProject refuse
        /// to open the project.
        /// </summary>
        private string strLckPathName;

        /// <summary>
        /// Holds two tables: a key/value general-data table whose rows are looked up by key, and a
        /// list table with one row per selected part.
        /// </summary>
        private DataSet expDataSet;

        private PrjExportOptions options;


        public NormeLin.Base.Profile.Profile_Table ProfileTable { get { return profTable; } }

        public NormeLin.Base.Material.Material_Table MaterialTable { get { return matTable; } }

        /// <summary>
        /// Null until InitForProject has resolved the project id.
        /// </summary>
        public NormeLin.Base.Project.Project_Table ProjectTable { get { return prjTable; } }


        public PrjExportOptions Options { get { return options; } }


        public DataSet ExportDataSet { get { return expDataSet; } }


        public string CachePath { get { return strCachePath; } }


        /// <summary>
        /// Passing null as the table makes the helpers use the general-data table of expDataSet, so
        /// this property needs the DataSet to exist. The getter falls back to an empty string when
        /// no row matches, and the setter changes nothing when its key row is absent.
        /// </summary>
        public string GenCodCli { get {

                return GetValueFromGeneralData(null, Jalvavel.Interfaces.Cymerel.Properties.Resources.QQpdfqbildFD,"");
            } set {

                SetValueToGeneralData(null, Jalvavel.Interfaces.Cymerel.Properties.Resources.LLeQOTeLEAOMompubgp, value);
            } }


        public string GenCodFil { get {

                return GetValueFromGeneralData(null, Jalvavel.Interfaces.Cymerel.Properties.Resources.qQMlFrqmTAQG,"");
            } set {

                SetValueToGeneralData(null, Jalvavel.Interfaces.Cymerel.Properties.Resources.uUrMldSyiAcOvoDUqr, value);
            } }

        /// <summary>
        /// Read-only view of a general-data value, empty when the key has no row; like the other
        /// Gen properties it reads from the current DataSet on each call.
        /// </summary>
        public string GenNotCom { get {

                return GetValueFromGeneralData(null, Jalvavel.Interfaces.Cymerel.Properties.Resources.zQmIyOuUZwBGvnUJ,"");
            } }


        public string GenDesCom { get {

                return GetValueFromGeneralData(null, Jalvavel.Interfaces.Cymerel.Properties.Resources.wFrcQxIwFzXcZOYMrgf,"");
            } }


        public string GenDatCom { get {

                return GetValueFromGeneralData(null, Jalvavel.Interfaces.Cymerel.Properties.Resources.RQkRANoMGmiWDAJxH,"");
            } }


        public string GenDelCom { get {

                return GetValueFromGeneralData(null, Jalvavel.Interfaces.Cymerel.Properties.Resources.HhJkuInItlyjgQiTXmh,"");
            } }

        
        /// <summary>
        /// The stored text goes through ToInt32(0), and any result other than 0 counts as true; for
        /// example a stored "0" gives false and "1" gives true. When the key is missing, the
        /// resource default string is converted instead.
        /// </summary>
        public bool GenExtHol { get {

                return GetValueFromGeneralData(null, Jalvavel.Interfaces.Cymerel.Properties.Resources.mJqlRRxYFHekAsttneD,Jalvavel.Interfaces.Cymerel.Properties.Resources.BFDSJYApYUroAygguew).ToInt32(0) == 0 ? false : true;
            } set {


                // Stores one of two resource strings rather than a bool, so the getter's integer
                // conversion has to understand both of them.
                SetValueToGeneralData(null, Jalvavel.Interfaces.Cymerel.Properties.Resources.bHyAIMpcMxeNfpIpTY, (value ? Jalvavel.Interfaces.Cymerel.Properties.Resources.QpmMAyCIpMjDd : Jalvavel.Interfaces.Cymerel.Properties.Resources.GrIFDVSupMpIBHLMu));
            } }


        /// <summary>
        /// Same conversion as GenExtHol: the text is turned into an integer and only 0 reads as
        /// false.
        /// </summary>
        public bool GenExtCut { get {

                return GetValueFromGeneralData(null, Jalvavel.Interfaces.Cymerel.Properties.Resources.dimSiiDlZDDJEURNixQQ, Jalvavel.Interfaces.Cymerel.Properties.Resources.YPBepHCmSIQmf).ToInt32(0) == 0 ? false : true;
            } set {


                SetValueToGeneralData(null, Jalvavel.Interfaces.Cymerel.Properties.Resources.mQClhullwPgHqOfAY, (value ? Jalvavel.Interfaces.Cymerel.Properties.Resources.OtGTfrGFLtghwg : Jalvavel.Interfaces.Cymerel.Properties.Resources.YEUcbQltNqRusSLwQB));
            } }

        /// <summary>
        /// Set to false only when InitForProject finds an existing lock file. After that CreateLock
        /// and DeleteLock return at once, so this instance never deletes a lock it did not create.
        /// </summary>
        private bool canDeleteLock = true;


        private int selectionId;
        /// <summary>
        /// Project id taken from the first selected part; it names the cache files and is the key
        /// for the project's part query in FillParts.
        /// </summary>
        private int comId;

        private Profile_Table profTable;
        private Material_Table matTable;
        private Select_Part_Table selPartTable;
        private Project_Table prjTable;


        /// <summary>
        /// Returns true once the DataSet is loaded from the cache or freshly built. It returns
        /// false, usually after a message box, when there is no project, the user cancels, the
        /// project is locked, or a build or read step fails. A failure inside CreateLock only shows
        /// a message and does not change the result.
        /// </summary>
        public bool InitForProject()
        {

            bool returnCode = false;

            try
            {
                // The wait cursor is reset in the finally block, so every early return restores
                // it.
                Cursor.Current = Cursors.WaitCursor;

                comId = SelectionId2ComId();

                // No com_ID
                if (string.IsNullOrEmpty(strCachePath) || comId <= 0)
                {
                    return false;
                }

                // Only the first row of this table is used later, as the project row.
                prjTable = Project_Factory.GetById(comId);

                // The JSON file lives in this subfolder, which is created on demand so that ToJson
                // can write into it.
                string strComCache = Path.Combine(strCachePath, Jalvavel.Interfaces.Cymerel.Properties.Resources.HCCfXafyszYOQzM);

                if (!System.IO.Directory.Exists(strComCache))
                {
                    System.IO.Directory.CreateDirectory(strComCache);
                }

                // The ids are formatted with the invariant culture so the file names do not depend
                // on the user's locale.
                strFullPathName = Path.Combine(strCachePath, comId.ToString(CultureInfo.InvariantCulture) + Jalvavel.Interfaces.Cymerel.Properties.Resources.aTCSRrVZQznj);
                strJsonPathName = Path.Combine(strComCache, comId.ToString(CultureInfo.InvariantCulture) + Jalvavel.Interfaces.Cymerel.Properties.Resources.zLJbVNo);
                strLckPathName = Path.Combine(strCachePath, comId.ToString(CultureInfo.InvariantCulture) + Jalvavel.Interfaces.Cymerel.Properties.Resources.ICMYGMmbQUMijdHO);

                // This check comes before the lock check: a previous JSON export makes the user
                // confirm with OK, and Cancel aborts without touching any file.
                if (File.Exists(strJsonPathName))
                {
                    if (System.Windows.Forms.MessageBox.Show(Jalvavel.Interfaces.Cymerel.Properties.Resources.ohfhgpZyMgJnyd, Jalvavel.Interfaces.Cymerel.Properties.Resources.DYhuQMJCFoBCOe, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) != System.Windows.Forms.DialogResult.OK)
                    {
                        return false;
                    }
                }

                // Check if locked by another user
                if (File.Exists(strLckPathName))
                {
                    MessageBox.Show(Jalvavel.Interfaces.Cymerel.Properties.Resources.rsApiValXpgFBOYBy, Jalvavel.Interfaces.Cymerel.Properties.Resources.CtHoGBMMSVBr, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Stops CreateLock, DeleteLock, ResetData and Dispose from creating or
                    // removing the lock that someone else holds.
                    canDeleteLock = false;
                    return false;
                }

                // When a cache exists, parts and tooling are not read again. Only FillGeneralData
                // refreshes the project fields, so costs edited and saved through SaveDataset
                // survive a reopen. FillGeneralData's return value is not checked on this path.
                if (File.Exists(strFullPathName))
                {
                    try
                    {
                        expDataSet = new DataSet();
                        // WriteXml below writes no schema, so ReadXml infers the tables from the
                        // XML and its columns come back as strings.
                        expDataSet.ReadXml(strFullPathName);

                        FillGeneralData();

                        CreateLock();
                    }
                    catch
                    {
                        // Any failure while reading, refreshing or locking ends up here and
                        // reports the cache path.
                        MessageBox.Show(Jalvavel.Interfaces.Cymerel.Properties.Resources.ahveRIPXAXtwLChwCt + strFullPathName, Jalvavel.Interfaces.Cymerel.Properties.Resources.CtHoGBMMSVBr, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                else
                {
                    // The order matters. BuildDataSet creates the tables the later steps test with
                    // Tables.Contains, and FillParts must add the list rows before
                    // FillPartsElements, because that step only updates rows it finds by filter.
                    if (!BuildDataSet()) { return false; }

                    if (!FillGeneralData()) { return false; }
                    if (!FillParts()) { return false; }
                    if (!FillPartsElements()) { return false; }

                    // The cache is written before the lock is created, so a later session reloads
                    // this data instead of running the CAM build again.
                    expDataSet.WriteXml(strFullPathName);

                    CreateLock();
                }
            }
            catch (Exception ex)
            {
                // Catches anything not handled above, such as database or file-system errors, and
                // shows the message as it is.
                MessageBox.Show(ex.Message, Jalvavel.Interfaces.Cymerel.Properties.Resources.CtHoGBMMSVBr, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            return true;
        }



        /// <summary>
        /// Deleting the XML makes the next InitForProject rebuild from the database. The JSON file
        /// and the in-memory DataSet are left as they are, and the lock is kept when canDeleteLock
        /// is false.
        /// </summary>
        public void ResetData()
        {
            if (File.Exists(strFullPathName))
            {
                File.Delete(strFullPathName);
            }

            DeleteLock();
        }


        /// <summary>
        /// Persists in-memory edits, for example from SetCostValue or the Gen setters, to the cache
        /// file that InitForProject reloads.
        /// </summary>
        public void SaveDataset()
        {
            if (expDataSet != null)
            {
                expDataSet.WriteXml(strFullPathName);
            }
        }


        /// <summary>
        /// Returns null when there is no DataSet, either table is missing or the list has no rows.
        /// Otherwise it maps the general values and each list row into a PrjExportJSon, writes the
        /// indented text to the JSON path and returns it.
        /// </summary>
        public string ToJson()
        {

            if (expDataSet == null)
            {
                return null;
            }


            // Check tables existance
            DataTable dtGeneralData = expDataSet.Tables[Jalvavel.Interfaces.Cymerel.Properties.Resources.jteghiklgqCBrS];
            DataTable dtListData = expDataSet.Tables[Jalvavel.Interfaces.Cymerel.Properties.Resources.eHMafGMPmlNzxINFQbL];

            if (dtGeneralData == null || dtListData == null || dtListData.Rows.Count == 0)
            {
                return null;
            }


            PrjExportJSon expJS = new PrjExportJSon();
            // fill general data
            expJS.GeneralData.Description = GetValueFromGeneralData(dtGeneralData, Jalvavel.Interfaces.Cymerel.Properties.Resources.ZbXeLjEggIsiUzIxz, "");
            // The user comes from GetUserName, not from the general-data table.
            expJS.GeneralData.User = GetUserName();
            // The flag values are stored as text and sent as integers; text that does not convert
            // becomes 0.
            expJS.GeneralData.ExtHol = GetValueFromGeneralData(dtGeneralData, Jalvavel.Interfaces.Cymerel.Properties.Resources.MYBbdAUwwBCHHmNoBuK, "").ToInt32(0);
            expJS.GeneralData.CodCli = GetValueFromGeneralData(dtGeneralData, Jalvavel.Interfaces.Cymerel.Properties.Resources.mmyjCDVluuJclo, "");
            expJS.GeneralData.CodFil = GetValueFromGeneralData(dtGeneralData, Jalvavel.Interfaces.Cymerel.Properties.Resources.YAirlWsIpPGldldB, "");
            expJS.GeneralData.Note = GetValueFromGeneralData(dtGeneralData, Jalvavel.Interfaces.Cymerel.Properties.Resources.QqqKdlyBJSSFMbmD, "");
            expJS.GeneralData.ExtCut = GetValueFromGeneralData(dtGeneralData, Jalvavel.Interfaces.Cymerel.Properties.Resources.NLyWuOklCwSKwp, "").ToInt32(0);
            expJS.GeneralData.OrderDate = GetValueFromGeneralData(dtGeneralData, Jalvavel.Interfaces.Cymerel.Properties.Resources.sEZPgViIKWkAWgTVHw, "");
            expJS.GeneralData.DeliveryDate = GetValueFromGeneralData(dtGeneralData, Jalvavel.Interfaces.Cymerel.Properties.Resources.pzqdFFAMNZMJezK, "");
            // Goes on the root of the JSON object, not inside GeneralData.
            expJS.Order = GetValueFromGeneralData(dtGeneralData, Jalvavel.Interfaces.Cymerel.Properties.Resources.YVkQASDKhc, "");


            // One item per list row, in table order; missing or non-numeric cells become 0 or 0.0
            // through the conversion defaults.
            foreach (DataRow dr in dtListData.Rows)
            {
                PrjExportJsonItem jsi = new PrjExportJsonItem();

                jsi.Row = dr[Jalvavel.Interfaces.Cymerel.Properties.Resources.VLeutYVXyJyFdg].ToInt32(0);
                jsi.Qty = dr[Jalvavel.Interfaces.Cymerel.Properties.Resources.kPMyfmIfRRslAfQ].ToInt32(0);
                jsi.Wgt = dr[Jalvavel.Interfaces.Cymerel.Properties.Resources.tpUMApbPQSIreKd].ToDouble(0d);
                jsi.Cost.Cut = dr[Jalvavel.Interfaces.Cymerel.Properties.Resources.gowKwnSGnXEcHHl].ToDouble(0d);

                string prf = dr[Jalvavel.Interfaces.Cymerel.Properties.Resources.rigNoRGaxUja].ToTrim();
                jsi.Profile = prf;
                jsi.Cost.Mat = dr[Jalvavel.Interfaces.Cymerel.Properties.Resources.mTuCiFWqpJij].ToDouble(0d);
                jsi.Tooling.Rob = dr[Jalvavel.Interfaces.Cymerel.Properties.Resources.JWwSiInDHKbVZfecMxI].ToInt32(0);

                // The stored material value is turned into a material code through the material
                // table loaded in the constructor.
                string mat = CymerelHelperClass.GetMaterialCode(dr[Jalvavel.Interfaces.Cymerel.Properties.Resources.irFNOvwQFzuEBFTo].ToString(), matTable);

                // Whether the profile counts as round is looked up in the profile table and is
                // only used to compute the item code below.
                bool isRoundPrf = CymerelHelperClass.IsRoundPrf(prf, profTable);


                jsi.Quality = dr[Jalvavel.Interfaces.Cymerel.Properties.Resources.ESKnIjPlZWxrk].ToTrim();
                jsi.Part = dr[Jalvavel.Interfaces.Cymerel.Properties.Resources.nWHfFdpIsOzzH].ToTrim();
                jsi.Tooling.SHoles = dr[Jalvavel.Interfaces.Cymerel.Properties.Resources.XMvPHoslOtWS].ToInt32(0);
                jsi.Note = dr[Jalvavel.Interfaces.Cymerel.Properties.Resources.KwYItWsGZQjOTjE].ToTrim();
                jsi.Tooling.Cut = dr[Jalvavel.Interfaces.Cymerel.Properties.Resources.PQWcvIwYoHPirVb].ToInt32(0);
                jsi.Len = dr[Jalvavel.Interfaces.Cymerel.Properties.Resources.PUQQoPopstewHNJ].ToDouble(0d);

                jsi.Cost.Holes = dr[Jalvavel.Interfaces.Cymerel.Properties.Resources.LMWvCohnaNyT].ToDouble(0d);
                jsi.Cost.Rob = dr[Jalvavel.Interfaces.Cymerel.Properties.Resources.CyWcPlbQBdPUipHzAyR].ToDouble(0d);
                jsi.Tooling.Holes = dr[Jalvavel.Interfaces.Cymerel.Properties.Resources.FdwWYzxRpycIdg].ToInt32(0);

                jsi.Cost.SHoles = dr[Jalvavel.Interfaces.Cymerel.Properties.Resources.LXkKrHGdwzig].ToDouble(0d);

                // The code combines profile, material code, one numeric cell of the row and the
                // round flag.
                jsi.Code = CymerelHelperClass.ComputeInfinityCode(prf, mat, dr[Jalvavel.Interfaces.Cymerel.Properties.Resources.evZDequRsZI].ToDouble(0d), isRoundPrf);

                expJS.Items.Add(jsi);
            }


            string jsonString = JsonConvert.SerializeObject(expJS, Formatting.Indented);
            // Writing the file here is what makes InitForProject ask for confirmation the next
            // time this project is opened.
            File.WriteAllText(strJsonPathName, jsonString);

            return jsonString;
        }



        /// <summary>
        /// Builds the JSON through ToJson, so it also rewrites the JSON file, then posts it with a
        /// bearer token. It returns true only when the reply parses, the expected field is present
        /// and the status code is 200.
        /// </summary>
        public bool SendToInfinity()
        {
            string jsonString = ToJson();

            if (string.IsNullOrEmpty(jsonString))
            {
                MessageBox.Show(Jalvavel.Interfaces.Cymerel.Properties.Resources.sIPTpssIipiPooBNCG, Jalvavel.Interfaces.Cymerel.Properties.Resources.gojuJMDlEiKccikh, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // The endpoint comes from resources; CheckIfNeedUrlEncoder may split it into a URL and
            // a separate parameter string.
            string baseUrl = Jalvavel.Interfaces.Cymerel.Properties.Resources.xiicNYphpmYVoMBPT;

            string serviceUrl = baseUrl;

            string urlParam = null;
            // A non-empty urlParam chooses the URL-encoded post below, and otherwise the JSON is
            // sent as the body of a plain post.
            serviceUrl = WaBaseDataHelper.CheckIfNeedUrlEncoder(serviceUrl, out urlParam);


            // Connect to API
            WaEntryPointCaller waCall = new WaEntryPointCaller(new WaBaseData("", 0, serviceUrl)
            {
                UserName = CymerelHelperClass.GetBearerCode()
            }, false, WaEntryPointCaller.AuthMethod.Bearer);

            try
            {

                string cloudAnswerString = null;

                if (!string.IsNullOrEmpty(urlParam))
                {
                    cloudAnswerString = waCall.HttpPostURLEncoded(urlParam, jsonString, null);
                }
                else
                {
                    cloudAnswerString = waCall.HttpPost(null, jsonString);
                }

                // An empty reply is reported as an error and nothing is stored on the project.
                if (string.IsNullOrEmpty(cloudAnswerString))
                {
                    MessageBox.Show(Jalvavel.Interfaces.Cymerel.Properties.Resources.EJJUiBJcbDMxbjFKuQc, Jalvavel.Interfaces.Cymerel.Properties.Resources.gojuJMDlEiKccikh, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                DialogResult dr = System.Windows.Forms.DialogResult.None;


                try
                {                    
                    // The field is stored on the project by SetComObj before the status is
                    // checked, so it is saved even when the call fails with a non-200 code.
                    var result = JObject.Parse(cloudAnswerString);
                    string jsonObj = result[Jalvavel.Interfaces.Cymerel.Properties.Resources.rlyoGnDjwUkrP].ToString();

                    SetComObj(jsonObj);

                    // Only status 200 counts as success; any other code shows the reply field as
                    // an error and returns false.
                    if (waCall.LastStatusCode == 200)
                    {
                        dr = MessageBox.Show(jsonObj, Jalvavel.Interfaces.Cymerel.Properties.Resources.VNbMpmYuYukUmWgC, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {                        
                        MessageBox.Show(jsonObj, Jalvavel.Interfaces.Cymerel.Properties.Resources.exsmLcCgkxlFGp, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                }
                catch(Exception ex)
                {
                    // Catches invalid JSON and a missing field; JObject's indexer returns null for
                    // an absent property, so ToString then throws.
                    MessageBox.Show(ex.Message, Jalvavel.Interfaces.Cymerel.Properties.Resources.gojuJMDlEiKccikh, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            finally
            {
                // The caller is disposed on every path, including the early returns inside the
                // try.
                if (waCall != null)
                {
                    waCall.Dispose();
                }
            }


            return true;
        }

        /// <summary>
        /// Writes the reply text into COM_OBJ of the first project row and saves it through
        /// FactorySave; it does nothing when no project was loaded.
        /// </summary>
        private void SetComObj(string jo)
        {
            if (prjTable == null || prjTable.Count == 0)
            {
                return;
            }

            prjTable[0].COM_OBJ = jo;
            prjTable.FactorySave();
        }


        /// <summary>
        /// Picks the name in this order: the user linked to the project through USR_IDC, then the
        /// current login, then the current user's name. For example, with USR_IDC 0 and an empty
        /// login the result is User.Name.
        /// </summary>
        private string GetUserName()
        {
            Users_Table ut = null;
            string result = User.Login;
            if (string.IsNullOrEmpty(result))
            {
                result = User.Name;
            }

            if (prjTable == null || prjTable.Count == 0)
            {
                return result;
            }


            Project_Row pr = prjTable[0];


            // A USR_IDC that is missing or does not convert gives 0, so the project user is
            // skipped and the login or name is kept.
            if (pr != null && pr.USR_IDC.ToInt32(0) > 0)
            {
                ut = Users_Factory.GetById(pr.USR_IDC.ToInt32(0));
                if (ut != null && ut.Count > 0)
                {
                    result = ut[0].USR_NAM.ToTrim();
                }
            }



            return result;
        }


        /// <summary>
        /// Only the first selection row is consulted: its part id gives a part row, and that row's
        /// COM_ID is the project. It returns 0 when either lookup finds nothing, and InitForProject
        /// treats 0 as no project.
        /// </summary>
        private int SelectionId2ComId()
        {
            if (selPartTable.Count == 0)
            {
                return 0;
            }

            Part_Table pt = Part_Factory.GetById(selPartTable[0].PCE_ID.ToInt32(0));

            if (pt == null || pt.Count == 0)
            {
                return 0;
            }

            return pt[0].COM_ID.ToInt32(0);
        }

        /// <summary>
        /// Removing the lock is the only cleanup here; the cache and JSON files stay on disk.
        /// </summary>
        public void Dispose()
        {
            DeleteLock();
        }



        /// <summary>
        /// The key is upper-cased and formatted into the resource filter, and the value column of
        /// the first matching row is returned trimmed. With a null table the DataSet's general
        /// table is used, which needs expDataSet to be non-null. When no row matches, defValue is
        /// returned.
        /// </summary>
        public string GetValueFromGeneralData(DataTable dt, string var, string defValue = "")
        {
            if (dt == null)
            {
                dt = expDataSet.Tables[Jalvavel.Interfaces.Cymerel.Properties.Resources.imXanxrIInKRNSSlXLJ];
            }

            string filter = string.Format(Jalvavel.Interfaces.Cymerel.Properties.Resources.pNmuIZOnY, var.ToUpper());

            DataRow[] drs = dt.Select(filter);

            if (drs != null)
            {
                if (drs.Length > 0)
                {
                    return drs[0][Jalvavel.Interfaces.Cymerel.Properties.Resources.YVAqYVPEOGbcMP].ToTrim();
                }
            }

            return defValue;
        }


        /// <summary>
        /// Only overwrites an existing row and never adds one. A key that BuildDataSet or the
        /// cached XML did not create is silently ignored.
        /// </summary>
        public void SetValueToGeneralData(DataTable dt, string var, string val)
        {
            if (dt == null)
            {
                dt = expDataSet.Tables[Jalvavel.Interfaces.Cymerel.Properties.Resources.QGoYndRYpttGAQpmLFc];
            }

            string filter = string.Format(Jalvavel.Interfaces.Cymerel.Properties.Resources.vBXpewmaHoJvwRZAtj, var.ToUpper());

            DataRow[] drs = dt.Select(filter);

            if (drs != null)
            {
                if (drs.Length > 0)
                {
                    drs[0][Jalvavel.Interfaces.Cymerel.Properties.Resources.zdPdihYOCRrPT] = val;
                }
            }
        }




        /// <summary>
        /// Sets the given costs on every list row whose id is in bradavanIdRow. A negative cost leaves
        /// that column unchanged, so callers pass a negative value to skip a column.
        /// </summary>
        public void SetCostValue(List<int> bradavanIdRow, double cosMat, double cosHol, double cosSlt, double cosRob, double cosCut)
        {
            // The rows are chosen by an id filter built from the list; ids with no matching row
            // are simply not updated.
            DataTable dt = expDataSet.Tables[Jalvavel.Interfaces.Cymerel.Properties.Resources.IYMTAMLehQJpb];

            // The ids are joined with a resource separator and formatted into the filter template.
            string filter = string.Format(Jalvavel.Interfaces.Cymerel.Properties.Resources.TpZdVwGQshCjVn, string.Join(Jalvavel.Interfaces.Cymerel.Properties.Resources.RhNeunCzQ, bradavanIdRow));

            DataRow[] drs = dt.Select(filter);

            if (drs != null)
            {
                if (drs.Length > 0)
                {
                    for (int i = 0; i < drs.Length; i++)
                    {
                        DataRow dr = drs[i];

                        if (cosMat >= 0)
                            dr[Jalvavel.Interfaces.Cymerel.Properties.Resources.eGsisBXCuveHaQKQci] = cosMat;

                        if (cosHol >= 0)
                            dr[Jalvavel.Interfaces.Cymerel.Properties.Resources.jvUsMUEaFGp] = cosHol;

                        if (cosSlt >= 0)
                            dr[Jalvavel.Interfaces.Cymerel.Properties.Resources.lCBrkRYWcgxy] = cosSlt;

                        if (cosRob >= 0)
                            dr[Jalvavel.Interfaces.Cymerel.Properties.Resources.cSplsRQFDIjqDVutCac] = cosRob;

                        if (cosCut >= 0)
                            dr[Jalvavel.Interfaces.Cymerel.Properties.Resources.TuMGQwQjT] = cosCut;
                    }
                }
            }
        }


        /// <summary>
        /// Runs the CAM build again and recounts holes and cuts on the existing list rows; it
        /// neither adds nor removes rows and does not write the cache.
        /// </summary>
        public bool RefreshTooling()
        {
            return FillPartsElements();
        }




        #region private functions

        /// <summary>
        /// Creates the general-data table with two string columns and thirteen fixed rows, and an
        /// empty list table with ten typed columns. On failure in the general part the DataSet is
        /// disposed and set to null, so the Tables.Contains checks in the later steps fail.
        /// </summary>
        private bool BuildDataSet()
        {

            expDataSet = new DataSet(Jalvavel.Interfaces.Cymerel.Properties.Resources.liJvhRaKvlMQusEhFYHI);


            DataTable dtGeneralData;

            try
            {
                // Create empty GENERAL_DATA datatable
                dtGeneralData = new DataTable(Jalvavel.Interfaces.Cymerel.Properties.Resources.FeHzFGAqLZmeyE);
                dtGeneralData.Columns.Add(Jalvavel.Interfaces.Cymerel.Properties.Resources.YBnoyscbneoPxYUvuDS, typeof(string));
                dtGeneralData.Columns.Add(Jalvavel.Interfaces.Cymerel.Properties.Resources.DYyOcMLfXLzYzLBVYmX, typeof(string));

                // Fill GENERAL_DATA datatable
                dtGeneralData.Rows.Add(new object[]
                {
                    Jalvavel.Interfaces.Cymerel.Properties.Resources.twqxwOLiHQuWAVWdc,
                    "0"
                });
                dtGeneralData.Rows.Add(new object[]
                {
                    Jalvavel.Interfaces.Cymerel.Properties.Resources.bGkfIEQZeIGtBkPhpa,
                    "0"
                });
                dtGeneralData.Rows.Add(new object[]
                {
                    Jalvavel.Interfaces.Cymerel.Properties.Resources.NuzLMRAraKRqNrCPTOp,
                    "0"
                });
                dtGeneralData.Rows.Add(new object[]
                {
                    Jalvavel.Interfaces.Cymerel.Properties.Resources.JDAUVrMOIs,
                    "0"
                });
                dtGeneralData.Rows.Add(new object[]
                {
                    Jalvavel.Interfaces.Cymerel.Properties.Resources.cpkqXuJYXUurFEyjjS,
                    "0"
                });
                dtGeneralData.Rows.Add(new object[]
                {
                    Jalvavel.Interfaces.Cymerel.Properties.Resources.jgCQxSOoinsNVjBi,
                    "0"
                });
                dtGeneralData.Rows.Add(new object[]
                {
                    Jalvavel.Interfaces.Cymerel.Properties.Resources.MIGtlrEpUzWcwze,
                    "0"
                });
                dtGeneralData.Rows.Add(new object[]
                {
                    Jalvavel.Interfaces.Cymerel.Properties.Resources.gYaGPmDxlFivud,
                    "0"
                });
                dtGeneralData.Rows.Add(new object[]
                {
                    Jalvavel.Interfaces.Cymerel.Properties.Resources.BJyEyJgBqzQhyfMJJdu,
                    "0"
                });
                dtGeneralData.Rows.Add(new object[]
                {
                    Jalvavel.Interfaces.Cymerel.Properties.Resources.BdztvwExxxLPOMHwP,
                    "0"
                });
                dtGeneralData.Rows.Add(new object[]
                {
                    Jalvavel.Interfaces.Cymerel.Properties.Resources.gKrwgwnvFBtmTYQ,
                    "0"
                });




                // Add dateExport row
                DateTime dtExp = DateTime.Now;

                // The export time is stored as text in a resource format; DateTime.Now uses the
                // local clock.
                dtGeneralData.Rows.Add(new object[] { Jalvavel.Interfaces.Cymerel.Properties.Resources.nArspZoPgGoIBQYa, dtExp.ToString(Jalvavel.Interfaces.Cymerel.Properties.Resources.KRUaUYuAxJKN) });

                dtGeneralData.Rows.Add(new object[] { Jalvavel.Interfaces.Cymerel.Properties.Resources.IHodbfsCBvAEEFBqH, Jalvavel.Interfaces.Cymerel.Properties.Resources.ysGSfsfVtgp });
            }
            catch
            {
                // Leaving expDataSet null makes FillGeneralData and FillParts return false instead
                // of working on a half-built set.
                if (expDataSet != null) { expDataSet.Dispose(); }

                expDataSet = null;

                return false;
            }


            // Create LIST_DATA datatable
            DataTable dtListData = new DataTable(Jalvavel.Interfaces.Cymerel.Properties.Resources.FHPjFSycMto);



            dtListData.Columns.Add(Jalvavel.Interfaces.Cymerel.Properties.Resources.OcohWPSGwYTHwSvwI, typeof(double));
            dtListData.Columns.Add(Jalvavel.Interfaces.Cymerel.Properties.Resources.lcKBOfYahWnP, typeof(int));

            dtListData.Columns.Add(Jalvavel.Interfaces.Cymerel.Properties.Resources.UYVEhwifIDnnwKf, typeof(double));
            dtListData.Columns.Add(Jalvavel.Interfaces.Cymerel.Properties.Resources.QlLxMuPzhHKIw, typeof(int));

            dtListData.Columns.Add(Jalvavel.Interfaces.Cymerel.Properties.Resources.ytSUPTcOqtIBys, typeof(string));
            dtListData.Columns.Add(Jalvavel.Interfaces.Cymerel.Properties.Resources.wxcYetROllG, typeof(int));

            dtListData.Columns.Add(Jalvavel.Interfaces.Cymerel.Properties.Resources.eUvIGjXhjImbbWDrCV, typeof(int));
            dtListData.Columns.Add(Jalvavel.Interfaces.Cymerel.Properties.Resources.lhRRzdTqtUyBZE, typeof(string));

            dtListData.Columns.Add(Jalvavel.Interfaces.Cymerel.Properties.Resources.mJswJMnmrhWKuybz, typeof(string));
            dtListData.Columns.Add(Jalvavel.Interfaces.Cymerel.Properties.Resources.wZKTYTGEfkVcIbQNPS, typeof(string));


            // Both tables are attached only after each is complete, so later Tables.Contains
            // checks see either both of them or neither.
            expDataSet.Tables.Add(dtGeneralData);
            expDataSet.Tables.Add(dtListData);


            return true;
        }




        /// <summary>
        /// Copies comment, name and description from the first project row into the general table,
        /// then the two project dates in one shared format. It returns false without a project or
        /// without the table.
        /// </summary>
        private bool FillGeneralData()
        {

            if (prjTable == null || prjTable.Count == 0 || expDataSet == null || !expDataSet.Tables.Contains(Jalvavel.Interfaces.Cymerel.Properties.Resources.nGqcNGithNiLaOM))
            {
                return false;
            }


            DataTable dtGeneralData = expDataSet.Tables[Jalvavel.Interfaces.Cymerel.Properties.Resources.nGqcNGithNiLaOM];


            Project_Row pr = prjTable[0];


            SetValueToGeneralData(dtGeneralData, Jalvavel.Interfaces.Cymerel.Properties.Resources.ZccACLBfjVrBK, pr.COM_CMT1.ToTrim());
            SetValueToGeneralData(dtGeneralData, Jalvavel.Interfaces.Cymerel.Properties.Resources.aSTTudCvwZXpmbfRzt, pr.COM_NAM.ToTrim());
            SetValueToGeneralData(dtGeneralData, Jalvavel.Interfaces.Cymerel.Properties.Resources.nwmwOOzjIm, pr.COM_DES.ToTrim());





            try
            {
                // DateTime.Parse uses the current culture. If either date fails to parse, the
                // catch sets both to now, even when the other one was valid; for example an empty
                // COM_FIN replaces a valid COM_CRE as well.
                var ocs = DateTime.Parse(pr.COM_CRE.ToTrim());
                var dts = DateTime.Parse(pr.COM_FIN.ToTrim());

                SetValueToGeneralData(dtGeneralData, Jalvavel.Interfaces.Cymerel.Properties.Resources.QurSXMzosGJMmmaUmDS, dts.ToString(Jalvavel.Interfaces.Cymerel.Properties.Resources.oCRwTzvVkAZCBD));
                SetValueToGeneralData(dtGeneralData, Jalvavel.Interfaces.Cymerel.Properties.Resources.RgWUapKEXpxAJfX, ocs.ToString(Jalvavel.Interfaces.Cymerel.Properties.Resources.oCRwTzvVkAZCBD));
            }
            catch
            {
                SetValueToGeneralData(dtGeneralData, Jalvavel.Interfaces.Cymerel.Properties.Resources.RgWUapKEXpxAJfX, DateTime.Now.ToString(Jalvavel.Interfaces.Cymerel.Properties.Resources.oCRwTzvVkAZCBD));
                SetValueToGeneralData(dtGeneralData, Jalvavel.Interfaces.Cymerel.Properties.Resources.QurSXMzosGJMmmaUmDS, DateTime.Now.ToString(Jalvavel.Interfaces.Cymerel.Properties.Resources.oCRwTzvVkAZCBD));
            }

            return true;
        }





        /// <summary>
        /// Adds one list row per part returned for the project. A part whose row number is 0,
        /// meaning it is not in the selection, is skipped.
        /// </summary>
        private bool FillParts()
        {
            if (prjTable == null || prjTable.Count == 0 || expDataSet == null || !expDataSet.Tables.Contains(Jalvavel.Interfaces.Cymerel.Properties.Resources.IbXTlyRJADZicliLmwh))
            {
                return false;
            }


            DataTable dtListData = expDataSet.Tables[Jalvavel.Interfaces.Cymerel.Properties.Resources.IbXTlyRJADZicliLmwh];


            // Every part of the project is queried, and the selection filter is applied per reader
            // row through GetPartNumRow.
            Part_Table pt = Part_Factory.GetByProjectId(comId);

            if (pt == null || pt.Count == 0)
            {
                return false;
            }

            // The project name is read from the general table filled just before by
            // FillGeneralData, so that step must run first.
            string prjName = GetValueFromGeneralData(expDataSet.Tables[Jalvavel.Interfaces.Cymerel.Properties.Resources.IzrITqiYWhx], Jalvavel.Interfaces.Cymerel.Properties.Resources.efeaBgzSqpOvgxO, "");

            // One request entry per project part, pairing the part name with the project name, for
            // the interface query.
            List<PartListForSelection> lpfs = new List<PartListForSelection>();
            foreach (Part_Row pr in pt)
            {
                PartListForSelection p;
                lpfs.Add(p = new PartListForSelection());
                p.Part = pr.PCE_NAM.ToString();
                p.Project = prjName;
            }



            DbDataReader dr = null;
            try
            {
                dr = Part_Factory.GetInfoForInterface(CurrentCompany.ID, lpfs);

                while (dr.Read())
                {
                    DataRow drNew = dtListData.NewRow();

                    // The reader's part id is mapped to its order number in the selection; 0 means
                    // the part is not selected.
                    int row = GetPartNumRow(dr[Jalvavel.Interfaces.Cymerel.Properties.Resources.sSqGmyqgsktxaPu].ToInt32(0));

                    if (row == 0)
                    {
                        continue;
                    }

                    // The cost columns start from the option defaults and the counters from 0;
                    // FillPartsElements later fills the hole and cut counts.
                    drNew[Jalvavel.Interfaces.Cymerel.Properties.Resources.tshQlSKpfG] = comId;
                    drNew[Jalvavel.Interfaces.Cymerel.Properties.Resources.sSqGmyqgsktxaPu] = dr[Jalvavel.Interfaces.Cymerel.Properties.Resources.sSqGmyqgsktxaPu];
                    drNew[Jalvavel.Interfaces.Cymerel.Properties.Resources.eSfGGVjnTfpN] = row;
                    drNew[Jalvavel.Interfaces.Cymerel.Properties.Resources.jRGHwlwMHliyBdV] = 0;
                    drNew[Jalvavel.Interfaces.Cymerel.Properties.Resources.OraPoTOGpIprDP] = dr[Jalvavel.Interfaces.Cymerel.Properties.Resources.aglbSBShNxVy];
                    drNew[Jalvavel.Interfaces.Cymerel.Properties.Resources.iHiPLliXxbL] = dr[Jalvavel.Interfaces.Cymerel.Properties.Resources.MSGYjmpmUxX].ToTrim();
                    drNew[Jalvavel.Interfaces.Cymerel.Properties.Resources.ntRLqrTBVe] = dr[Jalvavel.Interfaces.Cymerel.Properties.Resources.VSVmOYaisqM].ToTrim();
                    // Math.Round uses round-half-to-even by default, so 12.5 is stored as 12 and
                    // 13.5 as 14.
                    drNew[Jalvavel.Interfaces.Cymerel.Properties.Resources.ZyScMLlRZSPgcCjy] = Math.Round(dr[Jalvavel.Interfaces.Cymerel.Properties.Resources.HbXrevPSqSvO].ToDouble(0d));
                    drNew[Jalvavel.Interfaces.Cymerel.Properties.Resources.TUCwZJJXlXyh] = 0;
                    drNew[Jalvavel.Interfaces.Cymerel.Properties.Resources.JtftqXqSBDMrC] = options.CstRob;
                    drNew[Jalvavel.Interfaces.Cymerel.Properties.Resources.yrsdJcLJzUUwRC] = options.CstHol;
                    drNew[Jalvavel.Interfaces.Cymerel.Properties.Resources.eTXmiSzBZbmoEPB] = options.CstMat;
                    drNew[Jalvavel.Interfaces.Cymerel.Properties.Resources.jdPlzxJLByRm] = dr[Jalvavel.Interfaces.Cymerel.Properties.Resources.yeuwihQVfSPpjU];
                    drNew[Jalvavel.Interfaces.Cymerel.Properties.Resources.fZGGzUuCSCyKw] = options.CstCut;
                    drNew[Jalvavel.Interfaces.Cymerel.Properties.Resources.qFrUOFXyfd] = dr[Jalvavel.Interfaces.Cymerel.Properties.Resources.hGMeHjtqkWiI].ToTrim();
                    drNew[Jalvavel.Interfaces.Cymerel.Properties.Resources.nYMILzmlgqlVn] = options.CstSlt;
                    drNew[Jalvavel.Interfaces.Cymerel.Properties.Resources.CkTnDWlmM] = dr[Jalvavel.Interfaces.Cymerel.Properties.Resources.wvuUFxwIdE].ToTrim();
                    drNew[Jalvavel.Interfaces.Cymerel.Properties.Resources.aBDRTrMMe] = 0;

                    dtListData.Rows.Add(drNew);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Jalvavel.Interfaces.Cymerel.Properties.Resources.pnooWqWvfwhMCdkiqL, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                // The reader is closed on every path, including the error path.
                if (dr != null)
                {
                    dr.Close();
                    dr.Dispose();
                    dr = null;
                }
            }

            return true;
        }


        /// <summary>
        /// Returns SPA_ORD of the first selection row matching the part id, or 0 when there is
        /// none. A row whose SPA_ORD is 0 or does not convert also gives 0, and FillParts then
        /// skips that part.
        /// </summary>
        private int GetPartNumRow(int id)
        {
            string filter = string.Format(Jalvavel.Interfaces.Cymerel.Properties.Resources.SPaozDmgZghW, id);

            Select_Part_Row[] srs = selPartTable.Select(filter);

            if (srs == null || srs.Length == 0)
            {
                return 0;
            }

            return srs[0].SPA_ORD.ToInt32(0);
        }


        /// <summary>
        /// Builds a CAM file for the selection, then walks its entities. For each piece whose head
        /// value matches a list row, it stores the hole count, the notch plus macro count, and a
        /// plate flag on the first matching row. Pieces with no matching row are ignored.
        /// </summary>
        private bool FillPartsElements()
        {
            if (prjTable == null || prjTable.Count == 0 || expDataSet == null || !expDataSet.Tables.Contains(Jalvavel.Interfaces.Cymerel.Properties.Resources.cFCvDDGsREZNTcguR))
            {
                return false;
            }


            DataTable dtListData = expDataSet.Tables[Jalvavel.Interfaces.Cymerel.Properties.Resources.cFCvDDGsREZNTcguR];


            if (!ExportCAM())
            {
                return false;
            }

            string camFullPath = Path.Combine(Variables.TempDirectory, Variables.TempExportCamFileName);

            CCam cam = null;
            try
            {
                {
                    cam = new CCam(camFullPath);
                    // The file position is set to the start before opening, so the read loop sees
                    // every entity from the first one.
                    cam.SetPos(0L);
                    cam.Open();
                    while (cam.LitNextEntite())
                    {
                        if (cam.type == CamEntitee.CAM_PIECE)
                        {
                            string filter = string.Format(Jalvavel.Interfaces.Cymerel.Properties.Resources.PqJoJxYpgNuznQMmQ, cam.ReadHead(Jalvavel.Interfaces.Cymerel.Properties.Resources.pMaSWFIhnjZ));

                            DataRow[] drs = dtListData.Select(filter);

                            if (drs != null && drs.Length > 0)
                            {
                                int nbP = 0;

                                // Holes of type ChapeauInterieur and holes with level above 2 are
                                // not counted. For example 5 holes, of which 1 is ChapeauInterieur
                                // and 1 has level 3, give nbP = 3.
                                foreach (CamHole ch in cam.Hole)
                                {
                                    if (ch.Type == CamHoleType.ChapeauInterieur)
                                        continue;

                                    if ((int)ch.niv > 2)
                                        continue;

                                    nbP++;
                                }

                                int nbS = 0;

                                nbS += cam.Notch.Count;
                                nbS += cam.Macro.Count;
                                

                                // Only plates set this column to 1; for other shapes it keeps the
                                // value it had, which is 0 for freshly built rows.
                                if (cam.Shape.Category.IsPlate())
                                {
                                    drs[0][Jalvavel.Interfaces.Cymerel.Properties.Resources.xGbQuNvtGIrPB] = 1;
                                }

                                drs[0][Jalvavel.Interfaces.Cymerel.Properties.Resources.NIwJXOovHTnWrg] = nbS;
                                drs[0][Jalvavel.Interfaces.Cymerel.Properties.Resources.QBSBjPjJCYrUR] = nbP;
                            }
                        }
                    }

                    // The reference is cleared after closing so the finally block does not close
                    // the file a second time.
                    cam.CloseFile();
                    cam = null;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Jalvavel.Interfaces.Cymerel.Properties.Resources.WcDecCBBqHTtcGw, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            finally
            {
                if (cam != null)
                {
                    cam.CloseFile();
                }
            }

            return true;
        }


        /// <summary>
        /// Deletes old temporary CAM files first, so the existence check after Build proves the
        /// builder produced a new file. It returns false for a non-positive selection id, a missing
        /// output file or a builder exception.
        /// </summary>
        private bool ExportCAM()
        {
            int selId = 0;

            string camFileName = Path.Combine(Variables.TempDirectory, Variables.TempExportCamFileName);

            DeleteProcedureFile();

            // Call CAM Builder.

            try
            {
                selId = selectionId;

                if (selId <= 0)
                {
                    return false;
                }


                CamBuilderSelect cb = new CamBuilderSelect(selId);
                // The builder is asked to keep its input CAM block.
                cb.DeleteInputCamBlock = false;
                cb.Build();
                


                if (!File.Exists(camFileName))
                {
                    MessageBox.Show(Jalvavel.Interfaces.Cymerel.Properties.Resources.zPumGvxxapFBHnAZJ + camFileName, Jalvavel.Interfaces.Cymerel.Properties.Resources.WcDecCBBqHTtcGw, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            catch
            {
                MessageBox.Show(Jalvavel.Interfaces.Cymerel.Properties.Resources.zPumGvxxapFBHnAZJ + camFileName, Jalvavel.Interfaces.Cymerel.Properties.Resources.WcDecCBBqHTtcGw, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Removes both the temporary import and export CAM files; a file that does not exist is
        /// skipped.
        /// </summary>
        private void DeleteProcedureFile()
        {
            string pthSrc = Path.Combine(Variables.TempDirectory, Variables.TempExportCamFileName);
            string pthImp = Path.Combine(Variables.TempDirectory, Variables.TempImportCamFileName);

            if (File.Exists(pthImp))
            {
                File.Delete(pthImp);
            }

            if (File.Exists(pthSrc))
            {
                File.Delete(pthSrc);
            }
        }


        /// <summary>
        /// Writes the current login and time into the lock file. A failed write only shows a
        /// message, so InitForProject can still succeed without a lock on disk.
        /// </summary>
        private void CreateLock()
        {
            if (!canDeleteLock) { return; }


            string content = string.Format(Jalvavel.Interfaces.Cymerel.Properties.Resources.vDIopqHWpQb, CurrentUser.Login, DateTime.Now.ToString(Jalvavel.Interfaces.Cymerel.Properties.Resources.lCnvSzoeNXdNDShn));


            try
            {
                System.IO.File.WriteAllText(strLckPathName, content);    
            }
            catch
            {
                MessageBox.Show(Jalvavel.Interfaces.Cymerel.Properties.Resources.sNwjsKJcHRJPtJMHW + strLckPathName, Jalvavel.Interfaces.Cymerel.Properties.Resources.jlfRVepsuRpdmrlfGQII, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        /// <summary>
        /// Deletes the lock only when this instance is allowed to, which is not the case after a
        /// foreign lock was found; a missing file is skipped.
        /// </summary>
        private void DeleteLock()
        {
            if (!canDeleteLock) { return; }


            if (System.IO.File.Exists(strLckPathName))
            {
                System.IO.File.Delete(strLckPathName);
            }
        }


        #endregion
    }
}
