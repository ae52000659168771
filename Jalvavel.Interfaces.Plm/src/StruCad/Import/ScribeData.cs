/*
 * Holds one scribe line read from a StruCAD file: a face label, a face number and its points in
 * the order they were added, laid out like ContourData but as a separate type.
 */
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Plm.StruCad.Import
{
    /// <summary>
    /// It shares ContourData's members but not its type, so code that handles one does not accept
    /// the other.
    /// </summary>
    public class ScribeData
    {
        #region Properties (3)

        /// <summary>
        /// The list starts empty rather than null, and the setter replaces it whole.
        /// </summary>
        public List<ContourPoint> DataList
        {
            get { return this.dataList; }
            set { this.dataList = value; }
        }

        public string FaceLabel
        {
            get { return this.faceLabel; }
            set { this.faceLabel = value; }
        }

        public string FaceNumber
        {
            get { return this.faceNumber; }
            set { this.faceNumber = value; }
        }

        #endregion Properties

        #region Constructors (1)

        public ScribeData()
            : base()
        {
        }

        #endregion Constructors

        #region Fields (3)

        //// Code de la face
        private string faceLabel;

        // Numéro de la face
        private string faceNumber;

        // Liste des points
        private List<ContourPoint> dataList = new List<ContourPoint>();

        #endregion Fields
    }
}
