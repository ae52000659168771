/*
 * Handles a web API command that either reads or changes the status category of a project, and
 * optionally of one or all of its drawings. ExecuteCommand stores the incoming stream, then
 * ParseInternalCommand picks read or write mode from the command name and copies the validated
 * input parameters into fields. GetPrjStatus or SetPrjStatus then uses those fields, so parsing
 * must always run first on the same instance. Both actions begin with
 * InitCompanyDataForSolvivanOperations, which sets process-wide current user and company settings
 * before the project is looked up by company and name. Reading writes one labelled output string,
 * while writing updates category columns and saves them in one SP_Database batch.
 */
namespace Jalvavel.Interfaces.Solvivan.PlmWebApiAct
{
    using ValvoNia.Base.Extensions;
    using Jalvavel.Processes.Plm.WebApiTools.MultiCommand;
    using System;

    /// <summary>
    /// Command handler whose fields carry parsed request values from ParseInternalCommand to the
    /// read or write action, so an instance holds state between those two calls.
    /// </summary>
    internal class PlmActPrjStatus : IPlmActBaseItf
    {
        /// <summary>
        /// Backing field for prcData, the request and response stream of the command being run.
        /// </summary>
        private PlmWebApiStream eq;
        /// <summary>
        /// Mode flag set during parsing: true selects the read action, false the write action; it
        /// starts as true.
        /// </summary>
        private bool tAct = true;
        private string prjName;
        private string planName;
        /// <summary>
        /// Status value requested in write mode; -1 means no valid status was recognised, and
        /// parsing fails in that case.
        /// </summary>
        private int statusId = -1;
        /// <summary>
        /// Upper-cased status text from the request, used only in write mode to pick statusId.
        /// </summary>
        private string statusStrId;
        /// <summary>
        /// Company id from the request; parsing rejects any value of zero or less.
        /// </summary>
        private int cpyId;
        /// <summary>
        /// Exposes the current stream; ExecuteCommand assigns it, and the other methods read
        /// parameters from it and write errors and results to it.
        /// </summary>
        public PlmWebApiStream prcData
        {
            get { return eq; }
            set { eq = value; }
        }

