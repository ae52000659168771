/*
 * Checks which message-broker server the stored configuration points to and sets the enabled
 * state, text and icons of the form's service install, deploy and status controls from it.
 * CheckAllParameters calls CheckServer, which loads server name, user name and password into
 * _serverName, _userName and _password or falls back to defaults; IsLocalServer and the tool and
 * installer file checks then pick an install, deploy or error state. The flags
 * _rabbitOptionInstalledFinish and _rabbitOptionEnabledFinish set here are read later by
 * SetDeploymentPanel, so their values at that moment decide the buttons. CheckRabbitVersion
 * queries the server once and caches the answer in _statusDico, which SetControlsWithResultDico
 * and CheckVersion then read. SetRabbitDeployment saves the current fields before starting an
 * activation process, while ResetRabbitDeployment starts a reset process directly.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Processes;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.ProgramManager.Params;
using System;
using System.Collections.Generic;
using System.DirectoryServices.ActiveDirectory;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Jalvavel.Forms.Data
{
    public sealed partial class FormServicesManager : FormStandardManager<FormServices>
    {
        #region CheckingData
        /// <summary>
        /// Activation du serveur
        /// </summary>
        private bool CheckAllParameters()
        {
            // Every path inside this block returns false; the branches are tried in order: no
            // server name, a server that is not this machine, missing service tools, and otherwise
            // tools present.
            if (!CheckServer())
            {
                if (string.IsNullOrEmpty(_serverName))
                {
                    // Both flags false make SetDeploymentPanel keep install and deploy disabled
                    // when the server is unavailable.
                    SetError(this.Form.gpActiver, "Le serveur n'est pas défini", true);
                    _rabbitOptionInstalledFinish = _rabbitOptionEnabledFinish = false;
                }
                else if (!IsLocalServer(_serverName))
                {
                    // A remote server cannot be installed from here but can still be deployed to:
                    // installed false with enabled true is the combination SetDeploymentPanel
                    // turns into deploy enabled and install disabled.
                    SetError(this.Form.btnRabbitInstall, "Votre serveur doit être un serveur local afin de procéder à son installation.", true);
                    _rabbitOptionInstalledFinish = false;
                    this.Form.btnRabbitInstall.Enabled = false;
                    this.Form.lblRabbitOptionInstalled.Text = Traduction.TradWord("Machine non locale");
                    this.Form.lblRabbitOptionInstalled.Image = this.Form.statusImages.Images[3];
                    _rabbitOptionEnabledFinish = true;
                    this.Form.btnRabbitDeploy.Enabled = true;
                }
                else if ((!File.Exists(ServiceKeys.ToolPath1) &&
                    !File.Exists(ServiceKeys.ToolPath2) &&
                    !File.Exists(ServiceKeys.ToolPath3)) ||
                    !File.Exists(ServiceKeys.ToolPath4)
                    )
                {
                    // The installer must sit next to the executable. If it is absent, both flags
                    // are cleared and the install button stays disabled.
                    if (File.Exists(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, ServiceKeys.ToolsInstallerFileName)) == false)
                    {
                        SetError(this.Form.gpActiver, "Le programme d'installation des services est introuvable.", true);
                        _rabbitOptionInstalledFinish = _rabbitOptionEnabledFinish = false;
                    }
                    // Deploying is disabled here whether or not the installer exists; the tools
                    // count as missing when none of the first three tool paths exists, or when the
                    // fourth is missing regardless of the others.
                    this.Form.btnRabbitDeploy.Enabled = false;
                    this.Form.btnRabbitInstall.Enabled = File.Exists(System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, ServiceKeys.ToolsInstallerFileName));
                }
                else
                {
                    // Reached only when the tools exist; the flags match the remote case, so
                    // SetDeploymentPanel offers deploy rather than install.
                    _rabbitOptionInstalledFinish = false;
                    this.Form.lblRabbitOptionInstalled.Text = Traduction.TradWord("Les outils de gestion des services ne sont pas présent sur le poste");
                    this.Form.lblRabbitOptionInstalled.Image = this.Form.statusImages.Images[0];
                    this.Form.btnRabbitInstall.Enabled = false;
                    _rabbitOptionEnabledFinish = true;
                    this.Form.btnRabbitDeploy.Enabled = true;
                }
                return false;
            }

            // A stored configuration was loaded, so install, deploy and the server name box are
            // locked and the box shows the stored name.
            this.Form.btnRabbitDeploy.Enabled = false;
            this.Form.btnRabbitInstall.Enabled = false;
            this.Form.txRabbitServerName.Enabled = false;
            this.Form.txRabbitServerName.Text = _serverName;
            if (!IsLocalServer(_serverName))
            {
                // A stored server that is not this machine clears both flags and enables
                // btnResetServerName; the method still returns true.
                SetError(this.Form.txRabbitServerName, "Votre serveur doit être un serveur local afin de procéder à son installation.", true);
                _rabbitOptionInstalledFinish = _rabbitOptionEnabledFinish = false;
                this.Form.btnResetServerName.Enabled = true;
            }

            return true;
        }
        /// <summary>
        /// Detection du serveur depuis les variables du programmes
        /// </summary>
        private bool CheckServer()
        {
            bool result = false;
            // The three keys start with null values and the same dictionary is handed to the
            // loader, which may fill or change its entries.
            Dictionary<string, string> dico = new Dictionary<string, string>()
                            {
                                { ServiceKeys.ServerNameKey, null },
                                { ServiceKeys.UserNameKey, null },
                                { ServiceKeys.PasswordKey, null }
                            };
            if (Jalvavel.RabbitMQ.Helper.ConfigurationHelper.LoadServiceDatabaseConfiguration(ServiceKeys.ServiceConfigName, dico))
            {
                string value;
                // On success every key still present overwrites its field, even when its value is
                // still null.
                if (dico.TryGetValue(ServiceKeys.ServerNameKey, out value))
                    _serverName = value;
                if (dico.TryGetValue(ServiceKeys.UserNameKey, out value))
                    _userName = value;
                if (dico.TryGetValue(ServiceKeys.PasswordKey, out value))
                    _password = value;
                this.Form.txRabbitServerName.Text = _serverName;
                result = true;
            }
            if (!result)
            {
                // The dictionary starts with three entries, so a zero count means the loader
                // removed them; only the enabled flag is cleared and the fields keep their
                // previous values.
                if (dico.Count == 0)
                {
                    _rabbitOptionEnabledFinish = false;
                }
                else
                {
                    // A server name already held in _serverName is kept; otherwise the program's
                    // root server name is made fully qualified, e.g. SRV\INST on domain
                    // example.local becomes SRV.example.local.
                    if (string.IsNullOrEmpty(_serverName))
                    {
                        string serverName = Variables.RootParameters.ServerName;
                        //Cas Particulier si chemin réseaux
                        serverName = GetFQDNServerName(serverName);
                        // The dictionary entry is updated as well, though the dictionary is local
                        // and not read after this point.
                        _serverName = dico[ServiceKeys.ServerNameKey] = serverName;
                        this.Form.txRabbitServerName.Text = serverName;
                    }
                    // In this branch user name and password always fall back to RabbitUserName and
                    // RabbitPassword, even when _serverName was already set.
                    _userName = RabbitUserName;
                    _password = RabbitPassword;
                }
            }
            return result;
        }
        /// <summary>
        /// Test sur le nom du server
        /// </summary>
        private bool IsLocalServer(string SpRabbitServerName)
        {
            // A null or empty name is never treated as local.
            if (string.IsNullOrEmpty(SpRabbitServerName))
                return false;
            string machineName = System.Environment.MachineName;
            // Anything from a backslash onward is dropped from the machine name, and when the
            // server name contains ServiceKeys.InstanceSuffix the suffix is appended to the
            // machine name so the prefix test covers it too.
            if (machineName.Contains('\\'))
                machineName = machineName.Substring(0, machineName.IndexOf('\\'));
            //if active si nécessaire
            if (SpRabbitServerName.Contains(ServiceKeys.InstanceSuffix))
                machineName += ServiceKeys.InstanceSuffix;
            // This is a prefix test, so "PC1.domain" matches machine "PC1". It ignores case,
            // and "PC10" does not match "PC1".
            if (!SpRabbitServerName.StartsWith(machineName, StringComparison.OrdinalIgnoreCase))
                return false;
            // After a matching prefix, equal lengths mean the names are identical apart from case.
            if (SpRabbitServerName.Length == machineName.Length)
                return true;
            // Otherwise the character right after the prefix decides: a dot, backslash or space
            // ends the machine name, while a letter, digit, hyphen or underscore means a
            // different, longer name, so PC1-B is not local for machine PC1.
            char next = SpRabbitServerName[machineName.Length];
            return !(char.IsLetterOrDigit(next) || next == '-' || next == '_');

        }
        /// <summary>
        /// Récupère le nom de domaine du serveur
        /// </summary>
        private string GetFQDNServerName(string spRabbitServerName)
        {
            // An instance part after a backslash is removed first, so SRV\INST becomes SRV before
            // any domain is added.
            if (spRabbitServerName.Contains('\\'))
                spRabbitServerName = spRabbitServerName.Substring(0, spRabbitServerName.IndexOf('\\'));
            // With no domain the bare name is returned; otherwise the domain follows a dot, e.g.
            // SRV with domain example.local gives SRV.example.local.
            string domainName = GetMachineDomainName();
            if (string.IsNullOrEmpty(domainName) == false)
                return spRabbitServerName += $".{domainName}";
            else
                return spRabbitServerName;
        }
        /// <summary>
        /// Retourne le nom de domaine de la machine
        /// </summary>
        private string GetMachineDomainName()
        {
            try
            {
                // Domain.GetComputerDomain throws when the computer is not joined to a domain or
                // the domain cannot be reached; any exception yields an empty string, which
                // GetFQDNServerName treats as no domain. The Domain object is disposed once its
                // name is read.
                using (Domain domain = Domain.GetComputerDomain())
                    return domain.Name;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }
        #endregion

        #region UpdatingControls
        /// <summary>
        /// Résultats des champs sur les composants
        /// </summary>
        private void SetControlsWithResultDico(DevComponents.DotNetBar.LabelX dotNetBarIcon, DevComponents.DotNetBar.LabelX dotNetBarText, string key)
        {
            string value;
            // A plain key holds a value shown with image 0; failing that, the key followed by
            // ServiceKeys.ErrorSuffix holds an error text shown with image 2; if neither exists
            // both labels keep their previous content.
            if (_statusDico.TryGetValue(key, out value))
            {
                dotNetBarText.Text = value;
                dotNetBarIcon.Image = this.Form.statusImages.Images[0];
            }
            else
            {
                if (_statusDico.TryGetValue($"{key}{ServiceKeys.ErrorSuffix}", out value))
                {
                    dotNetBarText.Text = value;
                    dotNetBarIcon.Image = this.Form.statusImages.Images[2];
                }
            }
        }
        #endregion

        #region Rabbit
        #region Deployment
        /// <summary>
        /// Mise à jour des panels de la partie serveur
        /// </summary>
        private void SetDeploymentPanel(bool UtilsIsAvalaible)
        {
            // Install and deploy can only be enabled while the server is unavailable: installed
            // true enables install, installed false with enabled true enables deploy, and both
            // false leave both disabled.
            this.Form.btnRabbitInstall.Enabled = !UtilsIsAvalaible && _rabbitOptionInstalledFinish;
            // Any error shown on the install button is cleared each time the panel is refreshed.
            SetError(this.Form.btnRabbitInstall, "", true);
            this.Form.btnRabbitDeploy.Enabled = !UtilsIsAvalaible && !_rabbitOptionInstalledFinish && _rabbitOptionEnabledFinish;
            // The messaging configuration group is usable only when the server answered.
            this.Form.gpMessagerieConfig.Enabled = UtilsIsAvalaible;
            if (UtilsIsAvalaible)
            {
                this.Form.lblRabbitOptionEnabled.Text = Traduction.TradWord("Installation des services nécessaires");
                this.Form.lblRabbitOptionEnabled.Image = this.Form.statusImages.Images[0];
                this.Form.lblRabbitOptionInstalled.Text = Traduction.TradWord("Services déjà installés");
                this.Form.lblRabbitOptionInstalled.Image = this.Form.statusImages.Images[0];
            }
            else
            {
                this.Form.lblRabbitOptionEnabled.Text = Traduction.TradWord("Le management des services doit être actif");
                this.Form.lblRabbitOptionEnabled.Image = this.Form.statusImages.Images[3];
                this.Form.lblRabbitOptionInstalled.Text = Traduction.TradWord("Indisponible.");
                this.Form.lblRabbitOptionInstalled.Image = this.Form.statusImages.Images[3];
            }
        }
        /// <summary>
        /// Vérifie la version de RabbitMQ
        /// </summary>
        private void CheckRabbitVersion()
        {
            // The server is queried only while no status is cached, so later calls reuse the first
            // answer; a null or empty answer counts as unavailable.
            if ((_statusDico == null))
            {
                Log.WriteLog(LogEventType.Debug, $@"
                Check Version Server
                Vhost : {RabbitVHost}
                Servername : {_serverName}
                UserName : {_userName}
                Password : ***
                ", "", "");
                _statusDico = Jalvavel.RabbitMQ.Helper.ServiceManager.ServerIsActive(RabbitVHost, _serverName, _userName, _password);
            }
            if ((_statusDico != null) && _statusDico.Count > 0)
            {
                Log.WriteLog(LogEventType.Debug, "Result OK!", "", "");
                // SetDeploymentPanel(true) disables install, so the install button is enabled
                // again below only when the version is too old and the server is this machine.
                SetDeploymentPanel(true);
                SetControlsWithResultDico(this.Form.lblServerName, this.Form.lblServerNameValue, ServiceKeys.ServerNameStatusKey);
                SetControlsWithResultDico(this.Form.lblServerEdition, this.Form.lblServerEditionValue, ServiceKeys.EditionStatusKey);
                SetControlsWithResultDico(this.Form.lblRabbitVersion, this.Form.lblRabbitVersionValue, ServiceKeys.VersionStatusKey);
                SetControlsWithResultDico(this.Form.lblRabbitServiceRunning, this.Form.lblRabbitServiceRunningValue, ServiceKeys.ServiceRunningStatusKey);
                SetControlsWithResultDico(this.Form.lblRabbitUsersReady, this.Form.lblRabbitUsersReadyValue, ServiceKeys.UsersReadyStatusKey);
                if (CheckVersion(ServiceKeys.VersionStatusKey, _rabbitMinVersion, this.Form.btnRabbitInstall))
                {
                    if (IsLocalServer(_serverName))
                    {
                        this.Form.btnRabbitInstall.Enabled = true;
                        // _rabbitUpdateRequired is set only in this case.
                        _rabbitUpdateRequired = true;
                    }
                }
            }
            else
            {
                Log.WriteLog(LogEventType.Debug, "Server is not available", "", "");
                SetDeploymentPanel(false);
            }
        }
        /// <summary>
        /// Vérifie la seule info version serveur
        /// </summary>
        private bool CheckVersion(string key, Version minversion, Control controlError)
        {
            string value;
            // Returns true only when the version value exists and is below minversion, and then
            // shows ServiceKeys.VersionErrorMessage on controlError; e.g. 3.8.2 against a minimum
            // of 3.9 compares lower and returns true, while 3.9.1 returns false. Missing
            // components compare lower, so 3.9 is below 3.9.0. A missing value returns false, and
            // new Version throws on a value without at least a major.minor form.
            if (_statusDico.TryGetValue(key, out value))
            {
                Version version = new Version(value);
                if (version.CompareTo(minversion) >= 0)
                    return false;
                SetError(controlError, ServiceKeys.VersionErrorMessage, true);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Active User et permission pour représenter l'application
        /// </summary>
        private bool SetRabbitDeployment()
        {
            bool Result = false;

            //Enregistrer donnée serveurs directement
            Result = SaveRabbitMQApplicationSettings();
            // The activation process starts only if the current server, user and password were
            // saved first; a failed save returns false without starting anything.
            if (Result)
            {
                var RabbitMQServiceActivationProcess = new RabbitMQServiceActivationProcess((int)ValvoNia.UI.Variables.SoftStyle);
                ActivateRabbitMQServiceArgs Args = new ActivateRabbitMQServiceArgs()
                {
                    ServerName = _serverName,
                    UserName = _userName,
                    Password = _password
                };
                Args.AppVHosts.Add(RabbitVHost);
                Args.AppVHosts.Add(ServiceKeys.ActivationVHost);
                using (FormProcess processForm = new FormProcess(RabbitMQServiceActivationProcess))
                {
                    processForm.LogModeAutoClose = false;
                    processForm.RunWorkerAsync(Args);
                    // The returned value does not depend on how the started process ends; it is
                    // true once the process has been handed its arguments.
                    Result = true;
                }

            }
            return Result;
        }
        /// <summary>
        /// Mise à jour du serveur 
        /// </summary>
        private bool ResetRabbitDeployment()
        {
            // Unlike SetRabbitDeployment, nothing is saved first and every call that does not
            // throw returns true; the arguments differ only in using ServiceKeys.ResetVHost as the
            // second virtual host.
            bool Result = true;
            var RabbitMQServiceResetProcess = new RabbitMQServiceResetProcess((int)ValvoNia.UI.Variables.SoftStyle);

            ResetRabbitMQServiceArgs Args = new ResetRabbitMQServiceArgs()
            {
                ServerName = _serverName,
                UserName = _userName,
                Password = _password
            };
            Args.AppVHosts.Add(RabbitVHost);
            Args.AppVHosts.Add(ServiceKeys.ResetVHost);

            using (FormProcess processForm = new FormProcess(RabbitMQServiceResetProcess))
            {
                processForm.LogModeAutoClose = false;
                processForm.RunWorkerAsync(Args);
                Result = true;
            }

            return Result;
        }
        /// <summary>
        /// Sauvegarde les données du serveur en cours
        /// </summary>
        private bool SaveRabbitMQApplicationSettings()
        {
            bool result;
            // The current fields are written under Variables.RabbitMQRootConfigName, while
            // CheckServer reads from ServiceKeys.ServiceConfigName; the result is whatever
            // DefineServiceDatabaseConfiguration reports.
            Dictionary<string, string> dico = new Dictionary<string, string>()
                            {
                                { ServiceKeys.ServerNameKey, _serverName },
                                { ServiceKeys.UserNameKey, _userName },
                                { ServiceKeys.PasswordKey, _password }
                            };
            result = Jalvavel.RabbitMQ.Helper.ConfigurationHelper.DefineServiceDatabaseConfiguration(Variables.RabbitMQRootConfigName, dico);
            return result;
        }
        #endregion
        #endregion
    }
}
