namespace ValvoNia.Base
{
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.Serialization;

    /// <summary>
    /// For sending elements over the internet
    /// </summary>
    [System.Serializable]
    public class ContractElementDefCollection : List<ContractElementDef>
    {
        /// <summary>The part-face definition that NormeLin.Plm Part_Factory (another version's piece) selects parts by; it did not come with the commit and nothing in the tree spells it: it throws NotSupportedException when reached.</summary>
        public static string HmCurrPara => throw new System.NotSupportedException("ContractElementDefCollection.HmCurrPara: its body did not come with the commit");

        /// <summary>
        /// Under level 3
        /// </summary>
        private bool m_bSubAssembly = false;

        /// <summary>
        /// Under level 3
        /// </summary>
        private bool m_bPart = true;

        /// <summary>
        /// Contains Level 1 &amp; 2
        /// </summary>
        private bool m_bOtherLevel = false;

        /// <summary>
        /// hasAssemblyGuid
        /// </summary>
        private bool hasAssemblyGuid = false;

        /// <summary>
        /// Gets a value indicating whether if all object are part
        /// </summary>
        public bool bPart
        {
            get
            {
                return this.m_bPart;
            }
        }

        /// <summary>
        /// Gets a value indicating whether if all object are as sub assembly
        /// </summary>
        public bool bSubAssembly
        {
            get
            {
                return this.m_bSubAssembly;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [b other level].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [b other level]; otherwise, <c>false</c>.
        /// </value>
        public bool bOtherLevel
        {
            get
            {
                return this.m_bOtherLevel;
            }
        }

        /// <summary>
        /// Gets a value indicating whether [has assembly unique identifier].
        /// </summary>
        public bool HasAssemblyGuid
        {
            get
            {
                return this.hasAssemblyGuid;
            }
        }

        /// <summary>
        /// Checks if all Element have same selected level
        /// </summary>
        /// <returns>True if all selected level are equal</returns>
        public bool HaveSameLevel()
        {
            /* No element */
            if (this.Count == 0)
            {
                // An empty collection is reported as not sharing a level, while HaveSameOrigin
                // returns true for an empty collection, so callers must check Count themselves if
                // they treat both the same way.
                return false;
            }
            else
            {
                /* Save the first element as reference */
                Enums.Level refLevel = this[0].GetSelectedElement().Level;

                /* Compare selected level for all other elements */
                for (int i = 1; i < this.Count; i++)
                {
                    // Levels are compared through GetSelectedElement() here, whereas InitStatus
                    // and InitGuid read SelectedLevel directly.
                    if (this[i].GetSelectedElement().Level != refLevel)
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        /// <summary>
        /// Checks whether components have a job level or a job det level
        /// </summary>
        /// <returns>True if at least one element has the job det level</returns>
        public bool HasLevelJobDet()
        {
            /* Index */
            int i = 0;

            /* Job or Jobdet result */
            bool bResult = false;

            /* While result is false and the index < collection count */
            while (!bResult && (i < this.Count))
            {
                // The loop stops at the first JobDet element, so at most one element past it is
                // never read; an empty collection returns false.
                bResult = this[i].GetSelectedElement().Level == Enums.Level.JobDet;
                i++;
            }

            return bResult;
        }

        /// <summary>
        /// Initialize status bPart bSubAssembly
        /// </summary>
        public void InitStatus()
        {
            // All three flags are reset here so the result reflects only the current contents.
            this.m_bPart = false;
            this.m_bSubAssembly = false;
            this.m_bOtherLevel = false;
            // The loop ends once m_bPart, m_bSubAssembly and m_bOtherLevel are all true, so
            // elements are checked until every flag has been set.
            for (int i = 0; ((this.m_bPart == false) || (this.m_bSubAssembly == false) || (this.m_bOtherLevel == false)) && (i < this.Count); i++)
            {
                ContractElementDef element = this[i];
                if (element.SelectedLevel == Enums.Level.SubAssembly && this.m_bSubAssembly == false)
                {
                    this.m_bSubAssembly = true;
                }

                // Any level other than SubAssembly counts as a part here, including Contract,
                // Project or Job.
                if (element.SelectedLevel != Enums.Level.SubAssembly && this.m_bPart == false)
                {
                    this.m_bPart = true;
                }

                // This depends on the order of the Level enum values: every value below Assembly
                // is counted as another level.
                if (element.SelectedLevel < Enums.Level.Assembly && this.m_bOtherLevel == false)
                {
                    this.m_bOtherLevel = true;
                }
            }
        }

        /// <summary>
        /// Init hasAssemblyLib value
        /// </summary>
        public void InitGuid()
        {
            ContractElementDef element;
            // The flag is reset first so the result reflects only the current contents; an empty
            // collection leaves it false.
            this.hasAssemblyGuid = false;
            int i = 0;
            // The scan stops at the first Assembly or Part element whose Level4 reports a Guid;
            // elements at other levels are skipped.
            while (this.hasAssemblyGuid == false && (i < this.Count))
            {
                element = this[i];

                /* Element is an Assembly */
                if (element.SelectedLevel == Enums.Level.Assembly && this.hasAssemblyGuid == false)
                {
                    this.hasAssemblyGuid = element.Level4.HasGuid();
                }
                else
                {
                    if (element.SelectedLevel == Enums.Level.Part)
                    {
                        if (this.hasAssemblyGuid == false)
                        {
                            this.hasAssemblyGuid = element.Level4.HasGuid();
                        }
                    }
                }

                i++;
            }
        }

        /// <summary>
        /// Checks if all those elements have the same origin.
        /// </summary>
        /// <returns>True if all those elements have the same origin</returns>
        public bool HaveSameOrigin()
        {
            /* No element */
            if (this.Count == 0)
            {
                // An empty collection counts as having the same origin, unlike HaveSameLevel which
                // returns false when empty.
                return true;
            }

            bool haveSameOrigin = true;

            /* Compare each other element with the first one */
            for (int i = 1; (haveSameOrigin == true) && (i < this.Count); i++)
            {
                // Each element is compared only with the first one, so the result depends on
                // SameOrigin behaving the same in both directions.
                haveSameOrigin = this[0].SameOrigin(this[i]);
            }

            return haveSameOrigin;
        }

        /// <summary>
        /// Serialize ContractElementDefCollection... (DEPRECATED)
        /// </summary>
        /// <param name="contractElementDefCollection">ContractElementDefCollection reference</param>
        /// <returns>Result of serialize operation.</returns>
        public static Stream Serialize(ContractElementDefCollection contractElementDefCollection)
        {
            if (contractElementDefCollection != null)
            {
                /* Create an instance of DataContractSerializer */
                DataContractSerializer serializer = new DataContractSerializer(typeof(ContractElementDefCollection));

                /* Declare variable */
                Stream stream = new MemoryStream();

                /* Serialize collection to stream */
                serializer.WriteObject(stream, contractElementDefCollection);
                // The stream is left at its end after writing, so a caller must set Position to 0
                // before reading it, and the caller owns and must dispose it.
                return stream;
            }

            // A null collection yields null rather than an empty stream.
            return null;
        }

        /// <summary>
        /// Deserialize ContractElementDefCollection... (DEPRECATED)
        /// </summary>
        /// <param name="stream">Stream of Serialization</param>
        /// <returns>Result of Deserialize operation.</returns>
        public static ContractElementDefCollection DeSerialize(Stream stream)
        {
            if (stream != null)
            {
                /* Deserialize stream to contrat */
                DataContractSerializer serializer = new DataContractSerializer(typeof(ContractElementDefCollection));

                // A stream whose content is not a ContractElementDefCollection gives null through
                // the "as" cast instead of throwing an InvalidCastException.
                ContractElementDefCollection contrat = serializer.ReadObject(stream) as ContractElementDefCollection;

                // The stream passed in is always closed here, so the caller cannot reuse it
                // afterwards.
                stream.Close();

                if (contrat != null)
                {
                    return contrat;
                }
            }

            return null;
        }
    }
}
