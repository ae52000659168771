/*
 * Holds a list of handling paths together with a Project in Result. The collection constructor
 * copies the references to the given paths into the list and does not clone them.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

using Jalvavel.Processes.Plm.ProductionTree.Serialization;

namespace Jalvavel.Interfaces.WA.Handling.Export
{
    internal class WsHandlingPathList : List<WsHandlingPath>
    {
        #region Properties

        public Project Result { get; set; }

        #endregion Properties

        #region Constructors

        public WsHandlingPathList()
        { }

        public WsHandlingPathList(IEnumerable<WsHandlingPath> collection)
            : base(collection)
        { }

        #endregion // Constructors
    }
}
