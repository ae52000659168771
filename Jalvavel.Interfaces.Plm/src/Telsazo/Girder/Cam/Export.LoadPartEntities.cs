using System;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Graphics;
using NormeLin.Plm;
using Jalvavel.Interfaces.Plm.Tallalor.Xml;
using ZalneBex;
using ZalneBex.Enums;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm;
using Matrix = ValvoNia.Cad.Geometry.Array.Matrix;
using Math = ValvoNia.Base.Tools.Math;

namespace Jalvavel.Interfaces.Plm.Telsazo.Girder.Cam
{
    public partial class Export : IProjectExport
    {
        /// <summary>
        /// Adds a clone of each listed part's solid to a new scene. A part is added only when it
        /// has no error, has entries in _partStillExists and _progressiveItemIdDic, and its _progressiveItemIdDic entry is not null. When _transformationMatrixDic holds
        /// a matrix for the part, that matrix is applied to the clone. Parts that have an error are
        /// only logged.
        /// </summary>
        private void LoadPartEntities()
        {
            Log.WriteLog(LogEventType.Debug, Process.sf("1"), Process.sf("28"), "");

            if (_cam3D != null)
            {
                if (_partIdBradavan != null && _partIdBradavan.Count > 0)
                {
                    Log.WriteLog(LogEventType.Debug, Process.sf("2"), Process.sf("28"), "");
                    // A new environment is built on every call, so entities from an earlier call
                    // are not kept.
                    this._design = EyeshotHelper.Build3DEnvironment();

                    foreach (int partId in _partIdBradavan)
                    {
                        if (_inputErrorDic != null && _inputErrorDic.ContainsKey(partId))
                        {
                            if (_inputErrorDic[partId] == PartErrorType.None)
                            {
                                if (_partStillExists != null && _partStillExists.ContainsKey(partId))
                                {
                                    if (_progressiveItemIdDic.ContainsKey(partId))
                                    {
                                        if (_progressiveItemIdDic[partId] != null)
                                        {
                                            // The solid is cloned so that transforming it here
                                            // leaves the stored _progressiveItemIdDic entity unchanged.
                                            Entity ent = (Entity)_progressiveItemIdDic[partId].Clone();
                                            if (_transformationMatrixDic.ContainsKey(partId))
                                            {
                                                ent.TransformBy(new Transformation(_transformationMatrixDic[partId].ToArray()));
                                            }
                                            Log.WriteLog(LogEventType.Debug, Process.sf("4"), Process.sf("28"), partId.ToString());

                                            this._design.Entities.Add(ent);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Only parts found in _inputErrorDic are logged. Ids missing from _inputErrorDic are
                                // skipped without a log entry.
                                Log.WriteLog(LogEventType.Debug, Process.sf("5"), Process.sf("28"), partId.ToString() + Process.sf("6") + _inputErrorDic[partId].ToString());
                            }
                        }
                    }
                }
            }
        }

        //Orientation parallèle à XZ avec début du profil positionné en lower left
        private void OrientPartEntities()
        {
            Log.WriteLog(LogEventType.Debug, Process.sf("7"), Process.sf("29"), "");
            // With no entities nothing is oriented, and _matRootManchAss, _matAssemblyMan and _matManToPre keep whatever values they
            // had before.
            if (this._design.Entities.Count > 0)
            {
                Log.WriteLog(LogEventType.Debug, Process.sf("8"), Process.sf("29"), this._design.Entities.Count.ToString());
                // All three matrices start as identity, so a step that is skipped, such as the tip
                // turn when the Z span does not exceed the Y span, leaves its matrix as a no-op.
                this._matRootManchAss = Matrix.Identity(4);
                this._matAssemblyMan = Matrix.Identity(4);
                this._matManToPre = Matrix.Identity(4);

                Log.WriteLog(LogEventType.Debug, Process.sf("12"), Process.sf("29"), "");

                this._design.Entities.UpdateBoundingBox();
                // Box corners are rounded to 4 decimals, so later comparisons and logs ignore
                // differences below 0.0001.
                this._origCornerLeft = new devDept.Geometry.Point3D(Math.Round(this._design.Entities.BoxMin.X, 4, false), Math.Round(this._design.Entities.BoxMin.Y, 4, false), Math.Round(this._design.Entities.BoxMin.Z, 4, false));
                this._longSideDir = new devDept.Geometry.Point3D(Math.Round(this._design.Entities.BoxMax.X, 4, false), Math.Round(this._design.Entities.BoxMax.Y, 4, false), Math.Round(this._design.Entities.BoxMax.Z, 4, false));

                Log.WriteLog(LogEventType.Debug, Process.sf("9"), Process.sf("29"), this._origCornerLeft.X.ToString() + Process.sf("10") + this._origCornerLeft.Y.ToString() + Process.sf("10") + this._origCornerLeft.Z.ToString());
                Log.WriteLog(LogEventType.Debug, Process.sf("11"), Process.sf("29"), this._longSideDir.X.ToString() + Process.sf("10") + this._longSideDir.Y.ToString() + Process.sf("10") + this._longSideDir.Z.ToString());

                double ddy = this._longSideDir.Y - this._origCornerLeft.Y;
                double ddx = this._longSideDir.X - this._origCornerLeft.X;
                double ddz = this._longSideDir.Z - this._origCornerLeft.Z;

                // This only logs when X is not the longest box side; the code goes on and still
                // treats X as the profile length.
                if (ddx < ddy || ddx < ddz)
                {
                    Log.WriteLog(LogEventType.Debug, Process.sf("30"), Process.sf("29"), "");
                }

                // Sections are sampled at 1% and 99% of the X extent rather than at the ends,
                // which keeps them inside the solid. For example, with BoxMin.X = 0 and ddx = 6000
                // the samples are at X = 60 and X = 5940.
                this._vecY = this.getCenter(this._GetPlan(this._origCornerLeft.X + 0.01 * ddx), null);
                this._maxPoint = this.getCenter(this._GetPlan(this._origCornerLeft.X + 0.99 * ddx), null);
                Log.WriteLog(LogEventType.Debug, Process.sf("13"), Process.sf("29"), this._vecY.X.ToString() + Process.sf("10") + this._vecY.Y.ToString() + Process.sf("10") + this._vecY.Z.ToString());
                Log.WriteLog(LogEventType.Debug, Process.sf("14"), Process.sf("29"), this._maxPoint.X.ToString() + Process.sf("10") + this._maxPoint.Y.ToString() + Process.sf("10") + this._maxPoint.Z.ToString());
                Point3D[] Points = this.GetSectionBounds(this._GetPlan(this._vecY.X), null);
                if (Points != null && Points.Length >= 2)
                {
                    // Compares the Z and Y spans between the first two section points. When the Z
                    // span is the larger one, the profile is turned a quarter turn about X.
                    double dsupposedY = System.Math.Abs(Points[1].Z - Points[0].Z);
                    double daverageY = System.Math.Abs(Points[1].Y - Points[0].Y);

                    Log.WriteLog(LogEventType.Debug, Process.sf("15"), Process.sf("31"), dsupposedY.ToString());
                    Log.WriteLog(LogEventType.Debug, Process.sf("16"), Process.sf("31"), daverageY.ToString());

                    if (dsupposedY > daverageY)
                    {
                        int dtip = 1;
                        // The sign of the quarter turn depends on whether the start sample lies
                        // above or below the end sample in Y. dtip = -1 turns clockwise about X,
                        // dtip = 1 turns anticlockwise.
                        if (this._vecY.Y > this._maxPoint.Y)
                        {
                            dtip = -1;
                            Log.WriteLog(LogEventType.Debug, Process.sf("17"), Process.sf("31"), Process.sf("18")); 
                        }
                        else
                        {
                            Log.WriteLog(LogEventType.Debug, Process.sf("17"), Process.sf("31"), Process.sf("19"));
                        }
                        devDept.Geometry.Transformation TransfoTipT = new devDept.Geometry.Transformation();
                        devDept.Geometry.Transformation TransfoTipR = new devDept.Geometry.Transformation();
                        // When _vecY is exactly at the origin no translation is needed, and
                        // TransfoTipT is set to identity.
                        if (this._vecY != Point3D.Origin)
                        {
                          TransfoTipT.Translation(new Vector3D((-1 * this._vecY).ToArray()));
                          Matrix tmpMatrixT = new Matrix(TransfoTipT.Matrix);
                          Log.WriteLog(LogEventType.Debug, Process.sf("20"), Process.sf("31"), tmpMatrixT.ToString());
                        }
                        else
                        {
                            TransfoTipT.Identity();
                        }

                        TransfoTipR.Rotation(dtip * System.Math.PI / 2, Vector3D.AxisX, Point3D.Origin);
                        Matrix tmpMatrixR = new Matrix(TransfoTipR.Matrix);
                        Log.WriteLog(LogEventType.Debug, Process.sf("21"), Process.sf("31"), tmpMatrixR.ToString());
                        //Rotation anti-horaire autour de X
                        this._matRootManchAss = new global::ValvoNia.Cad.Geometry.Array.Matrix((TransfoTipR * TransfoTipT).Matrix);
                    
                        if (this._design != null)
                        {
                            if (this._design.Entities != null)
                            {
                                for (int dcpt = 0; dcpt < this._design.Entities.Count; dcpt++)
                                {
                                    this._design.Entities[dcpt].TransformBy(new devDept.Geometry.Transformation(this._matRootManchAss.ToArray()));
                                }
                            }
                        }
                        
                        // The bounding box is recomputed after every transform because _origCornerLeft, _longSideDir
                        // and _vecX are read from it, and the box would otherwise still describe the
                        // previous pose.
                        this._design.Entities.UpdateBoundingBox();

                        this._origCornerLeft = new devDept.Geometry.Point3D(Math.Round(this._design.Entities.BoxMin.X, 4, false), Math.Round(this._design.Entities.BoxMin.Y, 4, false), Math.Round(this._design.Entities.BoxMin.Z, 4, false));
                        this._longSideDir = new devDept.Geometry.Point3D(Math.Round(this._design.Entities.BoxMax.X, 4, false), Math.Round(this._design.Entities.BoxMax.Y, 4, false), Math.Round(this._design.Entities.BoxMax.Z, 4, false));
                        Log.WriteLog(LogEventType.Debug, Process.sf("22"), Process.sf("29"), this._origCornerLeft.X.ToString() + Process.sf("10") + this._origCornerLeft.Y.ToString() + Process.sf("10") + this._origCornerLeft.Z.ToString());
                        Log.WriteLog(LogEventType.Debug, Process.sf("23"), Process.sf("29"), this._longSideDir.X.ToString() + Process.sf("10") + this._longSideDir.Y.ToString() + Process.sf("10") + this._longSideDir.Z.ToString());
                    }
                }                    
                // _vecX is the centre of the min-X face of the bounding box: X from BoxMin, Y and Z
                // halfway between min and max. It is recomputed after each move so it stays in the
                // current frame.
                this._vecX = new devDept.Geometry.Point3D(this._origCornerLeft.X, this._origCornerLeft.Y + (this._longSideDir.Y - this._origCornerLeft.Y) / 2, this._origCornerLeft.Z + (this._longSideDir.Z - this._origCornerLeft.Z) / 2);

                this.calculatePreciseCrossingType();

                // ddx still holds the X extent measured before the tip rotation. The tip rotation
                // turns about X, so the X extent is unchanged.
                this._vecY = this.getMiddle(this._GetPlan(this._origCornerLeft.X + 0.01 * ddx), this.dfGetFaceDictionnaryParts(PartFunctionType.FrontWeb));
                this._maxPoint = this.getMiddle(this._GetPlan(this._origCornerLeft.X + 0.99 * ddx), this.dfGetFaceDictionnaryParts(PartFunctionType.FrontWeb));

                Log.WriteLog(LogEventType.Debug, Process.sf("25"), Process.sf("29"), this._vecY.X.ToString() + Process.sf("10") + this._vecY.Y.ToString() + Process.sf("10") + this._vecY.Z.ToString());
                Log.WriteLog(LogEventType.Debug, Process.sf("26"), Process.sf("29"), this._maxPoint.X.ToString() + Process.sf("10") + this._maxPoint.Y.ToString() + Process.sf("10") + this._maxPoint.Z.ToString());

                devDept.Geometry.Transformation TransfoT = new devDept.Geometry.Transformation();
                devDept.Geometry.Transformation TransfoR = new devDept.Geometry.Transformation();

                if (this._vecY != Point3D.Origin)
                {
                    TransfoT.Translation(new Vector3D((-1 * this._vecY).ToArray()));
                    Matrix tmpMatrixT = new Matrix(TransfoT.Matrix);
                    Log.WriteLog(LogEventType.Debug, Process.sf("20"), Process.sf("31"), tmpMatrixT.ToString());
                }
                else
                {
                    TransfoT.Identity();
                }

                // If _maxPoint already has Y and Z equal to 0, the profile is taken as already lying
                // along X and no rotation is built.
                if (this._maxPoint.Y != 0 || this._maxPoint.Z != 0)
                {
                    Vector3D tmpV = new Vector3D((this._maxPoint - this._vecY).ToArray());
                    tmpV.Normalize();
                    // This is an exact comparison after Normalize, so a direction within rounding
                    // of +X still gets a near-identity rotation.
                    if (tmpV != Vector3D.AxisX)
                    {
                        // Rotates the unit vector from _vecY to _maxPoint onto +X about the origin.
                        // Because _vecY was moved to the origin first, _maxPoint lands on the X axis.
                        TransfoR.Rotation(tmpV, Vector3D.AxisX, Point3D.Origin);
                        Matrix tmpMatrixR = new Matrix(TransfoR.Matrix);
                        Log.WriteLog(LogEventType.Debug, Process.sf("32"), Process.sf("31"), tmpMatrixR.ToString());
                    }
                    else
                    {
                        TransfoR.Identity();
                    }
                }
                else
                {
                    TransfoR.Identity();
                }

                // Same right-to-left order: translate _vecY to the origin, then rotate the
                // _vecY-to-_maxPoint direction onto X, so _vecY stays at the origin after the rotation.
                this._matAssemblyMan = new global::ValvoNia.Cad.Geometry.Array.Matrix((TransfoR * TransfoT).Matrix);

                if (this._design != null)
                {
                    if (this._design.Entities != null)
                    {
                        for (int dcpt = 0; dcpt < this._design.Entities.Count; dcpt++)
                        {
                            this._design.Entities[dcpt].TransformBy(new devDept.Geometry.Transformation(this._matAssemblyMan.ToArray()));
                        }
                    }
                }

                this._design.Entities.UpdateBoundingBox();

                this._origCornerLeft = new devDept.Geometry.Point3D(Math.Round(this._design.Entities.BoxMin.X, 4, false), Math.Round(this._design.Entities.BoxMin.Y, 4, false), Math.Round(this._design.Entities.BoxMin.Z, 4, false));
                this._longSideDir = new devDept.Geometry.Point3D(Math.Round(this._design.Entities.BoxMax.X, 4, false), Math.Round(this._design.Entities.BoxMax.Y, 4, false), Math.Round(this._design.Entities.BoxMax.Z, 4, false));

                // The length along X is re-measured after the profile has been aligned to X. Note
                // that the _vecY and _minPoint calls below use X = 0 rather than ddx.
                ddx = this._longSideDir.X - this._origCornerLeft.X;

                //On calcule les critères selon la direction X
                this._vecY = this.getMiddle(this._GetPlan(0), this.dfGetFaceDictionnaryParts(PartFunctionType.FrontWeb));                    
                this._minPoint = this.getQuarter(this._GetPlan(0), this.dfGetFaceDictionnaryParts(PartFunctionType.FrontWeb));
                // _maxPoint was taken before the _matAssemblyMan transform, so it is moved by _matAssemblyMan to stay in the
                // same frame as the entities; _vecY and _minPoint are recomputed at X = 0 instead.
                this._maxPoint.TransformBy(new devDept.Geometry.Transformation(this._matAssemblyMan.ToArray()));
                this._vecX = new devDept.Geometry.Point3D(this._origCornerLeft.X, this._origCornerLeft.Y + (this._longSideDir.Y - this._origCornerLeft.Y) / 2, this._origCornerLeft.Z + (this._longSideDir.Z - this._origCornerLeft.Z) / 2);

                //rotation autour de Y pour que _minPoint vienne sur XY
                TransfoT = new devDept.Geometry.Transformation();
                TransfoR = new devDept.Geometry.Transformation();

                if (this._vecY != Point3D.Origin)
                {
                    TransfoT.Translation(new Vector3D((-1 * this._vecY).ToArray()));
                    Matrix tmpMatrixT = new Matrix(TransfoT.Matrix);
                    Log.WriteLog(LogEventType.Debug, Process.sf("20"), Process.sf("31"), tmpMatrixT.ToString());
                }
                else
                {
                   TransfoT.Identity();
                }

                if (this._minPoint.Z != 0)
                {
                    Vector3D tmpV = new Vector3D((this._minPoint - this._vecY).ToArray());
                    tmpV.Normalize();
                    TransfoR.Rotation(tmpV, Vector3D.AxisY, Point3D.Origin);
                    Matrix tmpMatrixR = new Matrix(TransfoR.Matrix);
                    Log.WriteLog(LogEventType.Debug, Process.sf("27"), Process.sf("31"), tmpMatrixR.ToString());
                }
                else
                {
                    TransfoR.Identity();
                }

                this._matManToPre = new global::ValvoNia.Cad.Geometry.Array.Matrix((TransfoR * TransfoT).Matrix);
                // _matManToPre is reset to identity here, so the Y-axis rotation computed just above is
                // never applied to the entities or to _vecY, _minPoint and _maxPoint below.
                this._matManToPre = Matrix.Identity(4);

                if (this._design != null)
                {
                    if (this._design.Entities != null)
                    {
                        for (int dcpt = 0; dcpt < this._design.Entities.Count; dcpt++)
                        {
                            this._design.Entities[dcpt].TransformBy(new devDept.Geometry.Transformation(this._matManToPre.ToArray()));
                        }
                    }
                }

                this._design.Entities.UpdateBoundingBox(); 

                this._origCornerLeft = new devDept.Geometry.Point3D(Math.Round(this._design.Entities.BoxMin.X, 4, false), Math.Round(this._design.Entities.BoxMin.Y, 4, false), Math.Round(this._design.Entities.BoxMin.Z, 4, false));
                this._longSideDir = new devDept.Geometry.Point3D(Math.Round(this._design.Entities.BoxMax.X, 4, false), Math.Round(this._design.Entities.BoxMax.Y, 4, false), Math.Round(this._design.Entities.BoxMax.Z, 4, false));
                // Reference points are moved by _matManToPre so they stay in the same frame as the
                // entities.
                this._vecY.TransformBy(new devDept.Geometry.Transformation(this._matManToPre.ToArray()));
                this._minPoint.TransformBy(new devDept.Geometry.Transformation(this._matManToPre.ToArray()));
                this._maxPoint.TransformBy(new devDept.Geometry.Transformation(this._matManToPre.ToArray()));
                this._vecX = new devDept.Geometry.Point3D(this._origCornerLeft.X, this._origCornerLeft.Y + (this._longSideDir.Y - this._origCornerLeft.Y) / 2, this._origCornerLeft.Z + (this._longSideDir.Z - this._origCornerLeft.Z) / 2);

                Log.WriteLog(LogEventType.Debug, Process.sf("33"), Process.sf("29"), this._origCornerLeft.X.ToString() + Process.sf("10") + this._origCornerLeft.Y.ToString() + Process.sf("10") + this._origCornerLeft.Z.ToString());
                Log.WriteLog(LogEventType.Debug, Process.sf("34"), Process.sf("29"), this._longSideDir.X.ToString() + Process.sf("10") + this._longSideDir.Y.ToString() + Process.sf("10") + this._longSideDir.Z.ToString());
                Log.WriteLog(LogEventType.Debug, Process.sf("35"), Process.sf("29"), this._vecY.X.ToString() + Process.sf("10") + this._vecY.Y.ToString() + Process.sf("10") + this._vecY.Z.ToString());
                Log.WriteLog(LogEventType.Debug, Process.sf("36"), Process.sf("29"), this._maxPoint.X.ToString() + Process.sf("10") + this._maxPoint.Y.ToString() + Process.sf("10") + this._maxPoint.Z.ToString());
                Log.WriteLog(LogEventType.Debug, Process.sf("24"), Process.sf("29"), this._vecX.X.ToString() + Process.sf("10") + this._vecX.Y.ToString() + Process.sf("10") + this._vecX.Z.ToString());
            }
        }


    }
}
