/*
 * Builds the CAM3D project record from the current model's project information. GetProject must
 * run first: it loads projectInfo, fills name, description, comments, object and dates, adds
 * address entries according to the export file type, and then applies the user-attribute mappings
 * for the Project and Contract entities. Those mappings can overwrite fields set earlier and fill
 * Customer, Designer and ContractName. The properties only expose what GetProject stored, and
 * before that call Cam3DProject and ProjectInfo are null.
 */
using Core = ValvoNia;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using QuavoRio.Api.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuavoRio.ExportCAM3D.Export.ProjectStructure 
{
    public class Project : ExportCAM3DBase
    {
        /// <summary>
        /// Created by GetProject; it is the object returned to the caller and the target of the
        /// attribute helpers.
        /// </summary>
        private ValvoNia.Cad.Cam3D.ProjectStructure.Project project;
        private string customer;
        private string designer;
        private string contractName;
        private string contractDescription;
        /// <summary>
        /// Kept after GetProject so the attribute helpers can read user properties from the same
        /// project information.
        /// </summary>
        private IProjectInfo projectInfo;

        /// <summary>
        /// CAM3D project.
        /// </summary>
        public ValvoNia.Cad.Cam3D.ProjectStructure.Project Cam3DProject { get { return project; } }

        /// <summary>
        /// TEKLA project.
        /// </summary>
        public IProjectInfo ProjectInfo { get { return this.projectInfo; } }

        /// <summary>
        /// User attribute defined with the CAM3D plm Customer.
        /// </summary>
        public string Customer { get { return this.customer; } }

        /// <summary>
        /// User attribute defined with the CAM3D plm Designer.
        /// </summary>
        public string Designer { get { return this.designer; } }

        /// <summary>
        /// User attribute defined with the CAM3D plm Contract Name.
        /// </summary>
        public string ContractName { get { return this.contractName; } }

        /// <summary>
        /// User attribute defined with the CAM3D plm Contract Description.
        /// </summary>
        public string ContractDescription { get { return this.contractDescription; } }

        /// <summary>
        /// Customer and Designer start as empty strings, so they return empty unless a mapping sets
        /// them; contractName is not initialised here and stays null until a Contract Name mapping
        /// supplies a value.
        /// </summary>
        internal Project(ExportCAM3D exportCAM3D) : base(exportCAM3D) 
        {
            project = null;
            customer = string.Empty;
            designer = string.Empty;
        }
        
        /// <summary>
        /// Throws ExportCAM3DException when the model returns no project information, before any
        /// project object is created.
        /// </summary>
        public ValvoNia.Cad.Cam3D.ProjectStructure.Project GetProject() 
        {
            this.projectInfo = ExportCAM3D.Api.CurrentModel.GetProjectInfo();
            if (this.projectInfo == null) { throw new ExportCAM3DException("ErrGettingProject"); }
            
            project = new ValvoNia.Cad.Cam3D.ProjectStructure.Project();
            project.Origin = ProjectOrigin.TeklaStructures;
            project.Name = projectInfo.ProjectNumber.Trim();            
            // SourceName takes the same trimmed project number as Name.
            project.SourceName = (string)project.Name.Clone();
            // The project name goes through Encoding.ToUnicode, as every user-attribute value does
            // below.
            project.Description = Encoding.ToUnicode(projectInfo.Name.Trim());
            // Optional text fields that are null become empty strings rather than staying null.
            project.Comment1 = projectInfo.Info1 != null ? projectInfo.Info1.Trim() : string.Empty;
            project.Comment2 = projectInfo.Info2 != null ? projectInfo.Info2.Trim() : string.Empty;
            project.Obj = projectInfo.Object != null ? projectInfo.Object.Trim() : string.Empty;
            // A date is set only when the text is non-blank and DateTime.TryParse accepts it under
            // the current culture; unparseable text leaves the date at the project's default
            // without raising an error.
            if (!string.IsNullOrEmpty(projectInfo.StartDate.Trim())) 
            {
                DateTime date = DateTime.MinValue;
                if (DateTime.TryParse(projectInfo.StartDate, out date)) 
                {
                    project.StartDate = date;
                }
            }
            if (!string.IsNullOrEmpty(projectInfo.EndDate.Trim()))
            {
                DateTime date = DateTime.MinValue;
                if (DateTime.TryParse(projectInfo.EndDate, out date))
                {
                    project.EndDate = date;
                }
            }
            //Addresses
            //IF CAM3D format manages addresses we should add them on the project or on the constructionsite
            if (ExportCAM3D.Application.Settings.UserOptions.FileExportType != (int)FileExportType.CAMXML)
            {
                //Export the your project address only if it has been defined
                if (!string.IsNullOrEmpty(projectInfo.Address.Trim()) && ExportCAM3D.Cam3D.BaseData.Addresses != null && ExportCAM3D.Cam3D.BaseData.Addresses.Count>0)
                {
                    // For any export type other than CAMXML, at most one entry is added, linked to
                    // the first address in the global base data. It is added only when the project
                    // address is non-blank and that base data holds at least one address.
                    project.Addresses.Add(new Core.Cad.Cam3D.ProjectStructure.ProjectAddress());

                    project.Addresses[0].Name = "Address 1";
                    project.Addresses[0].AddressId = ExportCAM3D.Cam3D.BaseData.Addresses[0].Id;
                    project.Addresses[0].Description = "Default address";
                }
            }
            //If not only export address on the CAM3D XML is managed is needed the addresses by ConstructionSite
            else 
            {
                
                // An entry is added for every phase that has addresses, each linked to the first
                // address of its phase.
                foreach (int id in ExportCAM3D.PhasesCam3D.Keys) 
                {
                    //Export the your project address only if it has been defined
                    if (!string.IsNullOrEmpty(projectInfo.Address.Trim()) && ExportCAM3D.PhasesCam3D[id].BaseData.Addresses != null && ExportCAM3D.PhasesCam3D[id].BaseData.Addresses.Count > 0)
                    {
                        project.Addresses.Add(new Core.Cad.Cam3D.ProjectStructure.ProjectAddress());

                        // Count - 1 targets the entry just added; for example, with two qualifying
                        // phases the second pass writes to index 1.
                        project.Addresses[project.Addresses.Count - 1].Name = "Address 1";
                        project.Addresses[project.Addresses.Count - 1].AddressId = ExportCAM3D.PhasesCam3D[id].BaseData.Addresses[0].Id;
                        project.Addresses[project.Addresses.Count - 1].Description = "Default address";
                    }
                }
            }

            //User attributes options
            GetProjectUserAttributes();
            // Contract mappings run after project mappings, so if both map Description, the
            // contract value is the one kept.
            GetContractUserAttributes();

            return project;
        }

        /// <summary>
        /// Filters the configured mappings to the Project entity and resolves each one to a
        /// user-defined attribute name with TryGetUDA. It reads that attribute from projectInfo
        /// and, when the value is non-empty, stores it in the field chosen by the mapped property.
        /// The null checks make it do nothing if GetProject has not yet set project and
        /// projectInfo.
        /// </summary>
        private void GetProjectUserAttributes() 
        {
            if (project != null)
            {
                if (projectInfo != null)
                {
                    //We get the Attribute information from the UI configuration options
                    if (ExportCAM3D.Application.Settings.UserOptions.UserAttributesProperties != null &&
                        ExportCAM3D.Application.Settings.UserOptions.UserAttributesProperties.Count > 0) 
                    {
                        List<UserPropertyMapping> bradavanAtts = ExportCAM3D.Application.Settings.UserOptions.UserAttributesProperties.Where(att => att.PlmEntity.Value == PlmEntity.Project)?.ToList();
                        if (bradavanAtts != null && bradavanAtts.Count > 0) 
                        {
                            foreach (var att in bradavanAtts)
                            {
                                //We get the UDA name
                                string propName = ExportCAM3D.Application.Settings.UserOptions.TryGetUDA(att.PlmEntity.Value, att.PlmProperty.Value);
                                // A mapping that resolves to no attribute name is skipped.
                                if (!string.IsNullOrEmpty(propName)) { 
                                    string udaValue = string.Empty;
                                    //We try to get the custom property
                                    projectInfo.GetUserProperty(propName, ref udaValue);
                                    // An empty attribute value keeps what GetProject already set;
                                    // for example, Comment1 keeps the trimmed Info1 text.
                                    if (!string.IsNullOrEmpty(udaValue)) 
                                    {
                                        // Description, Comment1, Comment2 and Object overwrite
                                        // values taken from projectInfo. Client and Designer go to
                                        // the customer and designer fields, not to the project
                                        // object. Any property without a case is ignored.
                                        switch (att.PlmProperty.Value)
                                        {
                                            case PlmProperty.Description:
                                                project.Description = Encoding.ToUnicode(udaValue);
                                                break;
                                            case PlmProperty.Comment1:
                                                project.Comment1 = Encoding.ToUnicode(udaValue);
                                                break;
                                            case PlmProperty.Comment2:
                                                project.Comment2 = Encoding.ToUnicode(udaValue);
                                                break;
                                            case PlmProperty.Comment3:
                                                project.Comment3 = Encoding.ToUnicode(udaValue);
                                                break;
                                            // The Client property is the one that fills the
                                            // Customer value.
                                            case PlmProperty.Client:
                                                customer = Encoding.ToUnicode(udaValue);
                                                break;
                                            case PlmProperty.Designer:
                                                designer = Encoding.ToUnicode(udaValue);
                                                break;
                                            case PlmProperty.Object:
                                                project.Obj = Encoding.ToUnicode(udaValue);
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does the same lookup as GetProjectUserAttributes, but for mappings on the Contract
        /// entity. Only Description, which writes to the project's own Description, and Name,
        /// stored for ContractName, are applied.
        /// </summary>
        private void GetContractUserAttributes() 
        {
            if (project != null)
            {
                if (projectInfo != null)
                {
                    //We get the Attribute information from the UI configuration options
                    if (ExportCAM3D.Application.Settings.UserOptions.UserAttributesProperties != null &&
                        ExportCAM3D.Application.Settings.UserOptions.UserAttributesProperties.Count > 0)
                    {
                        List<UserPropertyMapping> bradavanAtts = ExportCAM3D.Application.Settings.UserOptions.UserAttributesProperties.Where(att => att.PlmEntity.Value == PlmEntity.Contract)?.ToList();
                        if (bradavanAtts != null && bradavanAtts.Count > 0)
                        {
                            foreach (var att in bradavanAtts)
                            {
                                //We get the UDA name
                                string propName = ExportCAM3D.Application.Settings.UserOptions.TryGetUDA(att.PlmEntity.Value, att.PlmProperty.Value);
                                if (!string.IsNullOrEmpty(propName))
                                {
                                    string udaValue = string.Empty;
                                    //We try to get the custom property
                                    projectInfo.GetUserProperty(propName, ref udaValue);
                                    if (!string.IsNullOrEmpty(udaValue))
                                    {
                                        switch (att.PlmProperty.Value)
                                        {
                                            case PlmProperty.Description:
                                                project.Description = Encoding.ToUnicode(udaValue);
                                                break;
                                            case PlmProperty.Name:
                                                this.contractName = Encoding.ToUnicode(udaValue);
                                                break;
                                            // Other contract properties are read from the model
                                            // but not stored.
                                            default: break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
