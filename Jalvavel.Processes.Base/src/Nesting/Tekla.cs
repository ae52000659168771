using System;
using System.Collections.Generic;

namespace Jalvavel.Processes.Base.Nesting {
    /// <summary>
    /// ProjectEntityCutLength
    /// </summary>
    public class ProjectEntityCutLength {
        #region Properties
        /// <summary>
        /// CutWidth
        /// </summary>
        public Double CutWidth { get; set; }
        /// <summary>
        /// LeftPartId
        /// </summary>
        public Int32 LeftPartId { get; set; }
        /// <summary>
        /// RightPartId 
        /// </summary>
        public Int32 RightPartId { get; set; }
        /// <summary>
        /// CutLenght
        /// </summary>
        public Double CutLenght { get; set; }
        #endregion
    }

    /// <summary>
    /// ProjectEntitySubAssemblyPart
    /// </summary>
    public class ProjectEntitySubAssemblyPart {
        #region Properties
        /// <summary>
        /// Quantity
        /// </summary>
        public Int32 Quantity { get; set; }
        /// <summary>
        /// CutLengths
        /// </summary>
        public List<ProjectEntityCutLength> CutLengths { get; set; }
        #endregion
    }
}
