/*
 * Mostly read-only description of a link: id, name, type, DLL name and order, automatic flag,
 * directory, company and user ids, and DataRowState. Options is the only settable member, and
 * SaveTable takes a bAcceptChanges flag.
 */
using System.Data;
using ValvoNia.Base.Enums;

namespace Jalvavel.Processes.Api.Model.Link
{
    public interface ILinkData
    {
        int Id { get; }

        string Name { get; }

        LinkType LinkType { get; }

        string DllName      { get; }
        int DllOrder        { get; }
        bool IsAutomatic    { get; }
        string LinkDirectory{ get; }

        object Options      { get; set; }
        
        int CpyId           { get; }
        
        DataRowState State  { get; }

        void SaveTable(bool bAcceptChanges);

        int UserId          { get; }
    }
}
