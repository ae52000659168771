/*
 * Sets up a base wrapper that hooks assembly resolution for the current application domain, builds
 * an encoder and a unit converter from Param, and passes errors and messages to subscribers
 * through two events. When the runtime cannot bind an assembly, the resolve handler loads names
 * with one prefix from embedded resources and probes three folders on disk for the rest.
 * CreateCustomFields compares wanted custom fields with an entity type's attributes, adds missing
 * ones, renames mismatched ones and saves the model only on request. Dispose must be called to
 * detach the resolve handler from the domain.
 */
#region using
using Actcut.NestingManager;
using Actcut.ResourceManager;
using Actcut.TubeNestingManager;
using Solrozo.BaseUI.DescriptionEditor;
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
using System.Windows.Forms;
using Wpm.Implement.ComponentEditor;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using IContext = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext;
#endregion using
using IEntity = Wpm.Implement.Manager.IEntity;
namespace Jalvavel.SolrozoCam.Wrapper.V412.R2.Implementation {
    public class SolrozoCamBase : ISolrozoCamBase {
        /// <summary>
        /// Domain the resolve handler was attached to; Dispose detaches it from this same domain.
        /// </summary>
        private readonly System.AppDomain mAppDomain;
        /// <summary>
        /// Stays null when Param.CodePage is Undefined, so the Encoder property can return null.
        /// </summary>
        protected Encoder encoder;
        private UnitConverter uconv;
        private Error mErrorEventHandler;
        private SolrozoMessageEventHandler mMessageEventHandler;

        /// <summary>
        /// Subscribers are called synchronously by RaiseSolrozoCAMError; with no subscriber the
        /// text is dropped.
        /// </summary>
        public event Error SolrozoCamError {
            add { this.mErrorEventHandler += value; }
            remove { this.mErrorEventHandler -= value; }
        }

        public event SolrozoMessageEventHandler SolrozoCamMessage {
            add { this.mMessageEventHandler += value; }
            remove { this.mMessageEventHandler -= value; }
        }

        public virtual string Name
        {
            get {
                return ca.zn(30356);
            }
        }
        
        public UnitConverter UnitConverter {
            get { return this.uconv; }
        }
        
        public Encoder Encoder {
            get { return this.encoder; }
        }

        private string mSolrozoCamBinPath = "";
        /// <summary>
        /// Resolved on first read and cached; an empty result from the helper is not cached, so the
        /// helper is asked again on the next read.
        /// </summary>
        public string SolrozoCamBinPath {
            get {
                bool hasPath = !string.IsNullOrEmpty(this.mSolrozoCamBinPath);
                if (hasPath == false) {
                    this.mSolrozoCamBinPath = SolrozoPathHelper.GetBinPath(ActcutVersion.SolrozoCam, true);
                }
                return this.mSolrozoCamBinPath;
            }
        }

        private string mSolrozoCamx64BinPath = "";
        /// <summary>
        /// Same lazy caching as SolrozoCamBinPath but with the other flag; the resolve handler
        /// probes this folder first.
        /// </summary>
        public string SolrozoCamx64BinPath { 
            get {
                bool hasPath = !string.IsNullOrEmpty(this.mSolrozoCamx64BinPath);
                if (hasPath == false) {
                    this.mSolrozoCamx64BinPath = SolrozoPathHelper.GetBinPath(ActcutVersion.SolrozoCam, false);
                }
                return this.mSolrozoCamx64BinPath;
            }
        }
        
        public SolrozoCamBase() {
            // This is always true in a constructor, so each instance adds its own AssemblyResolve
            // handler to the current domain. Dispose removes the handler again.
            bool noAppDomain = this.mAppDomain == null;
            if (noAppDomain == true) {
                this.mAppDomain = System.AppDomain.CurrentDomain;
                this.mAppDomain.AssemblyResolve += new ResolveEventHandler(this.CurrentDomain_AssemblyResolve);
            }
            
            // The encoder exists only when a code page is configured.
            bool haveEncodeSpecification = Param.CodePage != CodePage.Undefined;
            if (haveEncodeSpecification == true) {
                this.encoder = new ExportEncoder();   
            }

            bool noUnitConverter = this.uconv == null;
            if (noUnitConverter == true) {
                this.uconv = new UnitConverter();
                // Values are taken from Param once, here in the constructor.
                this.uconv.SP_Nb_Decimale = 2;
                this.uconv.SP_Type = MeasurementType.Comment;
                this.uconv.SP_Unite = Param.Unite;
            }
        }

