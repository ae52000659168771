/*
 * Describes a company's workstation by name, description and IP address string, with Brand and
 * CncType held as plain integers.
 */
using System;

namespace Jalvavel.Logic.Objects.Workstation
{
    public interface IWorkstation : ILogicObject
    {
        int Id { get; set; }
        String Name { get; set; }
        int CompanyId { get; set; }
        String Description { get; set; }
        String IpAddress { get; set; }
        int Brand { get; set; }
        int CncType { get; set; }
    }
}
