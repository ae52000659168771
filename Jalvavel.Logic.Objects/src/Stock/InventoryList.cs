/*
 * Gives lists of Inventory a named interface; the class adds no members, so all behaviour is that
 * of the standard List<Inventory>.
 */
using Newtonsoft.Json;
using Jalvavel.Logic.Objects.Base;
using ZalneBex.Enums;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;

namespace Jalvavel.Logic.Objects.Stock
{
    public interface IInventoryList : IList<Inventory>
    {
    }

    public class InventoryList : List<Inventory>, IInventoryList
    {
    }
}
