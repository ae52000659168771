using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Geometry2D
{
    /// <summary>
    /// Origin plus two axes. Nothing enforces that the axes are orthogonal.
    /// </summary>
    [Serializable]
    [XmlRoot("CoordinateSystem2D")]
    public class CoordinateSystem2D : ICloneable
    {
        /// <summary>
        /// Coordonnées du point d'origine
        /// </summary>
        private Point2D origin;
        [XmlElement("Origin", Order = 0)]
        public Point2D Origin
        {
            get
            {
                return this.origin;
            }
            set
            {
                this.origin = value;
            }
        }

        /// <summary>
        /// Axe X
        /// </summary>
        private Vector2D axisX;
        [XmlElement("AxisX", Order = 1)]
        public Vector2D AxisX
        {
            get
            {
                return this.axisX;
            }
            set
            {
                this.axisX = value;
            }
        }

        /// <summary>
        /// Axe Y
        /// </summary>
        private Vector2D axisY;
        [XmlElement("AxisY", Order = 2)]
        public Vector2D AxisY
        {
            get
            {
                return this.axisY;
            }
            set
            {
                this.axisY = value;
            }
        }

        /// <summary>
        /// Crée une instance de CoordinateSystem2D.
        /// Le point d'origine est positionné à 0,0.
        /// Les vecteurs AxisX et AxisY sont positionnées respectivement sur les axes X et Y.
        /// </summary>
        public CoordinateSystem2D()
        {
            Origin = new Point2D();
            // Assumes Vector2D.AxisX and AxisY return fresh instances each time, otherwise this
            // object would share mutable axes with other callers.
            axisX = Vector2D.AxisX;
            axisY = Vector2D.AxisY;
        }

        /// <summary>
        /// Crée une instance de CoordinateSystem2D pour un point d'origine et pour deux vecteurs unitaires
        /// </summary>
        /// <param name="origin">Point correspondant à l'origine du système de référence</param>
        /// <param name="axisX">Vecteur unitaire de l'axe X</param>
        /// <param name="axisY">Vecteur unitaire de l'axe Y</param>
        public CoordinateSystem2D(Point2D origin, Vector2D axisX, Vector2D axisY)
        {
            // The origin is stored by reference, while the axes are cloned and normalized. A
            // zero-length axis behaves according to Vector2D.Normalize.
            this.origin = origin;
            this.axisX = (Vector2D)axisX.Clone();
            this.axisX.Normalize();
            this.axisY = (Vector2D)axisY.Clone();
            this.axisY.Normalize();
        }

        /// <summary>
        /// Clone un objet CoordinateSystem2D
        /// </summary>
        /// <returns></returns>
        public object Clone()
        {
            // Deep copy: the clone gets its own Origin and axis objects.
            CoordinateSystem2D clone = (CoordinateSystem2D)MemberwiseClone();
            clone.origin = this.origin != null ? (Point2D)this.origin.Clone() : null;
            clone.axisX = this.axisX != null ? (Vector2D)this.axisX.Clone() : null;
            clone.axisY = this.axisY != null ? (Vector2D)this.axisY.Clone() : null;
            return clone;
        }
    }
}
