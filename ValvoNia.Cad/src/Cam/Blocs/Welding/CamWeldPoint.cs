/*
 * Collects the 3D points of one weld-point entry under a single CamWeldType kind and exchanges
 * them with text records of the form kind,x,y,z. Each Scanf call parses one record and appends one
 * point. It also overwrites the kind, so after reading several records the kind is that of the
 * last one. Printf writes one record per point, each with the shared kind, and ToString returns
 * that text. Equals requires the same kind and the same points in the same order.
 */
using System.Collections.Generic;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Geometry.Geometry3D;

#pragma warning disable 0169, 1591
namespace ValvoNia.Cad.Cam.Blocs.Welding
{
    #region Class CamWeldPoint

    /// <summary>
    /// Point de soudure
    /// </summary>
    public class CamWeldPoint
    {
        #region Variables

        private CamWeldType     prefixe;
        /// <summary>
        /// Order matters: Printf writes the points by index, and Equals compares them by index.
        /// </summary>
        private List<Point3D>   bradavanPoint;

        #endregion

        #region Constructeur

        public CamWeldPoint(CamWeldType prefixe)
        {
            this.prefixe = prefixe;
            bradavanPoint     = new List<Point3D>();
            bradavanPoint.RemoveRange(0, bradavanPoint.Count);
        }

        #endregion

        #region Accesseur

        public CamWeldType Prefixe
        {
            get { return prefixe; }
            set { prefixe = value; }
        }

        public List<Point3D> BradavanPoint
        {
            get { return bradavanPoint; }
            set { bradavanPoint = value; }
        }

        #endregion

        #region Méthodes

        /// <summary>
        /// The split stops at four parts, so a record needs the kind and three coordinates; any
        /// extra commas stay in the Z text.
        /// </summary>
        public void Scanf(string buffer)
        {
            // A new point is created on each call, so each appended entry is a separate object.
            var ptPtInter = new Point3D();
            var strSplitter = new char[] { ',' };
            var args = buffer.Split(strSplitter, 4);

            // This replaces the kind for the whole list, not just for the point being added.
            if (args[0] != null)
                prefixe = (CamWeldType)ConversionFunctions.StringToInt(args[0]);

            if (args[1] != null)
                ptPtInter.X = ConversionFunctions.StringToDouble(args[1]);

            if (args[2] != null)
                ptPtInter.Y = ConversionFunctions.StringToDouble(args[2]);

            if (args[3] != null)
                ptPtInter.Z = ConversionFunctions.StringToDouble(args[3]);

            bradavanPoint.Add(ptPtInter);
        }

        /// <summary>
        /// Appends to the incoming buffer. Each point is written with its own prefixe and a CRLF
        /// between points, so two points give "1,0,0,0", CRLF, "1,2,0,0" followed by one CRLF.
        /// </summary>
        public void Printf(ref string buffer)
        {
            var str = "";
            foreach(var pt in bradavanPoint)
            {
                // str is empty only before the first point is written, so the CRLF goes between
                // points and never before the first one.
                if (str.Length > 0)
                    buffer = buffer + "\r\n";
                str = string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},{1},{2},{3}", (int)prefixe, pt.X, pt.Y, pt.Z);
                buffer = buffer + str;
            }
            // This always runs, so an empty list still appends one CRLF.
            buffer = buffer + "\r\n";
        }

        public override string ToString()
        {
            string str = null;

            // Concatenating null with a string gives that string, so an empty list returns just a
            // CRLF.
            Printf(ref str);

            return str;
        }

        public override bool Equals(object obj)
        {
            int   i;
            var isEqual = true;

            if (obj == null)
                return false;

            var weldLine = obj as CamWeldPoint;

            if (weldLine == null)
                return false;

            // Lists of different lengths are unequal at once. Otherwise the points are compared
            // pairwise with Point3D's != operator, stopping at the first difference.
            if(bradavanPoint.Count == weldLine.BradavanPoint.Count)
            {
                for(i = 0; i < bradavanPoint.Count; i++)
                {
                    if(bradavanPoint[i] != weldLine.BradavanPoint[i])
                    {
                        isEqual = false;
                        break;
                    }
                }
            }
            else
            {
                isEqual = false;
            }
            
            if(prefixe == weldLine.Prefixe && isEqual)
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        #endregion
    }

    #endregion
}
