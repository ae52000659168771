/*
 * Finds the external data interface set up for the current company. It reads a link id from the
 * company parameters, fetches that link row, loads the DLL the row names from the interface
 * folder, and creates the first link object that matches the row's type and order. Any step that
 * finds nothing returns null, and StockCastingProcess takes null to mean no external link is set
 * up.
 */
using Jalvavel.Processes.Base.Link;
using ValvoNia.Base;
using NormeLin.Base.Link;
using NormeLin.Base.Param;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using Jalvavel.Processes.Api.Link;
using Jalvavel.Processes.Api.Model.Link;
using ValvoNia.Base.Enums;

namespace Jalvavel.Processes.Plm.Stock
{
    internal static class BranoLiaHelper
    {
        #region Dll

        public static IGetDataInterface GetDataInterface()
        {
            // A parameter that is missing or not a number gives 0. That fails the id > 0 test, so
            // no lookup is made.
            int id = Param_Factory.ValeurParam(CurrentCompany.ID, Variables.BranoLiaInterfaceId, 0).ToInt32(0);
            if (id > 0)
            {
                var row = Link_Factory.GetById(id).GetFirst();
                if (row != null)
                {
                    var dll = LinkDllLoader.GetDllLoader(Variables.InterfaceFolder.AddSlashToDirectory() + row.LNK_DLL);
                    if (dll != null)
                    {
                        // An unknown link type maps to LinkType.None, and a missing order maps to
                        // -1.
                        var ltype = (LinkType)row.LNK_TYP.ToEnumType(typeof(LinkType), LinkType.None);
                        var oe = dll.LinkObjectCollection.GetItems(ltype, row.LNK_DLL_ORD.ToInt32(-1));
                        if (oe != null && oe.Length > 0)
                        {
                            // The object must implement ILinkImport. Even when it does, the cast
                            // on return gives null unless it also implements IGetDataInterface.
                            var b = oe[0].GetInstance() as ILinkImport;
                            if (b != null)
                            {
                                return b as IGetDataInterface;
                            }
                        }
                    }
                }
            }
            return null;

        }

        #endregion
    }
}