        /// <summary>
        /// Runs one request: returns false when parsing fails without touching any data, otherwise
        /// returns the chosen action's result.
        /// </summary>
        public bool ExecuteCommand(PlmWebApiStream prc)
        {
            prcData = prc;
            if (ParseInternalCommand() == false)
                return false;
            // The initial true is always replaced by the result of one of the two actions below.
            bool retVal = true;
            if (tAct == true)
                retVal = GetPrjStatus();
            else
                retVal = SetPrjStatus();
            return retVal;
        }
        /// <summary>
        /// Checks the command name and input parameters and fills the fields; returns false on the
        /// first missing or invalid value, which may leave some fields already set from this call.
        /// </summary>
        public bool ParseInternalCommand()
        {
            // A stream with no input parameters is rejected before the command name is even
            // compared.
            if (prcData == null || prcData.InputParams == null || prcData.InputParams.Count == 0)
                return false;

            PlmWebApiParam prm = null;
            // Command names are compared ignoring case; one fixed name selects read mode, a second
            // selects write mode, and any other name fails.
            if (string.Compare(prcData.Command, new string(new char[] { (char)0x67, (char)0x65, (char)0x74, (char)0x5f, (char)0x70, (char)0x72, (char)0x6a, (char)0x5f, (char)0x73, (char)0x74, (char)0x61, (char)0x74, (char)0x75, (char)0x73, (char)0x5f, (char)0x6c, (char)0x69, (char)0x73, (char)0x74 }), true) == 0)
                tAct = true;
            else if (string.Compare(prcData.Command, new string(new char[] { (char)0x73, (char)0x65, (char)0x74, (char)0x5f, (char)0x70, (char)0x72, (char)0x6a, (char)0x5f, (char)0x73, (char)0x74, (char)0x61, (char)0x74, (char)0x75, (char)0x73 }), true) == 0)
                tAct = false;
            else
                return false;
            // The project name is required as a string parameter in both modes and is trimmed
            // before use.
            prm = prcData.HasInputParam(new string(new char[] { (char)0x70, (char)0x72, (char)0x6a, (char)0x6e, (char)0x61, (char)0x6d, (char)0x65 }),
                PlmWebApiParam.ParamType.String);
            if (prm == null)
                return false;
            prjName = prm.ToString().Trim();

            prm = prcData.HasInputParam(new string(new char[] { (char)0x70, (char)0x6c, (char)0x61, (char)0x6e, (char)0x6e, (char)0x61, (char)0x6d, (char)0x65 }),
                PlmWebApiParam.ParamType.String);
            // The plan name is optional in read mode but required in write mode, where its absence
            // fails parsing at once.
            if (prm == null)
            {
                if (tAct == false)
                    return false;
            }
            // In read mode a missing plan parameter leaves planName null, which the read action
            // treats as a request for the project status itself.
            planName = prm != null ? prm.ToString().Trim() : null;
            // A case-insensitive match against a fixed literal is normalised to upper case, so the
            // exact comparisons in both actions match it; a null planName compares as less than
            // the literal and is left unchanged.
            if (string.Compare(planName, new string(new char[] { (char)0x4e, (char)0x45, (char)0x53, (char)0x54, (char)0x5f, (char)0x44, (char)0x52, (char)0x41, (char)0x57 }), true) == 0)
                planName = planName.ToUpper();

            // The company id is required as an integer parameter in both modes.
            prm = prcData.HasInputParam(new string(new char[] { (char)0x63, (char)0x70, (char)0x79, (char)0x5f, (char)0x69, (char)0x64 }),
                PlmWebApiParam.ParamType.Int);
            if (prm == null)
                return false;
            cpyId = prm.ToInt();

            // The status text is read only in write mode and upper-cased because the comparisons
            // below are case-sensitive.
            if (tAct == false)
            {
                prm = prcData.HasInputParam(new string(new char[] { (char)0x73, (char)0x74, (char)0x61, (char)0x74, (char)0x75, (char)0x73, (char)0x5f, (char)0x73, (char)0x74, (char)0x72, (char)0x5f, (char)0x69, (char)0x64 }),
                    PlmWebApiParam.ParamType.String);
                if (prm == null)
                    return false;
                statusStrId = prm.ToString().Trim().ToUpper();
            }

            // After trimming, an empty project name fails here even though the parameter was
            // present; write mode also rejects an empty plan name.
            if (cpyId <= 0)
                return false;
            if (string.IsNullOrEmpty(prjName) == true)
                return false;
            if (tAct == false && string.IsNullOrEmpty(planName) == true)
                return false;
            if (tAct == false)
            {
                if (string.IsNullOrEmpty(statusStrId) == true)
                    return false;
                else
                {
                    // Each of eight fixed upper-case literals maps to one DrawingStatus member;
                    // any other text leaves statusId at -1 and parsing fails.
                    statusId = -1;

                    if (statusStrId == new string(new char[] { (char)0x41, (char)0x52, (char)0x43, (char)0x48, (char)0x49, (char)0x56, (char)0x45 }))
                        statusId = (int)ValvoNia.Base.Enums.DrawingStatus.Archive;
                    else if (statusStrId == new string(new char[] { (char)0x56, (char)0x45, (char)0x52, (char)0x49, (char)0x46, (char)0x49, (char)0x45, (char)0x44 }))
                        statusId = (int)ValvoNia.Base.Enums.DrawingStatus.Verified;
                    else if (statusStrId == new string(new char[] { (char)0x43, (char)0x4f, (char)0x4d, (char)0x4d, (char)0x45, (char)0x4e, (char)0x54, (char)0x45, (char)0x44 }))
                        statusId = (int)ValvoNia.Base.Enums.DrawingStatus.RetourCommentaire;
                    else if (statusStrId == new string(new char[] { (char)0x57, (char)0x4f, (char)0x52, (char)0x4b, (char)0x49, (char)0x4e, (char)0x47 }))
                        statusId = (int)ValvoNia.Base.Enums.DrawingStatus.Work;
                    else if (statusStrId == new string(new char[] { (char)0x52, (char)0x45, (char)0x4c, (char)0x45, (char)0x41, (char)0x53, (char)0x45, (char)0x44 }))
                        statusId = (int)ValvoNia.Base.Enums.DrawingStatus.Released;
                    else if (statusStrId == new string(new char[] { (char)0x46, (char)0x4f, (char)0x52, (char)0x47, (char)0x49, (char)0x4e, (char)0x47 }))
                        statusId = (int)ValvoNia.Base.Enums.DrawingStatus.InForge;
                    else if (statusStrId == new string(new char[] { (char)0x57, (char)0x45, (char)0x4c, (char)0x44, (char)0x49, (char)0x4e, (char)0x47 }))
                        statusId = (int)ValvoNia.Base.Enums.DrawingStatus.WeldingInProgress;
                    else if (statusStrId == new string(new char[] { (char)0x43, (char)0x55, (char)0x54, (char)0x54, (char)0x49, (char)0x4e, (char)0x47 }))
                        statusId = (int)ValvoNia.Base.Enums.DrawingStatus.CuttingInProgress;

                    if (statusId < 0)
                        return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Reads the status of the project, or of one named drawing when a plan name is given, and
        /// returns it as the single output value; returns false and writes no output on any
        /// failure.
        /// </summary>
        private bool GetPrjStatus()
        {
            bool retVal = false;
            int cuSN;
            ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information,
                string.Format("Lecture du statut : dossier {0}, plan {1}, société {2}", prjName, planName, cpyId),
                "", "");
            // Company and user context must be set before the project lookup; on failure only a
            // warning is logged and no error description is set on the stream.
            if (InitCompanyDataForSolvivanOperations(cpyId, out cuSN) == false)
            {
                ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Warning,
                    new string(new char[] { (char)0x45, (char)0x72, (char)0x72, (char)0x65, (char)0x75, (char)0x72, (char)0x20, (char)0x6c, (char)0x6f, (char)0x72, (char)0x73, (char)0x20, (char)0x64, (char)0x65, (char)0x20, (char)0x6c, (char)0x27, (char)0x69, (char)0x6e, (char)0x69, (char)0x74, (char)0x69, (char)0x61, (char)0x6c, (char)0x69, (char)0x73, (char)0x61, (char)0x74, (char)0x69, (char)0x6f, (char)0x6e, (char)0x20, (char)0x64, (char)0x65, (char)0x73, (char)0x20, (char)0x64, (char)0x6f, (char)0x6e, (char)0x6e, (char)0xe9, (char)0x65, (char)0x73, (char)0x20, (char)0x64, (char)0x65, (char)0x20, (char)0x73, (char)0x6f, (char)0x63, (char)0x69, (char)0xe9, (char)0x74, (char)0xe9 }),
                    "", "");
                return retVal;
            }

            // Looks the project up by company and exact name; only the first returned row is used.
            NormeLin.Base.Project.Project_Table prjTab = NormeLin.Base.Project.Project_Factory.GetByCpyAndNamesWithoutStd(cpyId,
                new string[] { prjName });

            // A missing project logs a warning and sets an error description on the stream for the
            // caller.
            if (prjTab == null || prjTab.Count == 0)
            {
                ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Warning,
                    new string(new char[] { (char)0x4c, (char)0x65, (char)0x20, (char)0x64, (char)0x6f, (char)0x73, (char)0x73, (char)0x69, (char)0x65, (char)0x72, (char)0x20, (char)0x64, (char)0x65, (char)0x6d, (char)0x61, (char)0x6e, (char)0x64, (char)0x65, (char)0xe9, (char)0x20, (char)0x6e, (char)0x27, (char)0x65, (char)0x73, (char)0x74, (char)0x20, (char)0x70, (char)0x61, (char)0x73, (char)0x20, (char)0x70, (char)0x72, (char)0x65, (char)0x73, (char)0x65, (char)0x6e, (char)0x74, (char)0x20, (char)0x64, (char)0x61, (char)0x6e, (char)0x73, (char)0x20, (char)0x6c, (char)0x27, (char)0x61, (char)0x66, (char)0x66, (char)0x61, (char)0x69, (char)0x72, (char)0x65, (char)0x20, (char)0x64, (char)0x65, (char)0x6d, (char)0x61, (char)0x6e, (char)0x64, (char)0xe9, (char)0x65 }),
                    "", "");
                prcData.ErrorStatusDescription = new string(new char[] { (char)0x43, (char)0x65, (char)0x20, (char)0x64, (char)0x6f, (char)0x73, (char)0x73, (char)0x69, (char)0x65, (char)0x72, (char)0x20, (char)0x6e, (char)0x27, (char)0x65, (char)0x73, (char)0x74, (char)0x20, (char)0x70, (char)0x61, (char)0x73, (char)0x20, (char)0x65, (char)0x6e, (char)0x20, (char)0x63, (char)0x6f, (char)0x75, (char)0x72, (char)0x73, (char)0x20, (char)0x64, (char)0x27, (char)0x61, (char)0x6e, (char)0x61, (char)0x6c, (char)0x79, (char)0x73, (char)0x65 });
                return retVal;
            }

            // ToInt32(0) turns an empty or invalid column value into 0.
            int prjId = ((NormeLin.Base.Project.Project_Row)prjTab[0]).COM_ID.ToInt32(0);
            // This local statusId hides the field of the same name and starts as the project's
            // category.
            int statusId = ((NormeLin.Base.Project.Project_Base_Row)prjTab[0]).COM_CAT.ToInt32(0);

            // An empty plan name or the fixed literal keeps the project status; any other plan
            // name replaces it with the category of the first drawing found under that name.
            if (string.IsNullOrEmpty(planName) == false &&
                planName != new string(new char[] { (char)0x4e, (char)0x45, (char)0x53, (char)0x54, (char)0x5f, (char)0x44, (char)0x52, (char)0x41, (char)0x57 }))
            {
                NormeLin.Plm.Drawing.Drawing_Table pmnTab = NormeLin.Plm.Drawing.Drawing_Factory.GetByProjectIdAndDrawingName(prjId, planName);
                if (pmnTab != null && pmnTab.Count > 0)
                    statusId = ((NormeLin.Plm.Drawing.Drawing_Base_Row)pmnTab[0]).DWG_CAT.ToInt32(0);
                else
                {
                    // An unknown drawing name fails with an error description, even though the
                    // project exists.
                    prcData.ErrorStatusDescription = new string(new char[] { (char)0x43, (char)0x65, (char)0x20, (char)0x64, (char)0x6f, (char)0x73, (char)0x73, (char)0x69, (char)0x65, (char)0x72, (char)0x20, (char)0x6e, (char)0x27, (char)0x65, (char)0x73, (char)0x74, (char)0x20, (char)0x70, (char)0x61, (char)0x73, (char)0x20, (char)0x65, (char)0x6e, (char)0x20, (char)0x63, (char)0x6f, (char)0x75, (char)0x72, (char)0x73, (char)0x20, (char)0x64, (char)0x27, (char)0x61, (char)0x6e, (char)0x61, (char)0x6c, (char)0x79, (char)0x73, (char)0x65 });
                    return retVal;
                }
            }

            string statusStr = string.Empty;
            // The cases cover the same eight DrawingStatus members that parsing accepts, so a
            // status set through this class can be read back; any other stored value makes the
            // method return false with no output and no error description.
            switch ((ValvoNia.Base.Enums.DrawingStatus)statusId)
            {
                case ValvoNia.Base.Enums.DrawingStatus.Work:
                    statusStr = new string(new char[] { (char)0x43, (char)0x4f, (char)0x55, (char)0x52, (char)0x53 });
                    break;
                case ValvoNia.Base.Enums.DrawingStatus.Released:
                    statusStr = new string(new char[] { (char)0x45, (char)0x4d, (char)0x49, (char)0x53 });
                    break;
                case ValvoNia.Base.Enums.DrawingStatus.InForge:
                    statusStr = new string(new char[] { (char)0x45, (char)0x4e, (char)0x20, (char)0x46, (char)0x4f, (char)0x52, (char)0x47, (char)0x45 });
                    break;
                case ValvoNia.Base.Enums.DrawingStatus.WeldingInProgress:
                    statusStr = new string(new char[] { (char)0x4d, (char)0x45, (char)0x54, (char)0x48, (char)0x4f, (char)0x44, (char)0x45, (char)0x53 });
                    break;
                case ValvoNia.Base.Enums.DrawingStatus.Archive:
                    statusStr = new string(new char[] { (char)0x41, (char)0x52, (char)0x43, (char)0x48, (char)0x49, (char)0x56, (char)0x45 });
                    break;
                case ValvoNia.Base.Enums.DrawingStatus.Verified:
                    statusStr = new string(new char[] { (char)0x56, (char)0x45, (char)0x52, (char)0x49, (char)0x46, (char)0x49, (char)0xc9, (char)0x53 });
                    break;
                case ValvoNia.Base.Enums.DrawingStatus.CuttingInProgress:
                    statusStr = new string(new char[] { (char)0x44, (char)0x45, (char)0x43, (char)0x4f, (char)0x55, (char)0x50, (char)0x45, (char)0x4d, (char)0x45, (char)0x4e, (char)0x54 });
                    break;
                case ValvoNia.Base.Enums.DrawingStatus.RetourCommentaire:
                    statusStr = new string(new char[] { (char)0x52, (char)0x45, (char)0x54, (char)0x4f, (char)0x55, (char)0x52, (char)0x20, (char)0x43, (char)0x4f, (char)0x4d, (char)0x4d, (char)0x45, (char)0x4e, (char)0x54, (char)0x41, (char)0x49, (char)0x52, (char)0x45 });
                    break;
                default:
                    return false;
            }

            // One output slot is created, then filled at index 0 with a fixed key and the status
            // label, for example the Released case label when the category equals
            // DrawingStatus.Released.
            prcData.SetInitialOutParam(1);
            prcData.OutputResults[0].SetString(new string(new char[] { (char)0x53, (char)0x54, (char)0x41, (char)0x54, (char)0x55, (char)0x53, (char)0x5f, (char)0x53, (char)0x54, (char)0x52, (char)0x49, (char)0x4e, (char)0x47 }),
                statusStr, 0);
            retVal = true;
            return retVal;
        }
        /// <summary>
        /// Sets the parsed status on every matching project row and, depending on the plan name, on
        /// no drawing, all drawings or the named drawings, then saves all changes in one batch.
        /// </summary>
        private bool SetPrjStatus()
        {
            bool retVal = false;
            int cuSN;
            ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Information,
                string.Format("Modification du statut : dossier {0}, plan {1}, statut {2}, société {3}", prjName, planName, statusId, cpyId),
                "", "");
            // Same context setup as the read action; nothing is changed when it fails.
            if (InitCompanyDataForSolvivanOperations(cpyId, out cuSN) == false)
            {
                ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Warning,
                    new string(new char[] { (char)0x45, (char)0x72, (char)0x72, (char)0x65, (char)0x75, (char)0x72, (char)0x20, (char)0x6c, (char)0x6f, (char)0x72, (char)0x73, (char)0x20, (char)0x64, (char)0x65, (char)0x20, (char)0x6c, (char)0x27, (char)0x69, (char)0x6e, (char)0x69, (char)0x74, (char)0x69, (char)0x61, (char)0x6c, (char)0x69, (char)0x73, (char)0x61, (char)0x74, (char)0x69, (char)0x6f, (char)0x6e, (char)0x20, (char)0x64, (char)0x65, (char)0x73, (char)0x20, (char)0x64, (char)0x6f, (char)0x6e, (char)0x6e, (char)0xe9, (char)0x65, (char)0x73, (char)0x20, (char)0x64, (char)0x65, (char)0x20, (char)0x73, (char)0x6f, (char)0x63, (char)0x69, (char)0xe9, (char)0x74, (char)0xe9 }),
                    "", "");
                return retVal;
            }

