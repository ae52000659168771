/*
 * Tracks which parts have been used, split by whether each use came from the current agi file name
 * or from another one. PartsUsedInAgi keeps distinct integer part ids in two flat lists.
 * PartsGuidUsedInAgi keeps distinct string guids, with a separate list for each other file name.
 * The constructor fixes the current name once. Each add call then routes one part by comparing its
 * file name against that name, ignoring case, and skips duplicates. Every collection is created
 * lazily on first access, so the getters never return null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Solrozo.Base.Model;

namespace Jalvavel.Solrozo.Base
{
    [Serializable]
    public class PartsUsedInAgi
    {
        private string currentAgi;
        private List<int> partsUsedInAgi;
        private List<int> partsUsedInCurrentAgi;

        public List<int> PartsUsedInAgiList
        {
            get
            {
                // Created on first access, so callers can add to the list without a null check.
                if (this.partsUsedInAgi == null)
                {
                    this.partsUsedInAgi = new List<int>();
                }

                return this.partsUsedInAgi;
            }

        }

        public List<int> PartsUsedInCurrentAgiList
        {
            get
            {
                if (this.partsUsedInCurrentAgi == null)
                {
                    this.partsUsedInCurrentAgi = new List<int>();
                }

                return this.partsUsedInCurrentAgi;
            }
        }
        /// <summary>
        /// CLASS TO CHECK PARTS USED IN AGI
        /// </summary>
        /// <param name="currentAgiFileName"></param>
        public PartsUsedInAgi(string currentAgiFileName)
        {
            // A null or empty name is stored as an empty string, so the Equals call in AddPartUsed
            // never runs on null; with an empty current name, no non-empty agiFileName can match.
            if(string.IsNullOrEmpty(currentAgiFileName))
            {
                this.currentAgi = "";
                return;
            }

            this.currentAgi = currentAgiFileName;
        }

        /// <summary>
        /// Example: with current name "A.agi", AddPartUsed(5, "a.agi") puts 5 in the current list,
        /// while AddPartUsed(5) or AddPartUsed(5, "B.agi") puts it in the other list, so one id can
        /// appear in both.
        /// </summary>
        public void AddPartUsed(int partId, string agiFileName = null)
        {
            
            // part used in current agi
            if(!string.IsNullOrEmpty(agiFileName) && this.currentAgi.Equals(agiFileName,StringComparison.OrdinalIgnoreCase))
            {
                // List.Contains is a linear scan; it keeps each id at most once per list.
                if(!this.PartsUsedInCurrentAgiList.Contains(partId))
                {
                    this.PartsUsedInCurrentAgiList.Add(partId);
                }
                return;
            }

            // part is used from an other agi or agi is null
            if(!this.PartsUsedInAgiList.Contains(partId))
            {
                this.PartsUsedInAgiList.Add(partId);
            }
        }
    }

    /// <summary>
    /// Unlike PartsUsedInAgi, a null or empty agiFileName here counts as the current file.
    /// </summary>
    [Serializable]
    public class PartsGuidUsedInAgi 
    {
        private string currentAgi;
        private Dictionary<string, List<string>> partsGuidUsedInAgi;
        private List<string> partsGuidUsedInCurrentAgi;

        public Dictionary<string, List<string>> PartsGuidUsedInAgiList
        {
            get 
            {
                if(this.partsGuidUsedInAgi == null)
                {
                    this.partsGuidUsedInAgi = new Dictionary<string, List<string>>();
                }

                return this.partsGuidUsedInAgi; 
            }

        }

        public List<string> PartsUsedInCurrentAgiList
        {
            get 
            {
                if (this.partsGuidUsedInCurrentAgi == null)
                {
                    this.partsGuidUsedInCurrentAgi = new List<string>();
                }
                return this.partsGuidUsedInCurrentAgi; 
                
            }
        }
        /// <summary>
        /// CLASS TO CHECK PARTS USED IN AGI
        /// </summary>
        /// <param name="currentAgiFileName"></param>
        public PartsGuidUsedInAgi(string currentAgiFileName)
        {
            if(string.IsNullOrEmpty(currentAgiFileName))
            {
                this.currentAgi = "";
                return;
            }

            this.currentAgi = currentAgiFileName;
        }

        public void AddPartGuidUsed(string partGuid, string agiFileName = null)
        {
            
            // part used in current agi or agi is null
            if(string.IsNullOrEmpty(agiFileName) || this.currentAgi.Equals(agiFileName, StringComparison.OrdinalIgnoreCase))
            {
                if(!this.PartsUsedInCurrentAgiList.Contains(partGuid))
                {
                    this.PartsUsedInCurrentAgiList.Add(partGuid);
                }
                return;
            }

            // part is used from an other agi
            if (this.PartsGuidUsedInAgiList.ContainsKey(agiFileName))
            {
                if (!this.PartsGuidUsedInAgiList[agiFileName].Contains(partGuid))
                {
                    this.PartsGuidUsedInAgiList[agiFileName].Add(partGuid);
                }
            }
            else
            {
                // The first guid seen for a new file name starts that file's list.
                this.PartsGuidUsedInAgiList.Add(agiFileName, new List<string> { partGuid });
            }

        }

        
    }
}
