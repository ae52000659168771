/*
 * The id and name written when a country is saved.
 */
namespace Jalvavel.Logic.Objects.Base;

public interface ICountrySave : ILogicObject
{
    int Id { get; set; }
    string Name { get; set; }
}
