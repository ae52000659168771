/*
 * Plain data object for a link record: company and user ids, a link type, a name, Dll with
 * DllOrder, and XmlOptions held as raw text. It has no logic of its own.
 */
using ValvoNia.Base.Enums;
using System.Diagnostics;

namespace Jalvavel.Logic.Objects.Base
{
    [DebuggerDisplay("Id={this.Id}")]
    public class Link : ILink, ILogicObject
    {
        #region Public Fields and Properties

        public int Id { get; set; }

        public int CompanyId { get; set; }

        public int UserId { get; set; }

        public LinkType LinkType { get; set; }

        public string Name { get; set; }

        public string Dll { get; set; }

        public int DllOrder { get; set; }

        public string XmlOptions { get; set; }

        #endregion Public Fields and Properties
    }
}
