using System.Collections.Generic;

// The back end's CAD model as the IFC conversion hands it back (ConvertIfcToCam3DWorkUnitResultDto), written from its reader,
// 116's Cam3DDtoMapper (Ifc_Api), which turns it into a ValvoNia.Cad.Cam3D model: only the members the mapper reads.
namespace ZalneBex.Cad
{
	public enum UnitSystem
	{
		Metric,
		Imperial,
	}
}

namespace ZalneBex.Cad.Metadata
{
	public class MetadataDto
	{
		public List<MetadataSetDto> Sets { get; set; } = new List<MetadataSetDto>();
	}

	public class MetadataSetDto
	{
		public string Name { get; set; }

		public List<MetadataItemDto> Items { get; set; } = new List<MetadataItemDto>();
	}

	public class MetadataItemDto
	{
		public string Key { get; set; }

		public object Value { get; set; }
	}
}

namespace ZalneBex.Cad.Cam3D
{
	using ZalneBex.Cad.Cam3D.BaseData;
	using ZalneBex.Cad.Cam3D.ProfileItems;
	using ZalneBex.Cad.Cam3D.ProjectStructure;

	public class Cam3DDto
	{
		public ProjectStructureDto ProjectStructure { get; set; } = new ProjectStructureDto();

		public BaseDataDto BaseData { get; set; } = new BaseDataDto();

		public List<ProfileItemDto> ProfileItems { get; set; } = new List<ProfileItemDto>();
	}

	/// <summary>A placement: the matrix values of a part or assembly item.</summary>
	public class MatrixDto
	{
		public double[,] Values { get; set; }
	}
}

namespace ZalneBex.Cad.Cam3D.ProfileItems
{
	public class ProfileItemDto
	{
		public int Id { get; set; }

		public int? ProfileId { get; set; }

		public double Length { get; set; }

		public double? Width { get; set; }
	}
}

namespace ZalneBex.Cad.Cam3D.ProjectStructure
{
	using ZalneBex.Cad.Metadata;

	public class ProjectStructureDto
	{
		public List<ContractDto> Contracts { get; set; } = new List<ContractDto>();

		public List<ProjectDto> Projects { get; set; } = new List<ProjectDto>();

		public List<DrawingDto> Drawings { get; set; } = new List<DrawingDto>();

		public List<AssemblyDto> Assemblies { get; set; } = new List<AssemblyDto>();

		public List<PartDto> Parts { get; set; } = new List<PartDto>();
	}

	public class ContractDto
	{
		public int Id { get; set; }

		public string Name { get; set; }

		public string Description { get; set; }
	}

	public class ProjectDto
	{
		public int Id { get; set; }

		public string Name { get; set; }

		public string Description { get; set; }

		public MetadataDto Metadata { get; set; }

		public int? ContractId { get; set; }

		public int? CustomerId { get; set; }
	}

	public class DrawingDto
	{
		public int Id { get; set; }

		public string Name { get; set; }

		public string Description { get; set; }

		public MetadataDto Metadata { get; set; }

		public int? ProjectId { get; set; }

		public int Quantity { get; set; }
	}

	public class AssemblyDto
	{
		public int Id { get; set; }

		public string Name { get; set; }

		public string Description { get; set; }

		public MetadataDto Metadata { get; set; }

		public int? MainPartId { get; set; }

		public int? TreatmentId { get; set; }

		public int? PaintingId { get; set; }

		public List<AssemblyItemDto> AssemblyItems { get; set; } = new List<AssemblyItemDto>();
	}

	public class AssemblyItemDto
	{
		public int Id { get; set; }

		public MatrixDto Matrix { get; set; }

		public int DrawingId { get; set; }

		public string InternalGuid { get; set; }

		public string ExternalGuid { get; set; }
	}

	public class PartDto
	{
		public int Id { get; set; }

		public string Name { get; set; }

		public string Description { get; set; }

		public UnitSystem Unit { get; set; }

		public MetadataDto Metadata { get; set; }

		public int? TreatmentId { get; set; }

		public int? MaterialId { get; set; }

		public int? ProfileItemId { get; set; }

		public int? PaintingId { get; set; }

		public List<PartItemDto> PartItems { get; set; } = new List<PartItemDto>();
	}

	public class PartItemDto
	{
		public int Id { get; set; }

		public MatrixDto Matrix { get; set; }

		public int AssemblyId { get; set; }

		public int AssemblyItemId { get; set; }

		public string InternalGuid { get; set; }

		public string ExternalGuid { get; set; }
	}
}

namespace ZalneBex.Cad.Cam3D.BaseData
{
	public class BaseDataDto
	{
		public List<MaterialDto> Materials { get; set; } = new List<MaterialDto>();

		public List<MaterialTypeDto> MaterialTypes { get; set; } = new List<MaterialTypeDto>();

		public List<TreatmentDto> Treatments { get; set; } = new List<TreatmentDto>();

		public List<PaintingDto> Paintings { get; set; } = new List<PaintingDto>();

		public List<ProfileDto> Profiles { get; set; } = new List<ProfileDto>();
	}

	public class MaterialDto
	{
		public int Id { get; set; }

		public string Name { get; set; }

		public string Description { get; set; }

		public int? MaterialTypeId { get; set; }
	}

	public class MaterialTypeDto
	{
		public int Id { get; set; }

		public string Name { get; set; }

		public string Description { get; set; }
	}

	public class TreatmentDto
	{
		public int Id { get; set; }

		public string Name { get; set; }

		public string Description { get; set; }
	}

	public class PaintingDto
	{
		public int Id { get; set; }

		public string Name { get; set; }

		public string Description { get; set; }
	}

	/// <summary>A profile of the model; its kind is one of the CadProfiles classes.</summary>
	public class ProfileDto
	{
		public int Id { get; set; }

		public string Name { get; set; }

		public string Description { get; set; }
	}
}
