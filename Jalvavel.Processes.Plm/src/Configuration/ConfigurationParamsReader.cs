/*
 * Loads configuration parameters into the general and company sections of a result object. OnRun
 * builds a list of configuration ids and fetches the parameter table once for all of them through
 * Param_Factory. For each id it takes the public instance properties of GeneralParam (id 0) or
 * CompanyParam (any other id) and passes them to ReadFromParam, which fills each marked property
 * from the table or from the attribute's default. Progress goes through OnLog, OnStarted and
 * OnCompleted, and any exception is logged, reported through OnAborted and rethrown.
 */
using QSP;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using System;
using System.Data.Common;
using System.Linq;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Extensions;
using System.Reflection;
using ValvoNia.Base.Attributes;
using NormeLin.Base;
using NormeLin.Base.Profile;
using NormeLin.Base.Param;

namespace Jalvavel.Processes.Plm.Configuration
{
    internal class ConfigurationParamsReader : ApplicationProcess<ConfigurationParamsReaderArgs, ConfigurationParamsReaderResult>
    {
        public override string Name => nameof(ConfigurationParamsReader);
        public override string Text => LocalTrad.Param_label_Identifier;

        /// <summary>
        /// Stored by OnRun so the run's Args and Result stay reachable for the rest of the run.
        /// </summary>
        private RunParam<ConfigurationParamsReaderArgs, ConfigurationParamsReaderResult> Param;
        private DbCommand Cmd;

        public ConfigurationParamsReader()
        {
            TradStatus = false;
        }

        #region Méthodes privées
        //---------------------------------------------------------------------
        private bool CanceledConnectorError()
        {
            // Returns true only when Cancel is set, after logging a warning, cancelling the held
            // command if there is one and raising the cancelled notification; otherwise it returns
            // false and does nothing else.
            if (Cancel)
            {
                OnLog(ValvoNia.Base.Enums.LogEventType.Warning, $"{Text} canceled!", "");
                if (Cmd != null)
                {
                    OnLog(ValvoNia.Base.Enums.LogEventType.Information, "Command canceled", "");
                    Cmd.Cancel();
                }
                OnCancelled("");
                return true;
            }
            return false;
        }

