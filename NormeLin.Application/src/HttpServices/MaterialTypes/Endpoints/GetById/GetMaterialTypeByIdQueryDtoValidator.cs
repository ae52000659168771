/*
 * Declares an internal class for the material-type by-id query that has an empty constructor and
 * defines no validation rules.
 */
namespace NormeLin.HttpServices.MaterialTypes.Endpoints.GetById

{
    internal class GetMaterialTypeByIdQueryDtoValidator
    {
        public GetMaterialTypeByIdQueryDtoValidator()
        {
        }
    }
}
