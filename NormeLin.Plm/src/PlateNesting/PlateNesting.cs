/*
 * Holds plate-nesting data types with no logic of their own. PlateZone carries a zone's position,
 * length, width and clamps under fixed XML attribute and array names. PnMaterialEquiv pairs a
 * MaterialData with an id, a name and two lists of NED ids. PlateParameter carries run options
 * such as authorized time, shop drawing flags and exclusion lists, and DoPathFinder starts as true
 * while the other flags start as false.
 */
using Jalvavel.Solrozo.Base.Model;
using NormeLin.Base.PlateBizLen;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace NormeLin.Plm.PlateNesting
{
    [Serializable]
    public class PlateZone
    {
        [XmlAttribute("Position")]
        public double Position { get; set; }
        [XmlAttribute("Length")]
        public double Length { get; set; }
        [XmlAttribute("Width")]
        public double Width { get; set; }
        [XmlArray("Clamps")]
        [XmlArrayItem("PlateClamp")]
        public List<PlateClamp> Clamps { get; set; }
    }
    /// <summary>
    /// Material equivalence
    /// </summary>
    public class PnMaterialEquiv
    {
        /// <summary>
        /// Set only through the constructor, while the other properties can be changed freely.
        /// </summary>
        public MaterialData MaterialData { get; private set; }
        public int MaterialId { get; set; }
        public string MaterialName { get; set; }
        public List<int> NedIds { get; set; }
        public List<int> SelectedNedIds { get; set; }
        public PnMaterialEquiv(MaterialData materialData)
        {
            MaterialData = materialData;
        }
    }
    /// <summary>
    /// Plate Nesting Parameters
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("AuthorizedTime={this.AuthorizedTime}, ShopDrawing={this.ShopDrawing}, PrintShopDrawing={this.PrintShopDrawing}")]
    public class PlateParameter
    {
        public int AuthorizedTime { get; set; }
        public bool ShopDrawing { get; set; }
        public bool PrintShopDrawing { get; set; }
        public List<int> ExcludedProfileIds { get; set; }
        public List<PlateBizLen_Row> ExcludedPlateBizLengths { get; set; }

        /// <summary>
        /// Starts at true, so path finding runs unless a caller turns it off.
        /// </summary>
        private bool _doPathFinder = true;

        /// <summary>
        /// Default: true
        /// </summary>
        public bool DoPathFinder { get { return _doPathFinder; } set { _doPathFinder = value; } }
    }
}
