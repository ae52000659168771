using System;
using System.Collections.Generic;
using ValvoNia.Base;

namespace ValvoNia.Cad.Cam3D.IfcAnalyzer
{
    using ProfileItems;
    using Geometry.Geometry3D;
    using ProjectStructure;
    using BaseData;
    using Toolings;

    /// <summary>
    /// Analizador para un perfil y sus elementos.
    /// </summary>
    internal abstract class IfcBaseProfileAnalyzer
    {
        #region Miembros privados

        /// <summary>
        /// Analysis results are written into this part through its profile item and toolings.
        /// </summary>
        private Part _part;

        #endregion

        #region Constructores

        /// <summary>
        /// Construye un analizador de geometría IFC sobre perfiles para una pieza definida.
        /// </summary>
        /// <param name="part">Pieza a analizar por geometría IFC.</param>
        public IfcBaseProfileAnalyzer(Part part)
        {
            if (part == null)
            {
                throw new ArgumentNullException(jm.fwd(38859));
            }

            _part = part;
            
            // perfil de la pieza
            Profile profile = part.GetProfile();

            // Calls the abstract check from the base constructor, so overrides run before the
            // subclass constructor body and must not use subclass fields.
            if (profile == null || !CheckProfile(profile))
            {
                throw new System.ArgumentException(jm.fwd(38873));
            }
        }

        #endregion

        #region Propiedades

        /// <summary>
        /// Obtiene el perfil actual.
        /// </summary>
        public Profile Profile
        {
            // Read on each access, so it follows any later profile change on the part.
            get { return _part.GetProfile(); }
        }

        #endregion

        #region Método principal

        /// <summary>
        /// Ejecuta el análisis de un objeto CAD Cam3D .
        /// </summary>
        public void Run(Jalvavel.Graphics.Cad.Ifc.IfcObject cadObject)
        {
            // Plates ask for the solid moved in X and Y; other sections only in X.
            devDept.Eyeshot.Entities.Solid partSolid = 
                cadObject.GetSolid(_part.GetProfile().Type == SectionType.Plate);

            if (partSolid != null)
            {
                PartProfileItem profileItem = _part.GetPartProfileItem();

                // Length and width come from the moved solid's box, so they include the removals
                // and plane cuts.
                profileItem.Length = partSolid.BoxSize.X;

                if (profileItem.ProfileType == ProfileType.Plate)
                {
                    profileItem.Width = partSolid.BoxSize.Y;
                }

                // Skipped entirely when no solid is built, leaving the part unchanged.
                Analyze(partSolid, _part);
            }
        }
        #endregion

        #region Métodos sobrecargados

        /// <summary>
        /// Chequeo del perfil, que cumpla las condiciones para la clase.
        /// </summary>
        protected abstract bool CheckProfile(Profile profile);

        /// <summary>
        /// Análisis principal de la pieza y su solid.
        /// </summary>
        protected abstract void Analyze(devDept.Eyeshot.Entities.Solid partSolid, Part part);

        /// <summary>
        /// Obtiene un punto ajustado a la posición.
        /// </summary>
        protected abstract ValvoNia.Cad.Geometry.Geometry3D.Point3D GetPoint(ValvoNia.Cad.Geometry.Geometry3D.Point3D point, PartPlane partPlane);

        /// <summary>
        /// Obtiene un vector de ajuste de posición en la cara.
        /// </summary>
        protected abstract devDept.Geometry.Vector3D GetAdjustingVector(PartPlane partPlane);

        #endregion

        #region Utilidades y ayudas

        /// <summary>
        /// Encuentra y añade los Contour correspondientes para una referencia dada.
        /// </summary>
        protected void AddToolingForPlane(devDept.Eyeshot.Entities.Solid partSolid, double x, double y, double z, PartPlane partPlane)
        {
            devDept.Geometry.Point3D pointInPlane = new devDept.Geometry.Point3D(x, y, z);

            devDept.Geometry.Vector3D planeNormal = ValvoNia.Cad.Graphics.EyeshotHelper.ToVector3D(Cam3DHelper.GetNormal(partPlane));

            // An empty or null result is treated as a face analysis failure, not as a part with no
            // contours.
            List<PartTooling> toolings = FindTooling(partSolid, pointInPlane, planeNormal, partPlane);

            if (toolings != null && toolings.Count > 0)
            {
                _part.AddToolings(toolings);
            }
            else
            {
                throw new IfcAnalyzerException(IfcAnalyzerExceptionType.ErrorFaceAnalysis, "");
            }
        }

