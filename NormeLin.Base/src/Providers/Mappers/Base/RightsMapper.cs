/*
 * Maps user-group function rows to rights objects. The row-level ToPoco turns one row into a
 * module function's create, modify and delete rights. The table-level ToPoco reads contributor and
 * group data from the first row and gathers per-function rights of rows with a positive function
 * id into a dictionary keyed by that id. ToPocoList returns per-row rights as a flat list.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Base.Ugr_Function;
using Jalvavel.Logic.Objects.Rights;
using System.Collections.Generic;
using System.Linq;

namespace NormeLin.Base.Providers.Mappers.Base
{
    internal static class RightsMapper
    {
        internal static IModuleFunctionRights ToPoco(this Ugr_Function_Row ugrFunctionRow)
        {
            IModuleFunctionRights moduleFunctionRights = null;
            if (ugrFunctionRow != null)
            {
                moduleFunctionRights = MapperHelper.GetLogicObjectReference<ModuleFunctionRights>(ugrFunctionRow);

                moduleFunctionRights.CanCreate = ugrFunctionRow.BOO_CRE.ToBoolean();
                moduleFunctionRights.CategoryId = ugrFunctionRow.MCT_ID.ToInt32();
                moduleFunctionRights.CanModify = ugrFunctionRow.BOO_MOD.ToBoolean();
                moduleFunctionRights.Name = ugrFunctionRow.MFC_NAM.ToStringValue();
                moduleFunctionRights.Id = ugrFunctionRow.MFC_ID.ToInt32();
                moduleFunctionRights.Object = ugrFunctionRow.MFC_USRCTRL.ToStringValue();
                moduleFunctionRights.CanDelete = ugrFunctionRow.BOO_DEL.ToBoolean();
            }
            return moduleFunctionRights;
        }

        internal static IContributorRights ToPoco(this Ugr_Function_Table ugrFunctionTable)
        {
            IContributorRights contributorRights = null;

            if (ugrFunctionTable != null && ugrFunctionTable.Count > 0)
            {
                // Contributor and group fields are read from the first row only; later rows are
                // not read for these fields.
                var row = ugrFunctionTable.First();
                contributorRights = MapperHelper.GetLogicObjectReference<ContributorRights>(row);
                // The user id is used when present; if USR_ID converts to null, the employee id is
                // used instead, e.g. USR_ID null and EMP_ID 7 give Id 7.
                contributorRights.Id = row.USR_ID.ToInt32Nullable() ?? row.EMP_ID.ToInt32();
                contributorRights.GroupName = row.UGR_NAM.ToStringValue();
                contributorRights.GroupId = row.UGR_ID.ToInt32();
                var dMdulesFunctionsRights = new Dictionary<int, IModuleFunctionRights>();
                contributorRights.IsAdmin = row.UGR_ADM.ToBoolean();
                // Each name part defaults to empty and is trimmed before joining with a space,
                // then the whole goes through ToTrim; USR_FNM null and USR_NAM "B" join to " B"
                // first.
                contributorRights.Name = (row.USR_FNM.ToStringValue(string.Empty).Trim() + " " + row.USR_NAM.ToStringValue(string.Empty).Trim()).ToTrim();
                contributorRights.CompanyId = row.CPY_ID.ToInt32();

                foreach (Ugr_Function_Row ufrRow in ugrFunctionTable)
                {
                    // Rows whose function id converts to zero or less are skipped. Dictionary.Add
                    // throws ArgumentException if two rows share a function id.
                    if (ufrRow.MFC_ID.ToInt32() > 0)
                        dMdulesFunctionsRights.Add(ufrRow.MFC_ID.ToInt32(), ufrRow.ToPoco());
                }
                contributorRights.ModuleFunctionRights = dMdulesFunctionsRights;
            }
            return contributorRights;
        }

        /// <summary>
        /// Unlike the dictionary above, this includes every row whatever its function id, and a
        /// null or empty table gives null.
        /// </summary>
        internal static IEnumerable<IModuleFunctionRights> ToPocoList(this Ugr_Function_Table ugrFunctionTable)
        {
            List<IModuleFunctionRights> moduleFunctionRights = null;

            if (ugrFunctionTable != null)
            {
                if (ugrFunctionTable.Count > 0)
                {
                    moduleFunctionRights = new List<IModuleFunctionRights>();

                    foreach (var row in ugrFunctionTable)
                    {
                        moduleFunctionRights.Add(row.ToPoco());
                    }
                }
            }
            return moduleFunctionRights;
        }
    }
}
