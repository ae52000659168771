/*
 * Answers user and employee questions from the database reached through the inherited Connection:
 * employee lookup by badge, credential checks, user names, rights on a module function and user
 * rows with group information. Both ValidateCredentials overloads return a pair. The first value
 * says whether the credentials are valid; the second says the connection could not be opened.
 * FillInDbParam writes the matched employee and user ids into the shared dbParams.
 * GetCurrentConnectedUserId only reads dbParams.UserId back, so it reflects the last successful
 * FillInDbParam.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Single;
using NormeLin.Base.Employee;
using NormeLin.Base.Ugr_Function;
using NormeLin.Base.Users;
using NormeLin.Base.Users.Credential;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Providers.Base;
using ZalneBex.Enums.Base;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Logic = Jalvavel.Logic;

namespace NormeLin.Base.Providers.Base
{
    public class UserProvider : ProviderBase, IUserProvider
    {
        public UserProvider(IDbParams dbParams) : base(dbParams)
        {
        }

        public List<IEmployee> GetByBadgeNum(string badgeNum)
        {
            var employeesList = Mappers.Base.EmployeeMapper.EmployeeTableToEmployeesList(Employee_Factory.GetByBadgeNum(badgeNum, Connection));
            // Because of the null-conditional call, a null list from the mapper gives null rather
            // than an empty list.
            return employeesList?.ToList<IEmployee>();
        }

        public (bool, bool) ValidateCredentials(string login, string password)
        {
            try
            {
                // Any exception while opening is swallowed and reported as (false, true), so
                // callers can tell an unreachable database from a rejected login.
                Connection.GetOpenConnection();
            }
            catch
            {
                return (false, true);
            }
            // The credential is first built with the true flag. Only if that check fails is a
            // second check run with false, and its result is returned as is. Example: the true
            // check fails and the false check passes, giving (true, false).
            bool isSpeUser = SpUserCredentialInfo.GetCredential(login, password, true).ValidateCredentials(Connection);
            if (!isSpeUser)
            {
                return (SpUserCredentialInfo.GetCredential(login, password, false).ValidateCredentials(Connection), false);
            }
            return (true, false);
        }

        public (bool, bool) ValidateCredentials(string login, string password, string domain)
        {
            try
            {
                Connection.GetOpenConnection();
            }
            catch
            {
                return (false, true);
            }
            // The domain credential is checked with null as the second argument; a rejection
            // returns (false, false).
            if (DomainUserCredentialInfo.GetCredential(domain, login, password).ValidateCredentialsForBackend(Connection, null))
            {
                return (true, false);
            }
            return (false, false);
        }

        public (string, string) GetUserDetails(string login)
        {
            string name = string.Empty;
            string firstname = string.Empty;
            Users_Table users_Table = Users_Factory.GetByLogin(login, Connection);
            // Names are filled only when exactly one user matches the login. Zero or several
            // matches give two empty strings.
            if (users_Table != null && users_Table.Count == 1)
            {
                Users_Row users_Row = users_Table.GetFirst();
                name = users_Row.USR_NAM.ToString();
                firstname = users_Row.USR_FNM.ToString();
            }
            return (name, firstname);
        }

        public bool FillInDbParam(string strIdentifier, bool isEmployee = false)
        {
            DbCommand cmd = Employee_Factory.GetUsersEmployeesCommand(Connection);
            if (cmd != null)
            {
                using (DbDataReader dtr = cmd.ExecuteReader())
                {
                    while (dtr.Read())
                    {
                        // The identifier is matched against the trimmed USR_ID column, or against
                        // EMPLOYEE_BADGE when isEmployee is true. Case is ignored by calling
                        // ToUpper on both sides, so strIdentifier must not be null. The first
                        // matching row wins.
                        string text = (!isEmployee ? dtr["USR_ID"]?.ToString()?.Trim() : dtr["EMPLOYEE_BADGE"]?.ToString()?.Trim());
                        if ((text?.ToUpper() ?? null) == strIdentifier.ToUpper())
                        {
                            // TryParse leaves 0 on failure. A null EMP_ID, which prints as an
                            // empty string, therefore stores EmpId = 0.
                            Int32.TryParse(dtr["EMP_ID"].ToString(), out int empId);
                            dbParams.EmpId = empId;

                            Int32.TryParse(dtr["USR_ID"].ToString(), out int usrId);
                            dbParams.UserId = usrId;
                            return true;
                        }
                    }
                    return false;
                }
            }
            return false;
        }

        public int GetCurrentConnectedUserId()
        {
            return dbParams.UserId;
        }

        public (Function, bool) GetContributorRights(string contributor, string contributorRole, int companyId, ModuleFunctionKeys moduleFunctionKey)
        {
            // The result starts as read-only with found = false; both are returned unchanged when
            // no rights row applies.
            Function retFunctionCurrentVersion = Function.ReadOnlyFunction();
            bool foundConrtributorInfo = false;
            // Contributors for whom Tools.IsUserSelbeRel is true get full rights without a
            // database lookup.
            if (ValvoNia.Single.Tools.IsUserSelbeRel(contributor))
            {
                foundConrtributorInfo = true;
                retFunctionCurrentVersion = new Function
                {
                    bCreation = true,
                    bDelete = true,
                    bModification = true,
                };
            }
            else
            {
                Ugr_Function_Table userGroupsRights = null;
                var rightsArgs = new Logic.Objects.Rights.RightsArgs
                {
                    ExpandMode = RightsExpandMode.Rights,
                    CompanyId = companyId,
                    ModuleFunctionIds = new HashSet<int> { (int)moduleFunctionKey }
                };
                // The role decides whether the contributor string is used as an employee badge or
                // as a user login. Any other role throws ArgumentException.
                switch (contributorRole)
                {
                    case "USER_EMPLOYEE":
                    case "EMPLOYEE":
                        rightsArgs.EmployeeBadge = contributor;
                        userGroupsRights = Ugr_Function_Factory.GetEmployeeModuleFunctionRights(rightsArgs, Connection);
                        break;
                    case "USER":
                    case "RESP_AFFAIRE":
                        rightsArgs.UserLogin = contributor;
                        userGroupsRights = Ugr_Function_Factory.GetUserModuleFunctionRights(rightsArgs, Connection);
                        break;
                    default:
                        throw new ArgumentException($"Le rôle {contributorRole} n'est pas défini dans le projet.");
                }
                if (userGroupsRights != null && userGroupsRights.Count > 0)
                {
                    // Only the first rights row is examined.
                    Ugr_Function_Row ugr_Function_Row = userGroupsRights.First();
                    // Convert.ToInt16(true) is 1, so UGR_ADM equal to 1 grants full rights
                    // whatever MFC_ID holds.
                    if (ugr_Function_Row.UGR_ADM.ToInt32(0) == Convert.ToInt16(true)) // admin
                    {
                        foundConrtributorInfo = true;
                        retFunctionCurrentVersion = new Function
                        {
                            bCreation = true,
                            bDelete = true,
                            bModification = true,
                        };
                    }
                    else if (ugr_Function_Row.MFC_ID.ToInt32(0) == (int)moduleFunctionKey) // l'habilitation du module
                    {
                        // This branch runs when the row is not admin but is for the requested
                        // module function. Each flag comes from its BOO_ column, with false passed
                        // as the fallback. Example: BOO_CRE true, BOO_DEL false and BOO_MOD true
                        // allow creation and modification only. A row for another function leaves
                        // the result read-only with found = false.
                        foundConrtributorInfo = true;
                        retFunctionCurrentVersion = new Function
                        {
                            bCreation = ugr_Function_Row.BOO_CRE.ToBoolean(false),
                            bDelete = ugr_Function_Row.BOO_DEL.ToBoolean(false),
                            bModification = ugr_Function_Row.BOO_MOD.ToBoolean(false),
                        };
                    }
                }
                else
                {
                    // An empty result only writes a trace; the read-only default is still
                    // returned.
                    Log.WriteLog(LogEventType.LOG_TRACE, $"!(userGroupsRights? == null) && (userGroupsRights?.Count > 0) qui retourne false: \"{contributor}\" \"{contributorRole}\" \"{moduleFunctionKey}\"", GetType().Name, "");
                }
            }
            return (retFunctionCurrentVersion, foundConrtributorInfo);
        }

        public IUser GetUserWithGroupInfo(int userId, int companyId)
        {
            Users_Table users_Table = Users_Factory.GetUserGroupForUser(companyId, userId, Connection);
            // Only the first row of the user and group table is mapped.
            return Mappers.Base.UserMapper.UserRowToUser(users_Table.GetFirst());
        }

        public IUser GetUserOfEmployeeWithGroupInfo(int employeeId, int companyId)
        {
            Users_Table users_Table = Users_Factory.GetUserGroupForEmployee(companyId, employeeId, Connection);
            // Same as GetUserWithGroupInfo, but the user is looked up through the employee id.
            return Mappers.Base.UserMapper.UserRowToUser(users_Table.GetFirst());
        }
    }
}
