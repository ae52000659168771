/*
 * Provides a base class for wrapper components that resolves missing assemblies and reports errors
 * and messages through events. The constructor hooks the AppDomain's AssemblyResolve event,
 * creates an encoder when a code page is configured, and builds a unit converter from Param;
 * Dispose unhooks the resolver. The resolver looks first in embedded resources, then in two bin
 * folders supplied by SolrozoPathHelper, then beside the application. CreateCustomFields adds or
 * renames custom fields on an entity type and reports each discrepancy through the protected Raise
 * methods. UpdateEntityValue writes a field only when its value differs.
 */
namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
    using Jalvavel.SolrozoCam.Wrapper.Interface;
    using Jalvavel.Solrozo.Base.Interfaces;
    using ValvoNia.Base.Tools;
    using System;
    using System.Reflection;
    using System.Collections.Generic;
    using System.IO;
    using InterfaceSolrozoCam;
    using global::Solrozo.BaseUI.DescriptionEditor;
    using Wpm.Implement.Manager;
    using System.Linq;
    using ValvoNia.Base.Enums;
    using ValvoNia.Base;
    using Wpm.Schema.Kernel;
    using Jalvavel.Solrozo.Base.Helpers;
    using IContext = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext;
    using IEntity = Wpm.Implement.Manager.IEntity;

    public class SolrozoCamBase : ISolrozoCamBase, ISolrozoCamBaseCommon, IDisposable
    {
        #region field

        /// <summary>
        /// The domain whose AssemblyResolve event this instance subscribes to, kept so that Dispose
        /// detaches from the same domain.
        /// </summary>
        private readonly AppDomain _currentDomain;
        
        /// <summary>
        /// Stays null unless Param.CodePage is defined when the instance is constructed, in which
        /// case Encoder also returns null.
        /// </summary>
        protected Encoder encoder;
        private UnitConverter _converter;

        private Error _solrozoCAMError;/// <summary> error message event handler</summary>
        private SolrozoMessageEventHandler _solrozoCAMMessage;/// <summary> message event handler</summary>
        #endregion
        #region Events
        public event Error SolrozoCamError/// <summary>Message d'erreur SolrozoCam</summary>
        {
            // Builds the combined delegate from the field value it read, and publishes it only if
            // no other thread replaced the field in the meantime. Otherwise it retries with the
            // value CompareExchange returned, so concurrent subscriptions are not lost.
            add
            {
                var previousHandler = this._solrozoCAMError;
                Error assumedHandler;
                do
                {
                    assumedHandler = previousHandler;
                    var newHandler = (Error)Delegate.Combine(assumedHandler, value);
                    previousHandler = System.Threading.Interlocked.CompareExchange(ref this._solrozoCAMError, newHandler, assumedHandler);
                } while (previousHandler != assumedHandler);
            }
            // Same compare-and-swap loop with Delegate.Remove. Removing a handler that was never
            // added leaves the list unchanged.
            remove
            {
                var previousHandler = this._solrozoCAMError;
                Error assumedHandler;
                do
                {
                    assumedHandler = previousHandler;
                    var newHandler = (Error)Delegate.Remove(assumedHandler, value);
                    previousHandler = System.Threading.Interlocked.CompareExchange(ref this._solrozoCAMError, newHandler, assumedHandler);
                } while (previousHandler != assumedHandler);
            }
        }

        /// <summary>
        /// Uses the same lock-free add and remove scheme as SolrozoCamError.
        /// </summary>
        public event SolrozoMessageEventHandler SolrozoCamMessage/// <summary>Message d'alerte SolrozoCam </summary>
        {
            add
            {
                var previousHandler = this._solrozoCAMMessage;
                SolrozoMessageEventHandler assumedHandler;
                do
                {
                    assumedHandler = previousHandler;
                    var newHandler = (SolrozoMessageEventHandler)Delegate.Combine(assumedHandler, value);
                    previousHandler = System.Threading.Interlocked.CompareExchange(ref this._solrozoCAMMessage, newHandler, assumedHandler);
                } while (previousHandler != assumedHandler);
            }
            remove
            {
                var previousHandler = this._solrozoCAMMessage;
                SolrozoMessageEventHandler assumedHandler;
                do
                {
                    assumedHandler = previousHandler;
                    var newHandler = (SolrozoMessageEventHandler)Delegate.Remove(assumedHandler, value);
                    previousHandler = System.Threading.Interlocked.CompareExchange(ref this._solrozoCAMMessage, newHandler, assumedHandler);
                } while (previousHandler != assumedHandler);
            }
        }

        #endregion

        #region property
        /// <summary>
        /// Uses the runtime type, so a derived class reports its own full name unless it overrides
        /// this property.
        /// </summary>
        public virtual string Name 
        {
            get 
            {
                return this.GetType().FullName;
            }
        }

        /// <summary>
        /// Convertisseur d'unit茅
        /// </summary>
        public UnitConverter UnitConverter
        {
            get { return this._converter; }
        }

        public Encoder Encoder
        {
            get { return this.encoder; }
        }
        private string _solrozoCamBinPath = "";
        /// <summary> path to SolrozoCam bin folder</summary>
        public string SolrozoCamBinPath
        {
            get
            {
                // Resolved on first read and cached. If the helper returns an empty string, the
                // lookup runs again on every read.
                if (string.IsNullOrEmpty(this._solrozoCamBinPath))
                {
                    this._solrozoCamBinPath = SolrozoPathHelper.GetBinPath(ActcutVersion.Unknown);
                }
                return this._solrozoCamBinPath;
            }
        }
        private string _solrozoCamx64BinPath = "";
        /// <summary> path to SolrozoCam x64 bin folder</summary>
        public string SolrozoCamx64BinPath
        {
            get
            {
                if (string.IsNullOrEmpty(this._solrozoCamx64BinPath))
                {
                    // This passes false as the second argument, unlike SolrozoCamBinPath, to get the
                    // x64 folder.
                    this._solrozoCamx64BinPath = SolrozoPathHelper.GetBinPath(ActcutVersion.Unknown, false);
                }
                return this._solrozoCamx64BinPath;
            }
        }
        #endregion

        public SolrozoCamBase()
        {
            if (this._currentDomain == null)
            {
                this._currentDomain = AppDomain.CurrentDomain;
                // The handler is attached to the whole AppDomain and is detached in Dispose.
                // Every live instance adds one more subscription, so several instances each
                // try to resolve the same failed load.
                this._currentDomain.AssemblyResolve += new ResolveEventHandler(this.MyResolveEventHandler);
            }

            if (Param.CodePage != CodePage.Undefined)
            {
                this.encoder = new ExportEncoder();
            }

            // The converter always starts with the unit from Param, two decimals and the length
            // measurement type.
            if (this._converter == null)
            {
                this._converter = new UnitConverter();
                this._converter.SP_Unite = Param.Unite;
                this._converter.SP_Nb_Decimale = 2;
                this._converter.SP_Type = MeasurementType.Lenght;
            }

        }
        /// <summary>
        /// The newly built delegate for the same instance and method compares equal to the one
        /// added in the constructor, so the removal works. Overrides should call this base method,
        /// or the domain-wide handler stays attached.
        /// </summary>
        public virtual void Dispose()
        {
            this._currentDomain.AssemblyResolve -= new ResolveEventHandler(this.MyResolveEventHandler);
        }

        /// <summary>
        /// Loads the entity type by table name and wraps it in an edit-mode factory. For each
        /// requested field, it adds a description when the key is absent from the attribute list,
        /// or renames the existing attribute when the key is present under another name. Each such
        /// case raises SolrozoCamError. The model is written back only when something changed and
        /// fixError is true; otherwise the edits exist only in the factory. The method returns
        /// false only when an exception is caught.
        /// </summary>
        public bool CreateCustomFields(IContext context, string entityTableName, List<ISolrozoCamCustomField> customFields, bool fixError)
        {
            var succes = true;

            try
            {
                var lEntityType = SolrozoCamHelper.ToContext(context).Kernel.GetEntityType(entityTableName);
                var modified = false;
                var entityTypeFactory = new EntityTypeFactory(SolrozoCamHelper.ToContext(context), ModelMode.Edit, lEntityType, null, entityTableName, null);

                // on test si le champ personnalis茅 est d茅ja pr茅sent
                //--------------------------------------------------- 
                foreach (var customField in customFields)
                {

                    // Reached when the list is empty or no attribute has this key; the new field
                    // is created as optional, with its editability, visibility and type taken from
                    // the requested field.
                    if (entityTypeFactory.EntityTypeAttributList.Count == 0
                        || !entityTypeFactory.EntityTypeAttributList.Any(item => item.Key == customField.CustomFieldKey))
                    {
                        RaiseSolrozoCAMError($"{entityTableName} : anomalie sur les champs personnalis茅s : {customField.CustomFieldName} existe 茅j脿.");

                        // on ajoute les champs personnalis茅s
                        //-------------------------------------------------
                        var fieldDescriptorIsnMachine = new FieldDescription(SolrozoCamHelper.ToContext(context).Kernel.UnitSystem, true)
                        {
                            Key = customField.CustomFieldKey,
                            Name = customField.CustomFieldName,
                            Editable = customField.SolrozoFieldEditable,
                            Visible = customField.SolrozoFieldVisible,
                            Mandatory = false,
                            FieldDescriptionType = customField.SolrozoFieldType
                        };
                        entityTypeFactory.EntityTypeAttributList.Add(fieldDescriptorIsnMachine);
                        modified = true;
                        // Skips the rename check, because the field was just created with the
                        // requested name.
                        continue;
                    }

                    if (entityTypeFactory.EntityTypeAttributList.Count <= 0)
                    {
                        continue;
                    }

                    // Example: the key exists with Name "A" but "B" is requested, so an error is
                    // raised, the name is set to "B" and modified becomes true.
                    var foundSolrozoFieldDescriptor = entityTypeFactory.EntityTypeAttributList.FirstOrDefault(item => item.Key == customField.CustomFieldKey);
                    if (foundSolrozoFieldDescriptor != null && foundSolrozoFieldDescriptor.Name != customField.CustomFieldName)
                    {
                        RaiseSolrozoCAMError($"{entityTableName} : anomalie sur les champs personnalis茅s avec l'identificateur '{foundSolrozoFieldDescriptor.Key}' trouv茅 avec la mauvaise valeur de nom '{foundSolrozoFieldDescriptor.Name}' mais '{customField.CustomFieldName}' est attendu.");
                        foundSolrozoFieldDescriptor.Name = customField.CustomFieldName;
                        modified = true;
                    }
                }

                if (modified && fixError)
                {
                    entityTypeFactory.UpdateModel();
                    RaiseSolrozoMessageEvent($"La structure de l'entit茅 {entityTableName} a 茅t茅 mise 脿 jour pour les donn茅es ISN Machine.");
                }
            }

            catch (Exception error)
            {
                // If the exception is thrown before UpdateModel, no change is persisted. The
                // exception is logged, and its message is also raised as an error event.
                Log.WriteLog(error, "Add_Custom_Fields", "", false);
                this.RaiseSolrozoCAMError(error.Message);
                succes = false;
            }

            return succes;
        }
        /// <summary>
        /// Tries the candidate locations in a fixed order and returns null when none yields an
        /// assembly. Returning null lets the runtime report the original load failure.
        /// </summary>
        private Assembly MyResolveEventHandler(object sender, ResolveEventArgs args)
        {
            var assemblyName = new AssemblyName(args.Name);
            // Names with this prefix are looked up only among embedded resources. If no matching
            // resource exists, null is returned without searching any folder.
            if (assemblyName.Name.StartsWith("Actcut."))
            {
                return EmbeddedAssembly(assemblyName.Name);
            }

            // The x64 bin folder is searched before the other bin folder. An empty string from
            // CombinePath means no file was found there, which moves the search to the next
            // location.
            var newPath = CombinePath(Path.Combine(this.SolrozoCamx64BinPath, assemblyName.Name));
            if (string.IsNullOrEmpty(newPath))
            {
                newPath = CombinePath(Path.Combine(this.SolrozoCamBinPath, assemblyName.Name));
            }

            if (string.IsNullOrEmpty(newPath))
            {
                newPath = AppDomain.CurrentDomain.BaseDirectory;
                newPath = CombinePath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, assemblyName.Name));
            }

            if (!string.IsNullOrEmpty(newPath))
            {
                ValvoNia.Base.Log.WriteLog(LogEventType.Info, "MyResolveEventHandler: Resolving assembly inside " + newPath, "", "");
                // LoadFrom loads from the file path found, so that assembly's own dependencies are
                // again routed through this handler when they cannot be found.
                return Assembly.LoadFrom(newPath);
            }

            return null;
        }

        /// <summary>
        /// Tries path plus ".dll", then path plus ".exe", then the path as given, and returns the
        /// first one that exists, or an empty string. Example: for a folder plus "Foo", where
        /// Foo.dll exists, the result is the folder plus "Foo.dll".
        /// </summary>
        private string CombinePath(string path)
        {
            var newPath = path;
            if (File.Exists(newPath + ".dll"))
            {
                newPath += ".dll";
            }
            else if (File.Exists(newPath + ".exe"))
            {
                newPath += ".exe";
            }
            else if (!File.Exists(newPath))
            {
                newPath = "";
            }

            return newPath;
        }
        private Assembly EmbeddedAssembly(string assemblyName)
        {
            Assembly result = null;
            // Get Embedded Resource Stream
            string name = Assembly.GetExecutingAssembly().GetName().Name + ".AssemblyForSolrozoCam." + assemblyName + ".dll";
            using (Stream manifestStream = Assembly.GetExecutingAssembly().
                              GetManifestResourceStream(name))
            {
                // A missing resource gives a null stream and a null result. Otherwise the whole
                // resource is read into memory and loaded from bytes, so the loaded assembly has
                // no file location.
                if (manifestStream != null)
                {
                    // Get byte[] from Embedded Resource Stream
                    var buffer = new byte[manifestStream.Length];
                    manifestStream.Read(buffer, 0, buffer.Length);

                    // Load the DLL into the current AppDomain
                    result = Assembly.Load(buffer);
                }
            }
            return result;
        }
        /// <summary> Met 脿 jour la propri茅t茅 de l'entite en entr茅e, si besoin.</summary>
        /// <param name="solrozoEntity">Entite SolrozoCam</param>
        /// <param name="fieldName">Nom de la propri茅t茅</param>
        /// <param name="expectedValue">Valeur de la propri茅t茅 脿 op茅rer</param>
        /// <returns>Si la propri茅t茅 a 茅t茅 modifi茅e</returns>
        protected static bool UpdateEntityValue<T>(IEntity solrozoEntity, string fieldName, T expectedValue)
        {
            var modified = false;
            // The stored value must be a T; the cast throws otherwise, including when it is null
            // and T is a value type.
            var currentValue = (T)solrozoEntity.GetFieldValue(fieldName);
            // Si valeur de la propri茅t茅 est diff茅rente de la valeur 脿 op茅rer
            if (!EqualityComparer<T>.Default.Equals(expectedValue, currentValue))
            {
                modified = true;
                // Maj de la valeur SolrozoCam
                solrozoEntity.SetFieldValue(fieldName, expectedValue);
            }

            return modified;
        }
        /// <summary>
        /// Send a message raise an event to display in Solrozo
        /// </summary>
        protected void RaiseSolrozoMessageEvent(string message) => this._solrozoCAMMessage?.Invoke(message);
        /// <summary>
        /// Send an error raise an event to display in Solrozo
        /// </summary>
        protected void RaiseSolrozoCAMError(string errorMesssage) => this._solrozoCAMError?.Invoke(errorMesssage);
    }

}
