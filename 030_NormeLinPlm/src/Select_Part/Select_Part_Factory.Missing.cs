using System;

namespace NormeLin.Plm.Select_Part
{
    /// <summary>
    /// The factory of the part selection. Only Save is called from this part (Select_Part_Table.GoFactorySave);
    /// the factory's body did not come with the commit.
    /// </summary>
    public static partial class Select_Part_Factory
    {
        public static void Save(Select_Part_Table table)
        {
            throw new NotSupportedException("Select_Part_Factory.Save: its body did not come with the commit");
        }
    }
}