        private List<PartTooling> FindTooling(devDept.Eyeshot.Entities.Solid partSolid, devDept.Geometry.Point3D point,
            devDept.Geometry.Vector3D normal, PartPlane partPlane)
        {
            // validar: solidProto no puede ser nulo.
            if (partSolid == null)
            {
                throw new ArgumentNullException(jm.fwd(38687));
            }

            // validar: el punto no debe ser nulo.
            if (point == null)
            {
                throw new ArgumentNullException(jm.fwd(38689));
            }

            // validar: la normal no debe ser nula.
            if (normal == null)
            {
                throw new ArgumentNullException(jm.fwd(38717));
            }

            // Identificar los contour relativos a un plano determinado:
            if (partPlane == PartPlane.FrontWeb || partPlane == PartPlane.BackWeb
                || partPlane == PartPlane.TopFlange || partPlane == PartPlane.BottomFlange)
            {
                List<PartTooling> toolingsForPlane = new List<PartTooling>();
                List<Path3D> outlinePaths = new List<Path3D>();
                // plano geométrico
                devDept.Geometry.Plane plane = new devDept.Geometry.Plane(point, normal);

                // bounding boxes que se van a analizar.
                List<BoundingBox3D> outlineBoundingBox3Ds = new List<BoundingBox3D>();

                // section por plano de corte.
                List<List<devDept.Eyeshot.Entities.ICurve>> output = ValvoNia.Cad.Graphics.EyeshotHelper.GetSection(partSolid, plane, 0.5);

                // si hay resultados
                if (output != null && output.Count > 0)
                {
                    // lista de paths resultantes de la identificación de la geometría.
                    List<Path3D> path3Ds = new List<Path3D>();

                    // conversión a geometría propia tooling: localizar en la boca principal.
                    for (int i = 0; i < output.Count; i++)
                    {
                        devDept.Eyeshot.Entities.CompositeCurve entityCompositeCurve = new devDept.Eyeshot.Entities.CompositeCurve(output[i]);

                        entityCompositeCurve.Translate(GetAdjustingVector(partPlane));

                        Path3D path3D = ValvoNia.Cad.Graphics.EyeshotHelper.FromCompositeCurve(entityCompositeCurve, null);

                        // Drops elements shorter than 0.01, and curves are refreshed and rounded
                        // before validation.
                        path3D.RemoveNullElements(0.01);

                        path3D.UpdateCurves(true);

                        if (Param.Unpolygonize)
                        {
                            path3D.Unpolygonize(Param.UnpolygonizeArcChordal, Cam3DHelper.GetPlane(partPlane));
                        }

                        path3D.Round(0.0001);

                        // Loops that end up empty or invalid are dropped, so path3Ds can be
                        // shorter than output and indices shift.
                        if (path3D.Curves != null && path3D.Curves.Count > 0) 
                        {
                            if (path3D.IsValid(1e-06))
                            {
                                path3Ds.Add(path3D);

                                // la pieza base
                                if (path3Ds.Count == 1)
                                {
                                    outlinePaths.Add(path3Ds[0]);
                                    PartContour partContour = new PartContour(PartContourType.Outline, partPlane, path3Ds[0]);
                                    partContour.Origin = ToolingOrigin.Analyzed;
                                    partContour.Process = PartContourProcess.Undefined;
                                    toolingsForPlane.Add(partContour);
                                }
                            }
                        }
                    }

                    // en planchas, la cara posterior se devuelve sin más análisis.
                    if (partPlane == PartPlane.BackWeb)
                    {
                        // Checks the part profile item but then reads the profile item through
                        // another call.
                        if (_part != null && _part.GetPartProfileItem() != null)
                        {
                            if (_part.GetProfileItem().ProfileType == ProfileType.Plate)
                            {
                                return toolingsForPlane;
                            }
                        }
                    }

                    // conversión con identificación de otros inline y contour por tamaño
                    if (path3Ds != null && path3Ds.Count > 1)
                    {
                        // Keyed by minimum X; a second path with the same Xmin is dropped from
                        // this stage.
                        SortedDictionary<double, Path3D> sortedPaths = new SortedDictionary<double, Path3D>();
                        foreach (Path3D path3D in path3Ds)
                        {
                            if (!sortedPaths.ContainsKey(path3D.BoundingBox.Xmin))
                            {
                                sortedPaths.Add(path3D.BoundingBox.Xmin, path3D);
                            }
                        }

                        foreach (Path3D path3D in sortedPaths.Values)
                        {
                            outlineBoundingBox3Ds.Add(path3D.BoundingBox);
                        }

                        // The leftmost path's right edge; any path starting beyond it is separate
                        // along X, e.g. Xmax 500 and a path at Xmin 620.
                        double xMax = outlineBoundingBox3Ds[0].Xmax;

                        foreach (double xminKey in sortedPaths.Keys)
                        {
                            // Paths overlapping the leftmost box in X are left for the inline
                            // stage.
                            if (xminKey > xMax)
                            {
                                outlinePaths.Add(sortedPaths[xminKey]);
                                PartContour partContour = new PartContour(PartContourType.Outline, partPlane, sortedPaths[xminKey]);
                                partContour.Origin = ToolingOrigin.Analyzed;
                                partContour.Process = PartContourProcess.Undefined;
                                toolingsForPlane.Add(partContour);
                            }
                        }
                    }

                    // 3er etapa. Análisis de áreas faltantes por identificar.
                    int outlineSolides = toolingsForPlane.Count;
                    // A single valid loop yields only the outline, never an inline contour.
                    if (path3Ds != null && path3Ds.Count > 1)
                    {
                        if (outlineSolides < path3Ds.Count)
                        {
                            // si hay más áreas de las conocidas
                            for (int posicion = 0; posicion < path3Ds.Count; posicion++)
                            {
                                Path3D path3D = path3Ds[posicion];
                                if (outlinePaths.Contains(path3D))
                                {
                                    continue;
                                }

                                PartContour partContour = new PartContour(PartContourType.Inline, partPlane, path3D);
                                partContour.Origin = ToolingOrigin.Analyzed;
                                partContour.Process = PartContourProcess.Undefined;
                                toolingsForPlane.Add(partContour);
                            }
                        }
                    }
                }

                // Can be empty when the section gives no loops, which the caller turns into an
                // exception.
                return toolingsForPlane;
            }
            else
            {
                throw new ArgumentOutOfRangeException(jm.fwd(38729));
            }
        }

        #endregion
    }
}