        public virtual void Dispose() {
            // A new delegate over the same method and target compares equal, so this removes the
            // handler the constructor added; without it the domain keeps this instance alive and
            // keeps calling its handler.
            this.mAppDomain.AssemblyResolve -= new ResolveEventHandler(this.CurrentDomain_AssemblyResolve);
        }

        #region IL_BL
        /// <summary>
        /// Returns true unless an exception is caught. fixError only decides whether changes are
        /// saved: errors for missing or renamed fields are raised either way. Example: with field A
        /// absent and field B present under another name and fixError false, two errors are raised,
        /// A is added to the in-memory list and B renamed, but UpdateModel is not called.
        /// </summary>
        public bool CreateCustomFields(IContext context, string entityTableName, List<ISolrozoCamCustomField> customFields, bool fixError) {
            bool logError = true;

            try {
                IEntityType entiType = SolrozoCamHelper.ToContext(context).Kernel.GetEntityType(entityTableName);
                // The factory wraps the existing entity type; its attribute list is edited in
                // memory until UpdateModel is called.
                IEntityTypeFactory entityTypeFactory = new EntityTypeFactory(SolrozoCamHelper.ToContext(context), 1, entiType, null, entityTableName);
                bool solrozoTabModified = false;

                foreach (ISolrozoCamCustomField customField in customFields) {
                    bool noAttribute = entityTypeFactory.EntityTypeAttributList.Count == 0;
                    // Any on an empty list is false anyway, so both tests mark the field missing
                    // when there are no attributes.
                    bool missingField = noAttribute == true || entityTypeFactory.EntityTypeAttributList.Any((item) => item.Key == customField.CustomFieldKey) == false;
                    
                    if (missingField == true) {
                        RaiseSolrozoCAMError(entityTableName + ca.zn(30455) + customField.CustomFieldName);

                        var fieldDescription = new FieldDescription(SolrozoCamHelper.ToContext(context).Kernel.UnitSystem, true) {
                            Key = customField.CustomFieldKey,
                            Name = customField.CustomFieldName,
                            Editable = customField.SolrozoFieldEditable,
                            Visible = customField.SolrozoFieldVisible,
                            Mandatory = false,
                            FieldDescriptionType = customField.SolrozoFieldType
                        };
                        entityTypeFactory.EntityTypeAttributList.Add(fieldDescription);

                        solrozoTabModified = true;
                        // Skips the name check, since a field just added already carries the
                        // wanted name.
                        continue;
                    }

                    if (entityTypeFactory.EntityTypeAttributList.Count > 0) {
                        // Fields are matched by key; with duplicate keys only the first is
                        // compared and renamed.
                        var solrozoField = entityTypeFactory.EntityTypeAttributList.FirstOrDefault((item) => item.Key == customField.CustomFieldKey);
                        if (solrozoField != null) {
                            if (solrozoField.Name != customField.CustomFieldName) {
                                RaiseSolrozoCAMError(entityTableName + ca.zn(30458) + solrozoField.Name + ca.zn(30433) + customField.CustomFieldName);

                                solrozoField.Name = customField.CustomFieldName;
                                solrozoTabModified = true;
                            }
                        }
                    }
                }

                // The model is written only when something changed and the caller asked for the
                // fix, followed by a confirmation message.
                if (solrozoTabModified == true && fixError == true) {
                    entityTypeFactory.UpdateModel();
                    RaiseSolrozoMessageEvent(ca.zn(30519) + entityTableName + ca.zn(30548));
                }
            }
            catch (Exception ex) {
                // Any exception is logged, reported through the error event and turns the result
                // false; nothing is retried.
                Log.WriteLog(ex, ca.zn(30579));
                logError = false;
                RaiseSolrozoCAMError(ex.Message);
            }

            return logError;
        }

        #endregion IL_BL

