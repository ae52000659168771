/*
 * Converts the in-memory tooling model of a Cam3D into the underscore-prefixed buffer types held
 * in buffer.Toolings. WritePartToolings and WriteAssemblyToolings walk each part's or assembly's
 * toolings and dispatch on ToolingType to a per-kind converter. They then stamp the shared fields
 * (Id, owner id, type, origin, status) onto the result and append it to one flat list. Each
 * converter first checks that both the ToolingType value and the runtime class match its kind,
 * throwing ArgumentException otherwise, and then copies the kind-specific fields. The caller must
 * allocate buffer.Toolings before calling either entry point.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D.Toolings;

namespace ValvoNia.Cad.Cam3D.File.Default.Toolings
{
    /// <summary>
    /// Stateless converter; all data flows from the Cam3D argument into the _Cam3D buffer argument,
    /// so calls on different buffers do not interfere.
    /// </summary>
    internal static class DomainWriter
    {
        /// <summary>
        /// Flattens the per-part groups into buffer.Toolings.PartToolings. Each entry keeps its
        /// owner through PartId, so the grouping can be rebuilt from the flat list.
        /// </summary>
        internal static void WritePartToolings(Cam3D cam3D, _Cam3D buffer)
        {
            // Precondition: the caller must have created buffer.Toolings, since this method fills
            // its PartToolings list but never creates the container itself.
            if (buffer.Toolings == null)
            {
                throw new ArgumentNullException( "Buffer toolings is null." );
            }
            // When there are no parts, PartToolings is left exactly as it was. When at least one
            // part exists, the list is replaced, even if every part turns out to have no toolings,
            // which yields an empty but non-null list.
            if( cam3D.Toolings.Parts != null && cam3D.Toolings.Parts.Count > 0 )
            {
                // A fresh list is assigned rather than appended to, so calling this twice on the
                // same buffer does not duplicate entries; earlier contents are discarded.
                buffer.Toolings.PartToolings = new List<_PartTooling>();
                foreach( PartToolings partToolings in cam3D.Toolings.Parts )
                {
                    // Parts whose Toolings is null or empty add nothing and raise no error.
                    if( partToolings.Toolings != null && partToolings.Toolings.Count > 0 )
                    {
                        foreach( PartTooling tooling in partToolings.Toolings )
                        {
                            _PartTooling _tooling = null;
                            // Routes the tooling to the converter for its kind. Each converter
                            // repeats the type check and also requires the matching runtime class,
                            // so a tooling whose ToolingType disagrees with its class throws
                            // ArgumentException. That aborts the whole write and leaves the list
                            // partly filled.
                            switch( tooling.ToolingType )
                            {
                                case ToolingType.Contour:
                                    _tooling = WritePartContour( tooling );
                                    break;
                                case ToolingType.Break:
                                    _tooling = WritePartBreak( tooling );
                                    break;
                                case ToolingType.Hole:
                                    _tooling = WritePartHole( tooling );
                                    break;
                                case ToolingType.Scribing:
                                    _tooling = WritePartScribing( tooling );
                                    break;
                                case ToolingType.Leadcut:
                                    _tooling = WritePartLeadcut( tooling );
                                    break;
                                case ToolingType.Milling:
                                    _tooling = WritePartMilling( tooling );
                                    break;
                                case ToolingType.ToolPath:
                                    _tooling = WritePartToolPath( tooling );
                                    break;
                                case ToolingType.Marking:
                                    _tooling = WritePartMarking( tooling );
                                    break;
                                case ToolingType.Macro:
                                    _tooling = WritePartMacro( tooling );
                                    break;
                                case ToolingType.Fold:
                                    _tooling = WritePartFold( tooling );
                                    break;
                                case ToolingType.Chamfer:
                                    _tooling = WritePartChamfer( tooling );
                                    break;
                                case ToolingType.Cambering:
                                    _tooling = WritePartCamber( tooling );
                                    break;
                                case ToolingType.Shortening:
                                    _tooling = WritePartShortening( tooling );
                                    break;
                                // Kinds with no part converter, such as Weld, leave _tooling null
                                // and are skipped silently, so they never reach the output.
                                default:
                                    break;
                            }
                            // Shared header fields are set here, not in the converters, so each
                            // converter handles only its own fields. Converters called directly
                            // return objects without Id, PartId, ToolingType, Origin or Status.
                            if( _tooling != null )
                            {
                                _tooling.Id = tooling.Id;
                                // PartId comes from the owning group, not from the tooling. For
                                // example, a group with PartId 7 holding two holes produces two
                                // _PartHole entries, both with PartId 7.
                                _tooling.PartId = partToolings.PartId;
                                _tooling.ToolingType = tooling.ToolingType;
                                _tooling.Origin = tooling.Origin;
                                _tooling.Status = tooling.Status;
                                buffer.Toolings.PartToolings.Add( _tooling );
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same flattening as WritePartToolings, but for assembly toolings into
        /// buffer.Toolings.AssemblyToolings, tagged with the owning AssemblyId.
        /// </summary>
        internal static void WriteAssemblyToolings(Cam3D cam3D, _Cam3D buffer)
        {
            // Same precondition as for parts: buffer.Toolings must already exist.
            if (buffer.Toolings == null)
            {
                throw new ArgumentNullException( "Buffer toolings is null." );
            }
            // With no assemblies the AssemblyToolings list keeps its previous value; otherwise it
            // is replaced by a new list.
            if( cam3D.Toolings.Assemblies != null && cam3D.Toolings.Assemblies.Count > 0 )
            {
                buffer.Toolings.AssemblyToolings = new List<_AssemblyTooling>();
                foreach( AssemblyToolings assemblyToolings in cam3D.Toolings.Assemblies )
                {
                    if( assemblyToolings.Toolings != null && assemblyToolings.Toolings.Count > 0 )
                    {
                        foreach( AssemblyTooling tooling in assemblyToolings.Toolings )
                        {
                            _AssemblyTooling _tooling = null;
                            // Weld is the only assembly kind converted; every other ToolingType
                            // falls to default, yields null and is dropped.
                            switch( tooling.ToolingType )
                            {
                                case ToolingType.Weld:
                                    _tooling = WriteAssemblyWeld( tooling );
                                    break;
                                default:
                                    break;
                            }
                            // As for parts, header fields and the owner id are applied here after
                            // conversion, and only non-null results are added.
                            if( _tooling != null )
                            {
                                _tooling.Id = tooling.Id;
                                _tooling.AssemblyId = assemblyToolings.AssemblyId;
                                _tooling.ToolingType = tooling.ToolingType;
                                _tooling.Origin = tooling.Origin;
                                _tooling.Status = tooling.Status;
                                buffer.Toolings.AssemblyToolings.Add( _tooling );
                            }
                        }
                    }
                }
            }
        }

        #region Part
        #region Impl
        /// <summary>
        /// Converts a contour tooling, copying its path, plane, process, type and tool code.
        /// </summary>
        public static _PartTooling WritePartContour( PartTooling tooling )
        {
            // This three-part guard, repeated in every converter, rejects null, a mismatched
            // ToolingType and an object of the wrong class, so the cast that follows cannot fail.
            if( tooling == null || tooling.ToolingType != ToolingType.Contour || !( tooling is PartContour ) )
            {
                throw new ArgumentException( "Cannot use this method." );
            }
            var buffer = (PartContour)tooling;
            var result = new _PartContour();
            // A null contour leaves result.Contour at the default set by _PartContour; otherwise
            // the value returned by Clone is stored, cast back to Path3D.
            if( buffer.Contour != null )
            {
                result.Contour = (Geometry.Geometry3D.Path3D)buffer.Contour.Clone();
            }
            result.Plane = buffer.Plane;
            result.Process = buffer.Process;
            result.Type = buffer.Type;
            if( buffer.ToolCode != null )
            {
                result.ToolCode = (string)buffer.ToolCode.Clone();
            }
            return result;
        }

        /// <summary>
        /// Converts a break tooling by copying its four values directly; there is nothing to clone
        /// or null-check.
        /// </summary>
        public static _PartTooling WritePartBreak( PartTooling tooling )
        {
            if( tooling == null || tooling.ToolingType != ToolingType.Break || !( tooling is PartBreak ) )
            {
                throw new ArgumentException( "Cannot use this method." );
            }
            var buffer = (PartBreak)tooling;
            return new _PartBreak()
            {
                Type = buffer.Type,
                Side = buffer.Side,
                WebAngle = buffer.WebAngle,
                FlangeAngle = buffer.FlangeAngle
            };
        }

        /// <summary>
        /// Converts a hole tooling, reading reference data, the matrix type, dimensions, parameters
        /// and options. Optional source values that are null leave the matching result field at its
        /// default from _PartHole.
        /// </summary>
        public static _PartTooling WritePartHole( PartTooling tooling )
        {
            if( tooling == null || tooling.ToolingType != ToolingType.Hole || !( tooling is PartHole ) )
            {
                throw new ArgumentException( "Cannot use this method." );
            }
            var buffer = (PartHole)tooling;
            var _tooling = new _PartHole();
            // Only the first point returned by GetPoints is kept, and GetPoints is consulted only
            // when RefPoints is set. A null or empty point list leaves Point unset.
            if( buffer.RefPoints != null )
            {
                if( buffer.GetPoints() != null && buffer.GetPoints().Count > 0 )
                {
                    _tooling.Point = buffer.GetPoints()[0];
                }
            }
            // Plane and Reference come from RefPoints, not from the hole itself, so a hole without
            // RefPoints carries neither.
            if( buffer.RefPoints != null )
            {
                _tooling.Plane = buffer.RefPoints.Plane;
            }
            if( buffer.RefPoints != null )
            {
                _tooling.Reference = buffer.RefPoints.Reference;
            }
            // Only the Type of the matrix is stored; the matrix object itself is not carried over.
            if( buffer.Matrix != null )
            {
                _tooling.Matrix = buffer.Matrix.Type;
            }
            _tooling.Geometry = buffer.Geometry;
            _tooling.Process = buffer.Process;
            if( buffer.ToolCode != null )
            {
                _tooling.ToolCode = buffer.ToolCode;
            }
            _tooling.ToolNumber = buffer.ToolNumber;
            // Diameter, Angle, Length, SlopedAngle, SlopedAngleStart and UnitQuantity are copied
            // only when non-null, so a null source keeps whatever default the result already
            // holds.
            if( buffer.Diameter != null  )
            {
                _tooling.Diameter = buffer.Diameter;
            }
            if( buffer.Angle != null )
            {
                _tooling.Angle = buffer.Angle;
            }
            _tooling.Depth = buffer.Depth;
            _tooling.Type = buffer.Type;
            _tooling.Width = buffer.Width;
            if( buffer.Length != null )
            {
                _tooling.Length = buffer.Length;
            }
            // Parameters are copied element by element into the array that _tooling.Parameters
            // already holds. That array is not created here, so it must exist with at least as
            // many elements as the source.
            if( buffer.Parameters != null && buffer.Parameters.Length > 0 )
            {
                for( Int32 p = 0; p < buffer.Parameters.Length; p++ )
                {
                    _tooling.Parameters[p] = buffer.Parameters[p];
                }
            }
            _tooling.Quality = buffer.Quality;
            if( buffer.SlopedAngle != null )
            {
                _tooling.SlopedAngle = buffer.SlopedAngle;
            }
            if( buffer.SlopedAngleStart != null )
            {
                _tooling.SlopedAngleStart = buffer.SlopedAngleStart;
            }
            if( buffer.UnitQuantity != null )
            {
                _tooling.UnitQuantity = buffer.UnitQuantity;
            }
            // Each option is rebuilt as a new _PartHoleOption in source order. Null or empty
            // Options leave the result's Options at its default instead of an empty list.
            if( buffer.Options != null && buffer.Options.Count > 0 )
            {
                _tooling.Options = new List<_PartHoleOption>();
                _PartHoleOption option;
                foreach( PartHoleOption bufferOption in buffer.Options )
                {
                    option = new _PartHoleOption();
                    option.Depth = bufferOption.Depth;
                    option.Side = bufferOption.Side;
                    option.Status = bufferOption.Status;
                    option.Step = bufferOption.Step;
                    option.Diameter = bufferOption.Diameter;
                    option.Type = bufferOption.Type;
                    _tooling.Options.Add( option );
                }
            }
            return _tooling;
        }

        /// <summary>
        /// Converts a scribing tooling. The path passes through Clone when present, and the tool
        /// description through string Clone when non-null; the other fields are assigned as they
        /// are.
        /// </summary>
        public static _PartTooling WritePartScribing( PartTooling tooling )
        {
            if( tooling == null || tooling.ToolingType != ToolingType.Scribing || !( tooling is PartScribing ) )
            {
                throw new ArgumentException( "Cannot use this method." );
            }
            var buffer = (PartScribing)tooling;
            var result = new _PartScribing();
            if( buffer.Path != null )
            {
                result.Path = (Geometry.Geometry3D.Path3D)buffer.Path.Clone();
            }
            result.Depth = buffer.Depth;
            result.Plane = buffer.Plane;
            result.Type = buffer.Type;
            result.Reference = buffer.Reference;
            if( buffer.ToolDescription != null )
            {
                result.ToolDescription = (string)buffer.ToolDescription.Clone();
            }
            result.ProcessQuality = buffer.ProcessQuality;
            result.Process = buffer.Process;
            return result;
        }

        /// <summary>
        /// Converts a lead-cut tooling. Only the path is cloned; the lead-in and lead-out settings,
        /// compensation, sequence and group are copied as plain values.
        /// </summary>
        public static _PartTooling WritePartLeadcut( PartTooling tooling )
        {
            if( tooling == null || tooling.ToolingType != ToolingType.Leadcut || !( tooling is PartLeadcut ) )
            {
                throw new ArgumentException( "Cannot use this method." );
            }
            var buffer = (PartLeadcut)tooling;
            var result = new _PartLeadcut();
            // A null path leaves result.Path at its default from _PartLeadcut.
            if( buffer.Path != null )
            {
                result.Path = (Geometry.Geometry3D.Path3D)buffer.Path.Clone();
            }
            result.IsInner = buffer.IsInner;
            result.Plane = buffer.Plane;
            result.Compensation = buffer.Compensation;
            result.LeadOutType = buffer.LeadOutType;
            result.Position = buffer.Position;
            result.Sequence = buffer.Sequence;
            result.LeadInDimension = buffer.LeadInDimension;
            result.Process = buffer.Process;
            result.Group = buffer.Group;
            result.ReverseArcs = buffer.ReverseArcs;
            result.LeadOutDimension = buffer.LeadOutDimension;
            result.LeadInType = buffer.LeadInType;
            result.AutomaticLeadIn = buffer.AutomaticLeadIn;
            return result;
        }

        /// <summary>
        /// Converts a milling tooling: the path goes through Clone when present, and the type,
        /// plane, offset, description and depth are copied.
        /// </summary>
        public static _PartTooling WritePartMilling( PartTooling tooling )
        {
            if( tooling == null || tooling.ToolingType != ToolingType.Milling || !( tooling is PartMilling ) )
            {
                throw new ArgumentException( "Cannot use this method." );
            }
            var buffer = (PartMilling)tooling;
            var result = new _PartMilling();
            if( buffer.Path != null )
            {
                result.Path = (Geometry.Geometry3D.Path3D)buffer.Path.Clone();
            }
            result.Type = buffer.Type;
            result.Plane = buffer.Plane;
            result.Offset = buffer.Offset;
            if( buffer.ToolDescription != null )
            {
                result.ToolDescription = (string)buffer.ToolDescription.Clone();
            }
            result.Depth = buffer.Depth;
            return result;
        }

        /// <summary>
        /// Converts a tool-path tooling: the path goes through Clone and Code through string Clone
        /// when present, and the motion and process settings are copied directly.
        /// </summary>
        public static _PartTooling WritePartToolPath( PartTooling tooling )
        {
            if( tooling == null || tooling.ToolingType != ToolingType.ToolPath || !( tooling is PartToolPath ) )
            {
                throw new ArgumentException( "Cannot use this method." );
            }
            var buffer = (PartToolPath)tooling;
            var result = new _PartToolPath();
            if( buffer.Path != null )
            {
                result.Path = (Geometry.Geometry3D.Path3D)buffer.Path.Clone();
            }
            result.Plane = buffer.Plane;
            result.Sequence = buffer.Sequence;
            result.Process = buffer.Process;
            result.Depth = buffer.Depth;
            if( buffer.Code != null )
            {
                result.Code = (string)buffer.Code.Clone();
            }
            result.Compensation = buffer.Compensation;
            result.Group = buffer.Group;
            result.Safe = buffer.Safe;
            result.Step = buffer.Step;
            result.Diameter = buffer.Diameter;
            result.Speed = buffer.Speed;
            result.Auxiliary = buffer.Auxiliary;
            return result;
        }

        /// <summary>
        /// Converts a marking tooling. The point goes through Point3D Clone and the text through
        /// string Clone, each only when non-null; the layout and process values are copied.
        /// </summary>
        public static _PartTooling WritePartMarking( PartTooling tooling )
        {
            if( tooling == null || tooling.ToolingType != ToolingType.Marking || !( tooling is PartMarking ) )
            {
                throw new ArgumentException( "Cannot use this method." );
            }
            var buffer = (PartMarking)tooling;
            var result = new _PartMarking();
            if( buffer.Point != null )
            {
                result.Point = (Geometry.Geometry3D.Point3D)buffer.Point.Clone();
            }
            if( buffer.Text != null )
            {
                result.Text = (string)buffer.Text.Clone();
            }
            result.Plane = buffer.Plane;
            result.Type = buffer.Type;
            result.Process = buffer.Process;
            result.ProcessQuality = buffer.ProcessQuality;
            result.Depth = buffer.Depth;
            result.Angle = buffer.Angle;
            result.Height = buffer.Height;
            return result;
        }

        /// <summary>
        /// Converts a macro tooling: name, origin name, process and type, plus the parameter
        /// dictionary when one exists.
        /// </summary>
        public static _PartTooling WritePartMacro( PartTooling tooling )
        {
            if( tooling == null || tooling.ToolingType != ToolingType.Macro || !( tooling is PartMacro ) )
            {
                throw new ArgumentException( "Cannot use this method." );
            }
            var buffer = (PartMacro)tooling;
            var result = new _PartMacro();
            result.OriginName = buffer.OriginName;
            result.Process = buffer.Process;
            result.Name = buffer.Name;
            result.Type = buffer.Type;
            // A result Parameters object is created whenever the source has one, even if its
            // dictionary is empty. A null source Parameters leaves the result's Parameters at its
            // default.
            if( buffer.Parameters != null )
            {
                result.Parameters = new _PartMacroParameters();
                if( buffer.Parameters.Dictionary != null && buffer.Parameters.Dictionary.Count > 0 )
                {
                    foreach( var key in buffer.Parameters.Dictionary.Keys )
                    {
                        // Entries are added to the dictionary that the new _PartMacroParameters
                        // already holds, which must therefore exist. Keys go through string Clone;
                        // values are assigned as they are.
                        result.Parameters.Dictionary.Add( (string)key.Clone(), buffer.Parameters.Dictionary[ key ] );
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Converts a fold tooling. The fold line goes through Clone when present; radius, plane,
        /// type and angle are copied.
        /// </summary>
        public static _PartTooling WritePartFold( PartTooling tooling )
        {
            if( tooling == null || tooling.ToolingType != ToolingType.Fold || !( tooling is PartFold ) )
            {
                throw new ArgumentException( "Cannot use this method." );
            }
            var buffer = (PartFold)tooling;
            var result = new _PartFold();
            if( buffer.FoldLine != null )
            {
                result.FoldLine = (Geometry.Geometry3D.Path3D)buffer.FoldLine.Clone();
            }
            result.Radius = buffer.Radius;
            result.Plane = buffer.Plane;
            result.Type = buffer.Type;
            result.Angle = buffer.Angle;
            return result;
        }

        /// <summary>
        /// Converts a chamfer tooling by copying its angles, heel and reduction values, the linked
        /// lead-cut and contour ids, and the list of curve ids.
        /// </summary>
        public static _PartTooling WritePartChamfer( PartTooling tooling )
        {
            if( tooling == null || tooling.ToolingType != ToolingType.Chamfer || !( tooling is PartChamfer ) )
            {
                throw new ArgumentException( "Cannot use this method." );
            }
            var buffer = (PartChamfer)tooling;
            var result = new _PartChamfer();
            result.ReducAngle2 = buffer.ReducAngle2;
            result.Side = buffer.Side;
            result.Angle = buffer.Angle;
            result.Edge = buffer.Edge;
            result.HeelWidth = buffer.HeelWidth;
            result.HeelHeight = buffer.HeelHeight;
            result.HeelPosition = buffer.HeelPosition;
            result.ReducAngle1 = buffer.ReducAngle1;
            result.Angle2 = buffer.Angle2;
            result.LeadcutId = buffer.LeadcutId;
            result.ReducHeight1 = buffer.ReducHeight1;
            result.Process = buffer.Process;
            result.Type = buffer.Type;
            // Curve ids go into a new list, so adding to or removing from the source list later
            // does not change the result. Unlike hole options, an empty source list still produces
            // an empty, non-null list; only null is skipped.
            if( buffer.CurvesId != null )
            {
                result.CurvesId = new List<Int32>();
                foreach( Int32 number in buffer.CurvesId )
                {
                    result.CurvesId.Add( number );
                }
            }
            result.ReducHeight2 = buffer.ReducHeight2;
            result.ContourId = buffer.ContourId;
            result.Radius = buffer.Radius;
            return result;
        }

        /// <summary>
        /// Converts a cambering tooling; Deflection is its only kind-specific value.
        /// </summary>
        public static _PartTooling WritePartCamber( PartTooling tooling )
        {
            if( tooling == null || tooling.ToolingType != ToolingType.Cambering || !( tooling is PartCambering ) )
            {
                throw new ArgumentException( "Cannot use this method." );
            }
            var buffer = (PartCambering)tooling;
            return new _PartCambering() { Deflection = buffer.Deflection };
        }

        /// <summary>
        /// Converts a shortening tooling; Amount is its only kind-specific value.
        /// </summary>
        public static _PartTooling WritePartShortening( PartTooling tooling )
        {
            if( tooling == null || tooling.ToolingType != ToolingType.Shortening || !( tooling is PartShortening ) )
            {
                throw new ArgumentException( "Cannot use this method." );
            }
            var buffer = (PartShortening)tooling;
            return new _PartShortening() { Amount = buffer.Amount };
        }
        #endregion
        #endregion

        #region Assembly
        #region Impl
        /// <summary>
        /// Converts a weld between assembly parts, including the ids of the main and secondary
        /// parts, flags, and the nested line, shape and tail data.
        /// </summary>
        public static _AssemblyTooling WriteAssemblyWeld( AssemblyTooling tooling )
        {
            if( tooling == null || tooling.ToolingType != ToolingType.Weld || !( tooling is AssemblyWeld ) )
            {
                throw new ArgumentException( "Cannot use this method." );
            }
            var buffer = (AssemblyWeld)tooling;
            var result = new _AssemblyWeld();
            // Numbers, Guids, AbovePath and BelowPath are assigned directly rather than passed
            // through Clone, unlike the paths in the part converters.
            result.Numbers = buffer.Numbers;
            result.Guids = buffer.Guids;
            result.AssemblyItemId = buffer.AssemblyItemId;
            result.MainPartId = buffer.MainPartId;
            result.MainPartItemId = buffer.MainPartItemId;
            result.SecondaryPartId = buffer.SecondaryPartId;
            result.SecondaryPartItemId = buffer.SecondaryPartItemId;
            result.Length = buffer.Length;
            result.Around = buffer.Around;
            result.Shop = buffer.Shop;
            result.UseAiscSymbol = buffer.UseAiscSymbol;
            // AboveLine, BelowLine, ShapeAboveLine, ShapeBelowLine and Tail are rebuilt field by
            // field as buffer types and read with no null checks. All five must be set on the
            // source weld, or a NullReferenceException is thrown.
            result.AboveLine = new _AssemblyWeldLine();
            result.AboveLine.Prefix = buffer.AboveLine.Prefix;
            result.AboveLine.Type = buffer.AboveLine.Type;
            result.AboveLine.Size = buffer.AboveLine.Size;
            result.AboveLine.Angle = buffer.AboveLine.Angle;
            result.AboveLine.Contour = buffer.AboveLine.Contour;
            result.AboveLine.Finish = buffer.AboveLine.Finish;
            result.AboveLine.Root = buffer.AboveLine.Root;
            result.AboveLine.EffectiveThroat = buffer.AboveLine.EffectiveThroat;
            result.AboveLine.Opening = buffer.AboveLine.Opening;
            result.BelowLine = new _AssemblyWeldLine();
            result.BelowLine.Prefix = buffer.BelowLine.Prefix;
            result.BelowLine.Type = buffer.BelowLine.Type;
            result.BelowLine.Size = buffer.BelowLine.Size;
            result.BelowLine.Angle = buffer.BelowLine.Angle;
            result.BelowLine.Contour = buffer.BelowLine.Contour;
            result.BelowLine.Finish = buffer.BelowLine.Finish;
            result.BelowLine.Root = buffer.BelowLine.Root;
            result.BelowLine.EffectiveThroat = buffer.BelowLine.EffectiveThroat;
            result.BelowLine.Opening = buffer.BelowLine.Opening;
            result.Shape = buffer.Shape;
            // The shape lines copy only increment count, length and pitch; Shape itself is
            // assigned just above as a single value.
            result.ShapeAboveLine = new _AssemblyWeldShapeLine();
            result.ShapeAboveLine.NbIncrements = buffer.ShapeAboveLine.NbIncrements;
            result.ShapeAboveLine.Length = buffer.ShapeAboveLine.Length;
            result.ShapeAboveLine.Pitch = buffer.ShapeAboveLine.Pitch;
            result.ShapeBelowLine = new _AssemblyWeldShapeLine();
            result.ShapeBelowLine.NbIncrements = buffer.ShapeBelowLine.NbIncrements;
            result.ShapeBelowLine.Length = buffer.ShapeBelowLine.Length;
            result.ShapeBelowLine.Pitch = buffer.ShapeBelowLine.Pitch;
            // The tail carries inspection, process and reference text, copied as they are.
            result.Tail = new _AssemblyWeldTail();
            result.Tail.NdtInspection = buffer.Tail.NdtInspection;
            result.Tail.Process = buffer.Tail.Process;
            result.Tail.ReferenceText = buffer.Tail.ReferenceText;
            result.AbovePath = buffer.AbovePath;
            result.BelowPath = buffer.BelowPath;
            return result;
        }
        #endregion
        #endregion
    }
}
