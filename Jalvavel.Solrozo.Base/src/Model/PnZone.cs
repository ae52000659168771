/*
 * Serializable holder for a zone with a position, a length, a width and a list of PnClamp entries.
 * There is no validation or computation. Clamps hands back the same list reference it was given,
 * so changes to that list show in the zone, and it is null until assigned.
 */
using System;
using System.Collections.Generic;

namespace Jalvavel.Solrozo.Base.Model
{
    [Serializable]
    public class PnZone
    {
        #region ---------- Fields ----------

        private Double _position;
        private Double _length;
        private Double _width;
        private List<PnClamp> _clamps;

        #endregion Fields


        #region ---------- Properties ----------

        public Double Position
        {
            get { return _position; }
            set { _position = value; }
        }
        public Double Length
        {
            get { return _length; }
            set { _length = value; }
        }
        public Double Width
        {
            get { return _width; }
            set { _width = value; }
        }
        public List<PnClamp> Clamps
        {
            get { return _clamps; }
            set { _clamps = value; }
        }

        #endregion Properties
    }
}
