using System;

namespace QuavoRio.Api.Model
{
    /// <summary>
    /// BoltXYList allows you to create a group of bolts with position determined by defining X and Y integer numbers in the list.
    /// This interface is implemented in the TeklaStructuresMode; the class BoltXYList extends BoltGroup and implements IBoltXYList
    /// </summary>
    public interface IBoltXYList : IBoltGroup, ITekla
    {
        /// <summary>
        /// Positions come from the X and Y lists.
        /// </summary>
        bool AddBoltDistX(double DistX);
        bool AddBoltDistY(double DistY);
        /// <summary>
        /// Index selects an entry in the list.
        /// </summary>
        double GetBoltDistX(int Index);
        int GetBoltDistXCount();
        double GetBoltDistY(int Index);
        /// <summary>
        /// There are no remove or set members, unlike IBoltArray.
        /// </summary>
        int GetBoltDistYCount();
    }
}
