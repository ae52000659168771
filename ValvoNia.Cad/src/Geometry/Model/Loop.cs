using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Model
{
    /// <summary>
    /// Représente une boucle d'arrête de face brep.
    /// </summary>
    [Serializable]
    [XmlRoot("Loop")]
    public class Loop : System.ICloneable
    {
        private BRep brep;
        private List<OrientedEdge> orientedEdges;
        /// <summary>
        /// Defaults to true, which means the edges are followed in their normal order.
        /// </summary>
        private bool sens;

        public Loop()
        {
            brep = null;
            orientedEdges = new List<OrientedEdge>();
            sens = true;
        }

        public Loop(BRep brep) : this()
        {
            this.brep = brep;
        }

        /// <summary>
        /// Contructeur par défaut (Sens normal)
        /// </summary>
        /// <param name="orientedEdge">Liste de liens vers des arrêtes et le sens de progression</param>
        /// <remarks></remarks>
        public Loop(BRep brep, List<OrientedEdge> orientedEdge) : this(brep)
        {
            // The caller's list is kept by reference, so later changes to it affect this loop.
            orientedEdges = orientedEdge;
            sens = true;
        }

        /// <summary>
        /// Contructeur pour boucle interne (Ex: trou)
        /// </summary>
        /// <param name="orientedEdge">Liste de liens vers des arrêtes et le sens de progression</param>
        /// <param name="sens">Sens de progression des arrêtes (vrai: normal / faux: contraire)</param>
        /// <remarks></remarks>
        public Loop(BRep brep, List<OrientedEdge> orientedEdge, bool sens) : this(brep, orientedEdge)
        {
            this.sens = sens;
        }

        /// <summary>
        /// Constructeur de copie
        /// </summary>
        /// <param name="loop">Loop à dupliquer</param>
        /// <remarks>Constructeur par recopie</remarks>
        public Loop(Loop loop)
        {
            // A null source leaves orientedEdges null, because the default constructor is not
            // chained.
            if (loop is not null)
            {
                brep = loop.BRep;
                if ((loop.OrientedEdges is not null))
                {
                    orientedEdges = new List<OrientedEdge>();
                    foreach (OrientedEdge o in loop.OrientedEdges)
                        orientedEdges.Add((OrientedEdge)o.Clone());
                }
                sens = loop.Sens;
            }
        }
        #region Public Properties

        [XmlIgnore]
        public BRep BRep { get => brep; set => brep = value; }

        [XmlElement("OrientedEdges", Order = 0)]
        public List<OrientedEdge> OrientedEdges { get => orientedEdges; set => orientedEdges = value; }

        /// <summary>
        /// Rebuilt on each read and not serialized; it returns null whenever BRep is unset.
        /// </summary>
        [XmlIgnore]

        public Path3D Path3D { get => BuildPath3D(); }

        [XmlElement("Sens", Order = 1)]
        public bool Sens { get => sens; set => sens = value; }
        public bool IsValid
        {
            get
            {
                return GetErrors().Count == 0;
            }
        }
        #endregion
        #region Public Methodes

        /// <summary>
        /// Méthode permettant de vérifier la validité de la boucle
        /// </summary>
        /// <returns>Liste des messages d'erreurs. Liste vide => succès</returns>
        /// <remarks></remarks>
        public List<string> GetErrors()
        {
            var Errors = new List<string>();
            // VERIF1 : test nombre d'élement >= 3
            if ((orientedEdges is null) || orientedEdges.Count < 3)
                Errors.Add(jm.fwd(12988));
            else
                // VERIF2 : Test des boucles
                Errors.AddRange(orientedEdges.SelectMany(oe => oe.GetErrors()));

            return Errors;
        }

        /// <summary>
        /// Composition du contour à partire des arrêtes liées
        /// </summary>
        /// <returns>Plan 2D contours</returns>
        /// <remarks></remarks>
        private Path3D BuildPath3D()
        {
            Path3D path = null;

            if (brep is not null)
            {
                path = new Path3D();

                // A non-null BRep with a null edge list throws here, and an EdgeIndex outside
                // brep.Edges throws as well.
                foreach (OrientedEdge orientedEdge in orientedEdges)
                {
                    // This is the BRep's own curve object, not a copy.
                    ICurve3D curve = brep.Edges[orientedEdge.EdgeIndex].Curve;

                    if (!orientedEdge.SameSens)
                    {
                        // Reverse runs on the shared curve, so it flips the stored edge for every
                        // later caller as well. Reading Path3D twice with SameSens false reverses
                        // the curve back again.
                        curve.Reverse();
                    }

                    if (curve is Path3D)
                    {
                        // Nested paths are flattened one level, so the result holds the sub-curves
                        // and not the path object.
                        foreach (ICurve3D c in ((Path3D)curve).Curves)
                        {
                            path.Curves.Add(c);
                        }
                    }
                    else
                    {
                        path.Curves.Add(curve);
                    }
                }
            }

            return path;
        }
        #endregion
        #region ICloneable Members

        /// <summary>
        /// Cloner la Boucle
        /// </summary>
        /// <returns>Clone de la boucle</returns>
        /// <remarks></remarks>
        public object Clone()
        {
            return new Loop(this);
        }
        #endregion
    }
}
