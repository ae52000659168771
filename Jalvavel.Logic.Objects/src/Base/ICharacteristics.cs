/*
 * Pairs a profile id and a material id with an optional treatment id.
 */
namespace Jalvavel.Logic.Objects.Base
{
    public interface ICharacteristics
    {
        int ProfileId { get; set; }

        int MaterialId { get; set; }
        
        int? TreatmentId { get; set; }
       
    }
}
