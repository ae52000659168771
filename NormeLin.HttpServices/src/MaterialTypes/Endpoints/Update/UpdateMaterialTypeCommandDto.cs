/*
 * Request and response records for the material type endpoints: add, update by id, bulk save,
 * delete one or many, and queries for one, several, all or a template. Each record mostly supplies
 * the material type DTOs as type arguments to a shared base record or interface, so the handling
 * lives in those bases. Parameterless constructors forward fixed default values to the positional
 * ones, so every record can also be built with no arguments.
 */
namespace NormeLin.HttpServices.MaterialTypes.Endpoints.Update {
    using GarteVia.Core.SqlData.Endpoints.UpdateById;
    using NormeLin.HttpServices.MaterialTypes.Dto;

    public record UpdateMaterialTypeCommandDto(int Id, DataMaterialTypeDto Data) : BaseIdUpdateCommandDto<MaterialTypeDto, DataMaterialTypeDto>(Id, Data) {
        /// <summary>
        /// With no arguments the id is 0 and the data is a new, empty DataMaterialTypeDto.
        /// </summary>
        public UpdateMaterialTypeCommandDto() : this(0, new DataMaterialTypeDto()) { }
    }
}

namespace NormeLin.HttpServices.MaterialTypes.Endpoints.SaveItems {
    using GarteVia.Core.Messaging;
    using GarteVia.Core.SqlData.Dto;
    using NormeLin.HttpServices.MaterialTypes.Dto;
    using System.ComponentModel;

    public sealed record SaveMaterialTypesCommandDto(
        IEnumerable<SaveIdDto<DataMaterialTypeDto>> MaterialTypeList
    ) : ICommand<SaveMaterialTypesResponseDto> {
        [Description("Material type list")]
        public required IEnumerable<SaveIdDto<DataMaterialTypeDto>> MaterialTypeList { get; set; } = MaterialTypeList;

        /// <summary>
        /// The cast gives null the type of the list parameter, so this forwards to the positional
        /// constructor and the list stays null until a caller sets it.
        /// </summary>
        public SaveMaterialTypesCommandDto() : this((IEnumerable<SaveIdDto<DataMaterialTypeDto>>)null!) { }
    }

    public record SaveMaterialTypesResponseDto(IEnumerable<MaterialTypeDto> MaterialTypeList) {
        [Description("Added or Updated material types.")]
        public IEnumerable<MaterialTypeDto> MaterialTypeList { get; set; } = MaterialTypeList;

        /// <summary>
        /// As with the command, the response list is null until set, but here it is not required.
        /// </summary>
        public SaveMaterialTypesResponseDto() : this((IEnumerable<MaterialTypeDto>)null!) { }
    }
}

namespace NormeLin.HttpServices.MaterialTypes.Endpoints.GetTemplate {
    using GarteVia.Core.Messaging;
    using GarteVia.Core.SqlData.Endpoints.GetTemplate;
    using NormeLin.HttpServices.MaterialTypes.Dto;

    public sealed record GetMaterialTypeTemplateQueryDto : ITemplateQuery<DataMaterialTypeDto> { }
}

namespace NormeLin.HttpServices.MaterialTypes.Endpoints.GetById {
    using GarteVia.Core.SqlData.Endpoints.GetItemById;
    using NormeLin.HttpServices.MaterialTypes.Dto;

    public sealed record GetMaterialTypeByIdQueryDto(int Id) : BaseGetByIdQueryDto<MaterialTypeDto>(Id) {
        public GetMaterialTypeByIdQueryDto() : this(0) { }
    }
}

namespace NormeLin.HttpServices.MaterialTypes.Endpoints.GetByIds {
    using GarteVia.Core.SqlData.Endpoints.GetItemsByIds;
    using NormeLin.HttpServices.MaterialTypes.Dto;

    public sealed record GetMaterialTypeByIdsQueryDto(IEnumerable<int> Ids) : BaseGetByIdsQueryDto<MaterialTypeDto>(Ids) {
        /// <summary>
        /// The default id list holds a single 0 rather than being empty.
        /// </summary>
        public GetMaterialTypeByIdsQueryDto() : this(new List<int> { 0 }) { }
    }
}

namespace NormeLin.HttpServices.MaterialTypes.Endpoints.GetAll {
    using GarteVia.Core.SqlData.Endpoints.GetAllItems;
    using NormeLin.HttpServices.MaterialTypes.Dto;

    public sealed record GetAllMaterialTypeQueryDto : IGetItemsQuery<MaterialTypeDto> { }
}

namespace NormeLin.HttpServices.MaterialTypes.Endpoints.Delete {
    using GarteVia.Core.SqlData.Endpoints.DeleteById;

    /// <summary>
    /// The record declares no members of its own, so all of its shape comes from
    /// BaseIdDeleteCommandDto.
    /// </summary>
    public sealed record DeleteMaterialTypeCommandDto : BaseIdDeleteCommandDto { }
}
namespace NormeLin.HttpServices.MaterialTypes.Endpoints.DeleteItems {
    using GarteVia.Core.SqlData.Endpoints.DeleteByIds;

    public sealed record DeleteMaterialTypesCommandDto(IEnumerable<int> Ids) : BaseIdsDeleteCommandDto(Ids) {
        /// <summary>
        /// As with the ids query, the default list holds a single 0.
        /// </summary>
        public DeleteMaterialTypesCommandDto() : this(new List<int> { 0 }) { }
    }
}
namespace NormeLin.HttpServices.MaterialTypes.Endpoints.Add {
    using GarteVia.Core.SqlData.Endpoints.Add;
    using NormeLin.HttpServices.MaterialTypes.Dto;

    public sealed record AddMaterialTypeCommandDto(DataMaterialTypeDto Data) : BaseAddCommandDto<MaterialTypeDto, DataMaterialTypeDto>(Data) {
        public AddMaterialTypeCommandDto() : this(new DataMaterialTypeDto()) { }
    }
}
