/*
 * Holds one contour read from a StruCAD file: a face label, a face number and the contour's
 * points, in the order they were added. It is a plain data holder with no checks, so callers fill
 * it point by point through DataList.
 */
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Plm.StruCad.Import
{
    /// <summary>
    /// Données d'un contour StruCAD
    /// </summary>
    public class ContourData
    {
        #region Properties (3)

        /// <summary>
        /// The list starts empty rather than null, so callers can add points at once; the setter
        /// swaps the whole list and accepts null.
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

        public ContourData()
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
