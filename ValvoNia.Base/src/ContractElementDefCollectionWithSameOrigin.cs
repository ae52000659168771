namespace ValvoNia.Base
{
    using System.Collections.Generic;

    /// <summary>
    /// A collection of element from a ContractElementDefCollection
    /// possible sorted by SameOrigin
    /// </summary>
    public class ContractElementDefCollectionWithSameOrigin
    {
        /// <summary>
        /// the list of sorted collection
        /// </summary>
        private List<ContractElementDefCollection> listContractElementDefCollection;

        /// <summary>
        /// Gets list of sorted list with same origin. See ctor
        /// </summary>
        /// <value>The list same origin.</value>
        public List<ContractElementDefCollection> ListSameOrigin
        {
            get
            {
                return this.listContractElementDefCollection;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ContractElementDefCollectionWithSameOrigin" /> class.
        /// And create an array of collection with same origin.
        /// </summary>
        /// <param name="defCollection">Collection of current element def.</param>
        public ContractElementDefCollectionWithSameOrigin(ContractElementDefCollection defCollection)
        {
            // Each inner collection holds at least one element, because a group is only created
            // when an element is added to it, so reading index 0 below is always valid.
            this.listContractElementDefCollection = new List<ContractElementDefCollection>();

            bool hasFound;

            // A null defCollection throws here.
            foreach (ContractElementDef current in defCollection)
            {
                int i = 0;

                hasFound = false;
                while (hasFound == false && i < this.listContractElementDefCollection.Count)
                {
                    // An element joins the first group whose first element has the same origin;
                    // membership is never checked against the later members of a group.
                    if (current.SameOrigin(this.listContractElementDefCollection[i][0]))
                    {
                        this.listContractElementDefCollection[i].Add(current);
                        hasFound = true;
                    }

                    i++;
                }

                // Groups keep the order in which their first element appears in the input.
                // Example: origins A, B, A give two groups, [A, A] and [B].
                if (hasFound == false)
                {
                    ContractElementDefCollection newCollection = new ContractElementDefCollection();
                    newCollection.Add(current);
                    this.listContractElementDefCollection.Add(newCollection);
                }
            }
        }
    }
}
