using System;
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
using System.DirectoryServices.ActiveDirectory;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using NormeLin.Base.Users.Credential.Base;
using static ValvoNia.Single.Tools;
using static System.String;

namespace NormeLin.Base.Users.Credential
{
    /// <summary>
    /// Classe SpUserCredentialInfo heritant de CredentialInfo
    /// Permet de retrouver le resultat de la vérification d'un login et d'un password dans la table Users
    /// Retourne true si le couple (login+password) ou (login) existe dans la database DBNx
    /// Retourne false si le couple (login+password) ou (login) n'existe pas dans la table Users ou si DBNx ne répond pas
    /// </summary>
    public class SpUserCredentialInfo: CredentialInfo
    {
        public string Login { get; internal set; } = Empty;
        public string Password { get; internal set; } = Empty;

        internal SpUserCredentialInfo() : base(CredentialType.SelbeRel)
        {
        }

        /// <summary>
        /// Retourne true si le couple (login+password) ou (login) existe dans la database DBNx
        /// Retourne false si le couple (login+password) ou (login) n'existe pas dans la table Users ou si DBNx ne répond pas
        /// </summary>
        public override bool ValidateCredentials(ConnectionFlavorBase cnxObject = null)
        {
            Log.WriteLog(LogEventType.Information, "Request Login", "ValidateCredentials");
            bool l_Result = Users_Factory.TestExistUsers(this,cnxObject);
            Log.WriteLog(LogEventType.Information, $"Request Login Result : {(l_Result ? "Success" : "Failed")}", "ValidateCredentials");
            return l_Result;
        }

        public static SpUserCredentialInfo GetCredential(string login, string password, bool doHash=true)
        {
            SpUserCredentialInfo l_LocalSpUserCredentialInfo = new SpUserCredentialInfo();
            l_LocalSpUserCredentialInfo.Login = login;
            if (string.IsNullOrEmpty(password))
            {
                l_LocalSpUserCredentialInfo.Password = Empty;
            }
            else
            {
                if (doHash)
                {
                    l_LocalSpUserCredentialInfo.Password = Hash(password);
                }
                else
                {
                    l_LocalSpUserCredentialInfo.Password = password;
                }
            }
            return l_LocalSpUserCredentialInfo;
        }
    }

    /// <summary>
    /// Classe DomainUserCredentialInfo heritant de DomainCredentialInfo
    /// Permet de retrouver le resultat d'une verification de mot de passe dans l'AD
    /// Retourne true si le couple (login+password) existe dans l'AD
    /// Retourne false si le couple (login+password) n'existe pas dans l'AD
    /// </summary>
    public class DomainUserCredentialInfo: DomainCredentialInfo
    {
        public string Login { get; internal set; } = Empty;
        public string Password { get; internal set; } = Empty;
        public string Domain { get; internal set; } = Empty;

        internal DomainUserCredentialInfo() : base(CredentialType.DomainUser)
        {
        }

        public override bool ValidateDomain()
        {
            DirectoryContext l_DirectoryContext;
            bool l_Return;
            try
            {
                Log.WriteLog(LogEventType.Information, $"Demande d'un Domain  {Domain}", "ValidateDomain");
                l_DirectoryContext = new DirectoryContext(DirectoryContextType.Domain, Domain);
                UserDomain = System.DirectoryServices.ActiveDirectory.Domain.GetDomain(l_DirectoryContext);
                Log.WriteLog(LogEventType.Information, "Domaine récupéré", "ValidateDomain");
                l_Return = true;
            }
            catch
            {
                Log.WriteLog(LogEventType.Information, $"Nous sommes sortis du filet", "ValidateDomain");
                l_Return = false;
            }
            return l_Return;
        }

        /// <summary>
        /// Gets a value indicating if the domain credential's user is validated against
        /// default DC.
        /// See <see cref="ValidateUserDomain(string)"/>
        /// </summary>
        /// <returns>Indicates if the credential is valid against current user DC</returns>
        public override bool ValidateUserDomain()
        {
            return ValidateUserDomain(ValvoNia.Base.Param.UseSpecificDC);
        }

