/*
 * Static helpers that point the global company and user context at the company a command names.
 * InitCompanyData first writes the company onto the PNI web API link row through UpdatePniCompany.
 * It then reloads tooling, folders and parameters only when CurrentCompany.ID changes, so repeated
 * calls for the same company skip the reload. GetLinkIdForPniOperations resolves the link for
 * PniController and, as a side effect, sets CurrentUser.ID from the link's user.
 */
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Base.Param;
using NormeLin.Base.Tooling;
using Jalvavel.Interfaces.Plm.PartImport;
using Jalvavel.Interfaces.Solvivan.WebApi;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm.Pni;
using Jalvavel.Processes.Plm.WebApiTools.MultiCommand;
using System;

namespace Jalvavel.Interfaces.Solvivan.PlmWebApiAct
{
    static class PlmWebApiActHelper
    {
        /// <summary>
        /// Always returns true, so callers cannot tell whether the link update or the reload did
        /// anything.
        /// </summary>
        public static bool InitCompanyData(int cpyId)
        {
            UpdatePniCompany(cpyId);

            if (CurrentCompany.ID != cpyId)
            {
                CurrentCompany.ID = cpyId;

                CurrentCompany.UsiCutting = Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, ValvoNia.Base.Enums.Usinage.Cutting);
                CurrentCompany.UsiOutline = Tooling_Factory.GetToolingForCorrespondance(CurrentCompany.ID, ValvoNia.Base.Enums.Usinage.Outline);

                // Folder parameters are trimmed and given a trailing slash before the InitParam
                // calls below run.
                Param.sBaseFolder = ValvoNia.Base.Tools.StringFunctions.AddSlashToDirectory(Param_Factory.ValeurParam("BaseDirectory", string.Empty).ToString().Trim());
                Param.BackupFolder = ValvoNia.Base.Tools.StringFunctions.AddSlashToDirectory(Param_Factory.ValeurParam("BackupFolder", string.Empty).ToString().Trim());

                // General parameters are initialised before the company-level ones.
                Param_Factory.InitParam(true);
                Param_Factory.InitParam_Winsteel(true, true);

                Param_Factory.InitParamCompany();
                Param_Factory.InitParamCompany_Winsteel(true);
            }

            return true;
        }

        /// <summary>
        /// Returns 0 when the link has no id or the link's user id is 0; otherwise it returns the
        /// link id after setting CurrentUser.ID.
        /// </summary>
        public static int GetLinkIdForPniOperations()
        {
            var wd = WebApiHelper.GetLinkObject(typeof(PniController), -1);
            int linkId = wd.LinkRow.LNK_ID.ToInt32(0);
            if (linkId == 0) return 0;

            CurrentUser.ID = NormeLin.Base.Link.Link_Factory.GetById(linkId).GetFirst().USR_ID.ToInt32(0);
            if (CurrentUser.ID == 0) return 0;

            return linkId;
        }

        /// <summary>
        /// Returns silently when no link is found, and saves the link row only when its company
        /// differs from cpyId.
        /// </summary>
        public static  void UpdatePniCompany(int cpyId)
        {
            var linkId = GetLinkIdForPniOperations();
            if (linkId == 0) return;
            var rl = NormeLin.Base.Link.Link_Factory.GetById(linkId);
            var l = rl[0];
            if (l==null) return;
            if (l.CpyId!=cpyId)
            {
                l.CPY_ID = cpyId;
                NormeLin.Base.Link.Link_Factory.Save(rl);
            }
        }
    }


}
