/*
 * Describes a named workshop display owned by a company. It holds both the company's identifier
 * and its object, plus a WorkshopDisplayItems options value.
 */
using System;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.WorkshopDisplay.Items;

namespace Jalvavel.Logic.Objects.WorkshopDisplay
{
    public interface IWorkshopDisplay : ILogicObject
    {
        int Id { get; set; }

        int CompanyId { get; set; }

        ICompany Company { get; set; }

        String Name { get; set; }

        WorkshopDisplayItems Options { get; set; }
    }
}
