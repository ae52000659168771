/*
 * Converts contract data rows into Contract logic objects by copying the id, name and description,
 * and converts a whole table into a list by mapping each row in turn. The row mapper reuses the
 * logic object already attached to the row when there is one, so mapping the same row again
 * updates that object rather than creating a new one.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Base.Contract;
using Jalvavel.Logic.Objects.ProjectManager;
using System.Collections.Generic;

namespace NormeLin.Base.Providers.Mappers.ProjectManager
{
    using Contract = Jalvavel.Logic.Objects.ProjectManager.Contract;

    internal static class ContractMapper
    {
        #region mapper
        internal static Contract ContractRowToContract(Contract_Row contractRow)
        {
            Contract destination = null;

            if (contractRow != null)
            {
                // Only the three fields below are overwritten, so any other properties on a reused
                // object keep the values they already held.
                destination = MapperHelper.GetLogicObjectReference<Contract>(contractRow);

                destination.Id = contractRow.CNT_ID.ToInt32(0);
                destination.Name = contractRow.CNT_NAM.ToTrim();
                destination.Description = contractRow.CNT_DES.ToTrim();
            }

            return destination;
        }

        internal static List<Contract> ContractTableToContractsList(Contract_Table contractTable)
        {
            List<Contract> destination = null;

            if (contractTable != null)
            {
                // An empty table gives null, just like a null table, and never an empty list, so
                // callers must check for null.
                if (contractTable.Count > 0)
                {
                    destination = new List<Contract>();
                    foreach (var contractRow in contractTable)
                    {
                        destination.Add(ContractRowToContract(contractRow));
                    }
                }
            }

            return destination;
        }
        #endregion mapper
    }
}
