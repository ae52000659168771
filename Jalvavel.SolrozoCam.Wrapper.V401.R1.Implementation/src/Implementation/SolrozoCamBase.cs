using Solrozo.BaseUI.DescriptionEditor;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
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
using System.Runtime;
using Wpm.Implement.Manager;
using Wpm.Schema.Kernel;
using IContext = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam.IContext;
using IEntity = Wpm.Implement.Manager.IEntity;

namespace Jalvavel.SolrozoCam.Wrapper.V401.R1.Implementation
{
    public class SolrozoCamBase : ISolrozoCamBase, ISolrozoCamBaseCommon, IDisposable
#pragma warning restore 1591
    {
        /// <summary>
		///  AppDomain
		/// </summary>
		private readonly AppDomain _currentDomain;

		/// <summary>
		/// Encoder object
		/// </summary>
		protected Encoder encoder;                                          

		//SolrozoCAM v2 UnitConverter
		private UnitConverter m_unitConverter;

		/// <summary>
		/// Communicates error and warning message from SolrozoCAM
		/// </summary>
		public event Error SolrozoCamError;

		/// <summary>
		/// Communicates Solrozo's informative messages
		/// </summary>
		public event SolrozoMessageEventHandler SolrozoCamMessage;

		/// <summary>
		/// Name of external contribution. It will be displayed in SolrozoCAM's welcome page.
		/// </summary>
		public virtual string Name => "SolrozoCam Wrapper V4";

		/// <summary>
		/// Object for converting units
		/// </summary>
		public UnitConverter UnitConverter => m_unitConverter;

		/// <summary>
		/// Encoder class
		/// </summary>
		public Encoder Encoder
		{
			get
			{
				return encoder;
			}
		}

        ///<summary>
        /// SolrozoCAM path
        ///</summary>
        public string SolrozoCamBinPath
        {
            get
            {
                // The folder is looked up lazily on first use and cached. Because the cache is
                // tested with IsNullOrEmpty, an empty result is looked up again on every access.
                if (string.IsNullOrEmpty(_solrozoCamBinPath))
                {
                    _solrozoCamBinPath = SolrozoPathHelper.GetBinPath(ActcutVersion.Version4_0_1, true);
                }
                return _solrozoCamBinPath;
            }
        }

        ///<summary>
        /// SolrozoCAM path (64Bits)
        ///</summary>
        public string SolrozoCamx64BinPath
        {
            get
            {
                if (string.IsNullOrEmpty(_solrozoCamx64BinPath))
                {
                    _solrozoCamx64BinPath = SolrozoPathHelper.GetBinPath(ActcutVersion.Version4_0_1, false);
                }
                return _solrozoCamx64BinPath;
            }
        }
        private string _solrozoCamBinPath = "";
        private string _solrozoCamx64BinPath = "";

        /// <summary>
        ///  Constructor
        /// </summary>
		public SolrozoCamBase()
		{
			// The handler is attached at most once for each instance. Every new instance attaches
			// its own handler, though, and Dispose detaches it again.
			if (_currentDomain == null)
			{
				_currentDomain = AppDomain.CurrentDomain;
				_currentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
			}
            // A CodePage of -1 leaves the encoder null, so Encoder returns null for that setting.
            if ((int)Param.CodePage != -1)
            {
                encoder = new ExportEncoder();
            }
            if (m_unitConverter == null)
			{
				//SolrozoCAM v2 UnitConverter
				m_unitConverter = new UnitConverter();
				m_unitConverter.SP_Unite = Param.Unite;
				m_unitConverter.SP_Nb_Decimale = 2; // Two digits after decimal point: 1.23
				m_unitConverter.SP_Type = MeasurementType.BaseUnitInSP_Unite;
            }
		}

		private Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
		{
			var aName = new AssemblyName(args.Name);
			// Assemblies whose names start with "Jalvavel." are looked up only among the embedded
			// resources and never on disk. If no embedded copy exists, null is returned and the
			// runtime reports the load failure.
			if (aName.Name.StartsWith("Jalvavel."))
			{
				return AssemblyLoad(aName.Name);
			}
			// Only names outside the "Jalvavel." prefix reach this search, which goes through the
			// 64-bit bin folder first, then the other bin folder, and last the host's base
			// directory. The first folder that holds a match wins, so a copy in the 64-bit folder
			// hides a copy of the same name further down.
			string assemblyPath = GetAssemblyPath(Path.Combine(SolrozoCamx64BinPath, aName.Name));
			if (string.IsNullOrEmpty(assemblyPath))
			{
				assemblyPath = GetAssemblyPath(Path.Combine(SolrozoCamBinPath, aName.Name));
			}
			if (string.IsNullOrEmpty(assemblyPath))
			{
				assemblyPath = GetAssemblyPath(Path.Combine( AppDomain.CurrentDomain.BaseDirectory, aName.Name));
			}
			if (!string.IsNullOrEmpty(assemblyPath))
			{
				ValvoNia.Base.Log.WriteLog(LogEventType.Information, "AssemblyLoad : " + assemblyPath, "", "");
				return Assembly.LoadFrom(assemblyPath);
			}
			return null;
		}

		private string GetAssemblyPath(string assemblyPath)
		{
			var resultPath = assemblyPath;
			if (File.Exists(resultPath + ".dll"))
			{
				resultPath += ".dll";
			}
			else if (File.Exists(resultPath + ".exe"))
			{
				resultPath += ".exe";
			}
			else if (!File.Exists(resultPath))
			{
				resultPath = "";
			}
			return resultPath;
		}

		private static Assembly AssemblyLoad(string assemblyName)
		{
			Assembly assembly = null;
			// The resource name has the form "<this assembly's
			// name>.Resources.Assemblies.<name>.dll". For example, a request for "Jalvavel.X" from
			// an assembly named "Wrapper" looks for "Wrapper.Resources.Assemblies.Jalvavel.X.dll".
			var resourceName = Assembly.GetExecutingAssembly().GetName().Name + ".Resources.Assemblies." + assemblyName + ".dll";
			using (var stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
			{
				if (stream != null)
				{
					var buffer = new byte[stream.Length];
					// A single Read is assumed to fill the whole buffer. The return value is not
					// checked.
					stream.Read(buffer, 0, buffer.Length);
					assembly = Assembly.Load(buffer);
				}
			}
			return assembly;
		}

		/// <summary>
		/// Creates custom fields in notice which name and types match with the solrozoCamCustomFields 
		/// </summary>
		/// <param name="context"></param>
		/// <param name="EntityTableName">eg. notice, EntityType.Species, ...</param>
		/// <param name="customFields"></param>
		/// <param name="fixError"></param>
		/// <returns></returns>
		public bool CreateCustomFields(IContext context, string entityTableName, List<ISolrozoCamCustomField> customFields, bool fixError)
		{
			var result = true;
			var isChanged = false;
			try
			{
				var entityType = SolrozoCamHelper.ToContext(context).Kernel.GetEntityType(entityTableName);
				var entityTypeFactory = new EntityTypeFactory(SolrozoCamHelper.ToContext(context), TypeFactory.ModificationEnum.modify, entityType, null, entityTableName, null);   
           
				foreach (var customField in customFields)
				{
					#region Existing entity already has custom field

					// A field whose key already exists is never added again. Only a mismatched
					// display name is reported, then overwritten with the requested name.
					if (entityTypeFactory.EntityTypeAttributList.Count > 0 &&
					entityTypeFactory.EntityTypeAttributList.Any(item => item.Key == customField.CustomFieldKey))
					{
						var existingDescription = entityTypeFactory.EntityTypeAttributList.FirstOrDefault(item => item.Key == customField.CustomFieldKey);
						if (existingDescription != null)
						{
							if (existingDescription.Name != customField.CustomFieldName)
							{
								RaiseSolrozoCAMError(entityTableName + " - " + Helper.GetString("No_match_name_between") + " '" + existingDescription.Name + "' " + Helper.GetString("And") + " '" + customField.CustomFieldName);
								existingDescription.Name = customField.CustomFieldName;
								isChanged = true;
							}
						}
						continue;
					}
					#endregion

					// This message is raised for keys that are missing from the entity, just
					// before the field is created.
					RaiseSolrozoCAMError(entityTableName + " - " + Helper.GetString("Field_0_already_exist") + " - " + customField.CustomFieldName);

					// Creates a field description
					var fieldDescription = new FieldDescription(SolrozoCamHelper.ToContext(context).Kernel.UnitSystem, true)
					{
						Key = customField.CustomFieldKey,
						Name = customField.CustomFieldName,
						Editable = customField.SolrozoFieldEditable,
						Visible = customField.SolrozoFieldVisible,
						Mandatory = false,
						FieldDescriptionType = customField.SolrozoFieldType
					};

					entityTypeFactory.EntityTypeAttributList.Add(fieldDescription);
					isChanged = true;
				}

				// Changes are written to the model only when fixError is true. Otherwise the names
				// and fields collected above are discarded, but the errors have still been raised.
				if (isChanged && fixError)
				{
					entityTypeFactory.UpdateModel();
					RaiseSolrozoMessageEvent(Helper.GetString("Entity") + " " + entityTableName + " " + Helper.GetString("_Entity_modified_structure_no_match_name"));
				}
			}
			catch (Exception exp)
			{
				// Any failure makes the method return false. Fields already added to the factory
				// are not written to the model.
				Log.WriteLog(exp, "STC_DeclareCustomField", "", false);
				result = false;
				RaiseSolrozoCAMError(exp.Message);
			}
			return result;
		}

		/// <summary>
		/// Sets the field value when it differs from the expected value
		/// </summary>
		/// <param name="solrozoEntity"></param>
		/// <param name="fieldName"></param>
		/// <param name="expectedValue"></param>
		/// <returns></returns>
		protected static bool UpdateEntityValue<T>(IEntity solrozoEntity, string fieldName, T expectedValue)
        {
            var isChanged = false;
            // The cast throws when the stored value is not of type T, including null when T is a
            // value type.
            var actualValue = (T)solrozoEntity.GetFieldValue(fieldName);

            // The default comparer is used, so reference types without an Equals override compare
            // by identity. Such values are written again on every call.
            if (!EqualityComparer<T>.Default.Equals(expectedValue, actualValue))
            {
                isChanged = true;
                solrozoEntity.SetFieldValue(fieldName, expectedValue);
            }
            return isChanged;
        }

        /// <summary>
        /// Raises SolrozoCAMMessage event
        /// </summary>
        /// <param name="message">message</param>
        protected void RaiseSolrozoMessageEvent(string message)
        {
            // With no subscriber, the message is silently dropped.
            if (SolrozoCamMessage == null)
            {
                return;
            }
            SolrozoCamMessage(message);
        }

        /// <summary>
		/// Raises SolrozoCAMError event
		/// </summary>
		/// <param name="errorMesssage"></param>
		protected void RaiseSolrozoCAMError(string errorMesssage)
		{
			// With no subscriber, the error is silently dropped, and callers continue as if it had
			// been reported.
			if (SolrozoCamError == null)
			{
				return;
			}
			SolrozoCamError(errorMesssage);
		}

		/// <summary>
		/// arrêt de l'exécution du Wrapper
		/// </summary>
		public virtual void Dispose()
		{
			_currentDomain.AssemblyResolve -= CurrentDomain_AssemblyResolve;
		}
	}


}
