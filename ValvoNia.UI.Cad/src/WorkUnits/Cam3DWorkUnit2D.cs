/*
 * Lays out the faces of a profile item as flat views stacked side by side in a 2D Eyeshot
 * viewport, then places entities and labels on those views. Initialize runs only when both profile
 * and profileItem are set: it resets the per-plane bounding boxes and point lists, picks an origin
 * from the section type, and builds one transformation per face. SetOrigin must come before
 * CalculateViewTransformation, because the face offsets depend on origin. AddEntity, AddLabel and
 * AddOriginSymbol read planeTransformations and blocks, moving each item to its face and handing
 * it over through multiThreading.InvokeMethod.
 */
namespace ValvoNia.UI.Cad.WorkUnits
{
    using devDept.Eyeshot;
    using devDept.Eyeshot.Entities;
    using devDept.Geometry;
    using ValvoNia.Base.Enums;
    using ValvoNia.Cad.Cam3D;
    using ValvoNia.Cad.Cam3D.BaseData;
    using ValvoNia.Cad.Cam3D.ProfileItems;
    using ValvoNia.Cad.Geometry.Geometry2D;
    using ValvoNia.Cad.Graphics;
    using ValvoNia.Cad.Graphics.Options;
    using ValvoNia.UI.Cad.Properties;
    using ValvoNia.UI.Cad.Viewports.Eyeshot;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Label = devDept.Eyeshot.Control.Labels.Label;



    /// <summary>
    /// The 2D work unit keeps each face's placement in planeTransformations, which is built once
    /// per Initialize and read by every Add method.
    /// </summary>
    public class Cam3DWorkUnit2D : Cam3DWorkUnit
    {
        /// <summary>
        /// Chosen by SetOrigin from the section type; CalculateViewTransformation reads it to pick
        /// which edges of the profile sit on zero.
        /// </summary>
        protected OriginType origin;
        protected ProfileItem profileItem;
        protected Profile profile;
        protected ProfileRepresentation2DOptions profileViewOptions;
        /// <summary>
        /// Maps each face to the translation that moves its local drawing into its slot in the
        /// stacked view; FrontWeb is always the identity.
        /// </summary>
        protected Dictionary<PartPlane, Transformation> planeTransformations;
        /// <summary>
        /// AddOriginSymbol draws a marker only for planes that have a key here; Initialize replaces
        /// it with an empty dictionary.
        /// </summary>
        protected Dictionary<PartPlane, BoundingBox2D> bboxByPlane;
        /// <summary>
        /// Only the Contour entry is used in this class; while it is absent, entities and labels
        /// are prepared but not added to the scene.
        /// </summary>
        protected Dictionary<BlockItemType, Block> blocks;
        /// <summary>
        /// Replaced with a new empty dictionary on each Initialize.
        /// </summary>
        protected Dictionary<PartPlane, List<Point3D>> pointsByPlane = new Dictionary<PartPlane, List<Point3D>>();



        public Cam3DWorkUnit2D(ViewportEyeshot2D viewport) : base(viewport)
        {
            processName = Resources.Cam3DWorkUnit2D_Name;
        }




        /// <summary>
        /// Does nothing unless both profile and profileItem are set, so stale transformations from
        /// an earlier profile remain until a call where both are present.
        /// </summary>
        protected virtual void Initialize()
        {
            if (profile is not null)
            {
                if (profileItem is not null)
                {
                    bboxByPlane = new Dictionary<PartPlane, BoundingBox2D>();

                    pointsByPlane = new Dictionary<PartPlane, List<Point3D>>();

                    SetOrigin();

                    CalculateViewTransformation();
                }
            }
        }
        /// <summary>
        /// L sections take their origin at the top; TH, TE, C, UB and UC take it at the web; every
        /// other type uses the bottom. With a null profile the previous origin is kept.
        /// </summary>
        protected virtual void SetOrigin()
        {
            if (profile is not null)
            {
                var type = profile.Type;

                switch (type)
                {
                    case SectionType.L:
                        origin = OriginType.Top;
                        break;

                    case SectionType.TH:
                    case SectionType.TE:
                    case SectionType.C:
                    case SectionType.UB:
                    case SectionType.UC:
                        origin = OriginType.Web;
                        break;

                    default:
                        origin = OriginType.Bottom;
                        break;
                }
            }
        }