        #region Common Method
        private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args) {
            // Only the simple name is used below, so a request for any version or culture is met
            // by whatever file is found.
            AssemblyName assemblyFindName = new AssemblyName(args.Name);

            bool isResource = assemblyFindName.Name.StartsWith(ca.zn(29205)) == true;
            // Names with this prefix are looked up only among embedded resources; if none matches,
            // null is returned and the disk is not probed.
            if (isResource == true) {
                return this.LoadResourceAssemblyResolve(assemblyFindName.Name);
            }
            
            // Probe order is the x64 bin folder, the other bin folder, then the application base
            // directory; the first hit wins.
            string result = this.CheckAssemblyExist(Path.Combine(this.SolrozoCamx64BinPath, assemblyFindName.Name));

            bool notFound = string.IsNullOrEmpty(result) == true;
            if (notFound == true) {
                result = this.CheckAssemblyExist(Path.Combine(this.SolrozoCamBinPath, assemblyFindName.Name));
            }

            bool stillNotFound = string.IsNullOrEmpty(result) == true;
            if (stillNotFound == true) {
                result = this.CheckAssemblyExist(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, assemblyFindName.Name));
            }

            bool flag = string.IsNullOrEmpty(result) == false;
            if (flag == true) {
                Log.WriteLog(LogEventType.DEBUG, ca.zn(29246) + result);
                // LoadFrom binds the file found on disk; returning null below lets the runtime
                // report the failed bind.
                return Assembly.LoadFrom(result);
            }

            return null;
        }

        /// <summary>
        /// Tries the path with the first suffix, then with the second, then as given, and returns
        /// the first that exists or an empty string.
        /// </summary>
        private string CheckAssemblyExist(string assemblyFilename) {
            string assemblyPath = assemblyFilename;
            
            bool executable = File.Exists(assemblyPath + ca.zn(29437)) == true;
            if (executable == true) {
                assemblyPath += ca.zn(29437);
            }
            else {
                bool library = File.Exists(assemblyPath + ca.zn(29502)) == true;
                if (library == true) {
                    assemblyPath += ca.zn(29502);
                }
                else {
                    bool exist = File.Exists(assemblyPath) == true;
                    if (exist == false) {
                        assemblyPath = "";
                    }
                }
            }
            
            return assemblyPath;
        }

        private Assembly LoadResourceAssemblyResolve(string assemblyName) {
            // The resource name is the executing assembly's name, a separator, the requested name
            // and a suffix; it must match an embedded resource exactly or null is returned.
            string resourceName = Assembly.GetExecutingAssembly().GetName().Name + ca.zn(29508) + assemblyName + ca.zn(29557);
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName)) {
                if (stream != null) {
                    // The whole resource is read into memory and loaded from bytes, so the loaded
                    // assembly has no file location.
                    byte[] assemblyData = new byte[stream.Length];
                    stream.Read(assemblyData, 0, assemblyData.Length);
                    return Assembly.Load(assemblyData);
                }
            }
            return null;
        }

        /// <summary>
        /// Returns true only when it wrote a new value. The stored value is cast to T and compared
        /// with the default equality comparer, which also handles nulls. Example: stored 5 and
        /// expected 5 gives false with no write; expected 6 writes 6 and gives true.
        /// </summary>
        protected static bool UpdateEntityValue<T>(IEntity solrozoEntity, string fieldName, T expectedValue) {
            bool result = false;
            T solrozoValue = (T) solrozoEntity.GetFieldValue(fieldName);
            
            bool sameValue = EqualityComparer<T>.Default.Equals(expectedValue, solrozoValue) == true;
            if (sameValue == false) {
                result = true;
                solrozoEntity.SetFieldValue(fieldName, expectedValue);
            }
            
            return result;
        }

        protected void RaiseSolrozoMessageEvent(string message) {
            // Copying the delegate to a local first means a subscriber removed after the null
            // check cannot make the call fail.
            SolrozoMessageEventHandler handler = this.mMessageEventHandler;
            if (handler != null) {
                handler(message);
            }
        }

        // Whether another command of the wrapper is running (the user interface refuses a call then); nothing sets it, so no call
        // is refused on it (written from its callers).
        protected bool IsCurrentCommandRun { get; set; }

        protected void RaiseSolrozoCAMError(string errorMesssage) {
            // Same local-copy pattern as for messages, so an unsubscribe between check and call is
            // harmless.
            Error handler = this.mErrorEventHandler;
            if (handler != null) {
                handler(errorMesssage);
            }
        }
        #endregion Common Method
    }
}
