using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Model
{
    /// <summary>
    /// Classe à usage privé. Représente un élément arrête
    /// </summary>
    /// <remarks></remarks>
    [Serializable]
    [XmlRoot("Edge")]
    [XmlInclude(typeof(Arc3D))]
    [XmlInclude(typeof(Circle3D))]
    [XmlInclude(typeof(Ellipse3D))]
    [XmlInclude(typeof(EllipticalArc3D))]
    [XmlInclude(typeof(Path3D))]
    [XmlInclude(typeof(Rectangle3D))]
    [XmlInclude(typeof(Segment3D))]
    [XmlInclude(typeof(Spline3D))]
    [XmlInclude(typeof(Triangle3D))]
    [XmlInclude(typeof(Line3D))]
    public class Edge : System.ICloneable
    {
        /// <summary>
        /// The parent BRep is held so that vertex and edge indices can be resolved; it is not
        /// written to XML, so it must be set again after deserialization.
        /// </summary>
        private BRep brep;
        private int p0;
        private int p1;
        private ICurve3D curve;

        /// <summary>
        /// -1 marks a vertex index as unset, and GetErrors reports it.
        /// </summary>
        public Edge()
        {
            brep = null;
            P0 = -1;
            P1 = -1;
            curve = null;
        }

        public Edge(BRep brep) : this()
        {
            this.brep = brep;
        }

        /// <summary>
        /// Constructeur pour une arrete issue d'un segment 3D
        /// </summary>
        /// <param name="brep">Brep parent (Sert pour acceder aux sommets)</param>
        /// <param name="p0">Indice du point initial dans la liste des sommets du brep</param>
        /// <param name="p1">Indice du point final dans la liste des sommets du brep</param>
        /// <remarks></remarks>
        public Edge(BRep brep, int p0, int p1) : this(brep)
        {
            // Sauvegarde des indices
            this.p0 = p0;
            this.p1 = p1;
            // The segment is built only when both indices fall inside the vertex list; otherwise
            // the curve stays null and GetErrors reports the missing curve.
            if (this.brep is not null)
            {
                if (this.brep.Vertices is not null)
                {
                    if (p0 >= 0 && p1 >= 0 && p0 < this.brep.Vertices.Count && p1 < this.brep.Vertices.Count)
                    {
                        // Creation de la courbe 3D
                        curve = new Segment3D(brep.Vertices[p0], brep.Vertices[p1]);
                    }
                }
            }
        }

        /// <summary>
        /// Constructeur pour une arrete issue d'une courbe 3D quelconque.
        /// Attention
        ///   si type courbe = segment 3D
        ///   alors
        ///      le constructeur calcul automatiquement les points p0 et p1 d'après les sommets 
        ///      le paramètre p0 et p1 sont donc inutiles, mais nécessaire pour l'appel de la surcharge
        /// </summary>
        /// <param name="brep">Brep parent (Sert pour acceder aux sommets)</param>
        /// <param name="p0">Indice du point initial dans la liste des sommets du brep</param>
        /// <param name="p1">Indice du point final dans la liste des sommets du brep</param>
        /// <param name="curve">Courbe composant l'arete</param>
        /// <remarks></remarks>
        public Edge(BRep brep, int p0, int p1, ICurve3D curve) : this(brep, p0, p1)
        {
            // Runs after the chained constructor, so a given curve replaces the segment built from
            // p0 and p1, and a null curve clears it.
            this.curve = curve;
        }


        /// <summary>
        /// Constructeur de copie
        /// </summary>
        /// <param name="edge">Edge à dupliquer</param>
        /// <remarks>Constructeur par recopie</remarks>
        public Edge(Edge edge)
        {
            // A null source leaves an edge with null BRep, null curve and both indices at 0, not
            // -1, because the default constructor is not chained.
            if (edge is not null)
            {
                brep = edge.BRep;
                P0 = edge.P0;
                P1 = edge.P1;
                // The curve is cloned but the BRep reference is shared, so the copy still points
                // into the same vertex list; a null Curve on the source leaves the copy's curve null.
                curve = (Geometry3D.ICurve3D)edge.Curve?.Clone();
            }
        }
        #region Public Properties

        [XmlIgnore]
        public BRep BRep { get => brep; set => brep = value; }

        [XmlElement("P0", Order = 0)]
        public int P0 { get => p0; set => p0 = value; }

        [XmlElement("P1", Order = 1)]
        public int P1 { get => p1; set => p1 = value; }


        /// <summary>
        /// courbe composant l'arete
        /// </summary>
        [XmlIgnore]
        public Geometry3D.ICurve3D Curve { get => curve; set => curve = value; }


        /// <summary>
        /// Typed as Object so XmlSerializer can write the concrete curve type listed in XmlInclude;
        /// a value that is not an ICurve3D is read back as null.
        /// </summary>
        [XmlElement("Curve", Order = 2)]
        public Object CurveObject
        {
            get
            {
                return curve;
            }
            set
            {
                curve = value as ICurve3D;
            }
        }
        public bool IsValid
        {
            get
            {
                // Rebuilds the full error list on every read.
                return GetErrors().Count == 0;
            }
        }
        #endregion
        #region Public Methodes

        /// <summary>
        /// Méthode permettant de vérifier la validité de l'arête
        /// </summary>
        /// <returns>Liste des messages d'erreurs. Liste vide => succès</returns>
        /// <remarks></remarks>
        public List<string> GetErrors()
        {
            var Errors = new List<string>();
            // VERIF1 : test existence et distinction des sommets
            if (p0 == -1 || p1 == -1 || p0 == p1)
                Errors.Add(jm.fwd(13152));

            // VERIF3 : test existence de la courbe
            if ((curve is null ? 0 : 1) == 0)
                Errors.Add(jm.fwd(12939));

            return Errors;
        }
        #endregion
        #region ICloneable Members

        /// <summary>
        /// Cloner l'arete
        /// </summary>
        /// <returns>Clone (new Edge(this))</returns>
        /// <remarks></remarks>
        public object Clone()
        {
            return new Edge(this);
        }
        #endregion
    }
}