        /// <summary>
        /// planeTransformations is always replaced first, so with a null profile it ends up empty
        /// and AddEntity or AddLabel then leave every item at its untransformed position.
        /// </summary>
        protected void CalculateViewTransformation()
        {
            planeTransformations = new Dictionary<PartPlane, Transformation> { };

            if (profile is not null)
            {
                // Takes a clone of the first configured entry whose ProfileType matches the
                // profile; a missing entry, or a clone of another type, yields null here.
                profileViewOptions = (Options.Representation2D.RepresentationProfiles.Where(el => el.ProfileType == profile.Type).FirstOrDefault()?.Clone()) as ProfileRepresentation2DOptions;
                if (profileViewOptions is null)
                {
                    // Falls back to a default for this profile type in Wireframe mode, so the
                    // check below always finds options.
                    profileViewOptions = new ProfileRepresentation2DOptions(profile.Type, RepresentationMode.Wireframe, true, 100, true, true, true, true, true, true);
                }

                if (profileViewOptions is not null)
                {
                    var faceGap = profileViewOptions.FaceGap;
                    if (profileItem is not null)
                    {
                        // When the gap is automatic, it is sized so that the visible faces plus
                        // the gaps fill the profile length scaled to the viewport's aspect ratio;
                        // a fixed FaceGap is used unchanged and is not clamped.
                        if (profileViewOptions.AutomaticFaceGap)
                        {
                            //Calculating Automatic Distances
                            var totalDistances = 0.0;
                            var facesVisibles = 0;
                            var minFaceGap = 100.00;

                            foreach (var key in profileViewOptions.FaceVisibility.VisibleFaces.Keys)
                            {
                                // The front web adds its height to the total but is not counted in
                                // facesVisibles, so it never adds a gap of its own.
                                if (profileViewOptions.FaceVisibility.VisibleFaces[key] && key == PartPlane.FrontWeb)
                                {
                                    totalDistances += profile.GetHeight();
                                }
                                else if (profileViewOptions.FaceVisibility.VisibleFaces[key] && key == PartPlane.TopFlange)
                                {
                                    totalDistances += profile.GetTopWidth();
                                    facesVisibles++;
                                }
                                else if (profileViewOptions.FaceVisibility.VisibleFaces[key] && key == PartPlane.BottomFlange)
                                {
                                    totalDistances += profile.GetBottomWidth();
                                    facesVisibles++;
                                }
                                else if (profileViewOptions.FaceVisibility.VisibleFaces[key] && key == PartPlane.BackWeb)
                                {
                                    totalDistances += profile.GetHeight();
                                    facesVisibles++;
                                }
                            }

                            // Divides the length by the width-to-height ratio. Example: a length
                            // of 6000 in a 1200x600 viewport gives 6000 / 2 = 3000.
                            var totalLenght = profileItem.Length / ((double)viewport.Width / viewport.Height);

                            if (facesVisibles > 0)
                            {
                                // The denominator is the number of counted faces plus two.
                                // Example: top and bottom widths of 200, a height of 400 and all
                                // four faces visible give totalDistances 1200 and facesVisibles 3,
                                // so the gap is |3000 - 1200| / 5 = 360.
                                faceGap = Math.Abs(totalLenght - totalDistances) / (facesVisibles + 2);
                            }

                            // The result never drops below 100, including when no counted face is
                            // visible and the configured FaceGap was kept.
                            if (faceGap < minFaceGap)
                            {
                                faceGap = minFaceGap;
                            }
                        }
                    }

                    // These defaults centre the profile on the origin; for a height of 300 the web
                    // runs from 150 to -150. The switch below overrides them for the three known
                    // origin types.
                    var yTopOffset = profile.GetHeight() / 2;
                    var yMinusBottomOffset = -profile.GetHeight() / 2;
                    var xPlusTopOffset = profile.GetTopWidth() / 2;
                    var xMinusTopOffset = -profile.GetTopWidth() / 2;
                    var xPlusBottomOffset = profile.GetBottomWidth() / 2;
                    var xMinusBottomOffset = -profile.GetBottomWidth() / 2;
                    var yFrontOffset = -profile.GetHeight() / 2;

                    switch (origin)
                    {
                        // With a bottom origin the vertical offsets run from 0 down to minus the
                        // full height, while the flange widths stay centred.
                        case OriginType.Bottom:
                            yTopOffset = 0;
                            yMinusBottomOffset = -profile.GetHeight();
                            yFrontOffset = -profile.GetHeight();
                            break;

                        // With a web origin the flanges run from minus the top width up to 0, so
                        // one edge sits on the origin instead of the centre.
                        case OriginType.Web:
                            yTopOffset = 0;
                            yMinusBottomOffset = -profile.GetHeight();
                            yFrontOffset = -profile.GetHeight();
                            xMinusTopOffset = -profile.GetTopWidth();
                            xPlusTopOffset = 0;
                            xMinusBottomOffset = -profile.GetTopWidth();
                            xPlusBottomOffset = 0;
                            break;

                        // For Top, the bottom-width offsets also use the top width, so the bottom
                        // flange is placed by the top width.
                        case OriginType.Top:
                            yTopOffset = profile.GetHeight();
                            yMinusBottomOffset = 0;
                            yFrontOffset = 0;
                            xMinusTopOffset = 0;
                            xPlusTopOffset = profile.GetTopWidth();
                            xMinusBottomOffset = 0;
                            xPlusBottomOffset = profile.GetTopWidth();
                            break;
                    }

                    // The front web is the reference face and is drawn where its entities already
                    // are.
                    var backTransform = new Identity();
                    planeTransformations.Add(PartPlane.FrontWeb, backTransform);

                    // Each face's transform is built only from Y translations, so the order of the
                    // products does not change the result; the face's offset is the sum of the
                    // steps. Example for Projection with a bottom origin, height 300, top width
                    // 200 and gap 100: 0 + 100 + 100 = 200.
                    Transformation rightTransform = new Identity();

                    // Projection and the other modes place the top and bottom flanges on opposite
                    // sides of the front web. The top flange goes up by the web half-height and the
                    // gap in Projection, and down in the other modes. The bottom flange mirrors this.
                    if (profileViewOptions.RepresentationMode == RepresentationMode.Projection)
                    {
                        // The offset from the front web and its gap are applied only when the web
                        // is shown. Otherwise the face sits on the shared origin, moved only by its
                        // own width offset.
                        if (profileViewOptions.FaceVisibility.VisibleFaces[PartPlane.FrontWeb])
                        {
                            rightTransform = new Translation(0, yTopOffset, 0) * rightTransform;
                            rightTransform = new Translation(0, faceGap, 0) * rightTransform;
                        }

                        rightTransform = new Translation(0, xPlusTopOffset, 0) * rightTransform;
                    }
                    else
                    {
                        if (profileViewOptions.FaceVisibility.VisibleFaces[PartPlane.FrontWeb])
                        {
                            rightTransform = new Translation(0, yMinusBottomOffset, 0) * rightTransform;
                            rightTransform = new Translation(0, -faceGap, 0) * rightTransform;
                        }

                        rightTransform = new Translation(0, xMinusTopOffset, 0) * rightTransform;
                    }

                    planeTransformations.Add(PartPlane.TopFlange, rightTransform);

                    Transformation leftTransform = new Identity();

                    // Same example for the bottom flange in Projection: -300 - 100 - 100 = -500.
                    if (profileViewOptions.RepresentationMode == RepresentationMode.Projection)
                    {
                        if (profileViewOptions.FaceVisibility.VisibleFaces[PartPlane.FrontWeb])
                        {
                            // This offset and the gap apply only while the front web is shown,
                            // just as they do for the top flange.
                            leftTransform = new Translation(0, yMinusBottomOffset, 0) * leftTransform;
                            leftTransform = new Translation(0, -faceGap, 0) * leftTransform;
                        }

                        leftTransform = new Translation(0, -xPlusBottomOffset, 0) * leftTransform;
                    }
                    else
                    {
                        if (profileViewOptions.FaceVisibility.VisibleFaces[PartPlane.FrontWeb])
                        {
                            leftTransform = new Translation(0, yTopOffset, 0) * leftTransform;
                            leftTransform = new Translation(0, faceGap, 0) * leftTransform;
                        }

                        leftTransform = new Translation(0, -xMinusBottomOffset, 0) * leftTransform;
                    }

                    planeTransformations.Add(PartPlane.BottomFlange, leftTransform);

                    // Same example for the back web in Projection with the bottom flange visible:
                    // -300, then -100 + 100 - 100 - 100 = -200 for the flange step, then -300,
                    // giving -800.
                    Transformation frontTransform = new Identity();

                    if (profileViewOptions.RepresentationMode == RepresentationMode.Projection)
                    {
                        if (profileViewOptions.FaceVisibility.VisibleFaces[PartPlane.FrontWeb])
                        {
                            // Unlike the flanges, both modes use yMinusBottomOffset here and add
                            // no gap, so the web offset does not mirror between modes.
                            frontTransform = new Translation(0, yMinusBottomOffset, 0) * frontTransform;
                        }

                        // In Projection the back web lies beyond the bottom flange, so it is pushed
                        // past that flange by a gap on each side of its width offsets. In the other
                        // modes the back web lies beyond the top flange. Both branches use the
                        // bottom-width offsets in that step.
                        if (profileViewOptions.FaceVisibility.VisibleFaces[PartPlane.BottomFlange])
                        {
                            frontTransform = new Translation(0, -faceGap, 0) * frontTransform;
                            frontTransform = new Translation(0, -xPlusBottomOffset, 0) * frontTransform;
                            frontTransform = new Translation(0, xMinusBottomOffset, 0) * frontTransform;
                            frontTransform = new Translation(0, -faceGap, 0) * frontTransform;
                        }

                        frontTransform = new Translation(0, yFrontOffset, 0) * frontTransform;
                    }
                    else
                    {
                        // The front web step is the same as in Projection; only the flange test
                        // that follows differs.
                        if (profileViewOptions.FaceVisibility.VisibleFaces[PartPlane.FrontWeb])
                        {
                            frontTransform = new Translation(0, yMinusBottomOffset, 0) * frontTransform;
                        }

                        // Here the back web is pushed past the top flange only when the top flange
                        // is shown; with it hidden, only the two web offsets apply.
                        if (profileViewOptions.FaceVisibility.VisibleFaces[PartPlane.TopFlange])
                        {
                            frontTransform = new Translation(0, -faceGap, 0) * frontTransform;
                            frontTransform = new Translation(0, -xPlusBottomOffset, 0) * frontTransform;
                            frontTransform = new Translation(0, xMinusBottomOffset, 0) * frontTransform;
                            frontTransform = new Translation(0, -faceGap, 0) * frontTransform;
                        }

                        frontTransform = new Translation(0, yFrontOffset, 0) * frontTransform;
                    }

                    planeTransformations.Add(PartPlane.BackWeb, frontTransform);
                }
            }
        }

