using ValvoNia.Base.Extensions;
using NormeLin.Base.Users;
using Jalvavel.Logic.Objects.Base;
using System.Collections.Generic;

namespace NormeLin.Base.Providers.Mappers.Base
{
    /// <summary>
    /// Mapper des utilisateurs
    /// </summary>
    internal static class UserMapper
    {
        /// <summary>
        /// Méthode convertissant un Users_Row en Objet User
        /// </summary>
        /// <param name="dataRow">Users_Row à convertir</param>
        /// <returns>Objet User issue de la Users_Row</returns>
        internal static User UserRowToUser(Users_Row dataRow)
        {
            User user = null;
            if (dataRow != null)
            {
                user = MapperHelper.GetLogicObjectReference<User>(dataRow);

                // A missing group amount becomes 0.
                user.GroupMaxAmount = dataRow.UGR_MAX_AMOUNT.ToDouble(0);
                // Only the group name keeps null when absent. The other text fields below use the
                // plain ToString of the column value.
                user.GroupName = dataRow.UGR_NAM.ToStringValue(null);
                user.Visible = dataRow.USR_VIS.ToBoolean(false);
                // The password column is copied as it is read, with no trimming and no default.
                user.Pwd = dataRow.USR_PWD.ToString();
                user.Id = dataRow.USR_ID.ToInt32(0);
                user.Login = dataRow.USR_LOG.ToString();
                // Enabled and IsAdmin default to false, so a user with a missing flag is inactive
                // and is not an administrator.
                user.Enabled = dataRow.USR_ACT.ToBoolean(false);
                user.Name = dataRow.USR_NAM.ToString();
                user.FirstName = dataRow.USR_FNM.ToString();
                user.IsAdmin = dataRow.UGR_ADM.ToBoolean(false);
            }
            return user;
        }

        /// <summary>
        /// Methode convertissant une Users_Table en liste d'objet User
        /// </summary>
        /// <param name="userTable">Users_Table à convertir</param>
        /// <returns>Liste d'objet User issue de la Users_Table</returns>
        internal static List<User> UserTableToUserList(Users_Table userTable)
        {
            List<User> users = null;
            if (userTable != null)
            {
                // An empty table yields null, not an empty list, so callers need a null check.
                if (userTable.Count > 0)
                {
                    users = new List<User>();
                    foreach (Users_Row userRow in userTable)
                    {
                        users.Add(UserRowToUser(userRow));
                    }
                }
            }

            return users;
        }
    }
}
