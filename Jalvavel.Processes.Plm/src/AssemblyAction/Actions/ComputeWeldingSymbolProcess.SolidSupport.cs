using DevComponents.DotNetBar.Controls;
using System;
using PlanarSurface = ValvoNia.Cad.Geometry.Geometry3D.PlanarSurface;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Graphics;
using devDept.Eyeshot.Control;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.WeldingSymbol;
using ValvoNia.Cad.Geometry.Geometry2D;

namespace Jalvavel.Processes.Plm.AssemblyAction.Actions
{
    public partial class ComputeWeldingSymbolProcess : ApplicationProcess<ComputeWeldingSymbolProcessRunArgs, ComputeWeldingSymbolProcess.WeldingSymbolResult>
    {
        #region Propriétés - Définitions des méthodes

        /// <summary>
        /// Renvoi le Solid sur lequel doit se poser la soudure associée à l'assemblyWeld
        /// dont l'index est passé en paramètre.
        /// <para>Permet de poser le texte orienté dans le bon sens.</para>
        /// </summary>
        /// <param name="assemblyWeldIndex">Assembly Weld.</param>
        /// <returns>Solid sur lequel doit se poser la soudure associée à la face. Peut être null.</returns>
        private Solid SolidSupport(int assemblyWeldIndex)
        {
            //tests sur les arguments en entrée
            if(assemblyWeldIndex == -1)
            {
                throw new ArgumentNullException("L'index de l'assemblyWeld est incorrect ou pointe sur un assemblyWeld nul.");
            }
            // These three checks throw, whereas missing dictionary entries below only return null,
            // so an index outside the weld list is treated as a caller error.
            if(this.assemblyWelds == null || this.assemblyWelds.Count == 0)
            {
                throw new ArgumentNullException("La liste des assemblyWelds ne doit pas être nulle ou vide.");
            }
            if(assemblyWeldIndex >= this.assemblyWelds.Count || this.assemblyWelds[assemblyWeldIndex] == null)
            {
                throw new ArgumentNullException("L'index de l'assemblyWeld est incorrect ou pointe sur un assemblyWeld nul.");
            }
            // The weld needs its face reference (weldSegments), its plane (partCoordinateSystems) and its symbol data (weldingSymbolManagers).
            // Without all three, no support solid is produced.
            if(!this.weldSegments.ContainsKey(assemblyWeldIndex))
            {
                return null;
            }
            if(!this.partCoordinateSystems.ContainsKey(assemblyWeldIndex))
            {
                return null;
            }
            if(!this.weldingSymbolManagers.ContainsKey(assemblyWeldIndex))
            {
                return null;
            }
            //Vérifie que la pièce associée possède bien des faces.
            if(!this.partFaces.ContainsKey(this.partIndexMap[this.weldSegments[assemblyWeldIndex].Item1][this.weldSegments[assemblyWeldIndex].Item2]))
            {
                return null;
            }
            // A negative Item3 means the weld has no face on the part.
            if(this.weldSegments[assemblyWeldIndex].Item3 <= -1)
            {
                return null;
            }
            // The part id is found through partIndexMap[Item1][Item2] and keys both partFaces and intersectionSolids; Item3 is
            // the face index within that part, so a face is identified by the pair (part id,
            // Item3).
            Face3D face = this.partFaces[this.partIndexMap[this.weldSegments[assemblyWeldIndex].Item1][this.weldSegments[assemblyWeldIndex].Item2]][this.weldSegments[assemblyWeldIndex].Item3]; //On obtient la face associée à la soudure référence.
            if(face == null)
            {
                return null;
            }
            if(face.Outline == null)
            {
                return null;
            }
            if(face.Outline.Curves == null)
            {
                return null;
            }
            // A face with no outline curves cannot give a surface, so no solid is built.
            if(face.Outline.Curves.Count <= 0)
            {
                return null;
            }
            try
            {
                //Gestion des clés du dictionaire "faceSolidByFace3DIdByPartId"
                if(this.intersectionSolids == null)
                {
                    this.intersectionSolids = new Dictionary<int, Dictionary<int, Solid>>();
                }
                // Solids are cached per part id, then per face index, so two welds on the same
                // face of the same part share one solid and only the first builds it.
                if(!this.intersectionSolids.ContainsKey(this.partIndexMap[this.weldSegments[assemblyWeldIndex].Item1][this.weldSegments[assemblyWeldIndex].Item2]))
                {
                    this.intersectionSolids.Add(this.partIndexMap[this.weldSegments[assemblyWeldIndex].Item1][this.weldSegments[assemblyWeldIndex].Item2], new Dictionary<int, Solid>());
                }
                //Test si la valeur qui y est concernée est bien la bonne.
                if(this.intersectionSolids.ContainsKey(this.partIndexMap[this.weldSegments[assemblyWeldIndex].Item1][this.weldSegments[assemblyWeldIndex].Item2]))
                {
                    if(this.intersectionSolids[this.partIndexMap[this.weldSegments[assemblyWeldIndex].Item1][this.weldSegments[assemblyWeldIndex].Item2]] != null)
                    {
                        if(this.intersectionSolids[this.partIndexMap[this.weldSegments[assemblyWeldIndex].Item1][this.weldSegments[assemblyWeldIndex].Item2]].Count > 0)
                        {
                            // A face already built is returned as is; the holes and markings below
                            // are not added a second time to the same face.
                            if(this.intersectionSolids[this.partIndexMap[this.weldSegments[assemblyWeldIndex].Item1][this.weldSegments[assemblyWeldIndex].Item2]].ContainsKey(this.weldSegments[assemblyWeldIndex].Item3))
                            {
                                return this.intersectionSolids[this.partIndexMap[this.weldSegments[assemblyWeldIndex].Item1][this.weldSegments[assemblyWeldIndex].Item2]][this.weldSegments[assemblyWeldIndex].Item3];
                            }
                        }
                    }
                }
                //Gestion des peintures jaunes.
                if(this.partGraphics.ContainsKey(this.partIndexMap[this.weldSegments[assemblyWeldIndex].Item1][this.weldSegments[assemblyWeldIndex].Item2]))
                {
                    Jalvavel.Graphics.PartGraphics graphicsPart = this.partGraphics[this.partIndexMap[this.weldSegments[assemblyWeldIndex].Item1][this.weldSegments[assemblyWeldIndex].Item2]];
                    if(graphicsPart != null && graphicsPart.Type == Jalvavel.Graphics.EntityType.Part && graphicsPart.Id > -1)
                    {
                        // The deformed profile solid is preferred, and the plain profile solid is
                        // the fallback when none exists.
                        Jalvavel.Graphics.GraphicsData.SolidData solideDataPart = graphicsPart.FastDeformedPartProfileSolid; //On récupere les données issues de la pièce.
                        if(solideDataPart == null)
                        {
                            solideDataPart = graphicsPart.FastPartProfileSolid;
                        }
                        var profileType = graphicsPart.GetProfileType();
                        bool isDeformable = false;
                        if(solideDataPart != null)
                        {
                            // With no solid data at all, the part counts as not deformable and the
                            // method later returns null, because both solid checks fail.
                            isDeformable = solideDataPart.ItemData.Deformation == Jalvavel.Graphics.DeformationState.Deformed;
                        }       
                        Jalvavel.Graphics.GraphicsData.SolidCollectionData realHoleSolids = null;
                        Jalvavel.Graphics.GraphicsData.SolidCollectionData realMarkingSolids = null;
                        //Ajout de l'ensemble des solides de perçages et de marquages provenant de la base de données.
                        if(profileType == ValvoNia.Cad.Cam3D.ProfileType.Plate)
                        {
                            if(isDeformable)
                            {
                                realHoleSolids = graphicsPart.RealHoleSolids;
                                if(realHoleSolids == null)
                                {
                                    realHoleSolids = graphicsPart.RealHoleSolids;
                                }
                            }
                            else
                            {
                                realHoleSolids = graphicsPart.RealHoleSolids;
                            }
                            if(isDeformable)
                            {
                                realMarkingSolids = graphicsPart.RealMarkingSolids;
                                if(realMarkingSolids == null)
                                {
                                    realMarkingSolids = graphicsPart.RealMarkingSolids;
                                }
                            }
                            else
                            {
                                realMarkingSolids = graphicsPart.RealMarkingSolids;
                            }
                        }
                        else if(profileType == ValvoNia.Cad.Cam3D.ProfileType.Marked)
                        {
                            realHoleSolids = graphicsPart.RealHoleSolids;
                            realMarkingSolids = graphicsPart.RealMarkingSolids;
                        }
                        if(solideDataPart != null)
                        {
                            if(solideDataPart.Solid != null)
                            {
                                // Collects the hole and marking outlines that lie on the weld
                                // face, so they can be added to that face as inner contours.
                                List<Path3D> paths = new List<Path3D>();
                                //Ajout de l'ensemble des contours qui composent le perçage sur la surface du profil principal (cas d'un perçage de max 2mm de profondeur ici).
                                if(realHoleSolids != null)
                                {
                                    if(realHoleSolids.Solids != null)
                                    {
                                        if(realHoleSolids.Solids.Count > 0)
                                        {
                                            foreach(Jalvavel.Graphics.GraphicsData.SolidData it in realHoleSolids.Solids)
                                            {
                                                if(it.Solid != null)
                                                {
                                                    if(it.ElementData != null)
                                                    {
                                                        Jalvavel.Graphics.Solids.PrimitiveSolid solide = it.Solid;
                                                        // Only extruded hole solids are used, and their
                                                        // outline is taken from the extrusion face.
                                                        if(solide is Jalvavel.Graphics.Solids.ExtrudedSolid)
                                                        {
                                                            Jalvavel.Graphics.Solids.ExtrudedSolid extrudSolid = (Jalvavel.Graphics.Solids.ExtrudedSolid)solide;
                                                            if(extrudSolid.Face != null)
                                                            {
                                                                if(extrudSolid.Face.Outline != null)
                                                                {
                                                                    if(extrudSolid.Face.Outline.Curves != null)
                                                                    {
                                                                        if(extrudSolid.Face.Outline.Curves.Count > 0)
                                                                        {
                                                                            // The outline is cloned so that polygonizing it
                                                                            // leaves the hole solid's own face unchanged.
                                                                            Path3D p = (Path3D)extrudSolid.Face.Outline.Clone();
                                                                            // Polygonizing comes before the plane test, so the
                                                                            // test runs on straight segments at the graphic
                                                                            // tolerance.
                                                                            p.Polygonize(ValvoNia.Cad.LocalSettings.GraphicOptions.Tolerance);
                                                                            //S'assurer que le contour soit polygonisé au préalable.
                                                                            if(p.IsInPlane(face.GetPlane(true)))
                                                                            {
                                                                                paths.Add(p);
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }

                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                //Ajout de l'ensemble des contours qui composent les marquages sur la surface du profil principal.
                                if(realMarkingSolids != null)
                                {
                                    if(realMarkingSolids.Solids != null)
                                    {
                                        if(realMarkingSolids.Solids.Count > 0)
                                        {
                                            foreach(Jalvavel.Graphics.GraphicsData.SolidData it in realMarkingSolids.Solids)
                                            {
                                                if(it.Solid != null)
                                                {
                                                    if(it.ElementData != null)
                                                    {
                                                        Jalvavel.Graphics.Solids.PrimitiveSolid textSolid = it.Solid;
                                                        // Only text markings are turned into contours. Text
                                                        // that is null or empty is skipped, because it has
                                                        // no outline.
                                                        if(textSolid is Jalvavel.Graphics.Solids.TextSolid)
                                                        {
                                                            Jalvavel.Graphics.Solids.TextSolid txtSolid = (Jalvavel.Graphics.Solids.TextSolid)textSolid;
                                                            if(!string.IsNullOrEmpty(txtSolid.Text))
                                                            {
                                                                // GetPath needs a 3D environment, so a temporary one
                                                                // is built for each text and disposed in the finally
                                                                // block, even when building the path throws.
                                                                Design dummy = EyeshotHelper.Build3DEnvironment();
                                                                try
                                                                {
                                                                    Path3D p = EyeshotHelper.FromCompositeCurve(((Jalvavel.Graphics.Solids.PrimitiveSolid)txtSolid).GetPath(ValvoNia.Cad.LocalSettings.GraphicOptions.Tolerance, dummy, 0d), null);
                                                                    // Same plane rule as for holes: only marking text
                                                                    // lying on the weld face is kept.
                                                                    if(p.IsInPlane(face.GetPlane(true)))
                                                                    {
                                                                        paths.Add(p);
                                                                    }
                                                                }
                                                                finally
                                                                {
                                                                    if(dummy != null)
                                                                    {
                                                                        ((IDisposable)dummy).Dispose();
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        } // Fin : if(realMarkingSolids.Solids.Count > 0)
                                    } // Fin du if(realMarkingSolids.Solids != null)
                                } // Fin du if(realMarkingSolids != null)
                                if(paths.Count > 0)
                                {
                                    foreach(Path3D path in paths)
                                    {
                                        // Inlines is created only when needed. The paths are
                                        // appended to the Face3D stored in partFaces itself, so the
                                        // change is visible to any other code that reads that
                                        // face.
                                        if(face.Inlines == null)
                                        {
                                            face.Inlines = new List<Path3D>();
                                        }
                                        face.Inlines.Add(path);
                                    }
                                }
                                //solide associé à la face, permettra de créer un texte sur cette face.
                                Solid newSolid = DevDeptSolidFromSurface(face, this.partCoordinateSystems[assemblyWeldIndex], this.tolerance);
                                // The index is checked again before adding, so an existing entry
                                // is never overwritten and Add never throws on a duplicate key.
                                if(!this.intersectionSolids[this.partIndexMap[this.weldSegments[assemblyWeldIndex].Item1][this.weldSegments[assemblyWeldIndex].Item2]].ContainsKey(this.weldSegments[assemblyWeldIndex].Item3))
                                {
                                    this.intersectionSolids[this.partIndexMap[this.weldSegments[assemblyWeldIndex].Item1][this.weldSegments[assemblyWeldIndex].Item2]].Add(this.weldSegments[assemblyWeldIndex].Item3, newSolid);
                                }

                                return newSolid;
                            }//Fin : if(solideDataPart.Solid != null)
                        }//Fin : if(solideDataPart != null)
                    }//Fin : if(graphicsPart != null && graphicsPart.Type == Sp.Graphics.EntityType.Part && graphicsPart.Id > -1)
                }//Fin : if(this.partGraphics.ContainsKey(this.partIndexMap[this.weldSegments[assemblyWeldIndex].Item1][this.weldSegments[assemblyWeldIndex].Item2]))
            }
            catch
            {
            }
            // Reached when the part has no graphics entry, the entry is not a valid part, no solid
            // data exists, or any step in the try block throws. The caller then gets null, just as
            // for missing dictionary entries.
            return null;
        }

        /// <summary>
        /// Calcul les véritable coordonnées en 2D-3D de la soudure associée à l'assemblyWeld dont
        /// l'index est passé en paramètre.
        /// </summary>
        /// <param name="assemblyWeldIndex">Assembly Weld.</param>
        /// <returns>Valeurs est true si l'opération a bien eu lieu. Sinon false.</returns>
        private bool SearchArrowheadPositionAndOrientation(int assemblyWeldIndex)
        {
            //tests sur les arguments en entrée
            if(assemblyWeldIndex == -1)
            {
                throw new ArgumentNullException("L'index de l'assemblyWeld est incorrect ou pointe sur un assemblyWeld nul.");
            }
            if(this.assemblyWelds == null || this.assemblyWelds.Count == 0)
            {
                throw new ArgumentNullException("La liste des assemblyWelds ne doit pas être nulle ou vide.");
            }
            if(assemblyWeldIndex >= this.assemblyWelds.Count || this.assemblyWelds[assemblyWeldIndex] == null)
            {
                throw new ArgumentNullException("L'index de l'assemblyWeld est incorrect ou pointe sur un assemblyWeld nul.");
            }
            if(!this.weldSegments.ContainsKey(assemblyWeldIndex))
            {
                return false;
            }
            if(!this.partCoordinateSystems.ContainsKey(assemblyWeldIndex))
            {
                return false;
            }
            if(!this.weldingSymbolManagers.ContainsKey(assemblyWeldIndex))
            {
                return false;
            }
            if(!this.weldingSymbolPositions.ContainsKey(assemblyWeldIndex))
            {
                return false;
            }
            // The manager is disposed in the finally block on every exit, including when the
            // method returns false, so this weldingSymbolManagers entry's manager cannot be used after this call.
            WeldingSymbolManager mng = this.weldingSymbolManagers[assemblyWeldIndex].Item1;
            //Pour la suite de la méthode : 
            //changer le PlanarSurface pour positionner la flèche à la bonne orientation et à la bonne position.
            //La définition du peint est toujours la même de valeur en (0,0)
            //axe x de la surface : De gauche à droite dans le sens du texte, soit ici on fait -1 * valeur soit 1 * valeur pour les flèches sous la ligne de référence
            //axe y : perpendiculaire
            try
            {
                // The local X axis is always the global X axis, and local Y is the plane normal
                // crossed with X. For example, a plane normal of (0,0,1) gives Y = (0,0,1) x
                // (1,0,0) = (0,1,0).
                Vector3D baseOrientation = Vector3D.AxisX; //base sur l'axe x
                Vector3D orientation = Vector3D.Cross(this.partCoordinateSystems[assemblyWeldIndex].AxisZ, baseOrientation);
                PlanarSurface surface = new PlanarSurface(Point3D.Origin, baseOrientation, orientation);
                // For the two vertical orientations, the whole frame is turned a quarter turn
                // about the plane normal, so the symbol reads along the rotated X axis.
                if(this.weldingSymbolPositions[assemblyWeldIndex].Item2 == WeldingSymbolOrientation.VerticalBottom || this.weldingSymbolPositions[assemblyWeldIndex].Item2 == WeldingSymbolOrientation.VerticalTop)
                {
                    //Appliquer une rotation de Pi/2.
                    surface.CS.TransformBy(new Rotation3D(this.partCoordinateSystems[assemblyWeldIndex].AxisZ, Math.PI / 2));
                }
                // The 3D position is cloned so that the translation below leaves the stored point
                // in weldingSymbolPositions unchanged.
                Point3D ptOrigin = (Point3D)this.weldingSymbolPositions[assemblyWeldIndex].Item1.Clone(); //Position en 3D dans le plan.
                WeldingSymbolOrientation orientationDevice = this.weldingSymbolPositions[assemblyWeldIndex].Item2;
                switch(orientationDevice)
                {
                    // Only VerticalTop and HorizontalRight move the origin. It moves back along
                    // local X by weldingSymbolManagers Item2; for example, with Item2 = 10 and X = (1,0,0), the
                    // point moves by (-10,0,0).
                    case WeldingSymbolOrientation.VerticalTop:
                    case WeldingSymbolOrientation.HorizontalRight:
                        //Décaler la flèche vers la gauche en fonction de la taille de la flèche.
                        ptOrigin.TransformBy(new Translation3D(-1 * this.weldingSymbolManagers[assemblyWeldIndex].Item2 * surface.CS.AxisX).Matrix);
                        break;
                }
                // The surface is rebuilt at the shifted origin, keeping the possibly rotated axes,
                // because the path conversion below depends on both.
                surface = new PlanarSurface(ptOrigin, surface.CS.AxisX, surface.CS.AxisY);

                ValvoNia.Cad.Cam3D.WeldingSymbol.ArrowLocation location = ValvoNia.Cad.Cam3D.WeldingSymbol.ArrowLocation.Under;
                // The same two orientations that shift the origin put the arrow on top; all other
                // orientations leave it under the reference line.
                if(this.weldingSymbolPositions[assemblyWeldIndex].Item2 == WeldingSymbolOrientation.HorizontalRight || this.weldingSymbolPositions[assemblyWeldIndex].Item2 == WeldingSymbolOrientation.VerticalTop)
                {
                    location = ValvoNia.Cad.Cam3D.WeldingSymbol.ArrowLocation.Top;
                }
                // The plane origin is expressed in the local 2D frame of the new surface, so
                // GetPaths draws the arrow relative to the weld plane.
                Point2D origin = this.partCoordinateSystems[assemblyWeldIndex].Origin.ToPoint2D(surface);
                // A null or empty result makes the method return false, and nothing is stored in
                // weldContours.
                List<Path2D> result = this.weldingSymbolManagers[assemblyWeldIndex].Item1.GetPaths(origin, location);
                if(result != null)
                {
                    if(result.Count > 0)
                    {
                        Transformation3D transformation = surface.CS.FromLocalToGlobal();
                        List<Path3D> result2 = new List<Path3D>();
                        foreach(Path2D path in result)
                        {
                            // Projection des chemins en 3D.
                            Path3D path2 = ((Path2D)path.Clone()).ToPath3D(0.0);
                            path2.TransformBy(transformation);
                            result2.Add(path2);
                        }
                        // Only the first result for an index is stored. A later call for the same
                        // weld still returns true but leaves the paths already in weldContours unchanged.
                        if(!this.weldContours.ContainsKey(assemblyWeldIndex))
                        {
                            this.weldContours.Add(assemblyWeldIndex, result2);
                        }
                        return true;
                    }
                }
            }
            finally
            {
                if(mng != null)
                {
                    ((IDisposable)mng).Dispose();
                }
            }
            return false;
        }

        #endregion 
    }
}