        //-----------------------------------------------------------------------
        private void Init()
        {
            // Resets the processed counter at the start of each run.
            NbProcessed = 0;
        }
        /// <summary>
        /// For each property with a ParamInitAttribute and a non-blank ParamName, starts from the
        /// attribute's DefaultValue, replaces it with the value of the first row whose configid and
        /// identifier match, then converts it by property type: enums, bools and ints are converted
        /// with 0 or false passed as the fallback, and other types are assigned unchanged.
        /// Properties without the attribute, or with a blank name, keep their current value.
        /// </summary>
        private void ReadFromParam(Param_Table table, object dto, PropertyInfo[] properties, int configurationId)
        {
            for (int i = 0; i < properties.Length; i++)
            {
                var prop = properties[i];
                var attributes = prop.GetCustomAttributes(typeof(ParamInitAttribute), false);
                if (attributes.Length != 0)
                {
                    // Only the first ParamInitAttribute on a property is used.
                    var param = (ParamInitAttribute)attributes[0];
                    if (!string.IsNullOrWhiteSpace(param.ParamName))
                    {
                        var paramValue = param.DefaultValue;
                        // on va chercher en base si le paramètre existe
                        var rowList = table.Select($"configid={configurationId} And identifier='{param.ParamName}'");
                        // With no matching row the attribute default is kept, and with several
                        // matching rows only the first is read.
                        if (rowList.Length > 0)
                            paramValue = rowList[0].GetValParam(paramValue);
                        // transforme la valeur en fonction du type de propriété
                        if (prop.PropertyType.IsEnum)
                            prop.SetValue(dto, Enum.ToObject(prop.PropertyType, paramValue.ToInt32(0)));
                        else if (prop.PropertyType == typeof(bool))
                            prop.SetValue(dto, paramValue.ToBoolean(false));
                        else if (prop.PropertyType == typeof(int))
                            prop.SetValue(dto, paramValue.ToInt32(0));
                        else if (prop.PropertyType == typeof(string))
                        {
                            // Strings tagged ProfileAutoPrefix hold a number that Profile_Factory
                            // turns into the prefix text that is stored.
                            if (param.Tag.HasFlag(ParamTag.ProfileAutoPrefix))
                            {
                                paramValue = Profile_Factory.GetProfileAutoPrefix(paramValue.ToInt32(0), null);
                                prop.SetValue(dto, paramValue);
                            }
                            else if (param.ParamName.ToUpper().Contains(LocalTrad.Param_DirDfltPathModify))
                            {
                                // Directory parameters, found by the upper-cased name containing
                                // the marker text, get a trailing slash when non-blank; null or
                                // blank values are stored as they are.
                                if (paramValue != null && !string.IsNullOrWhiteSpace(paramValue.ToTrim()))
                                    prop.SetValue(dto, paramValue.ToString().AddSlashToDirectory());
                                else
                                    prop.SetValue(dto, paramValue);
                            }
                            else
                                prop.SetValue(dto, paramValue);
                        }
                        else if (prop.PropertyType == typeof(ProfilePrefix))
                        {
                            // The stored number is turned into prefix text and then parsed into a
                            // ProfilePrefix together with the attribute's Unit.
                            paramValue = ProfilePrefix.GetFromString(Profile_Factory.GetProfileAutoPrefix(paramValue.ToInt32(0), null), param.Unit);
                            prop.SetValue(dto, paramValue);
                        }
                        else
                            prop.SetValue(dto, paramValue);
                    }
                }
            }
        }
        #endregion
        #region override
        //-----------------------------------------------------------------------
        protected override void OnRun(RunParam<ConfigurationParamsReaderArgs, ConfigurationParamsReaderResult> param)
        {
            // Checked before anything is logged or started, so a run without Args raises no start
            // notification.
            if (param.Args == null)
                throw new ArgumentNullException(nameof(ConfigurationParamsReaderArgs));
            Param = param;
            OnLog(ValvoNia.Base.Enums.LogEventType.Information, Text + $" Process RUN {param.Args.CnxObject.CnxId}", "");
            OnStarted(TradWord.CONFIG_PARAMS);
            try
            {
                Init();
                // Id 0 means general parameters. For example, LoadGeneralParams true and CompanyId
                // 12 give ids [0, 12]: one query, then General is filled from configid=0 rows and
                // Company from configid=12 rows.
                var ids = new System.Collections.Generic.List<int>();
                if (Param.Args.LoadGeneralParams)
                    ids.Add(0);
                if (Param.Args.CompanyId > 0)
                    ids.Add(Param.Args.CompanyId);
                // When nothing is requested, no query is made and Result is left as it was, but
                // the run still completes.
                if (ids.Count > 0)
                {
                    var paramTable = Param_Factory.GetParams(ids, null, Param.Args.CnxObject);
                    // A null or empty table also skips filling, so Result can stay null when none
                    // was passed in.
                    if (paramTable != null && paramTable.Count > 0)
                    {
                        // An existing Result is reused, and a new one is created only when none
                        // was supplied.
                        if (Param.Result == null)
                            Param.Result = new ConfigurationParamsReaderResult();
                        var configParams = Param.Result.ConfigParams;
                        foreach (var i in ids)
                        {
                            PropertyInfo[] propertyInfos;
                            if (i == 0)
                            {
                                propertyInfos = typeof(ConfigurationParams.GeneralParam).GetProperties(BindingFlags.Public | BindingFlags.Instance);
                                ReadFromParam(paramTable, configParams.General, propertyInfos, i);
                            }
                            else
                            {
                                propertyInfos = typeof(ConfigurationParams.CompanyParam).GetProperties(BindingFlags.Public | BindingFlags.Instance);
                                ReadFromParam(paramTable, configParams.Company, propertyInfos, i);
                            }
                        }
                    }
                }

                OnLog(ValvoNia.Base.Enums.LogEventType.Information, Text + " Process END", "");
                OnCompleted(TradWord.DONE);
            }
            catch (Exception ex)
            {
                // Rethrowing after OnAborted lets the caller see the original exception too.
                OnLog(ex, "Sp.?? " + Text + " ERROR!");
                OnAborted(ex);
                throw;
            }
        }
        #endregion
    }
}