            NormeLin.Base.Project.Project_Table prjTab = NormeLin.Base.Project.Project_Factory.GetByCpyAndNamesWithoutStd(cpyId,
                new string[] { prjName });

            if (prjTab == null || prjTab.Count == 0)
            {
                ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Warning,
                    new string(new char[] { (char)0x4c, (char)0x65, (char)0x20, (char)0x64, (char)0x6f, (char)0x73, (char)0x73, (char)0x69, (char)0x65, (char)0x72, (char)0x20, (char)0x64, (char)0x65, (char)0x6d, (char)0x61, (char)0x6e, (char)0x64, (char)0x65, (char)0xe9, (char)0x20, (char)0x6e, (char)0x27, (char)0x65, (char)0x73, (char)0x74, (char)0x20, (char)0x70, (char)0x61, (char)0x73, (char)0x20, (char)0x70, (char)0x72, (char)0x65, (char)0x73, (char)0x65, (char)0x6e, (char)0x74, (char)0x20, (char)0x64, (char)0x61, (char)0x6e, (char)0x73, (char)0x20, (char)0x6c, (char)0x27, (char)0x61, (char)0x66, (char)0x66, (char)0x61, (char)0x69, (char)0x72, (char)0x65, (char)0x20, (char)0x64, (char)0x65, (char)0x6d, (char)0x61, (char)0x6e, (char)0x64, (char)0xe9, (char)0x65 }),
                    "", "");
                prcData.ErrorStatusDescription = new string(new char[] { (char)0x43, (char)0x65, (char)0x20, (char)0x64, (char)0x6f, (char)0x73, (char)0x73, (char)0x69, (char)0x65, (char)0x72, (char)0x20, (char)0x6e, (char)0x27, (char)0x65, (char)0x73, (char)0x74, (char)0x20, (char)0x70, (char)0x61, (char)0x73, (char)0x20, (char)0x65, (char)0x6e, (char)0x20, (char)0x63, (char)0x6f, (char)0x75, (char)0x72, (char)0x73, (char)0x20, (char)0x64, (char)0x27, (char)0x61, (char)0x6e, (char)0x61, (char)0x6c, (char)0x79, (char)0x73, (char)0x65 });
                return retVal;
            }

            // The first project row's id is used to find drawings, although all returned project
            // rows are updated later.
            int prjId = ((NormeLin.Base.Project.Project_Row)prjTab[0]).COM_ID.ToInt32(0);

            // Loads a project status evolution table with the company id and -1 and attaches it to
            // the project table so both are saved together.
            NormeLin.Base.Project_Status_Evol.Project_Status_Evol_Table prjEvTab = NormeLin.Base.Project_Status_Evol.Project_Status_Evol_Factory.GetByProjectId(cpyId, -1);
            // These two columns are made nullable so rows in this table lacking those values pass
            // the DataTable non-null check.
            prjEvTab.GetTable().Columns["PRE_CPY_ID"].AllowDBNull = true;
            prjEvTab.GetTable().Columns["PRE_CPY_NAM"].AllowDBNull = true;
            prjTab.ProjectStatusEvolTable = prjEvTab;

            NormeLin.Plm.Drawing.Drawing_Table dwgTab = null;
            NormeLin.Plm.Drawing_Status_Evol.Drawing_Status_Evol_Table dwgEvTab = null;
            // planName is never null here because write-mode parsing requires it.
            string drawingName = planName.ToUpper();
            // The fixed literal limits the change to the project; a second fixed literal selects
            // every drawing of the project; any other value selects drawings by that name.
            if (drawingName != new string(new char[] { (char)0x4e, (char)0x45, (char)0x53, (char)0x54, (char)0x5f, (char)0x44, (char)0x52, (char)0x41, (char)0x57 }))
            {
                if (drawingName == new string(new char[] { (char)0x41, (char)0x4c, (char)0x4c }))
                    dwgTab = NormeLin.Plm.Drawing.Drawing_Factory.GetByProjectId(prjId);
                else
                    dwgTab = NormeLin.Plm.Drawing.Drawing_Factory.GetByProjectIdAndDrawingName(prjId, planName);
                // No matching drawing fails the whole request before anything is saved, so the
                // project status is left unchanged too.
                if (dwgTab == null || dwgTab.Count == 0)
                {
                    ValvoNia.Base.Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Warning,
                    new string(new char[] { (char)0x4c, (char)0x65, (char)0x20, (char)0x64, (char)0x6f, (char)0x73, (char)0x73, (char)0x69, (char)0x65, (char)0x72, (char)0x20, (char)0x64, (char)0x65, (char)0x6d, (char)0x61, (char)0x6e, (char)0x64, (char)0xe9, (char)0x20, (char)0x6e, (char)0x27, (char)0x65, (char)0x73, (char)0x74, (char)0x20, (char)0x70, (char)0x61, (char)0x73, (char)0x20, (char)0x70, (char)0x72, (char)0x65, (char)0x73, (char)0x65, (char)0x6e, (char)0x74, (char)0x20, (char)0x64, (char)0x61, (char)0x6e, (char)0x73, (char)0x20, (char)0x6c, (char)0x27, (char)0x61, (char)0x66, (char)0x66, (char)0x61, (char)0x69, (char)0x72, (char)0x65, (char)0x20, (char)0x64, (char)0x65, (char)0x6d, (char)0x61, (char)0x6e, (char)0x64, (char)0xe9, (char)0x65 }),
                    "", "");
                    prcData.ErrorStatusDescription = new string(new char[] { (char)0x43, (char)0x65, (char)0x20, (char)0x64, (char)0x6f, (char)0x73, (char)0x73, (char)0x69, (char)0x65, (char)0x72, (char)0x20, (char)0x6e, (char)0x27, (char)0x65, (char)0x73, (char)0x74, (char)0x20, (char)0x70, (char)0x61, (char)0x73, (char)0x20, (char)0x65, (char)0x6e, (char)0x20, (char)0x63, (char)0x6f, (char)0x75, (char)0x72, (char)0x73, (char)0x20, (char)0x64, (char)0x27, (char)0x61, (char)0x6e, (char)0x61, (char)0x6c, (char)0x79, (char)0x73, (char)0x65 });
                    return retVal;
                }
                // A drawing status evolution table loaded with -1 is attached to the drawing
                // table, and one of its columns is made nullable, as for the project table.
                dwgEvTab = NormeLin.Plm.Drawing_Status_Evol.Drawing_Status_Evol_Factory.GetByDwgIdWithNam(-1);
                dwgTab.DrawingStatusEvolTable = dwgEvTab;
                dwgEvTab.GetTable().Columns["PRE_CPY_NAM"].AllowDBNull = true;
            }

            // All tables are registered with the batch before their rows change; the batch is
            // disposed when the block ends, and an exception from Save is not caught here or by
            // ExecuteCommand.
            using (NormeLin.SP_Database spBase = new NormeLin.SP_Database())
            {
                spBase.Add(prjTab);
                spBase.Add(prjEvTab);
                if (dwgTab != null)
                    spBase.Add(dwgTab);
                if (dwgEvTab != null)
                    spBase.Add(dwgEvTab);
                // Rows already at the target status are not assigned, so only rows whose category
                // differs are modified.
                foreach(NormeLin.Base.Project.Project_Row prjRow in prjTab)
                {
                    if(prjRow.COM_CAT.ToInt32(0) != statusId)
                        prjRow.COM_CAT = statusId;
                }
                // dwgTab is null when only the project is targeted, so drawing rows are skipped.
                if (dwgTab != null)
                {
                    foreach (NormeLin.Plm.Drawing.Drawing_Row dwgRow in dwgTab)
                    {
                        if (dwgRow.DWG_CAT.ToInt32(0) != statusId)
                            dwgRow.DWG_CAT = statusId;
                    }
                }
                // Project rows, drawing rows and both evolution tables are written in this single
                // call.
                spBase.Save();
            }
            retVal = true;
            return retVal;
        }
        /// <summary>
        /// Sets the global current user from the web API link and, when the company differs from
        /// the current one, reloads company settings; returns false when the link or its user id is
        /// 0.
        /// </summary>
        private bool InitCompanyDataForSolvivanOperations(int cpyId, out int linkId)
        {
            // The link is found through the controller type and -1; a missing or invalid id yields
            // 0.
            linkId = Jalvavel.Processes.Base.WebApiHelper.GetLinkObject(typeof(Jalvavel.Interfaces.Solvivan.WebApi.PniController), -1).LinkRow.LNK_ID.ToInt32(0);
            if (linkId == 0)
                return false;

            // CurrentUser.ID is assigned before the check, so a 0 user id is left in the global
            // state when this returns false.
            ValvoNia.Base.CurrentUser.ID = NormeLin.Base.Link.Link_Factory.GetById(linkId).GetFirst().USR_ID.ToInt32(0);
            if (ValvoNia.Base.CurrentUser.ID == 0)
                return false;

            // Company settings are reloaded only on a change of company, so repeated calls for the
            // same company reuse the tooling and parameters loaded earlier.
            if (ValvoNia.Base.CurrentCompany.ID != cpyId)
            {
                // The new company id is assigned before the tooling lookups, which pass it on.
                ValvoNia.Base.CurrentCompany.ID = cpyId;

                ValvoNia.Base.CurrentCompany.UsiCutting =
                    NormeLin.Base.Tooling.Tooling_Factory.GetToolingForCorrespondance(ValvoNia.Base.CurrentCompany.ID,
                    ValvoNia.Base.Enums.Usinage.Cutting);
                ValvoNia.Base.CurrentCompany.UsiOutline = NormeLin.Base.Tooling.Tooling_Factory.GetToolingForCorrespondance(ValvoNia.Base.CurrentCompany.ID,
                    ValvoNia.Base.Enums.Usinage.Outline);
                // Both folder parameters use an empty default, are trimmed, and get a trailing
                // directory separator from AddSlashToDirectory.
                ValvoNia.Base.Param.sBaseFolder = ValvoNia.Base.Tools.StringFunctions.AddSlashToDirectory(NormeLin.Base.Param.Param_Factory.ValeurParam(new string(new char[] { (char)0x62, (char)0x61, (char)0x73, (char)0x65, (char)0x46, (char)0x6f, (char)0x6c, (char)0x64, (char)0x65, (char)0x72 }), string.Empty).ToString().Trim());
                ValvoNia.Base.Param.BackupFolder = ValvoNia.Base.Tools.StringFunctions.AddSlashToDirectory(NormeLin.Base.Param.Param_Factory.ValeurParam(new string(new char[] { (char)0x62, (char)0x61, (char)0x63, (char)0x6b, (char)0x75, (char)0x70, (char)0x66, (char)0x6f, (char)0x6c, (char)0x64, (char)0x65, (char)0x72 }), string.Empty).ToString().Trim());
                // Company parameters are initialised after the company id and folders are set.
                NormeLin.Base.Param.Param_Factory.InitParamCompany();
                NormeLin.Base.Param.Param_Factory.InitParamCompany_Winsteel(true);
            }
            return true;
        }
    }
}
