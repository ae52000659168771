/*
 * Describes a stored document: identifier, company, number and revision, Guid string, file
 * details, icon and hash bytes, lock value, four timestamps, and the same origin and five origin
 * keys that IDocLink uses.
 */
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Enums.Documents;
using System;

namespace Jalvavel.Logic.Objects.Documents
{
    public interface IDocument : ILogicObject
    {
        int Id { get; set; }

        int CompanyId { get; set; }

        int Number { get; set; }

        int Revision { get; set; }

        string Guid { get; set; }

        string Name { get; set; }

        string FileName { get; set; }

        byte[] Icon { get; set; }

        string TypeName { get; set; }

        /// <summary>
        /// Nullable, so an unknown size stays distinct from a size of zero.
        /// </summary>
        int? Size { get; set; }

        string Author { get; set; }

        int Lock { get; set; }

        byte[] Hash { get; set; }

        /// <summary>
        /// CreationTime/LastWriteTime and CreationDate/ModificationDate are two separate DateTime
        /// pairs, and this contract does not tie them together.
        /// </summary>
        DateTime CreationTime { get; set; }

        DateTime LastWriteTime { get; set; }

        DateTime CreationDate { get; set; }

        DateTime ModificationDate { get; set; }

        int? OriginKey1 { get; set; }

        int? OriginKey2 { get; set; }

        string OriginKey3 { get; set; }

        string OriginKey4 { get; set; }

        string OriginKey5 { get; set; }

        DocumentOrigins Origin { get; set; }
    }
}
