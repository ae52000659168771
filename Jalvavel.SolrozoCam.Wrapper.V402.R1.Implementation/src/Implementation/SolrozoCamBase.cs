/*
 * Sets up the host for this wrapper and exposes shared helpers to subclasses. The constructor
 * hooks AssemblyResolve on the current AppDomain, creates an encoder only when a code page is
 * configured, and sets up a unit converter. Dispose removes that hook again. When the runtime
 * cannot find an assembly, one assembly name is loaded from an embedded resource. Any other name
 * is searched on disk in the x64 bin folder, then the bin folder, then the application base
 * directory. CreateCustomFields adds missing custom fields to an entity type, or renames ones
 * whose names differ, and commits the changes only when asked. Progress and problems are reported
 * through the message and error events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Solrozo.BaseUI.DescriptionEditor;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using IContext = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext;
using IEntity = Wpm.Implement.Manager.IEntity;

namespace Jalvavel.SolrozoCam.Wrapper.V402.R1.Implementation
{
    public class SolrozoCamBase : ISolrozoCamBase, ISolrozoCamBaseCommon, IDisposable
    {

        public event Error SolrozoCamError;
        public event SolrozoMessageEventHandler SolrozoCamMessage;

        /// <summary>
        /// Access to current Domain
        /// </summary>
        private readonly AppDomain _appDomain;
        protected Encoder encoder;
        private UnitConverter _unitConverter;

        /// <summary>
        /// Gets the name of SolrozoCam
        /// </summary>
        public virtual string Name => "SolrozoCam";

        private string solrozoCamBinPath = "";

        public SolrozoCamBase()
        {
            // Subscribing here makes the runtime call _appDomain_AssemblyResolve whenever normal
            // probing fails; Dispose detaches the same handler from the same domain.
            if (_appDomain == null)
            {
                _appDomain = AppDomain.CurrentDomain;
                _appDomain.AssemblyResolve += _appDomain_AssemblyResolve;
            }

            // When CodePage is -1 no encoder is created, so the Encoder property returns null and
            // callers must allow for that.
            if ((int)Param.CodePage != -1)
            {
                encoder = new ExportEncoder();
            }

            if (_unitConverter == null)
            {
                // The converter is configured once per construction with the unit taken from
                // Param, the AG_PLAT measurement type and two decimal places.
                _unitConverter = new UnitConverter();

                UnitConverter.SP_Unite = Param.Unite;

                UnitConverter.SP_Type = MeasurementType.AG_PLAT;

                UnitConverter.SP_Nb_Decimale = 2;
            }
        }

        /// <summary>
        /// Without this removal the AppDomain keeps a reference to the instance and keeps routing
        /// resolution requests to it after disposal.
        /// </summary>
        public virtual void Dispose()
        {
            _appDomain.AssemblyResolve -= _appDomain_AssemblyResolve;
        }

        /// <summary>
        /// Create custom fields on the specified table.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="entityTableName">Name of the entity table (TOLEENTITY for hole for example)</param>
        /// <param name="customFields">The customs fields.</param>
        /// <returns>True if ok else false.</returns>
        public bool CreateCustomFields(IContext context, string entityTableName, List<ISolrozoCamCustomField> customFields, bool fixError)
        {
            // Starts true and is set false only when committing the model throws; mismatches
            // reported during the loop do not change the return value.
            bool isCustomFieldsCreatedWithNoError = true;

                IEntityType entityType = SolrozoCamHelper.ToContext(context).Kernel.GetEntityType(entityTableName); // Example "TOLEDEF"

                // The factory in AddNewField mode holds the entity type's attribute list in
                // memory; fields are appended or renamed in that list and only reach the model
                // through UpdateModel.
                var entityTypeFactory =
                    new EntityTypeFactory(SolrozoCamHelper.ToContext(context),
                                          EntityTypeOperationMode.AddNewField,
                                          entityType,
                                          null,
                                          entityTableName,
                                          null);

                bool isUpdateNeeded = false;

                foreach (ISolrozoCamCustomField customField in customFields)
                {
                    // True when the list is empty or no entry has the custom field's key. For
                    // example, with existing keys A and B and custom fields A and C, only C takes
                    // this branch, while A goes on to the name check.
                    if (entityTypeFactory.EntityTypeAttributList.Count == 0
                        || entityTypeFactory.EntityTypeAttributList.Any(item => item.Key == customField.CustomFieldKey) == false)
                    {
                        RaiseSolrozoCAMError(entityTableName + " has no fields defined. Cannot check if custom field " +
                            customField.CustomFieldName + " exists.");

                        // The new description copies key, name, editability, visibility and type
                        // from the custom field and is never mandatory.
                        IFieldDescription newFieldDescription = new FieldDescription(SolrozoCamHelper.ToContext(context).Kernel.UnitSystem, true)
                        {
                            Key = customField.CustomFieldKey,
                            Name = customField.CustomFieldName,
                            Editable = customField.SolrozoFieldEditable,
                            Visible = customField.SolrozoFieldVisible,
                            Mandatory = false,
                            FieldDescriptionType = customField.SolrozoFieldType,
                        };

                        entityTypeFactory.EntityTypeAttributList.Add(newFieldDescription);

                        isUpdateNeeded = true;

                        // Skips the name check, since the field was just built with the requested
                        // name.
                        continue;
                    }

                    // Check if custom field already exists.
                    IFieldDescription existingField = entityTypeFactory.EntityTypeAttributList.FirstOrDefault(
                        item => item.Key == customField.CustomFieldKey);

                    // Past the branch above a matching key is known to exist, so this lookup finds
                    // the entry.
                    if (existingField != null)
                    {
                        if (existingField.Name != customField.CustomFieldName)
                        {
                            RaiseSolrozoCAMError(entityTableName + " has not the same field name as in the rsc."
                                + " Name in database :" + existingField.Name + " Name in rsc : " + customField.CustomFieldName);

                            // Renaming changes only the in-memory description; it is saved only if
                            // the commit below runs.
                            existingField.Name = customField.CustomFieldName;
                            isUpdateNeeded = true;
                        }
                    }
                }

            try
            {
                // With fixError false, additions and renames stay in the factory's list and are
                // not committed, though the errors raised above still tell the caller what
                // differs.
                if (isUpdateNeeded && fixError == true)
                {
                    entityTypeFactory.UpdateModel();

                    RaiseSolrozoMessageEvent("Fields of Entity " + entityTableName + " updated.");
                }

            }
            catch (Exception ex)
            {
                // The exception is logged and then also passed to error subscribers as its message
                // text.
                Log.WriteLog(ex, "CreateCustomFields", "", false);
                isCustomFieldsCreatedWithNoError = false;

                // Raise the event - this is done so that calling application can handle this gracefully.
                RaiseSolrozoCAMError(ex.Message);
            }

            return isCustomFieldsCreatedWithNoError;
        }

        public UnitConverter UnitConverter => _unitConverter;

        /// <summary>
        /// Gets the encoder
        /// </summary>
        public Encoder Encoder => encoder;

        /// <summary>
        /// Gets the SOLROZO bin path.
        /// </summary>
        /// <value>The SOLROZO bin path.</value>
        public string SolrozoCamBinPath
        {
            get
            {
                // Lazily computed and cached; an empty result leaves the field empty, so the
                // lookup is repeated on the next access.
                if (string.IsNullOrEmpty(solrozoCamBinPath) == true)
                {
                    // This property and SolrozoCamx64BinPath differ only in the boolean passed to
                    // GetBinPath, true here and false for the x64 path.
                    solrozoCamBinPath = SolrozoPathHelper.GetBinPath(ActcutVersion.SolrozoCam, true);
                }

                return solrozoCamBinPath;
            }
        }

        private string solrozoCamx64BinPath = "";

        /// <summary>
        /// Gets the SOLROZO x64 bin path.
        /// </summary>
        /// <value>The SOLROZO x64 bin path.</value>
        public string SolrozoCamx64BinPath
        {
            get
            {
                if (string.IsNullOrEmpty(solrozoCamx64BinPath) == true)
                {
                    solrozoCamx64BinPath = SolrozoPathHelper.GetBinPath(ActcutVersion.SolrozoCam, false);
                }

                return solrozoCamx64BinPath;
            }
        }

        /// <summary>
        /// Resolve DLL assembly.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="args">The <see cref="System.ResolveEventArgs"/> instance containing the event data.</param>
        /// <returns>Assembly.</returns>
        private Assembly _appDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            // Parsing the full display name keeps only the simple name for the comparisons and
            // file lookups below, so version and culture are ignored.
            var assemblyName = new AssemblyName(args.Name);
            // This name is served only from the embedded resource; if the resource is absent,
            // EmbeddedLoad returns null and no disk search is made.
            if (assemblyName.Name == "Actcut.SP.Wrapper")
            {
                return EmbeddedLoad(assemblyName.Name);
            }

            // Try Almacam x64 (Arsc, Turret)
            string path = EmbeddedResolveAssemblyLoadFile(Path.Combine(SolrozoCamx64BinPath, assemblyName.Name));
            if (string.IsNullOrEmpty(path))
            {
                path = EmbeddedResolveAssemblyLoadFile(Path.Combine(SolrozoCamBinPath, assemblyName.Name));
            }

            // Try current directory
            if (string.IsNullOrEmpty(path))
            {
                path = EmbeddedResolveAssemblyLoadFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, assemblyName.Name));
            }

            if (string.IsNullOrEmpty(path) == false)
            {
                Log.WriteLog(LogEventType.FrameworkInReleaseValue, "AppDomain.AssemblyResolve " + path, "", "");
                return Assembly.LoadFrom(path);
            }

            // Returning null tells the runtime that this handler could not supply the assembly.
            return null;
        }

        /// <summary>
        /// Embedded the resolve assembly load.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>Location of assembly if found.</returns>
        private string EmbeddedResolveAssemblyLoadFile(string path)
        {
            // The bare name is tried with ".dll", then ".exe", then as given. For example, "Foo"
            // becomes "Foo.dll" if that file exists; an empty string means no candidate was found.
            string newPath = path;

            if (File.Exists(newPath + ".dll"))
            {
                newPath = newPath + ".dll";
            }
            else if (File.Exists(newPath + ".exe"))
            {
                newPath = newPath + ".exe";
            }
            else if (File.Exists(newPath))
            {
                // Nothing to do.
            }
            else
            {
                newPath = "";
            }

            return newPath;
        }

        /// <summary>
        /// Embedded the load.
        /// </summary>
        /// <param name="assemblyName">Name of the string.</param>
        /// <returns>Assembly.</returns>
        private Assembly EmbeddedLoad(string assemblyName)
        {
            Assembly assembly = null;

            // The resource name has the form "<executing assembly
            // name>.EmbeddedAssemblies.<assemblyName>.dll"; a missing resource gives a null stream
            // and a null result.
            var resourceName = Assembly.GetExecutingAssembly().GetName().Name + ".EmbeddedAssemblies." + assemblyName + ".dll";
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
            {
                if (stream != null)
                {
                    var assemblyData = new byte[stream.Length];

                    stream.Read(assemblyData, 0, assemblyData.Length);

                    // Loading from a byte array gives the assembly no file location on disk.
                    assembly = Assembly.Load(assemblyData);
                }
            }

            return assembly;
        }

        /// <summary>
        /// Update the entity value.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="solrozoEntity"></param>
        /// <param name="fieldName"></param>
        /// <param name="expectedValue"></param>
        /// <returns></returns>
        protected static bool UpdateEntityValue<T>(IEntity solrozoEntity, string fieldName, T expectedValue)
        {
            bool isModified = false;

            // The stored value is cast to T, so a stored value of another type makes the cast
            // throw.
            var currentValue = (T)solrozoEntity.GetFieldValue(fieldName);
            // The default comparer decides equality, so a value of 5 against an expected 5 leaves
            // the entity untouched and returns false; only a differing value is written back.
            if (EqualityComparer<T>.Default.Equals(expectedValue, currentValue) == false)
            {
                isModified = true;
                solrozoEntity.SetFieldValue(fieldName, expectedValue);
            }

            return isModified;
        }

        /// <summary>
        /// Raises the <see cref="SolrozoCamMessage"/> event.
        /// </summary>
        /// <param name="message">The message.</param>
        protected void RaiseSolrozoMessageEvent(string message)
        {
            // Copying the delegate to a local first means an unsubscribe on another thread between
            // the null check and the call cannot leave a null to invoke.
            SolrozoMessageEventHandler handler = SolrozoCamMessage;
            if (handler == null)
            {
                return;
            }

            handler(message);
        }

        /// <summary>
        /// Raises the <see cref="SolrozoCamError"/> event.
        /// </summary>
        /// <param name="errorMesssage">The error messsage.</param>
        protected void RaiseSolrozoCAMError(string errorMesssage)
        {
            // Uses the same local-copy pattern as RaiseSolrozoMessageEvent; with no subscribers
            // the message is dropped.
            Error handler = SolrozoCamError;
            if (handler == null)
            {
                return;
            }

            handler(errorMesssage);
        }
    }
}
