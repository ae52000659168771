/*
 * Links a document number to an origin through five keys, two nullable ints and three strings, and
 * a revision start with an optional revision end.
 */
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Enums.Documents;

namespace Jalvavel.Logic.Objects.Documents
{
    public interface IDocLink : ILogicObject
    {
        int Id { get; set; }

        DocumentOrigins Origin { get; set; }

        int? Key1 { get; set; }

        int? Key2 { get; set; }

        string Key3 { get; set; }

        string Key4 { get; set; }

        string Key5 { get; set; }

        int Number { get; set; }

        int RevisionStart { get; set; }

        int? RevisionEnd { get; set; }
    }
}