        /// <summary>
        /// Draws a circle and a cross at the local origin of each face listed in bboxByPlane. Short
        /// items get a smaller symbol. Example: a length of 4 gives scale 3 and arms of 6, while
        /// any length above 5 gives scale 5 and arms of 8.
        /// </summary>
        protected void AddOriginSymbol()
        {
            var originSymbolScale = 0.0;
            if (profileItem.Length <= 5)
            {
                originSymbolScale = profileItem.Length * 0.75;
            }
            else
            {
                originSymbolScale = 5;
            }

            var lineExtra = originSymbolScale + 3;

            // With no bounding boxes yet, as right after Initialize, nothing is drawn.
            if (bboxByPlane is not null)
            {
                foreach (var plane in bboxByPlane.Keys)
                {
                    // New entities are built for every plane because AddEntity transforms each
                    // entity in place, so one instance cannot serve two faces.
                    var mycircle = new Circle(0, 0, 0, originSymbolScale);
                    mycircle.Color = Options.ContourColor;
                    AddEntity(mycircle, plane);

                    var myline = new Line(0, -lineExtra, 0, 0, lineExtra, 0);
                    myline.Color = Options.ContourColor;
                    AddEntity(myline, plane);

                    var myline2 = new Line(-lineExtra, 0, 0, lineExtra, 0, 0);
                    myline2.Color = Options.ContourColor;
                    AddEntity(myline2, plane);
                }
            }
        }

