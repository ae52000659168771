/*
 * Subscribes to the current AppDomain's assembly resolution, sets up an optional export encoder
 * and a unit converter from global parameters, and reconciles custom fields on a Solrozo entity
 * type. The constructor attaches ResolveAssembly and Dispose detaches it. Missing assemblies are
 * looked for in the x64 bin folder, then the bin folder, then the application base directory,
 * while log4net comes only from an embedded resource. CreateCustomFields adds or renames field
 * descriptions in an EntityTypeFactory model and saves it only on request. Problems and progress
 * are reported through the SolrozoCamError and SolrozoCamMessage events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Solrozo.BaseUI.DescriptionEditor;
using Actcut.ResourceModel;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using Wpm.Schema.Kernel;

using IContext = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext;
using IEntity = Wpm.Implement.Manager.IEntity;
namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    public class SolrozoCamBase : ISolrozoCamBase
    {
        /// <summary>
        /// The domain this instance subscribed to, kept so Dispose can remove the same handler.
        /// </summary>
        private readonly AppDomain appDomain;

        protected Encoder encoder;

        #region Required for Base

        public event Error SolrozoCamError;

        public event SolrozoMessageEventHandler SolrozoCamMessage;

        public virtual string Name
        {
            get
            {
                return "BELSAVIK - SolrozoInvest";
            }
        }

        private UnitConverter unitConverter;

        public UnitConverter UnitConverter
        {
            get
            {
                return unitConverter;
            }
        }

        public Encoder Encoder
        {
            get { return encoder; }
        }

        /// <summary>
        /// Filled on first read; if the helper returns an empty string, it is asked again on the
        /// next read.
        /// </summary>
        private string binPath = "";

        public string SolrozoCamBinPath
        {
            get
            {
                if (string.IsNullOrEmpty(binPath))
                {
                    binPath = SolrozoPathHelper.GetBinPath(ActcutVersion.SolrozoCam, true);
                }
                return binPath;
            }
        }

        private string x64BinPath = "";

        public string SolrozoCamx64BinPath
        {
            get
            {
                if (string.IsNullOrEmpty(x64BinPath))
                {
                    x64BinPath = SolrozoPathHelper.GetBinPath(ActcutVersion.SolrozoCam, false);
                }
                return x64BinPath;
            }
        }

        #endregion

        public SolrozoCamBase()
        {
            // The handler is attached once per instance, so each new SolrozoCamBase adds another
            // AssemblyResolve subscription to the current domain.
            if (appDomain == null)
            {
                appDomain = AppDomain.CurrentDomain;
                appDomain.AssemblyResolve += ResolveAssembly;
            }
            // The encoder is only created when Param.CodePage is not -1, so Encoder can return
            // null and callers must allow for that.
            if ((int)Param.CodePage != -1)
            {
                encoder = new ExportEncoder();
            }
            if (unitConverter == null)
            {
                // Values are taken from Param.Unite, formatted with two decimals and set to the
                // diameter measurement type.
                unitConverter = new UnitConverter();
                unitConverter.SP_Unite = Param.Unite;
                unitConverter.SP_Nb_Decimale = 2;
                unitConverter.SP_Type = MeasurementType.Diameter;
            }
        }

        public virtual void Dispose()
        {
            // Each instance subscribes separately, so every instance must be disposed to remove
            // its own handler.
            appDomain.AssemblyResolve -= ResolveAssembly;
        }

        /// <summary>
        /// Returns false only when saving the model throws; when fixError is false, differences are
        /// reported but nothing is saved.
        /// </summary>
        public bool CreateCustomFields(IContext context, string entityTableName, List<ISolrozoCamCustomField> customFields, bool fixError)
        {
            bool result = true;

            #region Recuperation des informations de Solrozo
            IEntityType rscType = SolrozoCamHelper.ToContext(context).Kernel.GetEntityType(entityTableName);
            bool useSolrozo = false;
            var model = new EntityTypeFactory(SolrozoCamHelper.ToContext(context), WpmEntityRights.Edit, rscType, null, entityTableName, null);
            #endregion

            foreach (var customField in customFields)
            {
                // A field counts as missing when the list is empty or no description has its key;
                // it is added and the loop moves on without the rename check.
                if (model.EntityTypeAttributList.Count == 0 || !model.EntityTypeAttributList.Any(item => item.Key == customField.CustomFieldKey))
                {
                    RaiseSolrozoCAMError(entityTableName + " - Field already exist : " + customField.CustomFieldName);

                    var solrozoField = new FieldDescription(SolrozoCamHelper.ToContext(context).Kernel.UnitSystem, true)
                    {
                        Key = customField.CustomFieldKey,
                        Name = customField.CustomFieldName,
                        Editable = customField.SolrozoFieldEditable,
                        Visible = customField.SolrozoFieldVisible,
                        Mandatory = false,
                        FieldDescriptionType = customField.SolrozoFieldType
                    };

                    model.EntityTypeAttributList.Add(solrozoField);
                    useSolrozo = true;
                    continue;
                }

                // For an existing key with a different name, the model takes the caller's name;
                // for example, key K1 stored as "Thick" with a requested name of "Thickness"
                // raises an error event, renames it to "Thickness" and marks the model for saving.
                var description = model.EntityTypeAttributList.FirstOrDefault(item => item.Key == customField.CustomFieldKey);
                if (description != null)
                {
                    if (description.Name != customField.CustomFieldName)
                    {
                        RaiseSolrozoCAMError(entityTableName + " - Field : " + description.Name + " try to read : " + customField.CustomFieldName);
                        description.Name = customField.CustomFieldName;
                        useSolrozo = true;
                    }
                }
            }

            try
            {
                // Only a model that gained or renamed a field is saved, and only when fixError is
                // set; otherwise the in-memory changes are not written.
                if (useSolrozo && fixError)
                {
                    model.UpdateModel();
                    RaiseSolrozoMessageEvent("UpdateModel " + entityTableName + " done");
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "Exception in CreateCustomFields", "", false);
                RaiseSolrozoCAMError(ex.Message);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Returning null lets the runtime raise its normal load failure.
        /// </summary>
        private Assembly ResolveAssembly(object sender, ResolveEventArgs args)
        {
            var assemblyName = new AssemblyName(args.Name);
            // log4net is never searched for on disk, so a missing embedded resource means it is
            // not resolved.
            if (assemblyName.Name.StartsWith("log4net"))
            {
                return this.LoadEmbeddedAssembly(assemblyName.Name);
            }

            // The simple name without version or culture is used as a file stem in each folder,
            // and the first folder with a match wins.
            var text = this.FindAssemblyFile(Path.Combine(this.SolrozoCamx64BinPath, assemblyName.Name));
            if (string.IsNullOrEmpty(text))
            {
                text = this.FindAssemblyFile(Path.Combine(this.SolrozoCamBinPath, assemblyName.Name));
            }
            if (string.IsNullOrEmpty(text))
            {
                text = AppDomain.CurrentDomain.BaseDirectory;
                text = this.FindAssemblyFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, assemblyName.Name));
            }
            if (!string.IsNullOrEmpty(text))
            {
                Log.WriteLog(LogEventType.Information, "dll loading : " + text, string.Empty, string.Empty);
                return Assembly.LoadFrom(text);
            }
            return null;
        }

        /// <summary>
        /// Tries stem + ".dll", then stem + ".exe", then the bare path, and returns an empty string
        /// if none exists; for example, "bin\Foo" becomes "bin\Foo.dll" when that file is present.
        /// </summary>
        private string FindAssemblyFile(string text)
        {
            string text2 = text;
            if (File.Exists(text2 + ".dll"))
            {
                text2 += ".dll";
            }
            else if (File.Exists(text2 + ".exe"))
            {
                text2 += ".exe";
            }
            else if (!File.Exists(text2))
            {
                text2 = string.Empty;
            }
            return text2;
        }

        private Assembly LoadEmbeddedAssembly(string name)
        {
            Assembly assembly = null;
            // The resource is named from the executing assembly's name + ".Resources." + name +
            // ".gz", and its bytes are read into one buffer that is passed to Assembly.Load; a
            // missing resource yields null.
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(Assembly.GetExecutingAssembly().GetName().Name + ".Resources." + name + ".gz"))
            {
                if (stream != null)
                {
                    byte[] array = new byte[stream.Length];
                    stream.Read(array, 0, array.Length);
                    assembly = Assembly.Load(array);
                }
            }
            return assembly;
        }

        /// <summary>
        /// Writes only when the stored value differs from expectedValue under the default comparer
        /// and returns true only in that case; for example, a stored 5 against an expected 5
        /// returns false with no write. The stored value must cast to T, or the cast throws.
        /// </summary>
        protected static bool UpdateEntityValue<T>(Wpm.Implement.Manager.IEntity solrozoEntity, string fieldName, T expectedValue)
        {
            bool result = false;
            T v = (T)solrozoEntity.GetFieldValue(fieldName);
            if (EqualityComparer<T>.Default.Equals(expectedValue, v)) return result;

            result = true;
            solrozoEntity.SetFieldValue(fieldName, expectedValue);

            return result;
        }

        protected void RaiseSolrozoMessageEvent(string message)
        {
            // Copying the delegate first means a handler removed after the check cannot cause a
            // null call; with no subscribers the message is dropped.
            var error = SolrozoCamMessage;
            if (error == null)
                return;

            error(message);
        }

        protected void RaiseSolrozoCAMError(string errorMesssage)
        {
            // Same pattern as the message event: with no subscribers, errors are silently
            // discarded.
            var error = SolrozoCamError;
            if (error == null)
                return;

            error(errorMesssage);
        }
    }
}
