using QuavoRio.Api.Catalogs;
using System;
using System.Collections.Generic;

namespace QuavoRio.Api.Catalogs
{
    /// <summary>
    /// you can get access to all the properties of objects in the catalog using the this interface.
    /// </summary>
    public interface IBoltItem : ITekla
    {
        /// <summary>
        /// Lengths is read-only and is available for this bolt size and standard.
        /// </summary>
        List<double> Lengths { get; }
        double Size { get; set; }
        string Standard { get; set; }
        /// <summary>
        /// The item type enum is taken from TBoltItem, not declared on this interface.
        /// </summary>
        TBoltItem.BoltItemTypeEnum Type { get; set; }
        /// <summary>
        /// The file name is passed by ref.
        /// </summary>
        bool ExportBoltStandard(ref string filename);
    }
}