        /// <summary>
        /// Gets a value indicating if the domain credential's user is validated against current 
        /// user DC or against another one. Sets property <see cref="UserDomainGuid"/> according
        /// to found user.
        /// </summary>
        /// <param name="specificDomainController">Specifies a domain controller on which to lookup for user</param>
        /// <returns>Indicates if the credential is valid against provided DC or user DC</returns>
        private bool ValidateUserDomain(string specificDomainController = null)
        {
            try
            {

                if (String.IsNullOrWhiteSpace(specificDomainController))
                {
                    specificDomainController = UserDomain.Name;
                }

                Log.WriteLog(LogEventType.Information, 
                    $"[{Login}] Request User [{Login}] Domain [{specificDomainController}] ", 
                    "ValidateUserDomain");

                using (var l_PrincipalContext = new PrincipalContext(ContextType.Domain, specificDomainController))
                {
                    using (var principal = UserPrincipal.FindByIdentity(l_PrincipalContext, IdentityType.SamAccountName, Login))
                    {
                        if (principal != null)
                        {
                            this.UserDomainGuid = (Guid)principal.Guid;
                            Log.WriteLog(LogEventType.Information, "Request succeeded", "ValidateUserDomain");
                            return true;
                        }
                        else
                        {
                            Log.WriteLog(LogEventType.Information, "Request failed", "ValidateUserDomain");
                            return false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLog(e, "Request user & domaine Failed. ", "ValidateUserDomain", false);
                return false;
            }
        }

        public override bool ValidateCredentials(ConnectionFlavorBase cnxObject = null)
        {
            Log.WriteLog(LogEventType.Information, "Demande d'un domaine", "ValidateCredentials");

            // ValidateDomain
            if (ValidateDomain())
            {
                // ValidateUserDomain
                if (ValidateUserDomain(null))
                {
                    Log.WriteLog(LogEventType.Information, $"[{Login}] Request Login [{Login}] Domain [{UserDomain.Name}] ", "ValidateCredentials");
                    string l_DomainController = ValvoNia.Base.Param.UseSpecificDC;
                    if (string.IsNullOrWhiteSpace(l_DomainController))
                    {
                        l_DomainController = UserDomain.Name;
                    }

                    using (var l_PrincipalContext = new PrincipalContext(ContextType.Domain, l_DomainController))
                    {
                        try
                        {
                            if (!l_PrincipalContext.ValidateCredentials(Login, Password))
                            {
                                Log.WriteLog(LogEventType.Information, "Demande de Login rejetée", "ValidateCredentials");
                                return false;
                            }
                        }
                        catch (Exception e)
                        {
                            Log.WriteLog(e, "Demande de Login Impossible. ", "ValidateCredentials", false);
                            return false;
                        }
                    }

                    Log.WriteLog(LogEventType.Information, "Demande de Login reussie", "ValidateCredentials");

                    //  Maintenant on test l'existence
                    bool l_ResultQueryLogin = Users_Factory.TestExistUsers(this,cnxObject);
                    Log.WriteLog(LogEventType.Information, "TestExistUsers result " + (l_ResultQueryLogin ? "found" : "not found"), "ValidateCredentials");
                    return l_ResultQueryLogin;
                }
                else
                {
                    Log.WriteLog(LogEventType.Information, $"Demande Log Impossible, le domain n'a pas été retrouvé", "ValidateCredentials");
                    return false;
                }
            }
            else
            {
                Log.WriteLog(LogEventType.Information, $"Demande Log Impossible, le domain n'a pas été retrouvé", "ValidateCredentials");
                return false;
            }
        }

        /// <summary>
        /// Permet de vérifier que l'utilisateur AD est enregistré.
        /// </summary>
        public bool ValidateCredentialsForBackend(ConnectionFlavorBase cnxObject = null, string specificDomainController = null)
        {

            Log.WriteLog(LogEventType.Information, "Demande d'un domaine", "ValidateCredentialsForBackend");

            if (ValidateDomain())
            {
                // ValidateUserDomain
                if (ValidateUserDomain(specificDomainController))
                {
                    Log.WriteLog(LogEventType.Information, $"[{Login}] Found user context [{Login}] Domain [{UserDomain.Name}] ", "ValidateCredentialsForBackend");

                    if (string.IsNullOrWhiteSpace(specificDomainController))
                    {
                        specificDomainController = UserDomain.Name;
                    }

                    if (UserDomainGuid != Guid.Empty)
                    {
                        var l_StrGuid = UserDomainGuid.ToString();
                        List<string> l_ADCusKeyAsSplittedList = l_StrGuid.Split(new char[] { '-' }, StringSplitOptions.RemoveEmptyEntries).ToList();

                        if (l_ADCusKeyAsSplittedList.Count == 5)
                        {
                            if ((l_ADCusKeyAsSplittedList.First() + l_ADCusKeyAsSplittedList.Last()).ToLower() != Password.ToLower())
                            {
                                Log.WriteLog(LogEventType.Information, $"ERROR ON DATE ENROLLEMENT for AD Guid.", "ValidateCredentialsForBackend");
                                return false;
                            }
                        }
                        else
                        {
                            Log.WriteLog(LogEventType.Information, $"ERROR : No Last Date AD Guid.", "ValidateCredentialsForBackend");
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    Log.WriteLog(LogEventType.Information, $"ERROR On validateDomain", "ValidateCredentialsForBackend");
                    return false;
                }
            }
            else
            {
                Log.WriteLog(LogEventType.Information, $"ERROR On validateDomain", "ValidateCredentialsForBackend");
                return false;
            }

            Log.WriteLog(LogEventType.Information, $"ACCEPTED ON Login Time Control", "ValidateCredentialsForBackend");
            // Maintenant on test l'existence
            bool l_ResultQueryLogin = Users_Factory.TestExistUsers(this,cnxObject);
            Log.WriteLog(LogEventType.Information, "Request login result " + (l_ResultQueryLogin ? "found" : "not found"), "ValidateCredentialsForBackend");
            return l_ResultQueryLogin;
        }

        public static DomainUserCredentialInfo GetCredential(string domain, string login, string password)
        {
            return new DomainUserCredentialInfo() { Login = login, Password = password, Domain = domain };
        }
    }

}
