namespace ValvoNia.Base
{
    using System.Collections.Generic;
    using ValvoNia.Base.Enums;

    /// <summary>
    /// A collection of element from a ContractElementDefCollection
    /// sorted by level.
    /// </summary>
    public class ContractElementDefCollectionBySelectedLevel
    {
        /// <summary>
        /// Level 1 collection. In this case is "Components Setup".
        /// </summary>
        private List<ContractElementDef> listLevel1;

        /// <summary>
        /// Level 2 collection. In this case is "Project"
        /// </summary>
        private List<ContractElementDef> listLevel2;

        /// <summary>
        /// Level 3 collection. In this case is "Drawing"
        /// </summary>
        private List<ContractElementDef> listLevel3;

        /// <summary>
        /// Level 4 collection. In this case is "Assembly".
        /// </summary>
        private List<ContractElementDef> listLevel4;

        /// <summary>
        /// Level 5 collection. In this case is "Part".
        /// </summary>
        private List<ContractElementDef> listLevel5;

        /// <summary>
        /// Level 6 collection. In this case is "SubAssembly".
        /// </summary>
        private List<ContractElementDef> listLevel6;

        /// <summary>
        /// Gets the List of component of level 1.
        /// </summary>
        /// <value>The list level1.</value>
        public List<ContractElementDef> ListLevel1
        {
            get
            {
                return this.listLevel1;
            }
        }

        /// <summary>
        /// Gets the List of component of level 2.
        /// </summary>
        /// <value>The list level2.</value>
        public List<ContractElementDef> ListLevel2
        {
            get
            {
                return this.listLevel2;
            }
        }


        /// <summary>
        /// Gets the List of component of level 3.
        /// </summary>
        /// <value>The list level3.</value>
        public List<ContractElementDef> ListLevel3
        {
            get
            {
                return this.listLevel3;
            }
        }


        /// <summary>
        /// Gets the List of component of level 4.
        /// </summary>
        /// <value>The list level4.</value>
        public List<ContractElementDef> ListLevel4
        {
            get
            {
                return this.listLevel4;
            }
        }


        /// <summary>
        /// Gets the List of component of level 5.
        /// </summary>
        /// <value>The list level5.</value>
        public List<ContractElementDef> ListLevel5
        {
            get
            {
                return this.listLevel5;
            }
        }

        /// <summary>
        /// Gets the List of component of level 6.
        /// </summary>
        /// <value>The list level6.</value>
        public List<ContractElementDef> ListLevel6
        {
            get
            {
                return this.listLevel6;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContractElementDefCollectionBySelectedLevel" /> class.
        /// </summary>
        /// <param name="CollInit">The coll init.</param>
        public ContractElementDefCollectionBySelectedLevel(ContractElementDefCollection CollInit)
        {
            // All six lists are created even when empty, so the getters never return null.
            this.listLevel1 = new List<ContractElementDef>();

            this.listLevel2 = new List<ContractElementDef>();

            this.listLevel3 = new List<ContractElementDef>();

            this.listLevel4 = new List<ContractElementDef>();

            this.listLevel5 = new List<ContractElementDef>();

            this.listLevel6 = new List<ContractElementDef>();

            /* Sépare les élements par niveaux */
            foreach (ContractElementDef element in CollInit)
            {
                switch (element.SelectedLevel)
                {
                    case Level.Contract:
                        this.listLevel1.Add(element);
                        break;

                    case Level.Project:
                        this.listLevel2.Add(element);
                        break;

                    case Level.Drawing:
                    // Drawing and Phase share level 3, so both kinds of element end up in the same
                    // list.
                    case Level.Phase:
                        this.listLevel3.Add(element);
                        break;

                    case Level.Assembly:
                    // Assembly and Job share level 4 in the same way.
                    case Level.Job:
                        this.listLevel4.Add(element);
                        break;

                    case Level.Part:
                    // Part and JobDet share level 5 in the same way.
                    case Level.JobDet:
                        this.listLevel5.Add(element);
                        break;

                    // There is no default case: an element whose SelectedLevel is not listed above
                    // is silently left out of every list.
                    case Level.SubAssembly:
                        this.listLevel6.Add(element);
                        break;
                }
            }
        }
    }
}
