/*
 * Extends StartingPoint with the curve it belongs to, an extra lead-in length and a position,
 * which starts at -1 until set. The constructor builds the object from an existing StartingPoint.
 * It copies the location and the type and value of the lead-in and lead-out into new
 * StartingPointInfo objects, and sets Align from the caller's flag on both. Because those objects
 * are new, later edits to this object's lead settings leave the source untouched.
 */
using System;
using System.Drawing;
using ValvoNia.Base;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace Jalvavel.Solrozo.Base.Model
{
    public class StartingPointSolrozo : StartingPoint
    {
        #region ---------- Fields ----------

        private ICurve3D _curve;
        private double _extraLenghtIn;
        private double _position = -1;


        #endregion Fields


        #region ---------- Properties ----------

        public ICurve3D Curve
        {
            get { return _curve; }
            // The internal setter means code outside this assembly supplies the curve only through
            // the constructor.
            internal set { _curve = value; }
        }
        public double ExtraLenghtIn
        {
            get { return _extraLenghtIn; }
            set { _extraLenghtIn = value; }
        }
        public double Position
        {
            get { return _position; }
            set { _position = value; }
        }

        #endregion Properties

        #region ---------- Constructors ----------

        public StartingPointSolrozo(StartingPoint startingPoint, ICurve3D curve, Boolean align)
        {
            StartingPointInfo leadIn = new StartingPointInfo();
            leadIn.Align = align;
            leadIn.Type = startingPoint.LeadIn.Type;
            leadIn.Value = startingPoint.LeadIn.Value;

            StartingPointInfo leadOut = new StartingPointInfo();
            leadOut.Align = align;
            leadOut.Type = startingPoint.LeadOut.Type;
            leadOut.Value = startingPoint.LeadOut.Value;



            Curve = curve;
            Location = new PointF(startingPoint.Location.X, startingPoint.Location.Y);
            LeadIn = leadIn;
            LeadOut = leadOut;
        }

        #endregion Constructors
    }
}
