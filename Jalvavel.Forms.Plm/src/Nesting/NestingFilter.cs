/*
 * Keeps four integer lists, for workstations, profiles, treatments and materials, which callers
 * fill through read-only properties.
 */
using System.Collections.Generic;

namespace Jalvavel.Forms.Plm.Nesting
{
    public class NestingFilter
    {
        private List<int> workstationList = new List<int>();
        /// <summary>
        /// The getter hands out the live list, not a copy, so callers edit it directly.
        /// </summary>
        public List<int> WorkstationList
        {
            get { return workstationList; }
        }
        private List<int> profileList = new List<int>();
        public List<int> ProfileList
        {
            get { return profileList; }
        }
        private List<int> treatmentList = new List<int>();
        public List<int> TreatmentList
        {
            get { return treatmentList; }
        }
        private List<int> materialList = new List<int>();
        public List<int> MaterialList
        {
            get { return materialList; }
        }
        public NestingFilter()
        {
        }
        /// <summary>
        /// Empties all four lists in place, so references held elsewhere see them cleared.
        /// </summary>
        public void Reset()
        {
            workstationList.Clear();
            materialList.Clear();
            profileList.Clear();
            treatmentList.Clear();
        }
    }
}
