/*
 * Provides the shared base for the SolrozoCam wrapper. The constructor hooks an assembly resolver
 * into the current AppDomain and prepares an encoder and a unit converter, and Dispose unhooks
 * that resolver. The resolver loads wrapper assemblies from embedded resources and other
 * assemblies from the Solrozo CAM bin folders or the application directory. CreateCustomFields
 * compares wanted custom fields against an entity type's attributes, adds missing ones and aligns
 * names, then saves the model only when asked to fix errors. Problems and progress go out through
 * the SolrozoCamError and SolrozoCamMessage events, raised via the protected helpers.
 */
using Solrozo.BaseUI.DescriptionEditor;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using IContext = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext;
using IEntity = Wpm.Implement.Manager.IEntity;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    [ComVisibleAttribute(false)]
    public class SolrozoCamBase : ISolrozoCamBase, ISolrozoCamBaseCommon, IDisposable
    {
        /// <summary>
        /// Raised once for each problem found; with no subscriber, errors are dropped.
        /// </summary>
        public event Jalvavel.Solrozo.Base.Interfaces.Error? SolrozoCamError;
        public event SolrozoMessageEventHandler? SolrozoCamMessage;

        public virtual string Name => "SolrozoCam V4.15.4";
        public UnitConverter UnitConverter => unitConverter;
        public Encoder Encoder => encoder;
        /// <summary>
        /// Set in the constructor; Dispose relies on it to remove the same resolver handler.
        /// </summary>
        private readonly AppDomain? currentDomain;
        /// <summary>
        /// Created only when the configured code page is not -1; otherwise Encoder returns null.
        /// </summary>
        protected Encoder encoder = null!;
        private UnitConverter unitConverter = null!;

        private string solrozoCamBinPath = "";
        private string solrozoCamx64BinPath = "";

        #region Property
        /// <summary>
        /// Resolved lazily: a read that finds the cache empty asks SolrozoPathHelper and stores the
        /// result, so an empty answer makes the next read ask again.
        /// </summary>
        public string SolrozoCamBinPath => string.IsNullOrEmpty(solrozoCamBinPath) ? solrozoCamBinPath = SolrozoPathHelper.GetBinPath(ActcutVersion.ActcutUnknown, true) : solrozoCamBinPath;
        public string SolrozoCamx64BinPath => string.IsNullOrEmpty(solrozoCamx64BinPath) ? solrozoCamx64BinPath = SolrozoPathHelper.GetBinPath(ActcutVersion.ActcutUnknown, false) : solrozoCamx64BinPath;
        #endregion

        public SolrozoCamBase()
        {
            if (currentDomain == null)
            {
                currentDomain = AppDomain.CurrentDomain;
                currentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
            }

            if ((int)ValvoNia.Base.Param.CodePage != -1)
                encoder = new ExportEncoder();
            if (unitConverter == null)
            {
                unitConverter = new UnitConverter();
                // The unit comes from the global parameters, while two decimals and the standard
                // measurement type are fixed.
                unitConverter.SP_Unite = ValvoNia.Base.Param.Unite;
                unitConverter.SP_Nb_Decimale = 2;
                unitConverter.SP_Type = ValvoNia.Base.Enums.MeasurementType.standard;
            }
        }

        public virtual void Dispose()
        {
            // Detaches the resolver; until this runs, the AppDomain keeps a reference to this
            // instance and keeps resolving through it.
            currentDomain!.AssemblyResolve -= CurrentDomain_AssemblyResolve;
        }

        /// <summary>
        /// Returns false only when an exception is thrown; missing or renamed fields are reported
        /// through SolrozoCamError but still return true. With fixError false, the attribute list
        /// is changed in memory only and UpdateModel is not called.
        /// </summary>
        public bool CreateCustomFields(IContext context, string entityTableName, List<ISolrozoCamCustomField> customFields, bool fixError)
        {
            bool isOk = true;
            try
            {
                var entityTypeModel = SolrozoCamHelper.ToContext(context).Kernel.GetEntityType(entityTableName);
                // Editable view of the entity type whose attribute list is changed in memory and
                // written back by UpdateModel.
                var entity = new EntityTypeFactory(SolrozoCamHelper.ToContext(context), 1, entityTypeModel, null, entityTableName, null);

                bool isModify = false;
                foreach (var customField in customFields)
                {
                    // An absent key means a missing field: it is reported, added as non-mandatory,
                    // and the loop continues, so the rename check below runs only for keys that
                    // already exist.
                    if (entity.EntityTypeAttributList.Count == 0 || entity.EntityTypeAttributList.Any(field => field.Key == customField.CustomFieldKey) == false)
                    {
                        RaiseSolrozoCAMError(entityTableName + ". Custom field not found in Solrozo CAM: " + customField.CustomFieldName);
                        var attribute = new FieldDescription(SolrozoCamHelper.ToContext(context).Kernel.UnitSystem, true)
                        {
                            Key = customField.CustomFieldKey,
                            Name = customField.CustomFieldName,
                            Editable = customField.SolrozoFieldEditable,
                            Visible = customField.SolrozoFieldVisible,
                            Mandatory = false,
                            FieldDescriptionType = customField.SolrozoFieldType
                        };
                        entity.EntityTypeAttributList.Add(attribute);
                        isModify = true;
                        continue;
                    }

                    if (entity.EntityTypeAttributList.Count > 0)
                    {
                        var item = entity.EntityTypeAttributList.FirstOrDefault(field => field.Key == customField.CustomFieldKey);
                        if (item != null)
                        {
                            // Matching is by key only: a key stored with name "Old" but wanted as
                            // "New" is reported and renamed to "New".
                            if (item.Name != customField.CustomFieldName)
                            {
                                RaiseSolrozoCAMError(entityTableName + ". Name custom field " + item.Name + " is different from " + customField.CustomFieldName);
                                item.Name = customField.CustomFieldName;
                                isModify = true;
                            }
                        }
                    }
                }
                // Saving needs both a change and fixError; otherwise nothing is written and no
                // message is raised.
                if (isModify && fixError)
                {
                    entity.UpdateModel();
                    RaiseSolrozoMessageEvent("custom field for " + entityTableName + " is correctly updated in Solrozo CAM.");
                }
            }
            catch (Exception ex)
            {
                // Any failure, including from GetEntityType or UpdateModel, is logged, reported,
                // and stops processing of the remaining fields.
                Log.WriteLog(ex, "CreateCustomField");
                RaiseSolrozoCAMError(ex.Message);
                isOk = false;
            }
            return isOk;
        }

        /// <summary>
        /// Resolves assemblies the runtime cannot find on its own. Names starting with
        /// "Jalvavel.SolrozoCam.Wrapper" come only from resources embedded in this assembly. Any other
        /// name is looked up in the x64 bin folder, then the bin folder, then the application base
        /// directory, and the first match wins. Returning null lets the runtime report the load
        /// failure.
        /// </summary>
        private Assembly? CurrentDomain_AssemblyResolve(object? sender, ResolveEventArgs args)
        {
            AssemblyName assemblyName = new AssemblyName(args.Name);

            if (assemblyName.Name.StartsWith("Jalvavel.SolrozoCam.Wrapper"))
            {
                return FindAndLoadAssembly(assemblyName.Name);
            }

            // The probe path is the folder plus the simple assembly name without an extension;
            // FindAndLoadFile adds the extension.
            var file = FindAndLoadFile(Path.Combine(SolrozoCamx64BinPath, assemblyName.Name));
            if (string.IsNullOrEmpty(file))
            {
                file = FindAndLoadFile(Path.Combine(SolrozoCamBinPath, assemblyName.Name));
            }
            if (string.IsNullOrEmpty(file))
            {
                file = FindAndLoadFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, assemblyName.Name));
            }
            if (string.IsNullOrEmpty(file) == false)
            {
                Log.WriteLog(LogEventType.Debug, "LoadAssemblySrv : " + file);
                // Dependencies of the loaded file that the runtime cannot find raise
                // AssemblyResolve again and come back here.
                return Assembly.LoadFrom(file);
            }
            return null;
        }

        /// <summary>
        /// Only locates the file: it tries name.dll, then name.exe, then the bare name, and returns
        /// the first existing path or an empty string. For example, "bin/Foo" with only
        /// "bin/Foo.exe" present returns "bin/Foo.exe".
        /// </summary>
        private string FindAndLoadFile(string file)
        {
            string directDLLName = file;
            if (File.Exists(directDLLName + ".dll"))
            {
                directDLLName += ".dll";
            }
            else if (File.Exists(directDLLName + ".exe"))
            {
                directDLLName += ".exe";
            }
            else if (!File.Exists(directDLLName))
            {
                directDLLName = "";
            }
            return directDLLName;
        }

        private Assembly? FindAndLoadAssembly(string artefactName)
        {
            // The resource name is this assembly's simple name, a dot, the requested name and
            // ".embedded.dll"; a missing resource returns null.
            string resourceName = string.Format("{0}.{1}.embedded.dll", Assembly.GetExecutingAssembly().GetName().Name, artefactName);
            using Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);
            if (stream != null)
            {
                var assemblyData = new byte[stream.Length];
                stream.Read(assemblyData, 0, assemblyData.Length);
                // Loaded from a byte array, so the assembly has no file location.
                return Assembly.Load(assemblyData);
            }
            return null;
        }

        /// <summary>
        /// Writes the field only when the value differs and returns whether it did, so callers can
        /// tell whether anything needs saving. The stored value is cast to T, so it must already be
        /// of that type.
        /// </summary>
        protected static bool UpdateEntityValue<T>(IEntity solrozoEntity, string fieldName, T expectedValue)
        {
            bool hasFieldBeenModified = false;
            var actualValue = (T)solrozoEntity.GetFieldValue(fieldName);

            if (!EqualityComparer<T>.Default.Equals(expectedValue, actualValue))
            {
                hasFieldBeenModified = true;
                solrozoEntity.SetFieldValue(fieldName, expectedValue);
            }

            return hasFieldBeenModified;
        }

        protected void RaiseSolrozoMessageEvent(string message)
        {
            // The delegate is copied to a local so that an unsubscribe on another thread between
            // the check and the call cannot leave it null.
            SolrozoMessageEventHandler? messageHandler = SolrozoCamMessage;
            if (messageHandler == null)
                return;
            messageHandler(message);
        }
        protected void RaiseSolrozoCAMError(string errorMesssage)
        {
            // Same local-copy pattern as the message event; errors are only forwarded, never
            // thrown.
            Jalvavel.Solrozo.Base.Interfaces.Error? errorHandler = SolrozoCamError;
            if (errorHandler == null)
                return;
            errorHandler(errorMesssage);
        }
    }
}
