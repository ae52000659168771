/*
 * Brings the plate-nesting machine scripts' user parameters into line with their reference
 * definitions, as a data-checker process that can either check or apply. OnRun picks one of two
 * paths from the detected ActcutManager version. With version_actcut1000 it reads PPC and script
 * assemblies of category 240 from the web service and, for each resource, writes an embedded
 * reference file and has the resource editor check or apply it. Otherwise it walks a scripts XML
 * list and, in Apply mode, rebuilds each resource's UserParameters XML from its model file. The
 * NbProcessed counter, the _nbFileResourceNotFound counter and Mode drive the progress and summary
 * reporting.
 */
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace Jalvavel.Processes.Plm.DataChecker.PlateNesting
{
    /// <summary>
    /// Mise à jour des paramètres R : paramètres utilisateurs sur les scripts de PPCs
    /// </summary>
    [ApplicationProcessDescriptionAttribute("Mise en tole", "Parametres PPC", true, true)]
    internal class PlatePPCParameterChecker : DataCheckerProcess
    {
		#region Variables

		/// <summary>
		/// Prefix of the manifest resource names embedded in this assembly; a machine file name
		/// such as "GEMINI-KRONOS" plus RSC_EXTENSION is appended to find the reference file to
		/// extract.
		/// </summary>
		const string ASSEMBLY_RESOURCE = "Jalvavel.Processes.Plm.DataChecker.PlateNesting.UserParameters.";

        /// <summary>
        /// Assembly category id; it both filters the web-service query and is the key looked up in
        /// each resource's category map.
        /// </summary>
        const int CATEGORY = 240;

		/// <summary>
		/// Reset in OnRun and shown in the final summary; on the XML path it is incremented once
		/// for each script whose resource file exists, whatever the mode.
		/// </summary>
		int _nbFileResourceNotFound;

        #endregion Variables

        #region Properties

        public override string Name { get { return UpdateR; } }

        public override string Text { get { return ResourcesWeldingModels.Update_des_Parametres_Utilisateurs_PPC; } }

		#endregion Properties

		#region Methods

		/// <summary>
		/// Builds the progress text from the shared counters, e.g. NbProcessed 3 and NbTotal 10
		/// give "3/10".
		/// </summary>
		private string GetNbProcessedWorking()
        {
            return string.Format("{0}/{1}", NbProcessed, NbTotal);
        }        

        /// <summary>
        /// Reads the scripts list file from the common resource path and visits each child entry of
        /// the node at Xpath_ScriptsList. An entry whose directory holds the Plm_GemRes file is
        /// counted and reported as working; in Apply mode its UserParameters file is then rebuilt.
        /// An entry without that file is only logged as an error, under its id. An empty or missing
        /// list node does nothing.
        /// </summary>
        private void CheckAndUpdateUserParametersOnPPC()
        {
            try
            {
				// Progress log
				OnLog(LogEventType.Information, string.Empty);

				//Get Scripts
				string file = Path.Combine(SolrozoPathHelper.GetMetCommonRscPath(), AppPPCUserParamHelpers.ScriptsFileName);

                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(file);

                XmlNode xmlNodes = xmldoc.SelectSingleNode(AppPPCUserParamHelpers.Xpath_ScriptsList);

                if (xmlNodes != null && xmlNodes.ChildNodes.Count > 0)
                {                        
                    foreach (XmlNode scriptInfos in xmlNodes.ChildNodes)
                    {                            
                        string fileResourceDir = scriptInfos.Attributes[AppPPCUserParamHelpers.Attribute_ModelDefFileV8i].Value;
                        // Directory values carrying the Macrogem_Composant prefix are re-rooted
                        // under GetMetRscPath, keeping the text from character index 18 onward;
                        // other values are used as they stand.
                        if (fileResourceDir.StartsWith(AppPPCUserParamHelpers.Macrogem_Composant))
                        {
                            fileResourceDir = Path.Combine(SolrozoPathHelper.GetMetRscPath(), fileResourceDir.Substring(18));
                        }

						// Resource PPC file exists
						if (File.Exists(Path.Combine(fileResourceDir, AppPPCUserParamHelpers.Plm_GemRes)))
						{
							string resourceId = scriptInfos.Attributes[AppPPCUserParamHelpers.Attribute_Id].Value;

							OnWorking(resourceId);

                            _nbFileResourceNotFound++;

							if(Mode == DataCheckerMode.Apply)
                            {
								// Update UserParameters.xml and .rsc file
								UpdateUserParametersOnPPC(fileResourceDir);
							}                                
                        }
                        else
                        {
							OnLog(LogEventType.Error, scriptInfos.Attributes[AppPPCUserParamHelpers.Attribute_Id].Value);
						}
                    }
                }
            }
            catch (Exception ex)
            {
                // Load, XPath and attribute errors propagate to OnRun, which logs them and aborts
                // the run.
                throw ex;
            }
        }

        /// <summary>
        /// Update UserParameters.xml Ids
        /// </summary>
        private void UpdateUserParametersOnPPC(string fileResourceDir)
        {
            // Model UserParameters file
            XmlDocument xmldocModel = new XmlDocument();
            xmldocModel.Load(Path.Combine(fileResourceDir, AppPPCUserParamHelpers.UserParametersModel));
            XmlNode xmlnodeModUserParameters = xmldocModel.FirstChild;

            // Resource UserParameters file
            XmlDocument xmldocResource = new XmlDocument();
            xmldocResource.Load(Path.Combine(fileResourceDir, AppPPCUserParamHelpers.UserParameters));
            XmlNode xmlnodeResUserParameters = xmldocResource.SelectSingleNode(AppPPCUserParamHelpers.Xpath_UserParameters);

            // Copy resource labels to model UserParameters
            for (int i = 0; i < xmlnodeResUserParameters[AppPPCUserParamHelpers.Attribute_UserParameters].ChildNodes.Count; i++)
            {
                foreach (XmlNode xmlnodeModUserParam in xmlnodeModUserParameters.SelectNodes(AppPPCUserParamHelpers.Xpath_Parameters))
                {
                    if (xmlnodeModUserParam.Name == xmlnodeResUserParameters[AppPPCUserParamHelpers.Attribute_UserParameters].ChildNodes[i].Name)
                    {
                        xmlnodeModUserParam.Attributes[AppPPCUserParamHelpers.Attribute_Label].Value =
                            xmlnodeResUserParameters[AppPPCUserParamHelpers.Attribute_UserParameters].ChildNodes[i].Attributes[AppPPCUserParamHelpers.Attribute_Label].Value;
                        break;
                    }
                }
            }

            // Clear resource UserParameters
            xmlnodeResUserParameters[AppPPCUserParamHelpers.Attribute_UserParameters].RemoveAll();

            // Generate resource UserParameters
            int s_index = 0;
            // The output order follows the model: each subcategory's group element, if it has one,
            // comes first, and that subcategory's parameters follow it.
            foreach (XmlNode xmlnodeModSubcategory in xmlnodeModUserParameters.SelectNodes(AppPPCUserParamHelpers.Subcategory))
            {
                // Named subcategory, create xml node
                if (xmlnodeModSubcategory.Attributes[AppPPCUserParamHelpers.Attribute_SubcategoryName] != null && !string.IsNullOrEmpty(xmlnodeModSubcategory.Attributes[AppPPCUserParamHelpers.Attribute_SubcategoryName].Value))
                {
                    // s_index counts named subcategories only, starting at 1. With subcategories
                    // named, unnamed, named, the elements are Gclass1 and Gclass2, and the unnamed
                    // one adds parameters but no group element.
                    XmlElement xmlelementSubcategory = xmldocResource.CreateElement(AppPPCUserParamHelpers.Gclass + ++s_index);
                    XmlAttribute xmlattribCateg = xmldocResource.CreateAttribute(AppPPCUserParamHelpers.Attribute_Cat);
                    xmlattribCateg.Value = AppPPCUserParamHelpers.Value_Sa;
                    xmlelementSubcategory.Attributes.Append(xmlattribCateg);

                    xmlattribCateg = xmldocResource.CreateAttribute(AppPPCUserParamHelpers.Attribute_Name);
                    // The group's display name is the subcategory name wrapped between Sa_Gclass
                    // and Sa_Close.
                    xmlattribCateg.Value = AppPPCUserParamHelpers.Sa_Gclass + xmlnodeModSubcategory.Attributes[AppPPCUserParamHelpers.Attribute_SubcategoryName].Value + AppPPCUserParamHelpers.Sa_Close;
                    xmlelementSubcategory.Attributes.Append(xmlattribCateg);

                    xmlattribCateg = xmldocResource.CreateAttribute(AppPPCUserParamHelpers.Attribute_Id);
                    xmlattribCateg.Value = AppPPCUserParamHelpers.Value_I0;
                    xmlelementSubcategory.Attributes.Append(xmlattribCateg);

                    xmlattribCateg = xmldocResource.CreateAttribute(AppPPCUserParamHelpers.Attribute_Type);
                    xmlattribCateg.Value = "";
                    xmlelementSubcategory.Attributes.Append(xmlattribCateg);

                    // The Label attribute is added with no value.
                    xmlattribCateg = xmldocResource.CreateAttribute(AppPPCUserParamHelpers.Attribute_Label);
                    xmlelementSubcategory.Attributes.Append(xmlattribCateg);

                    xmlnodeResUserParameters[AppPPCUserParamHelpers.Attribute_UserParameters].AppendChild(xmlelementSubcategory);
                }

                foreach (XmlNode xmlnodeModUserParam in xmlnodeModSubcategory.SelectNodes(AppPPCUserParamHelpers.Parameter))
                {
                    XmlElement xmlelementParameter = xmldocResource.CreateElement(xmlnodeModUserParam.Name);
                    XmlAttribute xmlattribParam = xmldocResource.CreateAttribute(AppPPCUserParamHelpers.Attribute_Cat);
                    xmlattribParam.Value = xmlnodeModUserParam.Attributes[AppPPCUserParamHelpers.Attribute_Cat].Value;
                    xmlelementParameter.Attributes.Append(xmlattribParam);

                    xmlattribParam = xmldocResource.CreateAttribute(AppPPCUserParamHelpers.Attribute_Name);
                    xmlattribParam.Value = xmlnodeModUserParam.Attributes[AppPPCUserParamHelpers.Attribute_Name].Value;
                    xmlelementParameter.Attributes.Append(xmlattribParam);

                    xmlattribParam = xmldocResource.CreateAttribute(AppPPCUserParamHelpers.Attribute_Id);
                    xmlattribParam.Value = xmlnodeModUserParam.Attributes[AppPPCUserParamHelpers.Attribute_Id].Value;
                    xmlelementParameter.Attributes.Append(xmlattribParam);

                    xmlattribParam = xmldocResource.CreateAttribute(AppPPCUserParamHelpers.Attribute_Type);
                    xmlattribParam.Value = xmlnodeModUserParam.Attributes[AppPPCUserParamHelpers.Attribute_Type].Value;
                    xmlelementParameter.Attributes.Append(xmlattribParam);

                    xmlattribParam = xmldocResource.CreateAttribute(AppPPCUserParamHelpers.Attribute_Label);
                    xmlattribParam.Value = xmlnodeModUserParam.Attributes[AppPPCUserParamHelpers.Attribute_Label].Value;
                    xmlelementParameter.Attributes.Append(xmlattribParam);

                    xmlnodeResUserParameters[AppPPCUserParamHelpers.Attribute_UserParameters].AppendChild(xmlelementParameter);
                }
            }

            // Backup of the resource UserParameters file
            File.Copy(Path.Combine(fileResourceDir, AppPPCUserParamHelpers.UserParameters),
                Path.Combine(fileResourceDir, AppPPCUserParamHelpers.Xpath_UserParameters + DateTime.Now.ToString(AppPPCUserParamHelpers.BackupDateFormat) + AppPPCUserParamHelpers.BackupExtension), true);

            xmldocResource.Save(Path.Combine(fileResourceDir, AppPPCUserParamHelpers.UserParameters));
        }

        /// <summary>
        /// Mettre à jour le fichier .rsc
        /// </summary>
        private void UpdateResourceFiles()
        {
            string resourceId;

            OnLog(LogEventType.Information, string.Empty);

            var ids = new List<int> { (int)PPCAssemblyType.PPC, (int)PPCAssemblyType.Script };            

			var assemblies = NormeLin.Plm.Ws.Ws_Factory.GetByType(ids, CurrentCompany.ID, new List<int>() { CATEGORY });

			if (assemblies != null)
            {
                #region Dictionnary building
                if (assemblies.HasRows)
                {
                    NbProcessed = 0;
                    var assemblies_dico = new Dictionary<string, Dictionary<int, int>>();

					// For each file resource, only the first row of each category id is kept, and
					// its value is the row's AssemblyType_Id.
					while (assemblies.Read())
					{
						string fileResource = assemblies[PPCTable.Property._FileResource].ToStringValue();

						if (!assemblies_dico.ContainsKey(fileResource))
                        {
                            assemblies_dico.Add(fileResource, new Dictionary<int, int>());

						}

						Dictionary<int, int> typeCategory = assemblies_dico[fileResource];

						int categoryId = assemblies[AssemblyTreeTable.Property._Category_Id].ToInt32();

						if (!typeCategory.ContainsKey(categoryId))
						{
							typeCategory.Add(categoryId, assemblies[PPCTable.Property._AssemblyType_Id].ToInt32());
						}
					}
					#endregion

					// Browse resource and update .rsc files
					foreach (KeyValuePair<string, Dictionary<int, int>> kvpAssemblyResource in assemblies_dico)
                    {
                        resourceId = kvpAssemblyResource.Key;

                        int categoryId = 0;
                        // Picks the value stored under CATEGORY. It stays 0 when the resource has
                        // no such entry, and that is reported like a missing machine.
                        foreach (var kvp in kvpAssemblyResource.Value)
                        {
                            if(kvp.Key == CATEGORY)
                            {
                                categoryId = kvp.Value;
							}
                        }

                        if (categoryId == 0)
                        {
                            OnLog(LogEventType.Error, string.Concat(resourceId, SPACE, Traduction.TradWord(Machine_NotFound)));
                            NbProcessed++;
                            OnProgressChanged(-1, GetNbProcessedWorking());
                        }
                        else
                        {
                            // The enum description gives the machine file name. A stored value of
                            // 2, for example, gives "TIPOB251-TIPOA31-TIPOA16" followed by
                            // RSC_EXTENSION.
                            string machineFile = string.Concat(categoryId.ToEnumType<PPCMachineModel>().GetDescription(), RSC_EXTENSION);

                            if (!string.IsNullOrWhiteSpace(resourceId))
                            {
                                string dirDefResource = Path.Combine(Param.sBaseFolder, machineFile);

                                if (!string.IsNullOrEmpty(dirDefResource))
                                {
                                    // The reference file is written before the editor is called,
                                    // because the editor reads it from dirDefResource.
                                    CreatePPCUserParameterRessourceFile(ASSEMBLY_RESOURCE + machineFile, dirDefResource);

                                    // Import des .rsc
                                    UpdateResourceFromReferenceFile(resourceId, dirDefResource);
                                }

                                OnProgressChanged(-1, GetNbProcessedWorking());
                            }
                        }

                        // Cancellation is checked after each resource, so the current one always
                        // finishes; returning still runs the finally block in OnRun.
                        if (Cancel)
                        {
                            OnLog(LogEventType.Warning, string.Concat(Text, NoFilesChosen));
                            OnCancelled("");
                            return;
                        }
                    }
                }
            }
		}

        /// <summary>
        /// Extracts the embedded reference file to dirDefResource, matching the manifest name
        /// without regard to case and replacing any existing file. In Check mode nothing is
        /// written, and the caller still passes the same path on to the editor.
        /// </summary>
        private void CreatePPCUserParameterRessourceFile(string fileResource, string dirDefResource)
        {
            if (Mode != DataCheckerMode.Apply)
                return;

            string embeddedFileResource = Assembly.GetExecutingAssembly().GetManifestResourceNames().FirstOrDefault(p => p.ToLowerInvariant() == fileResource.ToLowerInvariant());

		    using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(embeddedFileResource))
		    using (var fileStream = new FileStream(dirDefResource, FileMode.Create))
		    {
                stream.CopyTo(fileStream);
		    }
	    }

	    /// <summary>
	    /// Opens a resource editor for the resource and runs its machine user-parameter check
	    /// against the reference file. The apply flag is true only in Apply mode, so Check mode
	    /// only reports. A passing check logs success, plus update messages in Apply mode; a
	    /// failing check logs a warning to correct the script. NbProcessed grows in every case, but
	    /// progress is reported only when an editor was obtained.
	    /// </summary>
	    private void UpdateResourceFromReferenceFile(string ressource, string dirDefResource)
	    {
		    bool applyParameters = Mode == DataCheckerMode.Apply;

		    using (var actcutManager = new RscEditorApplicationProxy(ActcutManager.GetRscEditorInstance(ressource)))
		    {
		        if (actcutManager.Obj != null)
		        {
			        OnLog(LogEventType.Information, string.Format(InProgress, Traduction.TradWord(Update_request), ressource));

                    if (actcutManager.Obj.CheckMachineUserParamConfiguration(applyParameters, dirDefResource))
                    {
                        OnLog(LogEventType.Success, string.Format(InProgress, Traduction.TradWord(Script_Checked), ressource));

				        if (Mode == DataCheckerMode.Apply)
				        {
					        OnLog(LogEventType.Success, string.Format(InProgress, Traduction.TradWord(Update_of), ressource));
					        OnLog(LogEventType.Success, string.Format(InProgress, Traduction.TradWord(Script_Updated), ressource));
				        }
			        }
			        else
			        {
				        OnLog(LogEventType.Warning, ressource + SPACE + Traduction.TradWord(Script_ToCorrect));
			        }

			        NbProcessed++;
			        OnProgressChanged(-1, GetNbProcessedWorking());
		        }
                else
                {
			        OnLog(LogEventType.Warning, string.Format(InProgress, Traduction.TradWord(Version_ActcutManagerNotFound), ressource));
                    NbProcessed++;
			        return;
		        }
		    }
	    }

        /// <summary>
        /// Announces the start using the category and display name from the class's description
        /// attribute, then picks the processing path from the detected ActcutManager version. Any
        /// exception is logged with the process name and the run is aborted.
        /// </summary>
        protected override void OnRun(RunParam<object, object> param)
        {
		    var des = ApplicationProcessTools.GetDescription(GetType());

            OnStarted(string.Format(CheckingApplyingOfXtoY,
                    Traduction.TradWord(des.Category),
                    Traduction.TradWord(des.DisplayName)
                )
            );

            try
            {
                // Initialize
                OnInitializing(Traduction.TradWord(Initialization));

                // Reset on each run so that the summary counts only this run.
                _nbFileResourceNotFound = 0;

                if (ActcutManager.DetectedVersion == ActcutVersion.version_actcut1000)
                {
                    UpdateResourceFiles();
                }
                else
                {
                    CheckAndUpdateUserParametersOnPPC();
                }
            }
            catch (Exception ex)
            {
                OnLog(ex, Environment.NewLine + Name + OnErrorOccurred);
                OnAborted(ex);
            }
            finally
            {
			    // The finally block always reports 100%, even after OnAborted, so the summary is
			    // logged on failure too; completion is reported only while the run is still busy.
			    OnProgressChanged(100, "");

			    OnLog(LogEventType.Information, string.Empty);
			    // The summary shows the counter followed by the verification or update wording,
			    // depending on Mode.
			    OnWorking($"{_nbFileResourceNotFound} {Elements_Count}-{(Mode == DataCheckerMode.Check ? Traduction.TradWord(Verification) : Traduction.TradWord(Update))}");
                if (IsBusy)
                    OnCompleted(Traduction.TradWord(DONE));
            }
        }

        #endregion Methods

        /// <summary>
        /// Maps the numeric value read for a resource to a machine reference file name through its
        /// Description. Value 0 never reaches a lookup, because a value of 0 is handled as "not
        /// found" before this enum is used.
        /// </summary>
        private enum PPCMachineModel : int
        {
            [Description("AUCUN")]
            None = 0,
            [Description("GEMINI-KRONOS")]
            Machine1 = 1,
            [Description("TIPOB251-TIPOA31-TIPOA16")]
            Machine2 = 2,
            [Description("TIPOB254-TIPOA25LG")]
            Machine3 = 3,
            [Description("TIPOG31LG")]
            Machine4 = 4,
        }
    }
}