        /// <summary>
        /// Styles the entity per entity and makes it unselectable, moves it to its face, then adds
        /// it to the Contour block through the threading helper. A null entity is ignored.
        /// planeTransformations must already exist, since it is read without a null check.
        /// </summary>
        protected void AddEntity(Entity entity, PartPlane plane)
        {
            if (entity is not null)
            {
                entity.ColorMethod = colorMethodType.byEntity;
                entity.LineWeightMethod = colorMethodType.byEntity;
                entity.LineWeight = 1;
                entity.Selectable = false;

                // FromArgb keeps the RGB of the current colour and sets alpha to 127, so the
                // colour must be assigned before this call.
                if (Options.ShowTransparency)
                {
                    entity.Color = Color.FromArgb(127, entity.Color);
                }

                // A plane with no transformation leaves the entity in its own coordinates, which
                // places it on the front web's slot.
                if (planeTransformations.ContainsKey(plane))
                {
                    entity.TransformBy(planeTransformations[plane]);
                }

                // Without a Contour block the entity is still styled and transformed, but it is
                // added nowhere.
                if (blocks is not null && blocks.Count > 0)
                {
                    if (blocks.ContainsKey(BlockItemType.Contour))
                    {
                        // The add is passed to multiThreading.InvokeMethod as a delegate rather
                        // than made directly.
                        multiThreading.InvokeMethod(new MethodInvoker(() =>
                        {
                            blocks[BlockItemType.Contour].Entities.Add(entity);
                        }));
                    }
                }
            }
        }

        /// <summary>
        /// Only the anchor point is moved to the face. The label goes to the first viewport's label
        /// list rather than to a block, but only while a Contour block exists.
        /// </summary>
        protected void AddLabel(Label label, PartPlane plane)
        {
            if (label is not null)
            {
                label.Selectable = false;
                // AutoHide is set on every label, and labels cannot be selected, just like
                // entities added through AddEntity.
                label.AutoHide = true;

                if (planeTransformations.ContainsKey(plane))
                {
                    // The anchor point is transformed in place, so each label should come with its
                    // own point.
                    label.AnchorPoint.TransformBy(planeTransformations[plane]);
                }

                if (blocks is not null && blocks.Count > 0)
                {
                    if (blocks.ContainsKey(BlockItemType.Contour))
                    {
                        // As in AddEntity, the label is added through multiThreading.InvokeMethod
                        // rather than directly.
                        multiThreading.InvokeMethod(new MethodInvoker(() =>
                        {
                            viewport.Viewports[0].Labels.Add(label);
                        }));
                    }
                }
            }
        }
    }
}
