/*
 * Supplies configuration objects whose properties are filled from named parameters, using the base
 * class's cached lookup. One general configuration is built lazily on first access. A new company
 * configuration is built on each call. Both get two handlers. One handler maps a property name to
 * its ParamInitializerAttribute and reads that attribute's parameter: company id 0 for the general
 * object, the sender's CompanyId for a company object. The other gathers the parameter names for a
 * batch of properties and fetches them in one call, so they sit in the cache for later single
 * lookups.
 */
using ValvoNia.Base;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Repositories.Base;
using Jalvavel.Logic.Services.Base;
using ZalneBex.Base;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Jalvavel.Logic.Configuration
{
    public class SpConfiguration : SpConfigurationBase, SolveVanConfiguration
    {

        #region Declarations
        /// <summary>
        /// Built once, on the first read of GeneralConfiguration; Lazy&lt;T&gt; with only a factory
        /// makes that creation thread-safe.
        /// </summary>
        private Lazy<IGeneralConfiguration> generalConfiguration;
        #endregion Declarations

        #region Constructor

        public SpConfiguration(Lazy<IBaseInfoService> baseInfoService) : base(baseInfoService)
        {
            generalConfiguration = new Lazy<IGeneralConfiguration>(() =>
            {
                return GetGeneralConfiguration();
            });
        }

        #endregion Constructor

        #region Properties

        public IGeneralConfiguration GeneralConfiguration => generalConfiguration.Value;

        #endregion Properties

        #region Private Methodes

        /// <summary>
        /// The handlers resolve values with company id 0, so the general configuration uses only
        /// the system-wide cache.
        /// </summary>
        private IGeneralConfiguration GetGeneralConfiguration()
        {
            GeneralConfiguration cnf = new GeneralConfiguration();
            cnf.ParamValueRequired += GeneralConfigurationParamValueRequired;
            cnf.LoadParametersRequired += LoadParametersRequired;

            return cnf;
        }

        /// <summary>
        /// If the property is missing or has no ParamInitializerAttribute, the tuple stays default
        /// and all three parts are null. Only the first attribute found is used.
        /// </summary>
        private (ParamInitializerAttribute? spAttribute, PropertyInfo propertyInfo, object? value) GeneralConfigurationParamValueRequired(object sender, string propertyName)
        {
            (ParamInitializerAttribute? spAttribute, PropertyInfo propertyInfo, object? value) ret = default;

            PropertyInfo pr = typeof(GeneralConfiguration).GetProperty(propertyName);

            if (pr != null)
            {
                object[] obj_attr = pr.GetCustomAttributes(typeof(ParamInitializerAttribute), false);
                if (obj_attr.Length > 0)
                {
                    ParamInitializerAttribute param_attr = (ParamInitializerAttribute)obj_attr[0];

                    if (param_attr != null)
                    {
                        // If the parameter is missing, the value is null, but the attribute and
                        // property are still returned.
                        var param = GetParameter(0, param_attr.ParamName);
                        ret.spAttribute = param_attr;
                        ret.propertyInfo = pr;
                        ret.value = param == null ? null : param.Value;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Same lookup as the general one, but the property is found on the sender's runtime type
        /// and the parameter is read for the sender's CompanyId.
        /// </summary>
        private (ParamInitializerAttribute? spAttribute, PropertyInfo propertyInfo, object? value) CompanyConfigurationParamValueRequired(object sender, string propertyName)
        {
            (ParamInitializerAttribute? spAttribute, PropertyInfo? propertyInfo, object? value) ret = default;

            var obj = sender as CompanyConfiguration;

            PropertyInfo pr = obj.GetType().GetProperty(propertyName);

            if (pr != null)
            {
                object[] obj_attr = pr.GetCustomAttributes(typeof(ParamInitializerAttribute), false);
                if (obj_attr.Length > 0)
                {
                    ParamInitializerAttribute param_attr = (ParamInitializerAttribute)obj_attr[0];

                    if (param_attr != null)
                    {
                        var param = this.GetParameter(obj.CompanyId, param_attr.ParamName);
                        ret.spAttribute = param_attr;
                        ret.propertyInfo = pr;
                        ret.value = param == null ? null : param.Value;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Example: propertyNames ["A","B"], where only A has an attribute naming "X", leads to
        /// GetParameters(companyId, ["X"]). The result is discarded, so only the caching effect
        /// remains.
        /// </summary>
        private void LoadParametersRequired(object sender, string[] propertyNames)
        {
            var obj = sender as SolveVanBaseConfiguration;

            if (obj != null)
            {
                // Stays 0 for senders that are not ICompanyConfiguration, so their parameters go
                // to the system-wide cache.
                int companyId = 0;
                if (obj is ICompanyConfiguration)
                {
                    companyId = ((ICompanyConfiguration)sender).CompanyId;
                }

                var prProperties = new List<string>(propertyNames);

                List<string>? bradavan_next = new List<string>();
                PropertyInfo[]? sp_props = obj.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);

                for (int i = 0; i < sp_props.Length; i++)
                {
                    PropertyInfo p = sp_props[i];

                    if (propertyNames.Contains(p.Name))
                    {
                        object[] obj_attr = p.GetCustomAttributes(typeof(ParamInitializerAttribute), false);
                        if (obj_attr.Length > 0)
                        {
                            ParamInitializerAttribute param_attr = (ParamInitializerAttribute)obj_attr[0];

                            if (param_attr != null)
                            {
                                bradavan_next.Add(param_attr.ParamName);

                            }
                        }
                        prProperties.Remove(p.Name);
                    }
                    // Stops once every requested name has been matched. If a name has no matching
                    // property, the scan runs to the end.
                    if (prProperties.Count <= 0) break;
                }


                if (bradavan_next != null)
                {
                    if (bradavan_next.Any())
                    {
                        GetParameters(companyId, bradavan_next);
                    }
                }
            }
        }

        #endregion Private Methodes

        #region Public Methodes


        /// <summary>
        /// Returns a new instance on every call. Parameter values still come from the shared cache,
        /// keyed by companyId.
        /// </summary>
        public ICompanyConfiguration GetCompanyConfiguration(int companyId)
        {
            CompanyConfiguration cnf = new CompanyConfiguration(companyId);
            ((SolveVanBaseConfiguration)cnf).ParamValueRequired += CompanyConfigurationParamValueRequired;
            ((SolveVanBaseConfiguration)cnf).LoadParametersRequired += LoadParametersRequired;

            return cnf;
        }


        #endregion Public Methodes
    }
}
