/*
 * Describes a drop for drop handlers: a source collection of contract element definitions and the
 * destination element.
 */
#region Usings

using ValvoNia.Base;

#endregion

namespace ElnoRa.Data
{
    /// <summary>
    /// The base parameterless constructor runs implicitly, so the inherited selection values stay
    /// at -1, empty and null.
    /// </summary>
    public class NodeDropEventArgs : NodeClickEventArgs
    {
        private ValvoNia.Base.ContractElementDefCollection _ContractElementDefCollectionSource;
        private ValvoNia.Base.ContractElementDef _ContractElementDefDest;
        public ValvoNia.Base.ContractElementDefCollection ContractElementDefCollectionSource { get { return _ContractElementDefCollectionSource; } }
        public ValvoNia.Base.ContractElementDef ContractElementDefDest { get { return _ContractElementDefDest; } }

        public NodeDropEventArgs(ValvoNia.Base.ContractElementDefCollection ContractElementDefCollectionSource, ValvoNia.Base.ContractElementDef ContractElementDefDest)
        {
            this._ContractElementDefCollectionSource = ContractElementDefCollectionSource;
            this._ContractElementDefDest = ContractElementDefDest;
        }
    }
}
