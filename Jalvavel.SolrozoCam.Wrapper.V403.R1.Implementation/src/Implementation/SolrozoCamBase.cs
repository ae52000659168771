/*
 * Connects a wrapper to a SolrozoCAM installation and provides shared services for derived
 * classes. On construction it hooks a handler into the current AppDomain's assembly resolution,
 * which loads "Wpm." assemblies from resources embedded in the executing assembly and looks for
 * other assemblies as .dll, .exe or bare files in two cached SolrozoCAM bin folders and then the
 * application base directory. It also sets up a unit converter and, depending on Param.CodePage,
 * an encoder. CreateCustomFields compares requested custom fields with an entity type's field
 * descriptions, reports every mismatch through the error event and can write the corrections back
 * to the model. Dispose must be called to unhook the resolver from the AppDomain.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Solrozo.BaseUI.DescriptionEditor;
using Jalvavel.SolrozoCam.Wrapper.Drafter;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using DescriptionEditor = Solrozo.BaseUI;

using IContext = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext;
using IEntity = Wpm.Implement.Manager.IEntity;
namespace Jalvavel.SolrozoCam.Wrapper.V403.R1.Implementation {
    /// <summary>
    ///     Almacam base class
    /// </summary>
    public class SolrozoCamBase : ISolrozoCamBase {
        #region SolrozoCAM event

        /// <summary>
        /// Keeps the AppDomain the resolver was attached to, so that Dispose detaches it from the
        /// same domain.
        /// </summary>
        private readonly AppDomain _currentAppDomain;

        /// <summary>
        ///     Character Converter
        /// </summary>
        protected Encoder encoder;

        /// <summary>
        /// Set once in the constructor and exposed read-only through UnitConverter.
        /// </summary>
        private UnitConverter _unitConverter;

        /// <summary>
        ///     event when SolrozoCAM send an error
        /// </summary>
        public event Error SolrozoCamError;

        /// <summary>
        ///     event when SolrozoCAM send an information message
        /// </summary>
        public event SolrozoMessageEventHandler SolrozoCamMessage;

        #endregion SolrozoCAM event

        #region Property

        /// <summary>
        /// Never assigned in this class, so it returns null unless a derived class overrides it.
        /// </summary>
        public virtual string Name { get; }

        /// <summary>
        ///     Unit convertor
        /// </summary>
        public UnitConverter UnitConverter => _unitConverter;

        /// <summary>
        ///     Character Converter
        /// </summary>
        public Encoder Encoder => encoder;

        #endregion Property

        #region Contructor

        /// <summary>
        ///     Default constructor
        /// </summary>
        public SolrozoCamBase() {
            // The field is always null in a new instance, so every instance subscribes its own
            // resolver to the process-wide AssemblyResolve event, and Dispose removes it again.
            if (_currentAppDomain == null) {
                _currentAppDomain = AppDomain.CurrentDomain;
                _currentAppDomain.AssemblyResolve += SolrozoCamReferenceResolverResolver;
            }

            // When Param.CodePage is -1, no encoder is created and Encoder returns null.
            if ((int)Param.CodePage != -1) {
                encoder = new ExportEncoder();
            }

            if(_unitConverter == null) {
                // Takes its unit from Param.Unite at construction time, with two decimals and the
                // ENTIER measurement type, so later changes to Param.Unite do not reach this
                // instance.
                _unitConverter = new UnitConverter();
                _unitConverter.SP_Unite = Param.Unite;
                _unitConverter.SP_Nb_Decimale = 2;
                _unitConverter.SP_Type = MeasurementType.ENTIER;
            }
        }
        #endregion

        #region Public Methode

        /// <summary>
        /// free Memory
        /// </summary>
        public virtual void Dispose() {
            // Without this line the process keeps a reference to this instance through the event
            // and keeps calling its resolver after disposal.
            _currentAppDomain.AssemblyResolve -= SolrozoCamReferenceResolverResolver;
        }

        /// <summary>
        /// Create custom field in SolrozoCAM type Entity (ex: part, sheet ...)
        /// </summary>
        /// <param name="context">solrozo context</param>
        /// <param name="entityTableName"> enity type table name (ex: item, sheet ...)</param>
        /// <param name="customFields">list of customfield</param>
        /// <param name="fixError">When true, analysis discrepancy of typeEntity</param>
        /// <returns></returns>
        public bool CreateCustomFields(IContext context, string entityTableName, List<ISolrozoCamCustomField> customFields, bool fixError) {
            // Stays true unless UpdateModel throws. Exceptions from GetEntityType or from building
            // the factory are outside the try block and reach the caller.
            var isSuccess = true;
            //Input conversion
            var kernel = SolrozoCamHelper.ToContext(context).Kernel;
            var entityType = kernel.GetEntityType(entityTableName);
            // The factory's EntityTypeAttributList is the working copy that is edited below.
            // Nothing reaches the model until UpdateModel is called.
            var factory = new EntityTypeFactory(SolrozoCamHelper.ToContext(context), EntityTypeValidationMode.Safe, entityType,
                null, entityTableName, null);
            var hasModification = false;
            foreach(var customField in customFields)
            {
                // A key counts as missing when no description has the same key, and any list with
                // no entries counts as missing for every key. Names are not compared on this path.
                if (factory.EntityTypeAttributList.Count == 0 || !factory.EntityTypeAttributList.Any(item => item.Key == customField.CustomFieldKey))
                {
                    RaiseSolrozoCAMError(entityTableName + " Incohérence du nombre de field par rapport à sa description - " + customField.CustomFieldName);

                    // New fields are always created as not mandatory, whatever the custom field
                    // requests.
                    var fielDescription = new FieldDescription(kernel.UnitSystem, true)
                    {
                        Key = customField.CustomFieldKey,
                        Name = customField.CustomFieldName,
                        Editable = customField.SolrozoFieldEditable,
                        Visible = customField.SolrozoFieldVisible,
                        Mandatory = false,
                        FieldDescriptionType = customField.SolrozoFieldType
                    };

                    factory.EntityTypeAttributList.Add(fielDescription);
                    hasModification = true;
                    // Later entries see the description added here. With two requested fields that
                    // share a missing key "K" but have names "A" and "B", the first adds "K"/"A"
                    // and the second then takes the rename path and changes the name to "B".
                    continue;
                }

                var solrozoDescription = factory.EntityTypeAttributList.FirstOrDefault(item => item.Key == customField.CustomFieldKey);
                if (solrozoDescription != null)
                {
                    // Only the name is brought into line for existing fields. Differences in
                    // Editable, Visible or field type are neither reported nor changed.
                    if (solrozoDescription.Name != customField.CustomFieldName)
                    {
                        RaiseSolrozoCAMError(entityTableName + " Le nom du Champs " + solrozoDescription.Name + " est différent du nom souhaité - Changement " + customField.CustomFieldName);
                        solrozoDescription.Name = customField.CustomFieldName;
                        hasModification = true;
                    }
                }
            }

            try {
                // Changes made to the factory's list are only written to the model when fixError
                // is true; otherwise the mismatches are only reported through SolrozoCamError and the
                // method still returns true.
                if (hasModification && fixError)
                {
                    factory.UpdateModel();
                    RaiseSolrozoMessageEvent("Les modification du type d'entité " + entityTableName + " ont étés réalisées.");
                }
            }
            catch(Exception ex) {
                // A failed UpdateModel is both logged and raised on SolrozoCamError before the
                // method returns false.
                Log.WriteLog(ex,"SolrozoCam Message:","",false);
                RaiseSolrozoCAMError(ex.Message);
                isSuccess = false;
            }

            return isSuccess;
        }

        #endregion Public Methode

        #region Resolver

        private Assembly SolrozoCamReferenceResolverResolver(object sender, ResolveEventArgs args) {
            var argName = new AssemblyName(args.Name);
            // Requests whose simple name starts with "Wpm." are served only from embedded
            // resources. If no matching resource exists, null is returned and the disk folders are
            // not searched.
            if (argName.Name.StartsWith("Wpm.")) {
                return LoadAssemblyFromSolrozoCamPath(argName.Name);
            }

            //Hack: Fix the missing .dll file
            var filepath = GetFilePathFromSolrozoCamPath(Path.Combine(this.SolrozoCamx64BinPath, argName.Name));

            // The search order is SolrozoCamx64BinPath, then SolrozoCamBinPath, then the
            // application base directory. The first folder holding a match wins.
            if (string.IsNullOrEmpty(filepath))
                filepath = GetFilePathFromSolrozoCamPath(Path.Combine(this.SolrozoCamBinPath, argName.Name));

            if (string.IsNullOrEmpty(filepath)) {
                filepath = GetFilePathFromSolrozoCamPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, $"{argName.Name}"));
            }

            if (!string.IsNullOrEmpty(filepath)) {
                Log.WriteLog(LogEventType.WARNING, "Loaded assembly: " + filepath, "", "");
                // LoadFrom loads the file from its disk location, unlike the byte-array load used
                // for embedded resources.
                return Assembly.LoadFrom(filepath);
            }


            // Returning null lets the runtime try any other AssemblyResolve handlers or report the
            // load failure.
            return null;
        }

        /// <summary>
        /// Tries the ".dll" extension first, then ".exe", then the path exactly as given. For
        /// "C:\bin\Foo" with only "C:\bin\Foo.exe" present, the result is "C:\bin\Foo.exe". If none
        /// exist, the result is an empty string, which callers test with IsNullOrEmpty.
        /// </summary>
        private string GetFilePathFromSolrozoCamPath(string argFilepath) {
            var filepath = argFilepath;
            if (File.Exists(filepath + ".dll")) {
                filepath += ".dll";
            } else if (File.Exists(filepath + ".exe")) {
                filepath += ".exe";
            } else if (!File.Exists(filepath)) {
                filepath = "";
            }

            return filepath;
        }

        private Assembly LoadAssemblyFromSolrozoCamPath(string assemblyName) {
            var executingAssy = System.Reflection.Assembly.GetExecutingAssembly();
            var assyName = executingAssy.GetName().Name;
            // Resource names follow "<executing assembly name>.SolrozoCam_Dlls.<requested name>.dll";
            // for example a request for "Wpm.Schema.Kernel" looks up
            // "MyWrapper.SolrozoCam_Dlls.Wpm.Schema.Kernel.dll" when the wrapper assembly is named
            // "MyWrapper".
            var name = $"{assyName}.SolrozoCam_Dlls.{assemblyName}.dll";
            using (var stream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(name)) {
                if (stream != null) {
                    // The buffer is sized from the resource stream's length and filled with a
                    // single Read call.
                    var assyData = new byte[stream.Length];
                    stream.Read(assyData, 0, assyData.Length);
                    // Loading from bytes gives the assembly no file location on disk.
                    return System.Reflection.Assembly.Load(assyData);
                }
            }

            return null;
        }

        #endregion

        #region BinPath
        private string _alamCamBinPath = "";
        public string SolrozoCamBinPath
        {
            get
            {
                if (string.IsNullOrEmpty(_alamCamBinPath)) {
                    // The result is cached in the field after the first call. If GetBinPath
                    // returns an empty string, it is queried again on every access.
                    _alamCamBinPath = SolrozoPathHelper.GetBinPath(ActcutVersion.SolrozoCam, true);
                }

                return _alamCamBinPath;
            }
        }
        private string _alamCamx64BinPath = "";
        public string SolrozoCamx64BinPath
        {
            get
            {
                if (string.IsNullOrEmpty(_alamCamx64BinPath)) {
                    // Passes false where SolrozoCamBinPath passes true. Caching works the same way
                    // as for SolrozoCamBinPath.
                    _alamCamx64BinPath = SolrozoPathHelper.GetBinPath(ActcutVersion.SolrozoCam, false);
                }

                return _alamCamx64BinPath;
            }
        }
        #endregion

        #region Utilities

        /// <summary>
        /// Writes the field only when its value differs from expectedValue under the default
        /// equality comparer for T, and returns whether it wrote. The cast throws if the stored
        /// value is not a T, or if it is null and T is a non-nullable value type.
        /// </summary>
        protected static bool UpdateEntityValue<T>(IEntity solrozoEntity, string fieldName, T expectedValue) {
            var hasModification = false;
            var curValue = (T)solrozoEntity.GetFieldValue(fieldName);
            if (!EqualityComparer<T>.Default.Equals(expectedValue, curValue)) {
                hasModification = true;
                solrozoEntity.SetFieldValue(fieldName, expectedValue);
            }

            return hasModification;
        }

        /// <summary>
        /// raise event for information <see cref="ISolrozoCamBaseCommon.SolrozoCamMessage"/>
        /// </summary>
        /// <param name="message"></param>
        protected void RaiseSolrozoMessageEvent(string message) {
            // Copying the delegate to a local keeps a handler that is removed on another thread
            // between the null check and the call from causing a null invocation.
            var tempEvent = SolrozoCamMessage;
            if (tempEvent == null) {
                return;
            }

            tempEvent(message);
        }

        /// <summary>
        /// raise event for error occuren <see cref="ISolrozoCamBaseCommon.SolrozoCamError"/>
        /// </summary>
        /// <param name="errorMesssage">message for event return</param>
        protected void RaiseSolrozoCAMError(string errorMesssage) {
            // Uses the same local copy as RaiseSolrozoMessageEvent. Without subscribers, errors
            // raised here are dropped silently.
            var tempEvent = SolrozoCamError;
            if (tempEvent == null) {
                return;
            }

            tempEvent(errorMesssage);
        }
        #endregion
    }
}
