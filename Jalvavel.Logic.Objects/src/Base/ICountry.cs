/*
 * A country record holding only its id and its name.
 */
namespace Jalvavel.Logic.Objects.Base;

public interface ICountry : ILogicObject
{
    int Id { get; set; }
    string Name { get; set; }
}
