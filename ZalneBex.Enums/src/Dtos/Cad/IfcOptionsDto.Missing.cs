using System.Collections.Generic;

namespace ZalneBex.Cad.Interface.Ifc
{
	/// <summary>
	/// The IFC conversion options sent to the back end (serialized into ConvertIfcToCam3DWorkUnitQueryDto.Options),
	/// filled by 116's IfcConverterOptionsMapper from ValvoNia.Cad.Ifc.IfcConverterOptions.
	/// </summary>
	public class IfcOptionsDto
	{
		public double Precision { get; set; }

		public Model.Cad.UnitSystem Units { get; set; }

		public Dictionary<string, Model.Cad.ProfileCategory> LinkCategoryProfiles { get; set; }

		public bool ExplodeQuantities { get; set; }

		public string ProjectManagerPropertySet { get; set; }

		public string ProjectManagerPropertyName { get; set; }

		public string ProjectObjectPropertySet { get; set; }

		public string ProjectObjectPropertyName { get; set; }

		public string ProjectStartDatePropertySet { get; set; }

		public Model.Cad.DrawingDescriptionOption DrawingDescription { get; set; }

		public string DrawingNamePrefix { get; set; }

		public Model.Cad.ActorRole DrawingDesignerActorRole { get; set; }

		public string DrawingNameSeparator { get; set; }

		public Model.Cad.DrawingDesignerOption DrawingDesigner { get; set; }

		public string PartComment1PropertyName { get; set; }

		public string PartComment2PropertySet { get; set; }

		public string PartComment2PropertyName { get; set; }

		public string PartComment3PropertySet { get; set; }

		public string PartComment3PropertyName { get; set; }

		public Model.Cad.ContractNameOption ContractName { get; set; }

		public string ContractNamePropertySet { get; set; }

		public string ContractNamePropertyName { get; set; }

		public Model.Cad.ContractDescriptionOption ContractDescription { get; set; }

		public string ContractDescriptionPropertySet { get; set; }

		public string MainPartPropertyName { get; set; }

		public Model.Cad.PartDescriptionOption PartDescription { get; set; }

		public string PartDescriptionPropertySet { get; set; }

		public string PartDescriptionPropertyName { get; set; }

		public string PartComment1PropertySet { get; set; }

		public Model.Cad.OptionProfile Profile { get; set; }

		public Model.Cad.ActorRole CustomerActorRole { get; set; }

		public bool ImportWelds { get; set; }

		public bool ImportProducts { get; set; }

		public Model.Cad.CustomerOption Customer { get; set; }

		public string CustomerPropertySet { get; set; }

		public string CustomerPropertyName { get; set; }

		public Model.Cad.AddressOption Address { get; set; }

		public string AddressPropertySet { get; set; }

		public string AddressPropertyName { get; set; }

		public string MaterialTypePropertySet { get; set; }

		public string MaterialTypePropertyName { get; set; }

		public Model.Cad.FinishOption Finish { get; set; }

		public string FinishPropertySet { get; set; }

		public string FinishPropertyName { get; set; }

		public string ProjectComment2PropertyName { get; set; }

		public string ProjectComment3PropertySet { get; set; }

		public string ProjectComment3PropertyName { get; set; }

		public Model.Cad.ProjectManagerOption ProjectManager { get; set; }

		public Model.Cad.ActorRole ProjectManagerActorRole { get; set; }

		public string PartLengthPropertySet { get; set; }

		public string PartLengthPropertyName { get; set; }

		public string PartWidthPropertySet { get; set; }

		public string PartWidthPropertyName { get; set; }

		public Model.Cad.MaterialOption Material { get; set; }

		public string DrawingDesignerPropertySet { get; set; }

		public string DrawingDesignerPropertyName { get; set; }

		public string DrawingNamePropertySet { get; set; }

		public string DrawingNamePropertyName { get; set; }

		public string DrawingDescriptionPropertySet { get; set; }

		public string ContractDescriptionPropertyName { get; set; }

		public Model.Cad.ProjectNameOption ProjectName { get; set; }

		public string ProjectNamePropertySet { get; set; }

		public string ProjectNamePropertyName { get; set; }

		public Model.Cad.ProjectDescriptionOption ProjectDescription { get; set; }

		public string ProjectStartDatePropertyName { get; set; }

		public string ProjectEndDatePropertySet { get; set; }

		public string ProjectEndDatePropertyName { get; set; }

		public Model.Cad.DrawingNameOption DrawingName { get; set; }

		public Model.Cad.DrawingNameSpatialStructureOption DrawingNameSpatialStructure { get; set; }

		public string MaterialNameSeparator { get; set; }

		public string MaterialNamePrefix { get; set; }

		public Model.Cad.MaterialTypeOption MaterialType { get; set; }

		public string MaterialNamePropertySet { get; set; }

		public string MaterialNamePropertyName { get; set; }

		public string AssemblyDescriptionPropertySet { get; set; }

		public string AssemblyDescriptionPropertyName { get; set; }

		public string AssemblyComment1PropertySet { get; set; }

		public string AssemblyComment1PropertyName { get; set; }

		public string AssemblyComment2PropertySet { get; set; }

		public string PartNamePropertySet { get; set; }

		public string PartNamePropertyName { get; set; }

		public Model.Cad.MainPartOption MainPart { get; set; }

		public string MainPartName { get; set; }

		public string MainPartPropertySet { get; set; }

		public string DrawingDescriptionPropertyName { get; set; }

		public Model.Cad.AssemblyNameOption AssemblyName { get; set; }

		public string AssemblyNamePropertySet { get; set; }

		public string AssemblyNamePropertyName { get; set; }

		public Model.Cad.AssemblyDescriptionOption AssemblyDescription { get; set; }

		public string AssemblyWidthPropertySet { get; set; }

		public string AssemblyWidthPropertyName { get; set; }

		public string AssemblyDepthPropertySet { get; set; }

		public string AssemblyDepthPropertyName { get; set; }

		public Model.Cad.PartNameOption PartName { get; set; }

		public string AssemblyComment2PropertyName { get; set; }

		public string AssemblyComment3PropertySet { get; set; }

		public string AssemblyComment3PropertyName { get; set; }

		public string AssemblyLengthPropertySet { get; set; }

		public string AssemblyLengthPropertyName { get; set; }

		public string ProjectDescriptionPropertySet { get; set; }

		public string ProjectDescriptionPropertyName { get; set; }

		public string ProjectComment1PropertySet { get; set; }

		public string ProjectComment1PropertyName { get; set; }

		public string ProjectComment2PropertySet { get; set; }

		public bool UseFinishAsTreatment { get; set; }
	}
}
