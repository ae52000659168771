/*
 * Abstract preview work units for 2D and 3D Eyeshot viewports. The 2D base lays the faces of a
 * part's profile (front web, top flange, bottom flange, back web) out flat along Y.
 * CalculateViewTransformation loads the representation options, gets a spacing from ComputeFaceGap
 * and stores one translation per face in planeTransformations for subclasses to use, choosing its
 * offsets from the origin the part reports. SetCamOrigin resets a part's transformations and picks
 * that origin from the section type. The 3D base picks a modeling mode from its partial and full
 * view flags, runs a start hook and then an end hook, and builds pin entities. Both bases count
 * graphics as changed only when they appear or disappear.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using ElnoRa.Graphics.Options;
using ElnoRa.Graphics.Viewports;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Cam3DItemData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using Jalvavel.Graphics.GraphicsData;
using devDept.Geometry;
using devDept.Eyeshot.Entities;

namespace ElnoRa.Graphics.WorkUnits
{
    #region Definition

    /// <summary>
    /// Base for 2D previews that draw a part's faces side by side, each moved by its entry in
    /// planeTransformations.
    /// </summary>
    public abstract class PreviewWorkUnit2D : GraphicWorkUnit2D
    {
        #region Property

        /// <summary>
        /// Hides the base property and casts the stored viewport; the constructor only accepts a
        /// ViewportEyeshot2D, so the cast matches what was passed in.
        /// </summary>
        internal new ViewportEyeshot2D Viewport => (ViewportEyeshot2D)viewport;

        // The faces to draw, which PartPreviewEyeshotCam2DWorkUnit2D's pieces read by this name; they are the options' own.
        protected ElnoRa.Graphics.Options.FaceVisibility FaceVisibility => aom.FaceVisibility;

        #endregion
        #region Member

        /// <summary>
        /// Representation options, null until CalculateViewTransformation runs; ComputeFaceGap and
        /// FaceVisibility read it, so they need that call first.
        /// </summary>
        protected ProfileRepresentation2DOptions aom;
        /// <summary>
        /// Rebuilt on every CalculateViewTransformation call with exactly four entries: FrontWeb,
        /// TopFlange, BottomFlange and BackWeb.
        /// </summary>
        protected Dictionary<PartPlane, Transformation> planeTransformations;
        /// <summary>
        /// Spacing between faces, written from ComputeFaceGap's result during
        /// CalculateViewTransformation.
        /// </summary>
        protected double faceGap;

        #endregion
        #region Constructor

        public PreviewWorkUnit2D(ViewportEyeshot2D viewport) : base(viewport)
        {
        }

        #endregion
        #region Interface

        /// <summary>
        /// Compares only whether graphics exist: null to non-null or the reverse gives true, while
        /// two different non-null objects give false.
        /// </summary>
        protected internal override bool GraphicsChanged(Jalvavel.Graphics.GraphicsObject graphics)
        {
            if ((this.graphics == null && graphics != null) || (this.graphics != null && graphics == null))
            {
                return true;
            }
            return false;
        }

        #endregion
        #region Functions

        /// <summary>
        /// Each face offset is a chain of Y translations, and because they all act along one axis
        /// the result is just the sum of the offsets. For example, in Natural mode with origin
        /// Middle_middle_middle, height 80, top width 50 and gap 100, the top flange moves by
        /// -40-100-25 = -165.
        /// </summary>
        protected void CalculateViewTransformation(Part part)
        {
            // Falls back to a fixed default options object when the manager has none, so aom is
            // never null after this.
            aom = viewport.Manager.Options.RepresentationOptions;

            if (aom==null)
            {
                aom = new ProfileRepresentation2DOptions(SectionType.Undefined, RepresentationMode.Natural, true, 100, true, true, true, true, true, true);
            }

            // Needs aom set first, because ComputeFaceGap reads its face visibility and gap
            // settings.
            faceGap = ComputeFaceGap(part);

            double height;
            double halfHeight;
            double top;
            double bottom;

            double topOffset;
            double topHalfOffset;
            double bottomHalfOffset;

            Cam3DItemOrigin itemOrigin = part.GetOrigin();
            // A part without an origin is treated as Middle_middle_middle.
            OriginType origin = (itemOrigin!=null ? itemOrigin.Origin : OriginType.Middle_middle_middle);

            height = 0;
            halfHeight = 0;
            top = 0;
            bottom = 0;

            topOffset = 0;
            topHalfOffset = 0;
            bottomHalfOffset = 0;

            planeTransformations = new Dictionary<PartPlane, Transformation>();
            

            // The outside, middle or inside part of the origin picks the height offsets: outside
            // gives 0 and -H, middle gives H/2 and -H/2, any other origin gives H and 0.
            if (origin == OriginType.Left_middle_outside || origin==OriginType.Middle_middle_outside || origin==OriginType.Right_middle_outside)
            {
                height = 0;
                halfHeight = -part.GetProfile().GetHeight();
                topOffset = -part.GetProfile().GetHeight();

            }
            else if (origin == OriginType.Left_middle_middle || origin == OriginType.Middle_middle_middle || origin == OriginType.Right_middle_middle)
            {
                height = part.GetProfile().GetHeight() / 2.0;
                halfHeight = -part.GetProfile().GetHeight() / 2.0;
                topHalfOffset= part.GetProfile().GetHeight() / 2.0;
                topOffset = -part.GetProfile().GetHeight() / 2.0;
            }
            else
            {
                height = part.GetProfile().GetHeight();
                halfHeight = 0;
                height = part.GetProfile().GetHeight();
                halfHeight = 0;
           }


            // The left, middle or right part of the origin picks the flange offsets. Every branch
            // sets topHalfOffset, so this value replaces whatever the height step above left in
            // it.
            if (origin==OriginType.Left_middle_outside || origin == OriginType.Left_middle_middle || origin == OriginType.Left_middle_inside)
            {
                top = part.GetProfile().GetTopWidth();
                topHalfOffset = 0;
                bottom = part.GetProfile().GetBottomWidth();
                bottomHalfOffset = 0;
            }
            else if (origin == OriginType.Middle_middle_outside || origin == OriginType.Middle_middle_middle || origin == OriginType.Middle_middle_inside)
            {
                top = part.GetProfile().GetTopWidth() / 2.0;
                topHalfOffset = -part.GetProfile().GetTopWidth() / 2.0;
                bottom = part.GetProfile().GetBottomWidth() / 2.0;
                bottomHalfOffset = -part.GetProfile().GetBottomWidth() / 2.0;
            }
            else
            {
                top = 0;
                topHalfOffset = -part.GetProfile().GetTopWidth();
                bottom = 0;
                bottomHalfOffset = -part.GetProfile().GetBottomWidth();
            }


            // The front web is the reference face and stays untransformed. The top flange, the
            // bottom flange and the back web are shifted relative to it.
            Transformation viewTransformation = new Identity();

            planeTransformations.Add(PartPlane.FrontWeb, viewTransformation);

            viewTransformation = new Identity();

            // Customize mode puts the top flange on the positive side, past the front web's height
            // and the gap. Natural mode puts it on the negative side. If the front web is hidden,
            // only the flange's own offset applies.
            if(aom.RepresentationMode==RepresentationMode.Customize)
            {
                if (aom.FaceVisibility.VisibleFaces[PartPlane.FrontWeb])
                {
                    viewTransformation = new Translation(0, height, 0) * viewTransformation;
                    viewTransformation = new Translation(0, faceGap, 0) * viewTransformation;
                }

                viewTransformation = new Translation(0, top, 0) * viewTransformation;
            }
            else
            {
                if (aom.FaceVisibility.VisibleFaces[PartPlane.FrontWeb])
                {
                    viewTransformation = new Translation(0, halfHeight, 0) * viewTransformation;
                    viewTransformation = new Translation(0, -faceGap, 0) * viewTransformation;
                }

                viewTransformation = new Translation(0, topHalfOffset, 0) * viewTransformation;
            }

            planeTransformations.Add(PartPlane.TopFlange, viewTransformation);

            viewTransformation = new Identity();

            // Mirrors the top flange rule: bottom flange negative in Customize mode, positive in
            // Natural mode. With the example numbers in Natural mode it moves by 40+100+25 = 165.
            if (aom.RepresentationMode == RepresentationMode.Customize)
            {
                if (aom.FaceVisibility.VisibleFaces[PartPlane.FrontWeb])
                {
                    viewTransformation = new Translation(0, halfHeight, 0) * viewTransformation;
                    viewTransformation = new Translation(0, -faceGap, 0) * viewTransformation;
                }
                viewTransformation = new Translation(0, -bottom, 0) * viewTransformation;
            }
            else
            {
                if (aom.FaceVisibility.VisibleFaces[PartPlane.FrontWeb])
                {
                    viewTransformation = new Translation(0, height, 0) * viewTransformation;
                    viewTransformation = new Translation(0, faceGap, 0) * viewTransformation;
                }
                viewTransformation = new Translation(0, -bottomHalfOffset, 0) * viewTransformation;
            }
            planeTransformations.Add(PartPlane.BottomFlange, viewTransformation);

            viewTransformation = new Identity();

            // The back web goes past the flange that sits on the negative side. That flange is the
            // bottom one in Customize mode and the top one in Natural mode, and its width plus two
            // gaps are added only when it is visible.
            if(aom.RepresentationMode==RepresentationMode.Customize)
            {
                if (aom.FaceVisibility.VisibleFaces[PartPlane.FrontWeb])
                {
                    viewTransformation = new Translation(0, halfHeight, 0) * viewTransformation;
                }

                if (aom.FaceVisibility.VisibleFaces[PartPlane.BottomFlange])
                {
                    viewTransformation = new Translation(0, -faceGap, 0) * viewTransformation;
                    viewTransformation = new Translation(0, -bottom, 0) * viewTransformation;
                    viewTransformation = new Translation(0, bottomHalfOffset, 0) * viewTransformation;
                    viewTransformation = new Translation(0, -faceGap, 0) * viewTransformation;
                }
                viewTransformation = new Translation(0, topOffset, 0) * viewTransformation;
            }
            else
            {
                if (aom.FaceVisibility.VisibleFaces[PartPlane.FrontWeb])
                {
                    viewTransformation = new Translation(0, halfHeight, 0) * viewTransformation;
                }

                if (aom.FaceVisibility.VisibleFaces[PartPlane.TopFlange])
                {
                    viewTransformation = new Translation(0, -faceGap, 0) * viewTransformation;
                    viewTransformation = new Translation(0, -bottom, 0) * viewTransformation;
                    viewTransformation = new Translation(0, bottomHalfOffset, 0) * viewTransformation;
                    viewTransformation = new Translation(0, -faceGap, 0) * viewTransformation;
                }
                viewTransformation = new Translation(0, topOffset, 0) * viewTransformation;
            }
            planeTransformations.Add(PartPlane.BackWeb, viewTransformation);
        }

        /// <summary>
        /// The local faceGap hides the field; the caller stores the return value. A manual gap is
        /// returned as set, with no lower bound, while an automatic gap is never below 100.
        /// </summary>
        protected double ComputeFaceGap(Part part)
        {
            double profileWidth;
            double maxlength;

            double faceGap;

            faceGap = 100;

            if (!aom.AutomaticFaceGap)
            {
                faceGap = aom.FaceGap;
            }
            else
            {
    
                int amount;
    
                amount = 0;

                profileWidth = 0;

                // Scales the profile length by the viewport's height over its width, the length
                // the view can show across its height.
                maxlength = part.GetProfileItem().Length / ((double)viewport.Width / viewport.Height);

                // Only visible faces add to the width sum; FrontWeb and BackWeb each add the
                // profile height.
                foreach (PartPlane plane in aom.FaceVisibility.VisibleFaces.Keys)
                {


                    // The front web adds its height to the width sum but does not count in amount,
                    // so a view showing only the front web keeps the 100 default.
                    if (aom.FaceVisibility.VisibleFaces[plane] && plane == PartPlane.FrontWeb)
                    {

                        profileWidth += part.GetProfile().GetHeight();
                    }
                    else if (aom.FaceVisibility.VisibleFaces[plane] && plane == PartPlane.TopFlange)
                    {

                        profileWidth += part.GetProfile().GetTopWidth();
                        amount++;
                    }
                    else if (aom.FaceVisibility.VisibleFaces[plane] && plane == PartPlane.BottomFlange)
                    {

                        profileWidth += part.GetProfile().GetBottomWidth();
                        amount++;
            
                    }
                    else if (aom.FaceVisibility.VisibleFaces[plane] && plane == PartPlane.BackWeb)
                    {

                        profileWidth += part.GetProfile().GetHeight();
                        amount++;
                    }
                }

                if (amount>0)
                {
                    // The gap spreads the length left over beside the visible faces over the face
                    // count plus two. For example, Length 6000 in a 1200x600 viewport gives
                    // maxlength 3000; front web height 80 plus flange widths 50 and 50 gives 180
                    // with amount 2, so the gap is |3000-180|/4 = 705.
                    faceGap = Math.Abs(maxlength - profileWidth) / (amount + 2);
                }

                if (faceGap < 100)
                {
                    faceGap = 100;
                }
            }

            return faceGap;
        }

        /// <summary>
        /// Does nothing for a null part; otherwise it clears earlier transformations before adding
        /// one origin, so repeat calls do not stack.
        /// </summary>
        protected void SetCamOrigin(Part part)
        {
            if (part != null)
            {
                part.ClearAllTransformations();
                SectionType profileType = part.GetProfile().Type;

                // C sections also get an offset of the part profile item's width along Y and use
                // Left_middle_inside, then return early.
                if (profileType == SectionType.C)
                {
                    part.AddOffset(new Cam3DItemOffset(new ValvoNia.Cad.Geometry.Geometry3D.Vector3D(0, part.GetPartProfileItem().Width, 0)));
                    part.AddOrigin(OriginType.Left_middle_inside);
                    return;
                }

                // The listed wire and pipe section types get Right_middle_outside; every other
                // type gets Middle_middle_outside.
                part.AddOrigin(profileType == SectionType.WIre ||
                          profileType == SectionType.WPIpe ||
                          profileType == SectionType.WRohr ||
                          profileType == SectionType.WVerbundAbstand ||
                          profileType == SectionType.USERwire
                              ? OriginType.Right_middle_outside
                              : OriginType.Middle_middle_outside);
            }
        }

        #endregion
    }

    /// <summary>
    /// Base for 3D previews that model in a start step and an end step and can add pin markers.
    /// </summary>
    public abstract class PreviewWorkUnit3D : GraphicWorkUnit3D
    {
        #region Property

        internal new ViewportEyeshot3D Viewport => (ViewportEyeshot3D)viewport;

        #endregion
        #region Constructor

        public PreviewWorkUnit3D(ViewportEyeshot3D viewport) : base(viewport)
        {
        }

        #endregion
        #region Interface

        /// <summary>
        /// Same presence-only check as the 2D base: only a switch between null and non-null counts
        /// as a change.
        /// </summary>
        protected internal override bool GraphicsChanged(Jalvavel.Graphics.GraphicsObject graphics)
        {
            if ((this.graphics == null && graphics != null) || (this.graphics != null && graphics == null))
            {
                return true;
            }
            return false;
        }

        #endregion
        #region Function

        /// <summary>
        /// Not partial: Full when the full view is requested, else PartialFirstStep. Partial with
        /// full view requested: PartialLastStep. Partial without it: partialView is cleared and the
        /// cycle restarts at PartialFirstStep.
        /// </summary>
        protected void SetMode()
        {
            if (!partialView)
            {
                if (getFullView)
                {
                    mode = ModelingMode.Full;
                }
                else
                {
                    mode = ModelingMode.PartialFirstStep;
                }
            }
            else
            {
                if ((getFullView == true))
                {
                    mode = ModelingMode.PartialLastStep;
                }
                else
                {
                    partialView = false;
                    mode = ModelingMode.PartialFirstStep;
                }
            }
        }

        /// <summary>
        /// Always runs the start hook before the end hook; both are empty here, so subclasses put
        /// their modeling in these overrides.
        /// </summary>
        protected override void RunModeling()
        {
            RunStartPartialModeling();
            RunEndPartialModeling();
        }

        protected virtual void RunStartPartialModeling()
        {
           
        }

        protected virtual void RunEndPartialModeling()
        {

        }


        /// <summary>
        /// Returns the line first and then, if addSphere is set, a sphere at ep. Line color
        /// defaults to gray, and the sphere color defaults to the element's color.
        /// </summary>
        protected List<Entity> CreatePin(SolidData solidData, Point3D sp, Point3D ep, bool addSphere,	double sphereRadius, Color? lineColor = null, Color? pinColor=null)
        {
            List<Entity> entities = new List<Entity>();

            Line line = new Line(sp, ep);
            line.ColorMethod	= colorMethodType.byEntity;
            line.Color			= lineColor??Color.Gray;

            if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
            {
                // FromArgb keeps the RGB of the current color and sets alpha to 127, roughly half
                // transparent.
                line.Color= Color.FromArgb(127, line.Color);
            }
          
            entities.Add(line);

            if (addSphere)
            {
                Solid	pinSphere		= Solid.CreateSphere(sphereRadius,16, 16);
                pinSphere.Color			= pinColor??solidData.ElementData.Color;
                pinSphere.ColorMethod	= colorMethodType.byEntity;
                
                // Virtual elements are light gray even when a pinColor is passed, because this
                // runs after that choice.
                if (solidData.ElementData.IsVirtual)
                {
                    pinSphere.Color = Color.LightGray;
                }

                

                if (viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency)
                {
                    pinSphere.Color= Color.FromArgb(127, pinSphere.Color);
                }

                // Copies the sphere's final color and method onto each portion so every part of
                // the solid shows the same color.
                foreach(var p in pinSphere.Portions)
                {
                    p.Color = pinSphere.Color;
                    p.ColorMethod = pinSphere.ColorMethod;
                }


                // Moves the sphere by ep's coordinates after it is built, which puts it at the
                // line's end point.
                pinSphere.Translate(ep.X,ep.Y, ep.Z);
                entities.Add(pinSphere);
            }

            return entities;
        }

        #endregion
    }

    /// <summary>
    /// Mesh-specific 3D preview base that adds nothing beyond PreviewWorkUnit3D.
    /// </summary>
    public abstract class PreviewWorkUnitMesh3D : PreviewWorkUnit3D
    {
        #region Constructor

        public PreviewWorkUnitMesh3D(ViewportEyeshot3D viewport) : base(viewport)
        {
        }

        #endregion
    }

    /// <summary>
    /// Solid-specific 2D preview base that adds nothing beyond PreviewWorkUnit2D.
    /// </summary>
    public abstract class PreviewWorkUnitSolid2D : PreviewWorkUnit2D
    {
        #region Constructor

        public PreviewWorkUnitSolid2D(ViewportEyeshot2D viewport) : base(viewport)
        {
        }

        #endregion
    }

    /// <summary>
    /// Solid-specific 3D preview base that adds nothing beyond PreviewWorkUnit3D.
    /// </summary>
    public abstract class PreviewWorkUnitSolid3D : PreviewWorkUnit3D
    {
        #region Constructor

        public PreviewWorkUnitSolid3D(ViewportEyeshot3D viewport) : base(viewport)
        {
        }

        #endregion
    }

    #endregion
}
