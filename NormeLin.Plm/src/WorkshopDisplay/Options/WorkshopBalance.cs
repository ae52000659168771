/*
 * A workshop display item that adds a balance-analysis kind to the filtered item base. Equals
 * first requires another WorkshopBalance, then defers to the inherited comparison, and finally
 * compares TypeBalance. The hash XORs the inherited hash with the TypeBalance hash, so both parts
 * feed into it.
 */
using NormeLin.Plm.Enums;
using System;
using System.Xml.Serialization;

namespace NormeLin.Plm.WorkshopDisplay.Options
{
    [Serializable]
    public class WorkshopBalance : WorkshopObjectWithFilter
    {
        NormeLin.Plm.Enums.BalanceAnalysis typeBalance;

        public BalanceAnalysis TypeBalance
        {
            get { return typeBalance; }
            set { typeBalance = value; }
        }

        public override bool Equals(object obj)
        {
            WorkshopBalance compareObj = obj as WorkshopBalance;
            if (compareObj == null)
                return false;

            if (!base.Equals((WorkshopObjectWithFilter)obj))
                return false;

            return (this.TypeBalance == compareObj.TypeBalance);
        }
        public override int GetHashCode()
        {
            return base.GetHashCode() ^ this.TypeBalance.GetHashCode();
        }

    }
}
