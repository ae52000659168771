/*
 * The material fields written on save, without any of the equivalence fields of the read material.
 */
using ZalneBex.Enums.Base;

namespace Jalvavel.Logic.Objects.Base;

public interface IMaterialSave : ILogicObject
{
    int Id { get; set; }
    string Name { get; set; }
    string Description { get; set; }
    double Density { get; set; }
    int? TypeId { get; set; }
    MaterialScope MaterialScope { get; set; }
    string ShortCode { get; set; }
}
