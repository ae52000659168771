/*
 * Sets up run-time loading of the SolrozoCam assemblies and keeps custom fields on entity types in
 * line with a wanted list, reporting through an error event and a message event. The constructor
 * hooks OnResolveAssembly onto the current domain's AssemblyResolve event, and Dispose unhooks it,
 * so each instance should be disposed. The resolver loads names that start with "INTEROP.A" from
 * an embedded resource; for any other name it looks in the x64 bin folder, then the bin folder,
 * then the application base directory. CreateCustomFields adds missing fields and renames changed
 * ones, and commits them only when asked to. Derived classes use the protected helpers to update
 * entity values and raise both events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Solrozo.BaseUI.DescriptionEditor;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using Wpm.Implement.ComponentEditor;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using Solrozo;

using IContext = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext;
using IEntity = Wpm.Implement.Manager.IEntity;
namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    public class SolrozoCamBase : ISolrozoCamBase, ISolrozoCamBaseCommon, IDisposable
    {
        #region members

        /// <summary>
        /// The domain whose AssemblyResolve handler this instance owns; Dispose needs it to detach
        /// the same handler.
        /// </summary>
        readonly AppDomain appDomain;

        /// <summary>
        /// Stays null when Param.CodePage is Ansi_1252, so callers of Encoder must allow for null.
        /// </summary>
        protected Encoder encoder;

        private UnitConverter unitConverter;
        /// <summary>
        /// Empty means "not resolved yet"; if the helper returns an empty path, the lookup runs
        /// again on the next read.
        /// </summary>
        private string binPath = "";
        private string x64BinPath = "";

        #endregion

        #region events

        public event Error SolrozoCamError;

        public event SolrozoMessageEventHandler SolrozoCamMessage;

        #endregion

        #region properties

        public virtual string Name => ai.gf(124844);

        /// <summary>
        /// Unit converter
        /// </summary>
        public UnitConverter UnitConverter => unitConverter;

        public Encoder Encoder => encoder;

        /// <summary>
        /// The path is resolved on first read and cached; it is searched second when an assembly is
        /// resolved.
        /// </summary>
        public string SolrozoCamBinPath {
            get
            {
                if (string.IsNullOrEmpty(binPath))
                {
                    binPath = SolrozoPathHelper.GetBinPath(ActcutVersion.SolrozoCam, true);
                }
                return binPath;
            }
        }

        public string SolrozoCamx64BinPath
        {
            get
            {

                // Same lazy caching as SolrozoCamBinPath, with false passed to the helper; this
                // folder is searched first.
                if (string.IsNullOrEmpty(x64BinPath))
                {
                    x64BinPath = SolrozoPathHelper.GetBinPath(ActcutVersion.SolrozoCam, false);
                }
                return x64BinPath;
            }
        }

        #endregion


        #region constructors

        public SolrozoCamBase()
        {
            // The handler is attached once per instance to the current domain; every instance
            // created adds another subscription, and Dispose removes it again.
            if (appDomain == null)
            {
                appDomain = AppDomain.CurrentDomain;
                appDomain.AssemblyResolve += OnResolveAssembly;
            }

            // A special encoder is only needed for code pages other than Ansi_1252.
            if (Param.CodePage != CodePage.Ansi_1252)
            {
                encoder = new ExportEncoder();
            }

            if (unitConverter == null)
            {
                // Formats linear measures in the unit from Param.Unite with 2 decimals.
                unitConverter = new UnitConverter();
                unitConverter.SP_Unite = Param.Unite;
                unitConverter.SP_Nb_Decimale = 2;
                unitConverter.SP_Type = MeasurementType.Lineaire;
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Detaching the resolver here keeps a disposed instance from staying reachable through the
        /// domain event and from still answering resolve requests.
        /// </summary>
        public virtual void Dispose()
        {
            appDomain.AssemblyResolve -= OnResolveAssembly;
        }


        /// <summary>
        /// Handle the SolrozoCamCustomFields class
        /// </summary>
        /// <param name="context"></param>
        /// <param name="entityTableName"></param>
        /// <param name="customFields"></param>
        /// <param name="fixError"></param>
        /// <returns>Success or not</returns>
        public bool CreateCustomFields(IContext context, string entityTableName, List<ISolrozoCamCustomField> customFields, bool fixError)
        {
            IEntityType entity = null;
            IEntityTypeFactory factory = null;

            bool wasModelUpdated = false;
            bool wasCreateOrUpdated = true;

            entity = SolrozoCamHelper.ToContext(context).Kernel.GetEntityType(entityTableName);
            // The factory holds the entity type's attribute list; every change below is made on it
            // and is saved only by UpdateModel.
            factory = new EntityTypeFactory(SolrozoCamHelper.ToContext(context), 1, entity, null, entityTableName, null);

            foreach (ISolrozoCamCustomField customField in customFields)
            {
                // A key that is missing gets a new optional field, and an error event is raised
                // for it even when fixError is false.
                if (factory.EntityTypeAttributList.Count == 0 ||
                    !factory.EntityTypeAttributList.Any(item => item.Key == customField.CustomFieldKey))
                {
                    RaiseSolrozoCAMError(entityTableName + " : missing field " + customField.CustomFieldName);

                    IFieldDescription fieldDescription = new FieldDescription(SolrozoCamHelper.ToContext(context).Kernel.UnitSystem, true)
                    {
                        Key = customField.CustomFieldKey,
                        Name = customField.CustomFieldName,
                        Editable = customField.SolrozoFieldEditable,
                        Visible = customField.SolrozoFieldVisible,
                        Mandatory = false,
                        FieldDescriptionType = customField.SolrozoFieldType
                    };
                    factory.EntityTypeAttributList.Add(fieldDescription);
                    wasModelUpdated = true;
                }
                else
                {
                    // Keys match but names may differ; for example, an existing "Ref" under the
                    // key of a field now named "Reference" is renamed, and an error event reports
                    // the rename.
                    IFieldDescription existingField = factory.EntityTypeAttributList.FirstOrDefault(item => item.Key == customField.CustomFieldKey);
                    if (existingField != null && existingField.Name != customField.CustomFieldName)
                    {
                        RaiseSolrozoCAMError(entityTableName + " : field " + existingField.Name + " renamed to " + customField.CustomFieldName);
                        existingField.Name = customField.CustomFieldName;
                        wasModelUpdated = true;
                    }
                }
            }

            try
            {
                // Without fixError the changes are only reported and the model is never saved;
                // with no changes there is nothing to save.
                if (wasModelUpdated && fixError)
                {
                    factory.UpdateModel();
                    RaiseSolrozoMessageEvent(ai.gf(124616) + entityTableName + ai.gf(124596));
                }
            }
            catch(Exception ex)
            {
                // A failed save is logged and reported, and it is the only way this method returns
                // false.
                Log.WriteLog(ex, ai.gf(124601));
                wasCreateOrUpdated = false;
                RaiseSolrozoCAMError(ex.Message);
            }
            // True also when fixError is false and fields are missing or renamed, so true does not
            // mean the model is complete.
            return wasCreateOrUpdated;
        }

        /// <summary>
        /// Resolve the assemblies from the SolrozoCam binary folders or the application folder.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        private Assembly OnResolveAssembly(object sender, ResolveEventArgs args)
        {

            AssemblyName assemblyName = new AssemblyName(args.Name);
            // Interop assemblies whose names start this way come from resources embedded in this
            // assembly, not from disk.
            if (assemblyName.Name.StartsWith("INTEROP.A"))
                return LoadAssemblyFromPath(assemblyName.Name);
            // Search order is x64 bin folder, bin folder, then application base directory; the
            // first folder that has a match wins.
            string assemblyFilePath = CheckForAssembly(Path.Combine(SolrozoCamx64BinPath, assemblyName.Name));
            if (string.IsNullOrEmpty(assemblyFilePath))
                assemblyFilePath = CheckForAssembly(Path.Combine(SolrozoCamBinPath, assemblyName.Name));
            if (string.IsNullOrEmpty(assemblyFilePath))
            {
                assemblyFilePath =
                    CheckForAssembly(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, assemblyName.Name));
            }

            if (!string.IsNullOrEmpty(assemblyFilePath))
            {
                Log.WriteLog(LogEventType.Information, ai.gf(124819) + assemblyFilePath);
                // LoadFrom loads from the file path, so the file must stay at that location.
                return Assembly.LoadFrom(assemblyFilePath);
            }
            // Returning null lets the runtime go on with its normal failure for this name.
            return null;
        }

        /// <summary>
        /// Tries the path with two suffixes in turn, then the bare path, and returns the first that
        /// exists or an empty string if none does.
        /// </summary>
        private string CheckForAssembly(string path)
        {
            string result = path;
            if (File.Exists(result + ai.gf(124768)))
                result = result + ai.gf(124768);
            else if (File.Exists(result + ai.gf(124672)))
                result = result + ai.gf(124672);
            else if (!File.Exists(result))
                result = "";
            return result;
        }

        /// <summary>
        /// Load an assembly from an binary resource
        /// </summary>
        /// <param name="assemblyName"></param>
        /// <returns></returns>
        private Assembly LoadAssemblyFromPath(string assemblyName)
        {
            Assembly result = null;
            // The resource name joins this assembly's simple name, a separator, the requested name
            // and a suffix.
            string qualifiedName = Assembly.GetExecutingAssembly().GetName().Name + ai.gf(124871) +
                                    assemblyName + ai.gf(124837);

            using (Stream assemblyStram = Assembly
                .GetExecutingAssembly()
                .GetManifestResourceStream(qualifiedName))
            {
                // A missing resource gives a null stream, and then the method returns null so the
                // resolve fails.
                if (assemblyStram != null)
                {
                    var data = new byte[assemblyStram.Length];

                    assemblyStram.Read(data, 0, data.Length);
                    // Loads the assembly from the byte array, with no file location attached to
                    // it.
                    result = Assembly.Load(data);
                }
            }
            return result;
        }

        #endregion

        #region private methods

        /// <summary>
        /// Writes the field only when its value differs, and tells the caller whether a write
        /// happened.
        /// </summary>
        protected static bool UpdateEntityValue<T>(IEntity solrozoEntity, string fieldName, T expectedValue)
        {
            bool wasUpdated = false;

            // The stored value must be of type T; a different type throws, and null throws when T
            // is a value type.
            T actualValue = (T)solrozoEntity.GetFieldValue(fieldName);
            // The default comparer makes equal values, or two nulls, count as unchanged, so no
            // write is made.
            if (!EqualityComparer<T>.Default.Equals(expectedValue, actualValue))
            {
                wasUpdated = true;
                solrozoEntity.SetFieldValue(fieldName, expectedValue);
            }

            return wasUpdated;
        }

        protected void RaiseSolrozoMessageEvent(string message)
        {
            // Copying the delegate first means a handler removed after the null check cannot cause
            // a call through null.
            SolrozoMessageEventHandler eventPointer = SolrozoCamMessage;
            if (eventPointer == null)
                return;

            eventPointer(message);
        }

        protected void RaiseSolrozoCAMError(string errorMesssage)
        {
            // Same local-copy pattern as RaiseSolrozoMessageEvent; with no subscribers the error
            // is dropped silently.
            Error eventPointer = SolrozoCamError;
            if (eventPointer == null)
                return;

            eventPointer(errorMesssage);
        }

        #endregion
    }
}
