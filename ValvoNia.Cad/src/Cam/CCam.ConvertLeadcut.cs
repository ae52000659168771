/*
 * Converts one part leadcut into a list of ICamPathCut records, one per CAM path element, so that
 * a cut can be sent as straight, top chamfer, bottom chamfer or scrap-separation passes. The cut
 * is first turned into CAM paths by PartLeadcutCamPathConverter; when a base cut is given, the
 * same converter is run a second time on the base geometry, and the paired elements supply the
 * Base coordinates and radius. For each element, the plane selects the thickness and which 3D axes
 * become the 2D coordinates, and the cut type together with the element's chamfer code decides
 * Execute, ChamferType, Angle, Heel and Depth. A last pass lets a skipped chamfer element take
 * over the chamfer settings of the executed element just before it.
 */
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;

using System;
using System.Collections.Generic;
using System.Linq;

using _Cam = ValvoNia.Cad.Cam;
using _Geometry = ValvoNia.Cad.Geometry;

namespace ValvoNia.Cad.Cam
{
  public partial class CCam : ICamFile
  {
    #region Methods
    /// <summary>
    /// Returns one entry per element of the converted cut path, in the same order, or null when the
    /// converter yields nothing, so callers must handle null rather than an empty list. When
    /// baseCut is given, its path elements are paired with the cut's elements by index. cutType
    /// picks which of the switch branches below decides each entry's Execute flag and chamfer
    /// values.
    /// </summary>
    public List<ICamPathCut> ConvertLeadcut(PartLeadcut cut, PartLeadcut baseCut = null, PartLeadcutType cutType = PartLeadcutType.Straight)
    {
      // A null cut is rejected before anything reads its part or path.
      if (cut == null) { throw new ArgumentNullException("Cut Argument Null"); } PartLeadcut _cut = cut; if (cut == null) { throw new ArgumentNullException("Cut Argument Null"); }

      // Initializing
      PartLeadcut _baseCut = null; if (baseCut != null) { _baseCut = baseCut; if (_baseCut == null) { throw new ArgumentNullException("BaseCut Argument Null"); } }

      { var _part = _cut.GetPart(); if (_part == null) { throw new ArgumentNullException("Part Argument Null"); }

        // The profile supplies the web and flange thicknesses used below, so a missing profile, or
        // one whose section type is Unknown, stops the conversion with an exception.
        var _profile = _part.GetProfile();
        if (_profile == null || _profile.Type == SectionType.Unknown) { throw new ArgumentNullException("Profile Argument Null"); }

        // The CAM path list drives the whole loop. If it is null or empty the method skips all
        // processing and falls through to return null.
        var _partLeadcutCamPath = new CamConverter.PartLeadcutCamPathConverter(_cut).ToCamPath();
        if (_partLeadcutCamPath != null && _partLeadcutCamPath.Count > 0)
        {
          List<CamPath> _baseCamPath = null;
          if (baseCut != null)
          {
            // The converter reads its geometry from the cut, so the base cut's path is swapped in
            // temporarily. The cut's other settings stay in place, and the base path is converted
            // exactly as the cut would be. The cut's own path is cloned first and restored
            // afterwards, leaving the caller's cut unchanged.
            var _builderPath = (_Geometry.Geometry3D.Path3D)_cut.Path.Clone();

            _cut.Path = (_Geometry.Geometry3D.Path3D)_baseCut.Path.Clone();
            _baseCamPath = new CamConverter.PartLeadcutCamPathConverter(_cut).ToCamPath();

            _cut.Path = _builderPath;
          }

          var _iCamPathCutList = new List<ICamPathCut>();
          for (var _i = 0; _i < _partLeadcutCamPath.Count; _i++)
          {
            var _camPath = _partLeadcutCamPath[_i];
            // The base element is taken at the same index as the cut element, which assumes both
            // conversions yield lists of equal length. With no base path, null here makes every
            // Base value fall back to the cut element's own values.
            var _camPath2 = _baseCamPath != null && _baseCamPath.Count > 0 ? _baseCamPath[_i] : null;

            var _thickness = 0.0;
            double _baseX = 0.0, _baseY = 0.0;
            double _cutX = 0.0, _cutY = 0.0;
            // Web planes map the path's X and Y directly, while flange planes use X and Z as the
            // 2D pair. Any other plane leaves thickness and all coordinates at zero.
            switch (_cut.Plane)
            {
              case PartPlane.Web:
              case PartPlane.BobtailWeb:
                _thickness = _profile.GetWebThickness(false);
                _baseX = _camPath2 != null ? _camPath2.X : _camPath.X;
                _baseY = _camPath2 != null ? _camPath2.Y : _camPath.Y;
                _cutX = _camPath.X;
                _cutY = _camPath.Y;
                break;
              case PartPlane.TopFlange:
              case PartPlane.BottomFlange:
                _thickness = _profile.GetFlangeThickness(false);
                _baseX = _camPath2 != null ? _camPath2.X : _camPath.X;
                _baseY = _camPath2 != null ? _camPath2.Z : _camPath.Z;
                _cutX = _camPath.X;
                _cutY = _camPath.Z;
                break;
            }

            // Execute starts true and is then narrowed by the cut-type rules, so a chamfer code
            // matched by none of the branches keeps the entry active.
            var _iCamPathCut = new ICamPathCut()
            {
              Plane = (Int32)_cut.Plane,
              BaseX = _baseX,
              BaseY = _baseY,
              BaseRadius = _camPath2 != null ? _camPath2.Radius : _camPath.Radius,
              Thickness = _thickness,
              Execute = true,
              Compensation = (Int32)_cut.Compensation,
              CutType = (Int32)cutType
            };

            _iCamPathCut.CutX = _cutX;
            _iCamPathCut.CutY = _cutY;
            _iCamPathCut.CutRadius = _camPath.Radius;

            // Reversed coordinates and the chamfer fields are reset to zero, so straight cuts and
            // non-matching chamfer codes send no reverse point and no chamfer geometry.
            _iCamPathCut.ReversedX = 0.0;
            _iCamPathCut.ReversedY = 0.0;
            _iCamPathCut.ReversedRadius = 0.0;

            _iCamPathCut.ChamferType = 0;
            _iCamPathCut.Angle = 0.0;
            _iCamPathCut.Depth = 0.0;
            _iCamPathCut.Heel = 0.0;

            // For a bottom chamfer, the base point becomes the cut point and the original cut
            // point becomes the reversed point. The reversed radius is derived from the cut radius
            // by Utility.Sign, with the base radius as the second argument. A top chamfer keeps
            // the cut point and only stores the base point as the reversed one.
            switch (cutType)
            {
              case PartLeadcutType.ChamferBottom:
                _iCamPathCut.CutX = _baseX;
                _iCamPathCut.CutY = _baseY;
                _iCamPathCut.CutRadius = _iCamPathCut.BaseRadius;
                _iCamPathCut.ReversedX = _cutX;
                _iCamPathCut.ReversedY = _cutY;
                _iCamPathCut.ReversedRadius = _Geometry.Utility.Sign(_camPath.Radius, _iCamPathCut.BaseRadius);
                break;
              case PartLeadcutType.ChamferTop:
                _iCamPathCut.ReversedX = _baseX;
                _iCamPathCut.ReversedY = _baseY;
                _iCamPathCut.ReversedRadius = _iCamPathCut.BaseRadius;
                break;
            }

            switch (cutType)
            {
              // For straight cuts, types 1 and 2 run only on inner cuts. Compensation codes, zero
              // and types 3 to 6 run unless the element is flagged as an edge.
              case PartLeadcutType.Straight:
                if (_camPath.Chamfer == 0 || _camPath.Chamfer == PathChamfer.CompensationNone || _camPath.Chamfer == PathChamfer.CompensationLeft || _camPath.Chamfer == PathChamfer.CompensationRight)
                {
                  _iCamPathCut.Execute = !_camPath.Edge;
                }
                else if (_camPath.Chamfer == PathChamfer.Type1 || _camPath.Chamfer == PathChamfer.Type1Reversed || _camPath.Chamfer == PathChamfer.Type1Strip || _camPath.Chamfer == PathChamfer.Type1ReversedStrip)
                {
                  _iCamPathCut.Execute = _cut.IsInner;
                }
                else if (_camPath.Chamfer == PathChamfer.Type2 || _camPath.Chamfer == PathChamfer.Type2Reversed || _camPath.Chamfer == PathChamfer.Type2Strip || _camPath.Chamfer == PathChamfer.Type2ReversedStrip)
                {
                  _iCamPathCut.Execute = _cut.IsInner;
                }
                else if (_camPath.Chamfer == PathChamfer.Type3 || _camPath.Chamfer == PathChamfer.Type3Reversed || _camPath.Chamfer == PathChamfer.Type3Strip || _camPath.Chamfer == PathChamfer.Type3ReversedStrip)
                {
                  _iCamPathCut.Execute = !_camPath.Edge;
                }
                else if (_camPath.Chamfer == PathChamfer.Type4 || _camPath.Chamfer == PathChamfer.Type4Reversed || _camPath.Chamfer == PathChamfer.Type4Strip || _camPath.Chamfer == PathChamfer.Type4ReversedStrip)
                {
                  _iCamPathCut.Execute = !_camPath.Edge;
                }
                else if (_camPath.Chamfer == PathChamfer.Type5 || _camPath.Chamfer == PathChamfer.Type5Reversed || _camPath.Chamfer == PathChamfer.Type5Strip || _camPath.Chamfer == PathChamfer.Type5ReversedStrip)
                {
                  _iCamPathCut.Execute = !_camPath.Edge;
                }
                else if (_camPath.Chamfer == PathChamfer.Type6 || _camPath.Chamfer == PathChamfer.Type6Reversed || _camPath.Chamfer == PathChamfer.Type6Strip || _camPath.Chamfer == PathChamfer.Type6ReversedStrip)
                {
                  _iCamPathCut.Execute = !_camPath.Edge;
                }
                break;
              // A top chamfer pass handles types 1, 3, 5 and 6, each using |V0| as the angle.
              // Zero, the compensation codes and types 2 and 4 are left to other passes and marked
              // not executed.
              case PartLeadcutType.ChamferTop:
                if (_camPath.Chamfer == 0 || _camPath.Chamfer == PathChamfer.CompensationNone || _camPath.Chamfer == PathChamfer.CompensationLeft || _camPath.Chamfer == PathChamfer.CompensationRight)
                {
                  _iCamPathCut.Execute = false;
                }
                else if (_camPath.Chamfer == PathChamfer.Type1 || _camPath.Chamfer == PathChamfer.Type1Reversed || _camPath.Chamfer == PathChamfer.Type1Strip || _camPath.Chamfer == PathChamfer.Type1ReversedStrip)
                {
                  _iCamPathCut.ChamferType = 1;
                  _iCamPathCut.Angle = Math.Abs(_camPath.V0);
                }
                else if (_camPath.Chamfer == PathChamfer.Type2 || _camPath.Chamfer == PathChamfer.Type2Reversed || _camPath.Chamfer == PathChamfer.Type2Strip || _camPath.Chamfer == PathChamfer.Type2ReversedStrip)
                {
                  _iCamPathCut.Execute = false;
                }
                else if (_camPath.Chamfer == PathChamfer.Type3 || _camPath.Chamfer == PathChamfer.Type3Reversed || _camPath.Chamfer == PathChamfer.Type3Strip || _camPath.Chamfer == PathChamfer.Type3ReversedStrip)
                {
                  // Heel is |V2|, and Depth is whatever thickness remains, capped at the full
                  // thickness. For example, thickness 10 and V2 = -3 give Heel 3 and Depth 7,
                  // while |V2| = 12 gives Depth 10.
                  _iCamPathCut.ChamferType = 3;
                  _iCamPathCut.Angle = Math.Abs(_camPath.V0);
                  _iCamPathCut.Heel = Math.Abs(_camPath.V2);
                  _iCamPathCut.Depth = Math.Abs(_camPath.V2) <= _iCamPathCut.Thickness ? _iCamPathCut.Thickness - Math.Abs(_camPath.V2) : _iCamPathCut.Thickness;
                }
                else if (_camPath.Chamfer == PathChamfer.Type4 || _camPath.Chamfer == PathChamfer.Type4Reversed || _camPath.Chamfer == PathChamfer.Type4Strip || _camPath.Chamfer == PathChamfer.Type4ReversedStrip)
                {
                  _iCamPathCut.Execute = false;
                }
                else if (_camPath.Chamfer == PathChamfer.Type5 || _camPath.Chamfer == PathChamfer.Type5Reversed || _camPath.Chamfer == PathChamfer.Type5Strip || _camPath.Chamfer == PathChamfer.Type5ReversedStrip)
                {
                  _iCamPathCut.ChamferType = 5;
                  _iCamPathCut.Angle = Math.Abs(_camPath.V0);
                  _iCamPathCut.Heel = Math.Abs(_camPath.V3);
                  _iCamPathCut.Depth = Math.Abs(_camPath.V3) <= _iCamPathCut.Thickness ? _iCamPathCut.Thickness - Math.Abs(_camPath.V3) : _iCamPathCut.Thickness;
                }
                else if (_camPath.Chamfer == PathChamfer.Type6 || _camPath.Chamfer == PathChamfer.Type6Reversed || _camPath.Chamfer == PathChamfer.Type6Strip || _camPath.Chamfer == PathChamfer.Type6ReversedStrip)
                {
                  // Both V2 and V3 count toward the heel here. With thickness 10, V2 = 2 and V3 =
                  // 3, Heel is 5 and Depth is 10 - 5 = 5.
                  _iCamPathCut.ChamferType = 6;
                  _iCamPathCut.Angle = Math.Abs(_camPath.V0);
                  _iCamPathCut.Heel = Math.Abs(_camPath.V2) + Math.Abs(_camPath.V3);
                  _iCamPathCut.Depth = (Math.Abs(_camPath.V2) + Math.Abs(_camPath.V3)) <= _iCamPathCut.Thickness ? _iCamPathCut.Thickness - (Math.Abs(_camPath.V2) + Math.Abs(_camPath.V3)) : _iCamPathCut.Thickness;
                }
                break;
              // A bottom chamfer pass handles types 2, 4, 5 and 6, each using |V1| as the angle.
              // Zero, the compensation codes and types 1 and 3 are not executed in this pass.
              case PartLeadcutType.ChamferBottom:
                if (_camPath.Chamfer == 0 || _camPath.Chamfer == PathChamfer.CompensationNone || _camPath.Chamfer == PathChamfer.CompensationLeft || _camPath.Chamfer == PathChamfer.CompensationRight)
                {
                  _iCamPathCut.Execute = false;
                }
                else if (_camPath.Chamfer == PathChamfer.Type1 || _camPath.Chamfer == PathChamfer.Type1Reversed || _camPath.Chamfer == PathChamfer.Type1Strip || _camPath.Chamfer == PathChamfer.Type1ReversedStrip)
                {
                  _iCamPathCut.Execute = false;
                }
                else if (_camPath.Chamfer == PathChamfer.Type2 || _camPath.Chamfer == PathChamfer.Type2Reversed || _camPath.Chamfer == PathChamfer.Type2Strip || _camPath.Chamfer == PathChamfer.Type2ReversedStrip)
                {
                  _iCamPathCut.ChamferType = 2;
                  _iCamPathCut.Angle = Math.Abs(_camPath.V1);
                }
                else if (_camPath.Chamfer == PathChamfer.Type3 || _camPath.Chamfer == PathChamfer.Type3Reversed || _camPath.Chamfer == PathChamfer.Type3Strip || _camPath.Chamfer == PathChamfer.Type3ReversedStrip)
                {
                  _iCamPathCut.Execute = false;
                }
                else if (_camPath.Chamfer == PathChamfer.Type4 || _camPath.Chamfer == PathChamfer.Type4Reversed || _camPath.Chamfer == PathChamfer.Type4Strip || _camPath.Chamfer == PathChamfer.Type4ReversedStrip)
                {
                  _iCamPathCut.ChamferType = 4;
                  _iCamPathCut.Angle = Math.Abs(_camPath.V1);
                  // Unlike the other types, Depth here is |V2| itself and Heel is the remainder of
                  // the thickness, with both capped at the thickness. For example, thickness 10
                  // and V2 = 3 give Heel 7 and Depth 3, while V2 = 12 gives 10 for both.
                  _iCamPathCut.Heel = Math.Abs(_camPath.V2) <= _iCamPathCut.Thickness ? _iCamPathCut.Thickness - Math.Abs(_camPath.V2) : _iCamPathCut.Thickness;
                  _iCamPathCut.Depth = Math.Abs(_camPath.V2) <= _iCamPathCut.Thickness ? Math.Abs(_camPath.V2) : _iCamPathCut.Thickness;
                }
                else if (_camPath.Chamfer == PathChamfer.Type5 || _camPath.Chamfer == PathChamfer.Type5Reversed || _camPath.Chamfer == PathChamfer.Type5Strip || _camPath.Chamfer == PathChamfer.Type5ReversedStrip)
                {
                  _iCamPathCut.ChamferType = 5;
                  _iCamPathCut.Angle = Math.Abs(_camPath.V1);
                  _iCamPathCut.Heel = Math.Abs(_camPath.V3);
                  _iCamPathCut.Depth = Math.Abs(_camPath.V3) <= _iCamPathCut.Thickness ? _iCamPathCut.Thickness - Math.Abs(_camPath.V3) : _iCamPathCut.Thickness;
                }
                else if (_camPath.Chamfer == PathChamfer.Type6 || _camPath.Chamfer == PathChamfer.Type6Reversed || _camPath.Chamfer == PathChamfer.Type6Strip || _camPath.Chamfer == PathChamfer.Type6ReversedStrip)
                {
                  _iCamPathCut.ChamferType = 6;
                  _iCamPathCut.Angle = Math.Abs(_camPath.V1);
                  _iCamPathCut.Heel = Math.Abs(_camPath.V3);
                  _iCamPathCut.Depth = Math.Abs(_camPath.V3) <= _iCamPathCut.Thickness ? _iCamPathCut.Thickness - Math.Abs(_camPath.V3) : _iCamPathCut.Thickness;
                }
                break;
              // A scrap pass never runs on web planes. On flanges it stays off unless every nested
              // check below succeeds.
              case PartLeadcutType.StraightForScrap:
                switch (_cut.Plane)
                {
                  case PartPlane.Web:
                  case PartPlane.BobtailWeb:
                    _iCamPathCut.Execute = false;
                    break;
                  case PartPlane.TopFlange:
                  case PartPlane.BottomFlange:
                    _iCamPathCut.Execute = false;
                    // Only these open section types can run the flange scrap pass, and only for
                    // type 1 chamfer codes.
                    if (_profile.Type == SectionType.I || _profile.Type == SectionType.T || _profile.Type == SectionType.L || _profile.Type == SectionType.U || _profile.Type == SectionType.C)
                    {
                      if (_camPath.Chamfer == PathChamfer.Type1 || _camPath.Chamfer == PathChamfer.Type1Reversed || _camPath.Chamfer == PathChamfer.Type1Strip || _camPath.Chamfer == PathChamfer.Type1ReversedStrip)
                      {
                        // The cut path must be a single line whose start and end share X and Y
                        // within 0.0001, so it runs only along Z.
                        if (_cut.Path?.Curves?.Count == 1 && _cut.Path.Curves[0].CurveType == _Geometry.CurveType.Line && Math.Abs(_cut.Path.Curves[0].EndPoint.X - _cut.Path.Curves[0].StartPoint.X) < 0.0001 && Math.Abs(_cut.Path.Curves[0].EndPoint.Y - _cut.Path.Curves[0].StartPoint.Y) < 0.0001)
                        {
                          if (_part.GetToolings().Leadcuts?.Count > 1)
                          {
                            // The other leadcuts of the same part are searched by Id, excluding
                            // this cut itself.
                            var _leadcuts = _part.GetToolings().Leadcuts.Where(l => l.Id != _cut.Id).ToList();
                            if (_leadcuts != null && _leadcuts.Count > 0)
                            {
                              foreach (var leadcut in _leadcuts)
                              {
                                foreach (var curve in leadcut.Path.Curves)
                                {
                                  // A candidate is a line in another leadcut that keeps X and Z
                                  // constant, so it runs along Y, and whose end X matches the
                                  // cut's end X.
                                  if (curve.CurveType == _Geometry.CurveType.Line && Math.Abs(curve.EndPoint.X - curve.StartPoint.X) < 0.0001 && Math.Abs(curve.EndPoint.Z - curve.StartPoint.Z) < 0.0001)
                                  {
                                    if (Math.Abs(_cut.Path.Curves[0].EndPoint.X - curve.EndPoint.X) < 0.0001)
                                    {
                                      // On the top flange, the cut's end Y must equal the
                                      // candidate's start or end Y, either directly or shifted up
                                      // by the top flange thickness. On the bottom flange, the
                                      // shift is downward by the bottom flange thickness.
                                      if (_cut.Plane == PartPlane.TopFlange && (Math.Abs(_cut.Path.Curves[0].EndPoint.Y - (curve.StartPoint.Y + _profile.GetTopFlangeThickness(false))) < 0.0001 || Math.Abs(_cut.Path.Curves[0].EndPoint.Y - (curve.EndPoint.Y + _profile.GetTopFlangeThickness(false))) < 0.0001) || _cut.Plane == PartPlane.TopFlange && (Math.Abs(_cut.Path.Curves[0].EndPoint.Y - curve.StartPoint.Y) < 0.0001 || Math.Abs(_cut.Path.Curves[0].EndPoint.Y - curve.EndPoint.Y) < 0.0001) || _cut.Plane == PartPlane.BottomFlange && (Math.Abs(_cut.Path.Curves[0].EndPoint.Y - (curve.StartPoint.Y - _profile.GetBottomFlangeThickness(false))) < 0.0001 || Math.Abs(_cut.Path.Curves[0].EndPoint.Y - (curve.EndPoint.Y - _profile.GetBottomFlangeThickness(false))) < 0.0001) || _cut.Plane == PartPlane.BottomFlange && (Math.Abs(_cut.Path.Curves[0].EndPoint.Y - curve.StartPoint.Y) < 0.0001 || Math.Abs(_cut.Path.Curves[0].EndPoint.Y - curve.EndPoint.Y) < 0.0001))
                                      {
                                        _iCamPathCut.Execute = true;
                                      }
                                    }
                                  }

                                  // The first match ends both loops, since further matches cannot
                                  // change Execute once it is true.
                                  if (_iCamPathCut.Execute)
                                  {
                                    break;
                                  }
                                }

                                if (_iCamPathCut.Execute)
                                {
                                  break;
                                }
                              }
                            }
                          }
                        }
                      }
                    }
                    break;
                }
                break;
            }

            // One entry is added per iteration, so the list count always equals the index here and
            // this check reduces to skipping the first element.
            if (_i == _iCamPathCutList.Count && _i > 0)
            {
              if (_iCamPathCutList != null && _iCamPathCutList.Count > 0)
              {
                // This carries chamfer settings forward only for chamfer passes. It applies when
                // the previous entry ran with a nonzero angle and the current entry is skipped and
                // has no chamfer of its own. Because the inheriting entry keeps Execute false, the
                // values never spread beyond one following element.
                if (cutType == PartLeadcutType.ChamferTop || cutType == PartLeadcutType.ChamferBottom)
                {
                  var _previous = _iCamPathCutList[_iCamPathCutList.Count - 1];
                  if (_previous.Angle != 0.0)
                  {
                    if (_iCamPathCut.ChamferType == 0 && Math.Abs(_iCamPathCut.Angle) < 0.0001)
                    {
                      if (_previous.Execute)
                      {
                        if (!_iCamPathCut.Execute)
                        {
                          _iCamPathCut.ChamferType = _previous.ChamferType;
                          _iCamPathCut.Angle = _previous.Angle;
                          _iCamPathCut.Heel = _previous.Heel;
                          _iCamPathCut.Depth = _previous.Depth;
                        }
                      }
                    }
                  }
                }
              }
            }

            // Entries are added even when Execute is false, so the output stays aligned index by
            // index with the converted path.
            _iCamPathCutList.Add(_iCamPathCut);
          }

          return _iCamPathCutList;
        }
      }

      // Reached only when the converter returned null or no elements.
      return null;
    }
    #endregion
  }
}
