/*
 * Turns one part macro into cutting regions and then into either 2D paths grouped by plane or 3D
 * solids on the macro's part. A subclass fills the regions list in Draw2D, drawing in its own
 * frame and reading sizes through the letter parameters and the profile-derived properties here.
 * InitiliazeRegions empties the list, calls Draw2D, may append a cap rectangle, and then passes
 * every region through InitiliazeRegion. That step swaps planes, mirrors and shifts each path so a
 * shape drawn at DrawingPlane, DrawingPosition and DrawingCornerPosition lands at the macro's real
 * plane, corner and end, then moves it into the requested origin. GetGeometry2D only groups the
 * results, while GetGeometry3D extrudes or sweeps them and adds chamfer solids built on a
 * temporary Cam3D part; both need the macro field set first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Modeling;

namespace ValvoNia.Cad.Macro.MacroManager {

    /// <summary>
    /// Base for per-macro managers. A subclass supplies Draw2D and may override the Drawing*
    /// properties and CanRelocate to say how its shape was drawn; this class compares that with the
    /// macro's actual plane, corner and position. ExistInCoping, ExistInMilling and
    /// CanRelocateWithBreak read a MacroModelerAttribute from the concrete runtime type through an
    /// "as" cast, so a subclass without that attribute makes them throw.
    /// </summary>
    internal abstract class MacroManagerBase {
        #region Properties

        /// <summary>
        /// Must add the macro's shapes to regions, drawn in the subclass's own frame. It runs right
        /// after regions is replaced by an empty list, so each call rebuilds the shapes from
        /// scratch.
        /// </summary>
        protected abstract void Draw2D();

        /// <summary>
        /// Plane the subclass draws in. Group1 gives the front web. Group2 gives the front web when
        /// the name starts with QQ or the macro is an old coping lying on the front web, and the
        /// top flange otherwise. Every other group uses the same test with the prefix QS.
        /// </summary>
        internal virtual PartPlane DrawingPlane {
            get {
                if(this.macro.GetGroup() == PartMacroGroup.Group1) {
                    return PartPlane.FrontWeb;
                }
                if(this.macro.GetGroup() == PartMacroGroup.Group2) {
                    if(this.macro.Name.StartsWith(value: "QQ") || (this.macro.Type == PartMacroType.OldCoping && this.macro.GetPlane(sectionType: SectionType.Unknown) == PartPlane.FrontWeb)) {
                        return PartPlane.FrontWeb;
                    }
                    return PartPlane.TopFlange;
                }
                if(this.macro.Name.StartsWith(value: "QS") || (this.macro.Type == PartMacroType.OldCoping && this.macro.GetPlane(sectionType: SectionType.Unknown) == PartPlane.FrontWeb)) {
                    return PartPlane.FrontWeb;
                }
                return PartPlane.TopFlange;
            }
        }

        /// <summary>
        /// NeedSymY compares this with the macro's real position, so a subclass drawing at the
        /// final end must override it to Final.
        /// </summary>
        internal virtual PartMacroPosition DrawingPosition {
            get {
                return PartMacroPosition.Initial;
            }
        }

        /// <summary>
        /// Group2 macros, and Group3 macros on either flange, are drawn from the top-left corner.
        /// Everything else reports Undefined, which matches neither the top nor the bottom corners,
        /// so NeedSymX can only mirror such macros through its L-section rule.
        /// </summary>
        internal virtual PartMacroCornerPosition DrawingCornerPosition {
            get {
                if(!(this.macro is null)) {
                    if(this.macro.GetGroup() == PartMacroGroup.Group2) {
                        return PartMacroCornerPosition.TopLeft;
                    }
                }
                if(!(this.macro is null)) {
                    if(this.macro.GetGroup() == PartMacroGroup.Group3) {
                        if(this.macro.Plane == PartPlane.TopFlange || this.macro.Plane == PartPlane.BottomFlange) {
                            return PartMacroCornerPosition.TopLeft;
                        }
                    }
                }
                return PartMacroCornerPosition.Undefined;
            }
        }

        /// <summary>
        /// The same manager can be pointed at another macro and run again, because both GetGeometry
        /// methods rebuild regions on every call.
        /// </summary>
        internal PartMacro Macro {
            get {
                return this.macro;
            }
            set {
                this.macro = value;
            }
        }

        /// <summary>
        /// True when the subclass's MacroModelerAttribute gives a non-empty RobotName.
        /// </summary>
        internal Boolean ExistInCoping {
            get {
                return !String.IsNullOrEmpty((Attribute.GetCustomAttribute(element: this.GetType(), attributeType: typeof(MacroModelerAttribute)) as MacroModelerAttribute).RobotName);
            }
        }

        /// <summary>
        /// Same lookup as ExistInCoping, but on MillName.
        /// </summary>
        internal Boolean ExistInMilling {
            get {
                return !String.IsNullOrEmpty((Attribute.GetCustomAttribute(element: this.GetType(), attributeType: typeof(MacroModelerAttribute)) as MacroModelerAttribute).MillName);
            }
        }

        /// <summary>
        /// When a subclass returns false, InitiliazeRegion skips every plane swap and mirror. The
        /// back-web fold, the centring shift, any break shift and the origin translation still run.
        /// </summary>
        internal virtual Boolean CanRelocate {
            get {
                return true;
            }
        }
        /// <summary>
        /// Break compensation needs all three conditions: BreakTranslation set on the subclass
        /// attribute, a Group2 macro, and the Milling type.
        /// </summary>
        internal virtual Boolean CanRelocateWithBreak {
            get {
                return (Attribute.GetCustomAttribute(element: this.GetType(), attributeType: typeof(MacroModelerAttribute)) as MacroModelerAttribute).BreakTranslation == true && this.macro.GetGroup() == PartMacroGroup.Group2 && this.macro.Type == PartMacroType.Milling;
            }
        }

        /// <summary>
        /// True when a region drawn at DrawingPlane has to move to another plane. Front-web-style
        /// macros (QQ in Group2, QS in Group3, or old copings on the front web) need it only on M
        /// sections whose actual plane differs from DrawingPlane. Every other Group2 or Group3
        /// macro needs it whenever the two planes differ. Other groups never need it.
        /// </summary>
        internal Boolean NeedPlaneUpdate {
            get {
                if(this.macro.GetGroup() == PartMacroGroup.Group2) {
                    if(this.macro.Name.StartsWith(value: "QQ") || (this.macro.Type == PartMacroType.OldCoping && this.macro.GetPlane(sectionType: SectionType.Unknown) == PartPlane.FrontWeb)) {
                        if(this.macro.GetPart().GetProfile().Type == SectionType.M && this.DrawingPlane != this.macro.GetPlane(sectionType: SectionType.Unknown)) {
                            return true;
                        }
                    }
                    else {
                        return !(this.DrawingPlane == this.macro.GetPlane(sectionType: SectionType.Unknown));
                    }
                }
                else if(this.macro.GetGroup() == PartMacroGroup.Group3) {
                    if(this.macro.Name.StartsWith(value: "QS") || (this.macro.Type == PartMacroType.OldCoping && this.macro.GetPlane() == PartPlane.FrontWeb)) {
                        if(this.macro.GetPart().GetProfile().Type == SectionType.M && this.DrawingPlane != this.macro.GetPlane()) {
                            return true;
                        }
                    }
                    else {
                        return !(this.DrawingPlane == this.macro.GetPlane(sectionType: SectionType.Unknown));
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// True when the shape must be mirrored top-to-bottom. In Group2, an L section that also
        /// needs a plane update mirrors. Otherwise the drawing corner and the macro's real corner
        /// must sit on opposite flanges; for example, drawn TopLeft and placed BottomRight gives
        /// true. Group3 uses only the corner test and skips it for names starting with QS. Other
        /// groups return false.
        /// </summary>
        internal Boolean NeedSymX {
            get {
                if(this.macro.GetGroup() == PartMacroGroup.Group2) {
                    if(this.macro.GetPart().GetProfile().Type == SectionType.L) {
                        if(this.NeedPlaneUpdate == true) {
                            return true;
                        }
                    }
                    if(this.DrawingCornerPosition == PartMacroCornerPosition.TopLeft || this.DrawingCornerPosition == PartMacroCornerPosition.TopRight) {
                        if(this.macro.GetCornerPosition() == PartMacroCornerPosition.BottomLeft || this.macro.GetCornerPosition() == PartMacroCornerPosition.BottomRight) {
                            return true;
                        }
                    }
                    if(this.macro.GetCornerPosition() == PartMacroCornerPosition.TopLeft || this.macro.GetCornerPosition() == PartMacroCornerPosition.TopRight) {
                        if(this.DrawingCornerPosition == PartMacroCornerPosition.BottomLeft || this.DrawingCornerPosition == PartMacroCornerPosition.BottomRight) {
                            return true;
                        }
                    }
                }
                else if(this.macro.GetGroup() == PartMacroGroup.Group3) {
                    if(!this.macro.Name.StartsWith(value: "QS")) {
                        if(this.DrawingCornerPosition == PartMacroCornerPosition.TopLeft || this.DrawingCornerPosition == PartMacroCornerPosition.TopRight) {
                            if(this.macro.GetCornerPosition() == PartMacroCornerPosition.BottomLeft || this.macro.GetCornerPosition() == PartMacroCornerPosition.BottomRight) {
                                return true;
                            }
                        }
                        if(this.macro.GetCornerPosition() == PartMacroCornerPosition.TopLeft || this.macro.GetCornerPosition() == PartMacroCornerPosition.TopRight) {
                            if(this.DrawingCornerPosition == PartMacroCornerPosition.BottomLeft || this.DrawingCornerPosition == PartMacroCornerPosition.BottomRight) {
                                return true;
                            }
                        }
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// True only when the drawn end and the real end are opposite; for example, drawn Initial
        /// and placed Final. Any other combination gives false.
        /// </summary>
        internal Boolean NeedSymY {
            get {
                if(this.DrawingPosition == PartMacroPosition.Initial) {
                    if(this.macro.GetPosition() == PartMacroPosition.Final) {
                        return true;
                    }
                }
                else if(this.DrawingPosition == PartMacroPosition.Final) {
                    if(this.macro.GetPosition() == PartMacroPosition.Initial) {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Each letter property returns the macro parameter with that key, or 0 when the macro, its
        /// parameter set or the key is absent. A subclass therefore cannot tell a missing parameter
        /// from one stored as zero.
        /// </summary>
        protected Double A {
            get {
                if(!(this.macro is null)) {
                    if(!(this.macro.Parameters is null)) {
                        if(this.macro.Parameters.Contains(key: "A")) {
                            return this.macro.Parameters["A"];
                        }
                    }
                }

                return 0;
            }
        }

        protected Double B {
            get {
                if(!(this.macro is null)) {
                    if(!(this.macro.Parameters is null)) {
                        if(this.macro.Parameters.Contains(key: "B")) {
                            return this.macro.Parameters["B"];
                        }
                    }
                }

                return 0;
            }
        }

        protected Double C {
            get {
                if(!(this.macro is null)) {
                    if(!(this.macro.Parameters is null)) {
                        if(this.macro.Parameters.Contains(key: "C")) {
                            return this.macro.Parameters["C"];
                        }
                    }
                }

                return 0;
            }
        }

        protected Double D {
            get {
                if(!(this.macro is null)) {
                    if(!(this.macro.Parameters is null)) {
                        if(this.macro.Parameters.Contains(key: "D")) {
                            return this.macro.Parameters["D"];
                        }
                    }
                }

                return 0;
            }
        }

        protected Double E {
            get {
                if(!(this.macro is null)) {
                    if(!(this.macro.Parameters is null)) {
                        if(this.macro.Parameters.Contains(key: "E")) {
                            return this.macro.Parameters["E"];
                        }
                    }
                }

                return 0;
            }
        }

        protected Double F {
            get {
                if(!(this.macro is null)) {
                    if(!(this.macro.Parameters is null)) {
                        if(this.macro.Parameters.Contains(key: "F")) {
                            return this.macro.Parameters["F"];
                        }
                    }
                }

                return 0;
            }
        }

        protected Double G {
            get {
                if(!(this.macro is null)) {
                    if(!(this.macro.Parameters is null)) {
                        if(this.macro.Parameters.Contains(key: "G")) {
                            return this.macro.Parameters["G"];
                        }
                    }
                }

                return 0;
            }
        }

        protected Double H {
            get {
                if(!(this.macro is null)) {
                    if(!(this.macro.Parameters is null)) {
                        if(this.macro.Parameters.Contains(key: "H")) {
                            return this.macro.Parameters["H"];
                        }
                    }
                }

                return 0;
            }
        }

        protected Double I {
            get {
                if(!(this.macro is null)) {
                    if(!(this.macro.Parameters is null)) {
                        if(this.macro.Parameters.Contains(key: "I")) {
                            return this.macro.Parameters["I"];
                        }
                    }
                }

                return 0;
            }
        }

        protected Double J {
            get {
                if(!(this.macro is null)) {
                    if(!(this.macro.Parameters is null)) {
                        if(this.macro.Parameters.Contains(key: "J")) {
                            return this.macro.Parameters["J"];
                        }
                    }
                }

                return 0;
            }
        }

        protected Double K {
            get {
                if(!(this.macro is null)) {
                    if(!(this.macro.Parameters is null)) {
                        if(this.macro.Parameters.Contains(key: "K")) {
                            return this.macro.Parameters["K"];
                        }
                    }
                }

                return 0;
            }
        }

        protected Double L {
            get {
                if(!(this.macro is null)) {
                    if(!(this.macro.Parameters is null)) {
                        if(this.macro.Parameters.Contains(key: "L")) {
                            return this.macro.Parameters["L"];
                        }
                    }
                }

                return 0;
            }
        }

        protected Double M {
            get {
                if(!(this.macro is null)) {
                    if(!(this.macro.Parameters is null)) {
                        if(this.macro.Parameters.Contains(key: "M")) {
                            return this.macro.Parameters["M"];
                        }
                    }
                }

                return 0;
            }
        }

        protected Double N {
            get {
                if(!(this.macro is null)) {
                    if(!(this.macro.Parameters is null)) {
                        if(this.macro.Parameters.Contains(key: "N")) {
                            return this.macro.Parameters["N"];
                        }
                    }
                }

                return 0;
            }
        }

        protected Double O {
            get {
                if(!(this.macro is null)) {
                    if(!(this.macro.Parameters is null)) {
                        if(this.macro.Parameters.Contains(key: "O")) {
                            return this.macro.Parameters["O"];
                        }
                    }
                }

                return 0;
            }
        }

        protected Double P {
            get {
                if(!(this.macro is null)) {
                    if(!(this.macro.Parameters is null)) {
                        if(this.macro.Parameters.Contains(key: "P")) {
                            return this.macro.Parameters["P"];
                        }
                    }
                }

                return 0;
            }
        }

        protected Double Q {
            get {
                if(!(this.macro is null)) {
                    if(!(this.macro.Parameters is null)) {
                        if(this.macro.Parameters.Contains(key: "Q")) {
                            return this.macro.Parameters["Q"];
                        }
                    }
                }

                return 0;
            }
        }

        protected Double R {
            get {
                if(!(this.macro is null)) {
                    if(!(this.macro.Parameters is null)) {
                        if(this.macro.Parameters.Contains(key: "R")) {
                            return this.macro.Parameters["R"];
                        }
                    }
                }

                return 0;
            }
        }

        protected Double S {
            get {
                if(!(this.macro is null)) {
                    if(!(this.macro.Parameters is null)) {
                        if(this.macro.Parameters.Contains(key: "S")) {
                            return this.macro.Parameters["S"];
                        }
                    }
                }

                return 0;
            }
        }

        protected Double T {
            get {
                if(!(this.macro is null)) {
                    if(!(this.macro.Parameters is null)) {
                        if(this.macro.Parameters.Contains(key: "T")) {
                            return this.macro.Parameters["T"];
                        }
                    }
                }

                return 0;
            }
        }

        protected Double U {
            get {
                if(!(this.macro is null)) {
                    if(!(this.macro.Parameters is null)) {
                        if(this.macro.Parameters.Contains(key: "U")) {
                            return this.macro.Parameters["U"];
                        }
                    }
                }

                return 0;
            }
        }

        protected Double V {
            get {
                if(!(this.macro is null)) {
                    if(!(this.macro.Parameters is null)) {
                        if(this.macro.Parameters.Contains(key: "V")) {
                            return this.macro.Parameters["V"];
                        }
                    }
                }

                return 0;
            }
        }

        protected Double W {
            get {
                if(!(this.macro is null)) {
                    if(!(this.macro.Parameters is null)) {
                        if(this.macro.Parameters.Contains(key: "W")) {
                            return this.macro.Parameters["W"];
                        }
                    }
                }

                return 0;
            }
        }

        protected Double X {
            get {
                if(!(this.macro is null)) {
                    if(!(this.macro.Parameters is null)) {
                        if(this.macro.Parameters.Contains(key: "X")) {
                            return this.macro.Parameters["X"];
                        }
                    }
                }

                return 0;
            }
        }

        protected Double Z {
            get {
                if(!(this.macro is null)) {
                    if(!(this.macro.Parameters is null)) {
                        if(this.macro.Parameters.Contains(key: "Z")) {
                            return this.macro.Parameters["Z"];
                        }
                    }
                }

                return 0;
            }
        }

        // Named parameters of the overlap macros (G4F24, G4F25), read like the letters above.
        protected Double Stirrup => this.macro?.Parameters?["Stirrup"] ?? 0;
        protected Double OverlapBeginDistance => this.macro?.Parameters?["OverlapBeginDistance"] ?? 0;
        protected Double OverLapLength => this.macro?.Parameters?["OverLapLength"] ?? 0;
        protected Double CornerAValue => this.macro?.Parameters?["CornerAValue"] ?? 0;
        protected Double CornerADepth => this.macro?.Parameters?["CornerADepth"] ?? 0;
        protected Double CornerBValue => this.macro?.Parameters?["CornerBValue"] ?? 0;
        protected Double CornerBDepth => this.macro?.Parameters?["CornerBDepth"] ?? 0;
        protected Double CornerRadius => this.macro?.Parameters?["CornerRadius"] ?? 0;

        /// <summary>
        /// Static shortcut to Utility.DegreesToRadians so subclasses can convert angle parameters,
        /// which ALFA and BETA return exactly as stored.
        /// </summary>
        protected static Double DegreesToRadians(Double degrees) {
            return Utility.DegreesToRadians(degrees);
        }

        /// <summary>
        /// Prefers the ALFA key and falls back to ALFA_DEGREE, returning either value unchanged.
        /// Returns 0 when neither key exists.
        /// </summary>
        protected Double ALFA {
            get {
                if(!(this.macro is null)) {
                    if(!(this.macro.Parameters is null)) {
                        if(this.macro.Parameters.Contains(key: "ALFA")) {
                            return this.macro.Parameters["ALFA"];
                        }
                    }
                }
                if(!(this.macro is null)) {
                    if(!(this.macro.Parameters is null)) {
                        if(this.macro.Parameters.Contains(key: "ALFA_DEGREE")) {
                            return this.macro.Parameters["ALFA_DEGREE"];
                        }
                    }
                }

                return 0;
            }
        }

        protected Double BETA {
            get {
                if(!(this.macro is null)) {
                    if(!(this.macro.Parameters is null)) {
                        if(this.macro.Parameters.Contains(key: "BETA")) {
                            return this.macro.Parameters["BETA"];
                        }
                    }
                }

                return 0;
            }
        }

        /// <summary>
        /// Profile height, except that an L section macro on the top flange takes TopFlangeWidth.
        /// Height and TopFlangeWidth call each other only under opposite plane conditions (top
        /// flange here, front web there), so the call never nests more than once.
        /// </summary>
        protected Double Height {
            get {
                if(!(this.macro is null)) {
                    if(!(this.macro.GetPart() is null)) {
                        if(!(this.macro.GetPart().GetProfile() is null)) {
                            if(this.macro.GetPart().GetProfile().Type == SectionType.L && this.macro.Plane == PartPlane.TopFlange) {
                                return this.TopFlangeWidth;
                            }
                            return this.macro.GetPart().GetProfile().GetHeight();
                        }
                    }
                }

                return 0;
            }
        }
        
        /// <summary>
        /// Passes true to GetWebThickness only for BF sections. GetGeometry3D uses the gap between
        /// the true and false results to shift BF outlines.
        /// </summary>
        protected Double WebThickness {                                   
            get {
                if(!(this.macro is null)) {
                    if(!(this.macro.GetPart() is null)) {
                        if(!(this.macro.GetPart().GetProfile() is null)) {
                            return this.macro.GetPart().GetProfile().GetWebThickness(this.macro.GetPart().GetProfile().Type == SectionType.BF);
                        }
                    }
                }

                return 0;
            }
        }

        /// <summary>
        /// Width of the flange the macro's corner is on: the top width for top corners, and the
        /// bottom width for any other corner, Undefined included. An L section on the front web
        /// returns Height instead.
        /// </summary>
        protected Double TopFlangeWidth {
            get {
                if(!(this.macro is null)) {
                    if(!(this.macro.GetPart() is null)) {
                        if(!(this.macro.GetPart().GetProfile() is null)) {
                            if(this.macro.GetPart().GetProfile().Type == SectionType.L && this.macro.Plane == PartPlane.FrontWeb) {
                                return this.Height;
                            }
                            if(this.macro.GetCornerPosition() == PartMacroCornerPosition.TopLeft || this.macro.GetCornerPosition() == PartMacroCornerPosition.TopRight) {
                                return this.macro.GetPart().GetProfile().GetTopWidth();
                            }
                            return this.macro.GetPart().GetProfile().GetBottomWidth();
                        }
                    }
                }

                return 0;
            }
        }
        
        /// <summary>
        /// Counterpart of TopFlangeWidth: the bottom width for bottom corners and the top width
        /// otherwise. For a macro at a top corner, both properties therefore return the top width.
        /// </summary>
        protected Double BottomFlangeWidth {
            get {
                if(!(this.macro is null)) {
                    if(!(this.macro.GetPart() is null)) {
                        if(!(this.macro.GetPart().GetProfile() is null)) {
                            if(this.macro.GetCornerPosition() == PartMacroCornerPosition.BottomLeft || this.macro.GetCornerPosition() == PartMacroCornerPosition.BottomRight) {
                                return this.macro.GetPart().GetProfile().GetBottomWidth();
                            }
                            return this.macro.GetPart().GetProfile().GetTopWidth();
                        }
                    }
                }

                return 0;
            }
        }
        
        /// <summary>
        /// At a top corner this returns the top flange thickness, except that I2 and U2 subtypes
        /// use the maximum flange thickness. At any other corner, Undefined included, it returns
        /// the maximum flange thickness.
        /// </summary>
        protected Double TopFlangeThickness {
            get {
                if(!(this.macro is null)) {
                    if(!(this.macro.GetPart() is null)) {
                        if(!(this.macro.GetPart().GetProfile() is null)) {
                            if(this.macro.GetCornerPosition() == PartMacroCornerPosition.TopLeft || this.macro.GetCornerPosition() == PartMacroCornerPosition.TopRight) {
                                if(this.macro.GetPart().GetProfile().SubType == SectionSubType.I2) {
                                    return this.macro.GetPart().GetProfile().GetMaxFlangeThickness(false);
                                }
                                if(this.macro.GetPart().GetProfile().SubType == SectionSubType.U2) {
                                    return this.macro.GetPart().GetProfile().GetMaxFlangeThickness(false);
                                }
                                return this.macro.GetPart().GetProfile().GetTopFlangeThickness();
                            }
                            return this.macro.GetPart().GetProfile().GetMaxFlangeThickness(false);
                        }
                    }
                }

                return 0;
            }
        }

        /// <summary>
        /// Mirror of TopFlangeThickness: bottom corners read the bottom flange thickness, with the
        /// same I2 and U2 exception. Every other corner gets the maximum flange thickness.
        /// </summary>
        protected Double BottomFlangeThickness {
            get {
                if(!(this.macro is null)) {
                    if(!(this.macro.GetPart() is null)) {
                        if(!(this.macro.GetPart().GetProfile() is null)) {
                            if(this.macro.GetCornerPosition() == PartMacroCornerPosition.BottomLeft || this.macro.GetCornerPosition() == PartMacroCornerPosition.BottomRight) {
                                if(this.macro.GetPart().GetProfile().SubType == SectionSubType.I2) {
                                    return this.macro.GetPart().GetProfile().GetMaxFlangeThickness(false);
                                }
                                if(this.macro.GetPart().GetProfile().SubType == SectionSubType.U2) {
                                    return this.macro.GetPart().GetProfile().GetMaxFlangeThickness(false);
                                }
                                return this.macro.GetPart().GetProfile().GetBottomFlangeThickness();
                            }
                            return this.macro.GetPart().GetProfile().GetMaxFlangeThickness(false);
                        }
                    }
                }

                return 0;
            }
        }                
        
        protected Double WebRadius {
            get {
                if(!(this.macro is null)) {
                    if(!(this.macro.GetPart() is null)) {
                        if(!(this.macro.GetPart().GetProfile() is null)) {
                            return this.macro.GetPart().GetProfile().GetWebRadius();
                        }
                    }
                }

                return 0;
            }
        }

        /// <summary>
        /// Part length used as the far end when InitiliazeRegion mirrors a shape to the final end.
        /// </summary>
        protected Double Length {
            get {
                if(!(this.macro is null)) {
                    if(!(this.macro.GetPart() is null)) {
                        if(!(this.macro.GetPart().GetProfile() is null)) {
                            return this.macro.GetPart().GetPartProfileItem().Length;
                        }
                    }
                }

                return 0;
            }
        }

        #endregion

        #region Builders

        /// <summary>
        /// regions is never null before the first call. InitiliazeRegions replaces the list anyway.
        /// </summary>
        internal MacroManagerBase() {
            this.regions = new List<MacroRegion>();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Rebuilds and relocates the regions into the requested origin, then groups each path with
        /// its chamfer list by final plane, in the order Draw2D produced them. A plane key appears
        /// only when at least one region ends on it, and the cap rectangle is included like any
        /// other region.
        /// </summary>
        internal Dictionary<PartPlane, List<Tuple<Path2D, List<PartChamfer>>>> GetGeometry2D(OriginType origin = OriginType.Default, Boolean removeCaps = false) {
            Dictionary<PartPlane, List<Tuple<Path2D, List<PartChamfer>>>> dictionary = new Dictionary<PartPlane, List<Tuple<Path2D, List<PartChamfer>>>>();

            this.InitiliazeRegions(origin, removeCaps);

            foreach(MacroRegion region in this.regions) {
                if(!dictionary.ContainsKey(region.Plane)) {
                    dictionary.Add(region.Plane, new List<Tuple<Path2D, List<PartChamfer>>>());
                }
                if(dictionary.ContainsKey(region.Plane)) {
                    dictionary[region.Plane].Add(new Tuple<Path2D, List<PartChamfer>>(region.Path, region.Chamfers));
                }
            }

            return dictionary;
        }

        /// <summary>
        /// Rebuilds the regions in the default origin and turns each top-level region into solids.
        /// A region with a LinkedRegion whose end-line chamfer curves can be found is swept along
        /// those curves. Every other region is extruded straight through its face thickness or its
        /// own depth. Chamfer solids from ConvertChamferTo3D follow each main solid.
        /// </summary>
        internal virtual List<PartSolid3D> GetGeometry3D(Double precision = 1E-06, Boolean removeCaps = false) {
            List<PartSolid3D> solids = new List<PartSolid3D>();

            this.InitiliazeRegions(removeCaps: removeCaps);

            foreach(MacroRegion item in this.regions) {
                // Works on a copy, so region.Path keeps the relocated shape that GetGeometry2D
                // would return.
                Path2D path = item.Path.Clone() as Path2D;

                Path3D path3d = new Path3D();

                // Regions with a parent produce no solid of their own.
                if(item.HasParent == false) {
                    if(!(path is null) && path.Curves.Count > 0) {
                        Path3D backPath3d = this.ConvertPath2DToPath3D(item.Plane, path);
                        
                        if(!(item.LinkedRegion is null)) {
                            // ForceDrawingAsLine skips the sweep. The region then falls through to
                            // the code below, where the direction and thickness setup is skipped
                            // for it as well.
                            List<Tuple<ICurve2D, PartChamfer>> chamfers = item.ForceDrawingAsLine ? null : this.ConvertChamferToGeometry2D(item.LinkedRegion);
                            if(!(chamfers is null)) {
                                // The linked region's curves, starting after its end line, form
                                // the sweep path. Coordinates are rounded to 0.01 before the path
                                // is lifted to 3D.
                                Path2D path2d = new Path2D();
                                path2d.Curves.AddRange(collection: chamfers.Select(selector: i => i.Item1));

                                path2d.Round(0.01);

                                // With zoffset false, a BackWeb linked plane is additionally
                                // turned by pi about X in ConvertPath2DToPath3D.
                                path3d = this.ConvertPath2DToPath3D(item.LinkedRegion.Plane, path2d, zoffset: false);

                                // Approximates the sweep with straight pieces at the graphics
                                // tolerance. The loop below builds one solid per piece.
                                path3d.Polygonize(LocalSettings.GraphicOptions.Tolerance);

                                // GetLineToTranslate measures how far the outline already crosses
                                // the linked plane. GenerateChamfersGeometry2D stretches the end
                                // line by the rest of the linked width. TranslateChamfer then
                                // aligns the outline with the first sweep curve and adds its bevel
                                // offset.
                                Line2D lineTranslated = this.GetLineToTranslate(path, item);

                                path = this.GenerateChamfersGeometry2D(item, lineTranslated);

                                this.TranslateChamfer(chamfers, path, lineTranslated, item);

                                backPath3d = this.ConvertPath2DToPath3D(item.Plane, path);

                                // For each sweep piece, a copy of the back outline is moved to
                                // that piece's start and extruded along it.
                                foreach(ICurve3D curve in path3d.Curves) {
                                    backPath3d.Round(0.01);

                                    Path3D facePath3d = backPath3d.Clone() as Path3D;

                                    Vector3D normal = Cam3DHelper.GetPlane(item.Plane).Normal;

                                    // Each start-point delta is multiplied by the matching
                                    // component of the plane normal. For an axis-aligned normal,
                                    // only the coordinate along that axis moves.
                                    Double dx = path3d.StartPoint.X - backPath3d.StartPoint.X;
                                    Double dy = path3d.StartPoint.Y - backPath3d.StartPoint.Y;
                                    Double dz = path3d.StartPoint.Z - backPath3d.StartPoint.Z;

                                    facePath3d.Translate(new Vector3D(normal.X * dx, normal.Y * dy, normal.Z * dz));

                                    // The second move follows the piece's start point: X moves
                                    // fully, while Y and Z move only as far as the normal's
                                    // components allow.
                                    dx = curve.StartPoint.X - path3d.StartPoint.X;
                                    dy = curve.StartPoint.Y - path3d.StartPoint.Y;
                                    dz = curve.StartPoint.Z - path3d.StartPoint.Z;

                                    facePath3d.Translate(new Vector3D(dx, normal.Y * dy, normal.Z * dz));

                                    // The projected back outline is the contour ConvertChamferTo3D
                                    // receives for this piece.
                                    backPath3d.ProjectTo(plane: Cam3DHelper.GetPlane(item.Plane));

                                    PartSolid3D solid3d = new PartSolid3D(GeometryType.Macro) {
                                        Solid = { Face = new Face3D(outline: facePath3d), Extrusion = curve.ToPath(), Plane = Cam3DHelper.GetPlane(item.Plane), Color = Color.FromArgb(66, 135, 245).ToArgb() },
                                        Id = this.macro.Id
                                    };

                                    solids.Add(item: solid3d);

                                    List<PartSolid3D> backSolid3DList = this.ConvertChamferTo3D(item, backPath3d);

                                    if(!(backSolid3DList is null)) {
                                        if(backSolid3DList.Count > 0) {
                                            solids.AddRange(collection: backSolid3DList);
                                        }
                                    }
                                }

                                // A swept region skips the straight-extrusion code below.
                                continue;
                            }
                        }

                        // Group4 macros skip the direction and thickness setup, so their solid
                        // uses the outline as converted and the empty path3d created earlier.
                        if(this.macro.GetGroup() != PartMacroGroup.Group4) {
                            if(item.ForceDrawingAsLine == false) {
                                Vector3D direction = null;
                                Double thickness = 0;
                                // Each face gets its own extrusion direction: front web -Z, back
                                // web +Z, top flange -Y, bottom flange +Y. The web planes use the
                                // web thickness and the flanges their own flange thickness.
                                switch(item.Plane) {
                                    case PartPlane.FrontWeb:
                                        direction = Vector3D.NegativeAxisZ;
                                        thickness = this.WebThickness;
                                        break;
                                    case PartPlane.BackWeb:
                                        direction = Vector3D.AxisZ;
                                        thickness = this.WebThickness;
                                        break;
                                    case PartPlane.TopFlange:
                                        direction = Vector3D.NegativeAxisY;
                                        thickness = this.macro.Part.GetProfile().GetTopFlangeThickness();
                                        break;
                                    case PartPlane.BottomFlange:
                                        direction = Vector3D.AxisY;
                                        thickness = this.macro.Part.GetProfile().GetBottomFlangeThickness();
                                        break;
                                }

                                // A positive region depth replaces the plate thickness; for
                                // example, depth 5 gives an extrusion length of 5.1.
                                if(item.Depth > 0) {
                                    thickness = item.Depth;
                                }
                                // The extra 0.1, together with the 0.05 backward shift below,
                                // makes the cut start 0.05 before the face and end 0.05 past the
                                // thickness. For thickness 10 it spans from -0.05 to 10.05.
                                Vector3D translation = direction * (thickness + 0.1);

                                path3d = new Path3D();
                                path3d.Curves.Add(item: new Segment3D(0, 0, 0, translation.X, translation.Y, translation.Z));

                                Profile profile = this.macro.GetPart().GetProfile();

                                // Flattens the outline onto the profile's real face plane at the
                                // part length, when the profile has that face.
                                if(profile.HasFace(item.Plane)) {
                                    PlanarSurface planeBf = profile.GetFace(item.Plane, true, Length, Length).GetPlane(true);

                                    backPath3d.ProjectTo(plane: planeBf);
                                }

                                // BF sections also move the outline against the extrusion
                                // direction by the difference between the two web thicknesses
                                // GetWebThickness reports; for example, 12 and 10 give a shift of
                                // 2.
                                if(profile.Type == SectionType.BF) {
                                    backPath3d.Translate(direction * -1 * (profile.GetWebThickness(true) - profile.GetWebThickness(false)));
                                }

                                backPath3d.Round(0.01);
                                backPath3d.Translate(direction * -1 * 0.05);
                            }
                        }


                        // Same solid colour and macro id as the swept solids, so both kinds of cut
                        // read as one macro.
                        PartSolid3D solid3dBf = new PartSolid3D(GeometryType.Macro) {
                            Solid = { Face = new Face3D(outline: backPath3d), Extrusion = path3d, Plane = Cam3DHelper.GetPlane(item.Plane), Color = Color.FromArgb(66, 135, 245).ToArgb() },
                            Id = this.macro.Id
                        };

                        solids.Add(item: solid3dBf);

                        List<PartSolid3D> backSolid3DListBf = this.ConvertChamferTo3D(item, backPath3d);

                        if(!(backSolid3DListBf is null)) {
                            if(backSolid3DListBf.Count > 0) {
                                solids.AddRange(collection: backSolid3DListBf);
                            }
                        }
                    }
                }
            }

            return solids;
        }

        /// <summary>
        /// Order matters here. The list is replaced before Draw2D so each run starts empty, and the
        /// cap is appended after Draw2D so the loop at the end relocates it like the drawn regions.
        /// The cap is skipped for Group4 macros and when removeCaps is true.
        /// </summary>
        private void InitiliazeRegions(OriginType origin = OriginType.Default, Boolean removeCaps = false) {
            this.regions = new List<MacroRegion>();

            this.Draw2D();

            if(removeCaps == false) {
                if(this.macro.GetGroup() != PartMacroGroup.Group4) {
                    // Profiles with a top flange get the cap there, with corner origin BottomLeft.
                    // All other profiles get it on the front web.
                    if(this.macro.GetPart().GetProfile().HasFace(PartPlane.TopFlange)) {
                        // Depth is set to Height, so GetGeometry3D extrudes this cap by Height +
                        // 0.1 instead of the flange thickness.
                        MacroRegion pathTopFlange = new MacroRegion(plane: PartPlane.TopFlange, origin: OriginType.BottomLeft, depth: this.Height);

                        // The cap is a closed four-line rectangle one unit wide, between x = -1
                        // and x = 0, spanning TopFlangeWidth.
                        pathTopFlange.DrawLine(0,          0,                   0,             TopFlangeWidth,      0,      0,  0,  0);
                        pathTopFlange.DrawLine(0,  TopFlangeWidth,              -1,            TopFlangeWidth,      0,      0,  0,  0);
                        pathTopFlange.DrawLine(-1, TopFlangeWidth,              -1,            0,                   0,      0,  0,  0);
                        pathTopFlange.DrawLine(-1,         0,                   0,             0,                   0,      0,  0,  0);

                        this.regions.Add(item: pathTopFlange);
                    }
                    else {
                        MacroRegion pathFrontWeb = new MacroRegion(plane: PartPlane.FrontWeb, origin: OriginType.BottomLeft);

                        // Same one-unit rectangle on the web, spanning Height. Its depth is left
                        // unset, so GetGeometry3D falls back to the web thickness.
                        pathFrontWeb.DrawLine(0,           0,                   0,             Height,              0,      0,  0,  0);
                        pathFrontWeb.DrawLine(0,           Height,              -1,            Height,              0,      0,  0,  0);
                        pathFrontWeb.DrawLine(-1,          Height,              -1,            0,                   0,      0,  0,  0);
                        pathFrontWeb.DrawLine(-1,          0,                   0,             0,                   0,      0,  0,  0);

                        this.regions.Add(item: pathFrontWeb);
                    }
                }
            }

            // Each region, the cap included, is relocated with the caller's origin.
            foreach(MacroRegion item in this.regions) {
                this.InitiliazeRegion(item, origin);
            }
        }

        /// <summary>
        /// Moves one region from the subclass's drawing frame to the macro's real place. The steps
        /// run in order: plane swap, back-web fold, centring shift, mirrors for corner, plane and
        /// end differences, break shift, then translation into the requested origin. Each step
        /// reads the plane set by the earlier ones, so reordering changes the result.
        /// </summary>
        private void InitiliazeRegion(MacroRegion region, OriginType origin) {
            Profile profile = this.macro.GetPart().GetProfile();

            PartProfileItem profileItem = this.macro.GetPart().GetPartProfileItem();

            // side becomes -1 only when the shape is mirrored between ends and the subclass drew
            // at Final. It flips both the length shift and the Z-based flange offset at the end.
            Int32 side = 1;

            if(this.CanRelocate == true) {
                // Only regions on the drawing plane move. On L sections the front web and top
                // flange swap directly; on other sections the region takes whatever plane a
                // positive 180° rotation of the part about X gives.
                if(this.NeedPlaneUpdate == true && region.Plane == this.DrawingPlane) {
                    if(profile.Type == SectionType.L) {
                        if(region.Plane == PartPlane.FrontWeb) {
                            region.Plane = PartPlane.TopFlange;
                        }
                        else if(region.Plane == PartPlane.TopFlange) {
                            region.Plane = PartPlane.FrontWeb;
                        }
                    }
                    else {
                        region.Plane = Cam3DHelper.GetPlaneAfterPartRotation(region.Plane, RotationType.RotationX180Positive, profile);
                    }
                }
                else if(this.NeedSymX == true && region.Plane != this.DrawingPlane) {
                    if(region.Plane == PartPlane.TopFlange || region.Plane == PartPlane.BottomFlange) {
                        if(profile.Type == SectionType.L) {
                            if(region.Plane == PartPlane.FrontWeb) {
                                region.Plane = PartPlane.TopFlange;
                            }
                            else if(region.Plane == PartPlane.TopFlange) {
                                region.Plane = PartPlane.FrontWeb;
                            }
                        }
                        else {
                            region.Plane = Cam3DHelper.GetPlaneAfterPartRotation(region.Plane, RotationType.RotationX180Positive, profile);
                        }
                    }
                }
            }

            // On any section other than M, a BackWeb region is folded onto FrontWeb. That happens
            // before the width is chosen below.
            if(region.Plane == PartPlane.BackWeb && profile.Type != SectionType.M) {
                region.Plane = PartPlane.FrontWeb;
            }

            // The full width of the plane sets the centring shift: profile height for the webs,
            // and the matching flange width for the flanges. For example, a 200-high web drawn
            // from a bottom corner shifts by -100, which puts its centreline at y = 0.
            Double height = profile.GetHeight();

            if(region.Plane == PartPlane.TopFlange) {
                height = profile.GetTopWidth();
            }
            else if(region.Plane == PartPlane.BottomFlange) {
                height = profile.GetBottomWidth();
            }

            if(region.Origin == OriginType.TopLeft || region.Origin == OriginType.TopRight) {
                region.Path.Translate(new Vector2D(x: 0, y: height / 2));
            }
            else if(region.Origin == OriginType.BottomLeft || region.Origin == OriginType.BottomRight) {
                region.Path.Translate(new Vector2D(x: 0, y: -height / 2));
            }

            // Default is passed to GetPartOriginTransformation as the source origin at the end of
            // this method.
            region.Origin = OriginType.Default;

            if(this.CanRelocate == true) {
                // Mirror2D with direction (1, 0) flips y about the centreline made above, swapping
                // top and bottom. Only regions already on the macro's actual plane are flipped.
                if(this.NeedSymX == true) {
                    if(region.Plane == this.macro.GetPlane()) {
                        Vector2D horizontalMirrorDirection = new Vector2D(x: 1, y: 0);
                        region.Path.TransformBy(new Mirror2D(horizontalMirrorDirection));
                    }
                }

                // After a plane change the shape is also flipped in y. Regions now off the macro's
                // plane flip when the section is M or the region is on the front web. Regions on
                // the macro's plane flip only when their linked region still sits on DrawingPlane.
                if(this.NeedPlaneUpdate == true) {
                    if(region.Plane != this.macro.GetPlane()) {
                        if(profile.Type == SectionType.M || region.Plane == PartPlane.FrontWeb) {
                            Vector2D verticalMirrorDirection = new Vector2D(x: 1, y: 0);
                            region.Path.TransformBy(new Mirror2D(verticalMirrorDirection));
                        }
                    }
                    else {
                        if(!(region.LinkedRegion is null)) {
                            if(region.LinkedRegion.Plane == this.DrawingPlane) {
                                Vector2D verticalMirrorDirection = new Vector2D(x: 1, y: 0);
                                region.Path.TransformBy(new Mirror2D(verticalMirrorDirection));
                            }
                        }
                    }
                }
                // Mirrors x about 0 and shifts by the part length to carry the shape to the other
                // end. With length 1000, a point at x = 30 becomes -30 and then 970. When side is
                // -1, the shift is negative instead.
                if(this.NeedSymY == true) {
                    Vector2D horizontalMirrorDirection = new Vector2D(x: 0, y: 1);
                    region.Path.TransformBy(new Mirror2D(horizontalMirrorDirection));

                    if(this.DrawingPosition == PartMacroPosition.Final) {
                        side = -1;
                    }

                    Vector2D translationVector = new Vector2D(x: profileItem.Length * side, y: 0);

                    region.Path.TransformBy(new Translation2D(translationVector));
                }
            }

            // Follows a web-only break (web angle not zero, flange angle under 0.01) at the
            // macro's own end. The break's side and the sign of its web angle must match the
            // macro's flange, as listed in the four cases. Only the first matching break is
            // applied.
            if(this.CanRelocateWithBreak == true) {
                List<PartBreak> breaks = macro.GetPart().GetToolings()?.Breaks;
                if(!(breaks is null)) {
                    if(breaks.Count > 0) {
                        foreach(PartBreak b in breaks) {
                            if(Math.Abs(b.WebAngle) > 0 && Math.Abs(b.FlangeAngle) < 0.01) {
                                if((
                                    (b.Side == PartBreakSide.Front && this.macro.GetPosition() == PartMacroPosition.Initial && this.macro.Plane == PartPlane.BottomFlange && b.WebAngle > 0) || 
                                    (b.Side == PartBreakSide.Front && this.macro.GetPosition() == PartMacroPosition.Initial && this.macro.Plane == PartPlane.TopFlange && b.WebAngle < 0) || 
                                    (b.Side == PartBreakSide.Back && this.macro.GetPosition() == PartMacroPosition.Final && this.macro.Plane == PartPlane.BottomFlange && b.WebAngle < 0) ||
                                    (b.Side == PartBreakSide.Back && this.macro.GetPosition() == PartMacroPosition.Final && this.macro.Plane == PartPlane.TopFlange && b.WebAngle > 0)
                                   )) {
                                    // The offset is the web depth below the flange times the
                                    // tangent of the angle in degrees. For example, height 300,
                                    // flange thickness 10 and 5° give 290 × tan 5° ≈ 25.4;
                                    // back-side breaks use the negative of that.
                                    Double delta = (this.Height - this.TopFlangeThickness) * Math.Tan(Math.Abs(b.WebAngle) * Math.PI / 180);

                                    Vector2D translationVector = Vector2D.AxisX * delta;

                                    if(b.Side == PartBreakSide.Back) {
                                        translationVector *= -1;
                                    }
                                    region.Path.TransformBy(new Translation2D(translationVector));
                                    break;
                                }
                            }
                        }

                    }
                }
            }

            // The web planes take the X and Y translation of the origin transform, and the flanges
            // take X and Z. For flanges, Z is multiplied by side.
            Transformation3D transformation = Cam3DHelper.GetPartOriginTransformation(profile: profile, last: region.Origin, origin: origin);

            if(region.Plane == PartPlane.FrontWeb || region.Plane == PartPlane.BackWeb) {
                Double x = transformation.Translation.Matrix[0, 3];
                Double y = transformation.Translation.Matrix[1, 3];
                region.Path.TransformBy(new Translation2D(new Vector2D(x: x, y: y)));
            }
            else {
                Double x = transformation.Translation.Matrix[0, 3];
                Double z = transformation.Translation.Matrix[2, 3];
                region.Path.TransformBy(new Translation2D(new Vector2D(x: x, y: z * side)));
            }

            // Marks the region and its linked region as already placed in the requested origin.
            region.OriginUpdated = true;

            if(!(region.LinkedRegion is null)) {
                region.LinkedRegion.OriginUpdated = true;
            }
        }

        /// <summary>
        /// Lifts a centred 2D path onto a face in 3D. It shifts the path up by half the plane's
        /// width, undoing the centring in InitiliazeRegion, then applies the profile's transform
        /// for that plane at the part length and width. Returns null when the macro, part, profile
        /// or path is null.
        /// </summary>
        private Path3D ConvertPath2DToPath3D(PartPlane plane, Path2D path, Boolean zoffset = true) {
            if(!(this.macro is null)) {
                if(!(this.macro.GetPart() is null)) {
                    if(!(this.macro.GetPart().GetProfile() is null)) {
                        if(!(path is null)) {
                            Path2D path2d = path.Clone() as Path2D;

                            PartProfileItem profileItem = this.macro.GetPart().GetPartProfileItem();

                            Profile profile = this.macro.GetPart().GetProfile();

                            Vector2D translationVector = null;

                            // For example, a 200-high web shifts by +100, the inverse of the
                            // BottomLeft shift in InitiliazeRegion.
                            if(plane == PartPlane.FrontWeb || plane == PartPlane.BackWeb) {
                                translationVector = new Vector2D(0, profile.GetHeight() / 2);
                            }
                            else if(plane == PartPlane.TopFlange) {
                                translationVector = new Vector2D(0, profile.GetTopWidth() / 2);
                            }
                            else if(plane == PartPlane.BottomFlange) {
                                translationVector = new Vector2D(0, profile.GetBottomWidth() / 2);
                            }

                            path2d.Translate(translation: translationVector);

                            Transformation3D transformation = profile.GetTransformation3D(plane: plane, length: profileItem.Length, width: profileItem.Width);

                            Path3D path3D = path2d.ToPath3D();

                            if(!(transformation is null)) {
                                path3D.TransformBy(transformation);
                            }

                            if(zoffset == false) {
                                if(plane == PartPlane.BackWeb) {
                                    path3D.Rotate(angle: Math.PI, axis: Vector3D.AxisX);
                                }
                            }

                            return path3D;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Builds the sweep curves for a linked region. A one-curve path is returned as is, paired
        /// with the chamfer whose first curve id is 0. Otherwise the end line (vertical within
        /// 0.0001, at x = 0 or the part length within 1e-6) is found, and every other curve is
        /// collected once, going round the closed path from the curve after it. Each curve is
        /// paired with the first chamfer whose first curve id equals its index, or with null.
        /// Returns null when the region is null or has no end line.
        /// </summary>
        private List<Tuple<ICurve2D, PartChamfer>> ConvertChamferToGeometry2D(MacroRegion region)
        {
            List<Tuple<ICurve2D, PartChamfer>> chamfers = null;

            if(!(region is null)) {
                Double length = this.macro.Part.GetPartProfileItem().Length;

                PartChamfer chamfer = null;

                for(Int32 i = 0; i < region.Path.Curves.Count; i++) {
                    ICurve2D curve = region.Path.Curves[i];

                    // A single curve cannot have an end line with neighbours, so it is the whole
                    // sweep.
                    if(region.Path.Curves.Count == 1) {
                        chamfer = null;

                        if(!(region.Chamfers is null)) {
                            foreach(PartChamfer chamferItem in region.Chamfers) {
                                if(chamferItem.CurvesId.First() == 0) {
                                    chamfer = chamferItem;
                                    break;
                                }
                            }
                        }

                        chamfers = new List<Tuple<ICurve2D, PartChamfer>>();

                        chamfers.Add(new Tuple<ICurve2D, PartChamfer>(region.Path.Curves[0], chamfer));

                        break;
                    }

                    if(curve.CurveType == CurveType.Line) {
                        Line2D lineCurve = curve as Line2D;
                        if(Vector2D.AreCoincident(Vector2D.AxisY, lineCurve.Direction, 0.0001) || Vector2D.AreOpposite(Vector2D.AxisY, lineCurve.Direction, 0.0001)) {
                            if(Math.Abs(lineCurve.P1.X) < 0.000001 || Math.Abs(lineCurve.P1.X - length) < 0.000001) {
                                chamfers = new List<Tuple<ICurve2D, PartChamfer>>();

                                // j runs over the other Count - 1 indices, wrapping with the
                                // modulo. With 5 curves and the end line at 2, it visits 3, 4, 0
                                // and 1.
                                for(Int32 j = i + 1; j < region.Path.Curves.Count + i; j++) {
                                    Int32 j1 = j % region.Path.Curves.Count;

                                    ICurve2D item = region.Path.Curves[j1];

                                    // Only the two neighbours of the end line are dropped when
                                    // they are horizontal. The same curve in the middle of the
                                    // path is kept. If several curves qualify as end lines, the
                                    // last one found replaces the list.
                                    if(j == i + 1 || j == region.Path.Curves.Count + i - 1) {
                                        if(item.CurveType == CurveType.Line) {
                                            Vector2D lineDirection = (item as Line2D).Direction;

                                            if(Vector2D.AreCoincident(Vector2D.AxisX, lineDirection, 0.0001)) {
                                                continue;
                                            }
                                            if(Vector2D.AreOpposite(Vector2D.AxisX, lineDirection, 0.0001)) {
                                                continue;
                                            }
                                        }
                                    }

                                    chamfer = null;
                                    if(!(region.Chamfers is null)) {
                                        foreach(PartChamfer chamferItem in region.Chamfers) {
                                            if(chamferItem.CurvesId.First() == j1) {
                                                chamfer = chamferItem;
                                                break;
                                            }
                                        }
                                    }

                                    chamfers.Add(new Tuple<ICurve2D, PartChamfer>(item, chamfer));
                                }
                            }
                        }
                    }
                }
            }

            return chamfers;
        }

        /// <summary>
        /// Stretches a copy of the region outline so its first end line moves out by the part of
        /// the linked region's width that lineTranslated does not already cover. Two joining lines
        /// are inserted so the outline stays closed. Nothing changes when the linked region is
        /// null, when no end line exists, or when the gap is not positive.
        /// </summary>
        private Path2D GenerateChamfersGeometry2D(MacroRegion region, Line2D lineTranslated) {
            Path2D chamferPath = region.Path.Clone() as Path2D;
            
            Double chamferLength = 0;
            if(!(region.LinkedRegion is null)) {
                Double length = this.macro.Part.GetPartProfileItem().Length;

                chamferLength = lineTranslated is null ? 0 : lineTranslated.Length;

                for(Int32 i = 0; i < chamferPath.Curves.Count; i++) {
                    ICurve2D curve = chamferPath.Curves[i];

                    if(curve.CurveType == CurveType.Line) {
                        Line2D lineCurve = curve as Line2D;
                        if(Vector2D.AreCoincident(Vector2D.AxisY, lineCurve.Direction, 0.0001) || Vector2D.AreOpposite(Vector2D.AxisY, lineCurve.Direction, 0.0001)) {
                            if(Math.Abs(lineCurve.P1.X) < 0.000001 || Math.Abs(lineCurve.P1.X - length) < 0.000001) {
                                // For example, linked width 40 and chamfer length 25 give 15. The
                                // end line moves +15 at the final end and -15 at the initial end.
                                Double delta = region.LinkedRegion.Path.BoundingBox.Width - chamferLength;

                                if(delta > 0) {
                                    
                                    Transformation2D translation = null;
                                    if(this.macro.GetPosition() == PartMacroPosition.Final) {
                                        translation = new Translation2D(Vector2D.AxisX * delta);
                                    }
                                    else {
                                        translation = new Translation2D(Vector2D.AxisX * delta * -1);
                                    }

                                    if(!(translation is null)) {
                                        Point2D startPoint = curve.StartPoint.Clone() as Point2D;
                                        Point2D point = curve.EndPoint.Clone() as Point2D;
                                        // The line is moved in place, so its index i stays valid
                                        // for the inserts that follow.
                                        curve.TransformBy(translation);
                                        // This joint runs from the moved end back to the old end
                                        // point, so it follows the moved line.
                                        Line2D chamferExpandedLine = new Line2D(curve.EndPoint.Clone() as Point2D, point);
                                        chamferPath.Curves.Insert(i + 1, chamferExpandedLine);
                                        // The second joint goes right before the moved end line,
                                        // joining it to the previous curve.
                                        Line2D chamferExpandedLine2 = new Line2D(startPoint, curve.StartPoint.Clone() as Point2D);
                                        chamferPath.Curves.Insert(i, chamferExpandedLine2);
                                    }
                                    // Only the first end line is stretched.
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            return chamferPath;
        }

        /// <summary>
        /// Shifts the stretched outline along X so the start of lineTranslated lines up with the
        /// start of the first sweep curve. Without lineTranslated the shift is zero. It then adds a
        /// bevel offset from the first chamfer, with Angle used directly as radians. The chamfers
        /// list must be non-empty, because First is read before any check.
        /// </summary>
        private void TranslateChamfer(List<Tuple<ICurve2D, PartChamfer>> chamfers, Path2D path, Line2D line, MacroRegion region) {
            Double lineStartX = 0.0;
            if(!(line is null)) {
                lineStartX = line.P1.X;
            }
            else {
                lineStartX = chamfers.First().Item1.StartPoint.X;
            }

            Double x = chamfers.First().Item1.StartPoint.X - lineStartX;
            
            Vector2D translationVector = Vector2D.AxisX * x;

            path.Translate(translation: translationVector);

            if(!(chamfers is null)) {
                if(chamfers.Count > 0) {
                    Tuple<ICurve2D, PartChamfer> firstChamferItem = chamfers.First();

                    if(!(firstChamferItem.Item2 is null)) {
                        // The bevelled height is the face thickness minus the heel position and
                        // heel height, floored at 0. For example, thickness 10, heel position 2,
                        // heel height 3 and angle 0.5 give 5 × tan 0.5 ≈ 2.73; the offset is
                        // negated at the final end.
                        Double heelLimit = this.macro.Part.GetProfile().GetThickness(new Point3D(), region.LinkedRegion.Plane, false) - firstChamferItem.Item2.HeelPosition - firstChamferItem.Item2.HeelHeight;
                        if(heelLimit < 0) {
                            heelLimit = 0;
                        }
                        Double chamferHeight = heelLimit * Math.Tan(firstChamferItem.Item2.Angle);

                        if(this.macro.GetPosition() == PartMacroPosition.Final) {
                            chamferHeight *= -1;
                        }

                        path.Translate(translation: Vector2D.AxisX * chamferHeight);
                    }
                }
            }
        }

        /// <summary>
        /// Measures how far the outline crosses the linked region's plane. The region plane's
        /// surface frame is moved by the profile transform of the linked plane, then each line of
        /// the path is intersected with it as a 3D line. Returns a horizontal line at the frame
        /// origin's Y, from the part end to the farthest point found (largest X at the initial end,
        /// smallest at the final end), or null when nothing qualifies.
        /// </summary>
        private Line2D GetLineToTranslate(Path2D path, MacroRegion region) {
            PartProfileItem profileItem = this.macro.GetPart().GetPartProfileItem();

            Profile profile = profileItem.GetProfile();

            PlanarSurface faceBf = null;

            Transformation3D transValue = null;

            faceBf = Cam3DHelper.GetPlane(plane: region.Plane);

            transValue = profile.GetTransformation3D(plane: region.LinkedRegion.Plane, length: profileItem.Length, width: profileItem.Width);

            faceBf.CS.TransformBy(transValue);

            // The surface is rebuilt from the transformed frame, so the intersections below use
            // the moved plane.
            faceBf = new PlanarSurface(faceBf.CS.Origin, faceBf.CS.AxisX, faceBf.CS.AxisY);
            
            List<Point2D> points = new List<Point2D>();
            
            foreach(ICurve2D curveVector in path.Curves) {
                Line2D linePath = new Line2D(curveVector.StartPoint, curveVector.EndPoint);

                if(curveVector.CurveType == CurveType.Line) {

                    Point3D newPoint = null;

                    PlaneLineIntersectionType plit;

                    Line3D newLine = new Line3D(linePath.StartPoint.ToPoint3D(), linePath.EndPoint.ToPoint3D());
                    
                    plit = PlanarSurface.Intersection(faceBf, newLine, out newPoint);

                    // A line lying in the plane contributes both of its ends.
                    if(plit == PlaneLineIntersectionType.Coincide) {
                        points.Add(item: linePath.StartPoint.Clone() as Point2D);
                        points.Add(item: linePath.EndPoint.Clone() as Point2D);
                    }
                    else if(plit == PlaneLineIntersectionType.UniquePoint) {
                        // A crossing point counts only when it lies inside the part, on the near
                        // side of the outline's bounding box, and on the segment within 0.01.
                        if((this.macro.GetPosition() == PartMacroPosition.Initial && newPoint.X > 0 && newPoint.X < path.BoundingBox.Xmax) ||
                           (this.macro.GetPosition() == PartMacroPosition.Final && newPoint.X < this.macro.Part.GetProfileItem().Length && newPoint.X > path.BoundingBox.Xmin)) {
                            if(newPoint.IsOn(curveVector as Segment2D, 0.01)) {
                                points.Add(item: (Point2D)newPoint);
                            }
                        }
                    }
                }
            }

            if(!(points is null)) {
                if(points.Count > 0) {
                    if(this.macro.GetPosition() == PartMacroPosition.Initial) {
                        return new Line2D(x1: 0, y1: faceBf.CS.Origin.Y, x2: points.Max(selector: p => p.X), y2: faceBf.CS.Origin.Y);
                    }
                    else {
                        return new Line2D(x1: this.macro.Part.GetProfileItem().Length, y1: faceBf.CS.Origin.Y, x2: points.Min(selector: p => p.X), y2: faceBf.CS.Origin.Y);
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Produces chamfer solids through a temporary Cam3D model. That model holds one part,
        /// clones of the macro's profile and profile item, and the region outline as the part's
        /// outline contour. The part's chamfer toolings then generate the 3D geometry. Returns null
        /// when the part ends up with no chamfers.
        /// </summary>
        private List<PartSolid3D> ConvertChamferTo3D(MacroRegion region, Path3D path) {
            Cam3D.Cam3D cam3d = new Cam3D.Cam3D();

            Part partTop = new Part(name: "MacroRegion");

            PartProfileItem partProfileItem = this.macro.GetPart().GetProfileItem().Clone() as PartProfileItem;

            Profile profileClone = this.macro.GetPart().GetProfile().Clone() as Profile;

            cam3d.ProjectStructure.Parts.Add(item: partTop);
            cam3d.BaseData.Profiles.Add(item: profileClone);
            cam3d.ProfileItems.PartProfileItems.Add(item: partProfileItem);

            // Links the temporary objects by id: profile item to profile clone, and part to
            // profile item.
            partProfileItem.ProfileId = profileClone.Id;

            partTop.ProfileItemId = partProfileItem.Id;

            Path3D contourPath = path.Clone() as Path3D;

            // The outline is projected onto the clone's face plane for this region's plane, so the
            // contour lies on that face.
            Point3D position = Cam3DHelper.GetCam3DPoint(new Point3D(), profileClone, false, region.Plane);

            contourPath.ProjectTo(plane: new PlanarSurface(position, Cam3DHelper.GetNormal(plane: region.Plane)));

            PartContour contourTop = new PartContour(PartContourType.Outline, region.Plane, contourPath);

            partTop.AddTooling(contourTop, -1);

            List<PartChamfer> chamfers3d = new List<PartChamfer>();

            // Merges chamfers with equal properties on consecutive curves. A clone whose first id
            // follows the last entry's last id, modulo the curve count, is appended to that entry;
            // one ending just before it is prepended. With 6 curves, [5] followed by [0] becomes
            // [5, 0]. Only the most recent entry is compared, so a run split by a different
            // chamfer stays separate.
            foreach(PartChamfer part3dChamfer in region.Chamfers) {
                PartChamfer newPart3dChamfer = part3dChamfer.Clone() as PartChamfer;
                newPart3dChamfer.ContourId = contourTop.Id;
                if(chamfers3d.Count == 0) {
                    chamfers3d.Add(item: newPart3dChamfer);
                }
                else {
                    PartChamfer firstChamfer = chamfers3d.Last();
                    if(firstChamfer.EqualsProperties(newPart3dChamfer) == true) {
                        if(((firstChamfer.CurvesId.Last() + 1) % contourPath.Curves.Count) == newPart3dChamfer.CurvesId.First()) {
                            firstChamfer.CurvesId.AddRange(collection: newPart3dChamfer.CurvesId);
                        }
                        else if(firstChamfer.CurvesId.First() == (newPart3dChamfer.CurvesId.Last() + 1) % contourPath.Curves.Count) {
                            firstChamfer.CurvesId.InsertRange(index: 0, collection: newPart3dChamfer.CurvesId);
                        }
                        else {
                            chamfers3d.Add(item: newPart3dChamfer);
                        }
                    }
                    else {
                        chamfers3d.Add(item: newPart3dChamfer);
                    }
                }
            }

            partTop.AddToolings<PartChamfer>(chamfers3d);

            if(partTop.GetToolings()?.Chamfers?.Count > 0) {
                List<PartSolid3D> solids3d = new List<PartSolid3D>();
                foreach(PartChamfer part3dChamfer in partTop.GetToolings().Chamfers) {
                    // Each generated solid is cloned and retagged with the macro id, the macro
                    // colour and the Chamfer type. Its face outline is turned by pi about -Z.
                    foreach(PartSolid3D solid3d in part3dChamfer.Get3DGeometries()) {
                        PartSolid3D solid3dClone = solid3d.Clone() as PartSolid3D;
                        solid3dClone.Id = this.macro.Id;
                        solid3dClone.Solid.Color = Color.FromArgb(66, 135, 245).ToArgb();
                        solid3dClone.Solid.Face.Outline.TransformBy(new Rotation3D(Vector3D.NegativeAxisZ, Math.PI));
                        solid3dClone.Type = GeometryType.Chamfer;
                        solids3d.Add(solid3dClone);
                    }
                }

                return solids3d;
            }

            return null;
        }

        #endregion

        #region Attributes

        /// <summary>
        /// The macro being drawn. Most members dereference it without a null check, so it must be
        /// set before any geometry call.
        /// </summary>
        protected PartMacro macro;

        /// <summary>
        /// Filled by Draw2D and relocated in place by InitiliazeRegion. Both GetGeometry methods
        /// read it only after rebuilding it.
        /// </summary>
        protected List<MacroRegion> regions;

        #endregion
    }
}
