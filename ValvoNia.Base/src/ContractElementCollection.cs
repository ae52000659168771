/*
 * Holds an ordered list of ContractElement objects and reports whether any of them sits at the
 * JobDet level, stopping at the first match.
 */
using System;
namespace ValvoNia.Base
{
    [Serializable]
    public class ContractElementCollection : System.Collections.Generic.List<ContractElement>
    {
        public bool HasLevelJobDet()
        {
            bool hasLevelJobDet = false;
            for (int i = 0; (hasLevelJobDet == false && i < this.Count); i++)
            {
                hasLevelJobDet = base[i].Level == Enums.Level.JobDet;
            }
            return hasLevelJobDet;
        }
        

    }
}
