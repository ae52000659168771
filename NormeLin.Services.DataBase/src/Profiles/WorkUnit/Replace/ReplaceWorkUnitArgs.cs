/*
 * Holds two settable integers, Id and NewId, with no validation between them.
 */
namespace NormeLin.Services.DataBase.Profiles.WorkUnit.Replace
{
    public class ReplaceWorkUnitArgs
    {
        public int Id { get; set; }
        public int NewId { get; set; }
    }
}
