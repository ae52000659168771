namespace ZalneBex.Model.Cad
{
	// The back end's IFC option enums, written from the IFC options mapper of 116 (IfcConverterOptionsMapper), which
	// carries ValvoNia.Cad.Ifc's options over by member name: each keeps the member names (and values) of its ValvoNia.Cad.Ifc twin.
	public enum UnitSystem
	{
		Metric,
		Imperial,
	}

	public enum ProfileCategory
	{
		T,
		A,
		N,
		C,
		B,
		P,
		D,
		L,
		E,
		F,
		H,
		G,
		_7,
		_8,
		Z,
		U,
		R,
		_5,
		_6,
		Y,
		_1,
		V,
		O,
		I,
		J,
		K,
		W,
		M,
		_2,
		_3,
		_4,
		X,
		S,
		Q,
		_9,
	}

	public enum ActorRole
	{
		Supplier,
		Manufacturer,
		Contractor,
		SubContractor,
		Architect,
		StructuralEngineer,
		CostEngineer,
		Client,
		BuildingOwner,
		BuildingOperator,
		MechanicalEngineer,
		ElectricalEngineer,
		ProjectManager,
		FacilitiesManager,
		CivilEngineer,
		CommissioningEngineer,
		Engineer,
		Owner,
		Consultant,
		ConstructionManager,
		FieldConstructionManager,
		Reseller,
		UserDefined,
	}

	public enum AddressOption
	{
		NoAddress,
		ByIfcEntity,
		ByProperty,
	}

	public enum AssemblyDescriptionOption
	{
		ByName,
		ByTag,
		ByProperty,
		ByDescription,
	}

	public enum AssemblyNameOption
	{
		ByName,
		ByTag,
		ByProperty,
		ByGuid,
	}

	public enum ContractDescriptionOption
	{
		NoContract,
		ByName,
		BySite,
		ByProperty,
		ByDescription,
	}

	public enum ContractNameOption
	{
		NoContract,
		ByName,
		BySite,
		ByProperty,
	}

	public enum CustomerOption
	{
		NoCustomer,
		ByIfcEntity,
		ByProperty,
	}

	public enum DrawingDescriptionOption
	{
		ByDescription,
		ByName,
		ByProperty,
		Empty = 3,
	}

	public enum DrawingDesignerOption
	{
		ByIfcEntity,
		ByProperty,
	}

	public enum DrawingNameOption
	{
		ByLayer,
		BySpatialStructure,
		ByProperty,
	}

	public enum DrawingNameSpatialStructureOption
	{
		SiteOnly,
		BuildingOnly,
		SiteBuilding,
		BuildingStoreyOnly,
		BuildingBuildingStorey,
		Full,
		FullRecursive,
		Model,
		FileName,
	}

	public enum FinishOption
	{
		ByIfcEntity,
		ByProperty=2,
	}

	public enum MainPartOption
	{
		ByType,
		ByName,
		ByProperty,
		ByAssemblyName,
	}

	public enum MaterialOption
	{
		ByIfcEntity,
		ByProperty = 2,
	}

	public enum MaterialTypeOption
	{
		NoType,
		ByName,
		ByProperty = 2,
	}

	public enum OptionProfile
	{
		Default,
		Custom,
		Tekla,
		SDS2,
		GatechSemTool,
		AutodeskAdvanceSteel,
		EM11,
		Tekla20x,
		Tekla210,
		Bocad,
		Schuller,
		Cype3D,
	}

	public enum PartDescriptionOption
	{
		ByName,
		ByTag,
		ByProperty,
		ByDescription,
	}

	public enum PartNameOption
	{
		ByName,
		ByTag,
		ByProperty,
		ByGuid,
	}

	public enum ProjectDescriptionOption
	{
		ByFileName,
		ByName,
		BySite,
		ByProperty,
		ByDescription,
	}

	public enum ProjectManagerOption
	{
		ByIfcEntity,
		ByProperty,
	}

	public enum ProjectNameOption
	{
		ByFileName,
		ByName,
		BySite,
		ByProperty,
	}
}
