using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Model
{
    /// <summary>
    /// Classe à usage privé. Représente un élément face BRep
    /// </summary>
    /// <remarks></remarks>
    [Serializable]
    [XmlRoot("Face")]
    [XmlInclude(typeof(ConicalSurface))]
    [XmlInclude(typeof(CylindricalSurface))]
    [XmlInclude(typeof(NurbsSurface))]
    [XmlInclude(typeof(PlanarSurface))]
    [XmlInclude(typeof(TabulatedSurface))]
    public class Face : System.ICloneable
    {
        private BRep brep;
        private ISurface3D surface;
        private Loop externalLoop;
        private List<Loop> internalLoops;
        /// <summary>
        /// Nullable so that a face without its own color can be told apart from one with an
        /// explicit color.
        /// </summary>
        private System.Nullable<System.Drawing.Color> color;
        private bool sens;

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public Face()
        {
            brep = null;
            surface = null;
            externalLoop = null;
            // Only the default constructor guarantees a non-null list; the other constructors can
            // replace it with null.
            internalLoops = new List<Loop>();
        }

        /// <summary>
        /// Constructeur en liant le brep de rattachement (BRep)
        /// </summary>
        /// <param name="brep"></param>
        /// <remarks></remarks>
        public Face(BRep brep) : this()
        {
            this.brep = brep;
        }

        /// <summary>
        /// Creation de la face depuis une surface planaire 3D
        /// </summary>
        /// <param name="brep">BRep auquel est rattachée la face</param>
        /// <param name="externalLoop">Boucle externe à la surface</param>
        /// <param name="sens">Inverser le sens du bucle interne</param>
        /// <param name="internalLoop">Boucle interne à la surface</param>
        /// <remarks></remarks>
        public Face(BRep brep, Loop externalLoop, bool sens = true, List<Loop> internalLoops = null) : this(brep)
        {
            // Always a PlanarSurface here; the overload taking a surface replaces it after this
            // body runs.
            surface = new PlanarSurface();
            this.externalLoop = externalLoop;
            // The caller's list is kept by reference rather than copied, and a null argument
            // leaves InternalLoops null.
            this.internalLoops = internalLoops;
            this.sens = sens;
        }

        /// <summary>
        /// Creation de la face depuis une surface paramtrique 3D
        /// </summary>
        /// <param name="brep">BRep auquel est rattachée la face</param>
        /// <param name="surface">Surface paramétrique 3D</param>
        /// <param name="externalLoop">Boucle externe à la surface</param>
        /// <param name="sens">Inverser le sens du bucle interne</param>
        /// <param name="internalLoop">Boucle interne à la surface</param>
        /// <remarks></remarks>
        public Face(BRep brep, ISurface3D surface, Loop externalLoop, bool sens = true, List<Loop> internalLoops = null) : this(brep, externalLoop, sens, internalLoops)
        {
            this.surface = surface;
        }

        /// <summary>
        /// Constructeur de copie
        /// </summary>
        /// <param name="face">Face (BRep) à dupliquer</param>
        /// <remarks>Constructeur par recopie</remarks>
        public Face(Face face)
        {
            // A null source leaves every field at its default, with InternalLoops null as well.
            if (face is not null)
            {
                brep = face.BRep;
                // A face without a surface or an external loop is copied without one.
                surface = (Geometry3D.ISurface3D)face.Surface?.Clone();
                externalLoop = (Loop)face.ExternalLoop?.Clone();
                if ((face.InternalLoops is not null))
                {
                    InternalLoops = new List<Loop>();
                    foreach (var il in face.InternalLoops)
                        InternalLoops.Add((Loop)il.Clone());
                }

                if (face.Color is not null)
                    Color = System.Drawing.Color.FromArgb(face.Color.Value.ToArgb());
                sens = face.sens;
            }
        }
        #region Public Properties

        [XmlIgnore]
        public BRep BRep { get => brep; set => brep = value; }

        [XmlIgnore]
        public ISurface3D Surface { get => surface; set => surface = value; }

        /// <summary>
        /// Typed as object so XmlSerializer can write the concrete surface type listed in
        /// XmlInclude; a value that is not an ISurface3D is read back as null.
        /// </summary>
        [XmlElement("Surface", Order = 0)]
        public object SurfaceObject
        {
            get
            {
                return surface;
            }
            set
            {
                surface = value as ISurface3D;
            }
        }

        [XmlElement("ExternalLoop", Order = 1)]
        public Loop ExternalLoop { get { return externalLoop; } set { externalLoop = value; } }

        [XmlElement("InternalLoops", Order = 2)]
        public List<Loop> InternalLoops { get { return internalLoops; } set { internalLoops = value; } }

        [XmlElement("Color", Order = 3)]
        public System.Nullable<System.Drawing.Color> Color { get => color; set => color = value; }

        [XmlElement("Sens", Order = 4)]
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
        /// The external loop always comes first, and it is included even when null. For example,
        /// with two holes the list holds three loops, external loop at index 0.
        /// </summary>
        public List<Loop> GetLoops()
        {
            // Creer la liste avec la boucle externe
            var Loops = new List<Loop>() { externalLoop };

            // Ajouter les boucles internes
            if (internalLoops is not null)
                Loops.AddRange(internalLoops);

            return Loops;
        }

        /// <summary>
        /// Méthode permettant de vérifier la validité de la face
        /// </summary>
        /// <returns>Liste des messages d'erreurs. Liste vide => succès</returns>
        /// <remarks></remarks>
        public List<string> GetErrors()
        {
            var Errors = new List<string>();
            // VERIF1 : test existence de la boucle externe
            if ((externalLoop is null ? 0 : 1) == 0)
                Errors.Add(jm.fwd(12945));
            else
                Errors.AddRange(externalLoop.GetErrors());

            // VERIF2 : test de chaque boucle
            if (internalLoops is not null && internalLoops.Count > 0)
            {
                // Error messages from all internal loops are appended in list order, and nothing
                // marks which loop each message came from.
                Errors.AddRange(internalLoops.SelectMany(il => il.GetErrors()));
            }

            return Errors;
        }
        #endregion
        #region ICloneable Members

        /// <summary>
        /// Cloner la face
        /// </summary>
        /// <returns>Clone de la face au sein du brep</returns>
        /// <remarks></remarks>
        public object Clone()
        {
            return new Face(this);
        }
        #endregion
    }
}
