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
using Jalvavel.Interfaces.Plm.Telsazo.Boa.Iso;
using ZalneBex;
using ZalneBex.Enums;
using Jalvavel.Processes.Api.Enums;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Base.Tools;
using Jalvavel.Processes.Plm;
using Matrix = ValvoNia.Cad.Geometry.Array.Matrix;
using Math = ValvoNia.Base.Tools.Math;

namespace Jalvavel.Interfaces.Plm.Telsazo.Girder.Cam
{
    public partial class Export : IProjectExport
    {
        /// <summary>
        /// Adds a clone of each listed part's solid to a new scene. A part is added only when it
        /// has no error, has entries in drx and drt, and its drt entry is not null. When dro holds
        /// a matrix for the part, that matrix is applied to the clone. Parts that have an error are
        /// only logged.
        /// </summary>
        private void LoadPartEntities()
        {
            Log.WriteLog(LogEventType.DisplayToTech, Process.sf("1"), Process.sf("28"), "");

            if (drj != null)
            {
                if (drl != null && drl.Count > 0)
                {
                    Log.WriteLog(LogEventType.DisplayToTech, Process.sf("2"), Process.sf("28"), "");
                    // A new environment is built on every call, so entities from an earlier call
                    // are not kept.
                    this.drs = EyeshotHelper.Build3DEnvironment();

                    foreach (int partId in drl)
                    {
                        if (drv != null && drv.ContainsKey(partId))
                        {
                            if (drv[partId] == PartErrorType.None)
                            {
                                if (drx != null && drx.ContainsKey(partId))
                                {
                                    if (drt.ContainsKey(partId))
                                    {
                                        if (drt[partId] != null)
                                        {
                                            // The solid is cloned so that transforming it here
                                            // leaves the stored drt entity unchanged.
                                            Entity ent = (Entity)drt[partId].Clone();
                                            if (dro.ContainsKey(partId))
                                            {
                                                ent.TransformBy(new Transformation(dro[partId].ToArray()));
                                            }
                                            Log.WriteLog(LogEventType.DisplayToTech, Process.sf("4"), Process.sf("28"), partId.ToString());

                                            this.drs.Entities.Add(ent);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Only parts found in drv are logged. Ids missing from drv are
                                // skipped without a log entry.
                                Log.WriteLog(LogEventType.DisplayToTech, Process.sf("5"), Process.sf("28"), partId.ToString() + Process.sf("6") + drv[partId].ToString());
                            }
                        }
                    }
                }
            }
        }

        //Orientation parallèle à XZ avec début du profil positionné en lower left
        private void OrientPartEntities()
        {
            Log.WriteLog(LogEventType.DisplayToTech, Process.sf("7"), Process.sf("29"), "");
            // With no entities nothing is oriented, and drp, drq and drr keep whatever values they
            // had before.
            if (this.drs.Entities.Count > 0)
            {
                Log.WriteLog(LogEventType.DisplayToTech, Process.sf("8"), Process.sf("29"), this.drs.Entities.Count.ToString());
                // All three matrices start as identity, so a step that is skipped, such as the tip
                // turn when the Z span does not exceed the Y span, leaves its matrix as a no-op.
                this.drp = Matrix.Identity(4);
                this.drq = Matrix.Identity(4);
                this.drr = Matrix.Identity(4);

                Log.WriteLog(LogEventType.DisplayToTech, Process.sf("12"), Process.sf("29"), "");

                this.drs.Entities.UpdateBoundingBox();
                // Box corners are rounded to 4 decimals, so later comparisons and logs ignore
                // differences below 0.0001.
                this.dry = new devDept.Geometry.Point3D(Math.Round(this.drs.Entities.BoxMin.X, 4, false), Math.Round(this.drs.Entities.BoxMin.Y, 4, false), Math.Round(this.drs.Entities.BoxMin.Z, 4, false));
                this.drz = new devDept.Geometry.Point3D(Math.Round(this.drs.Entities.BoxMax.X, 4, false), Math.Round(this.drs.Entities.BoxMax.Y, 4, false), Math.Round(this.drs.Entities.BoxMax.Z, 4, false));

                Log.WriteLog(LogEventType.DisplayToTech, Process.sf("9"), Process.sf("29"), this.dry.X.ToString() + Process.sf("10") + this.dry.Y.ToString() + Process.sf("10") + this.dry.Z.ToString());
                Log.WriteLog(LogEventType.DisplayToTech, Process.sf("11"), Process.sf("29"), this.drz.X.ToString() + Process.sf("10") + this.drz.Y.ToString() + Process.sf("10") + this.drz.Z.ToString());

                double ddy = this.drz.Y - this.dry.Y;
                double ddx = this.drz.X - this.dry.X;
                double ddz = this.drz.Z - this.dry.Z;

                // This only logs when X is not the longest box side; the code goes on and still
                // treats X as the profile length.
                if (ddx < ddy || ddx < ddz)
                {
                    Log.WriteLog(LogEventType.DisplayToTech, Process.sf("30"), Process.sf("29"), "");
                }

                // Sections are sampled at 1% and 99% of the X extent rather than at the ends,
                // which keeps them inside the solid. For example, with BoxMin.X = 0 and ddx = 6000
                // the samples are at X = 60 and X = 5940.
                this.dsb = this.dtz(this.dtr(this.dry.X + 0.01 * ddx), null);
                this.dsd = this.dtz(this.dtr(this.dry.X + 0.99 * ddx), null);
                Log.WriteLog(LogEventType.DisplayToTech, Process.sf("13"), Process.sf("29"), this.dsb.X.ToString() + Process.sf("10") + this.dsb.Y.ToString() + Process.sf("10") + this.dsb.Z.ToString());
                Log.WriteLog(LogEventType.DisplayToTech, Process.sf("14"), Process.sf("29"), this.dsd.X.ToString() + Process.sf("10") + this.dsd.Y.ToString() + Process.sf("10") + this.dsd.Z.ToString());
                Point3D[] Points = this.dtv(this.dtr(this.dsb.X), null);
                if (Points != null && Points.Length >= 2)
                {
                    // Compares the Z and Y spans between the first two section points. When the Z
                    // span is the larger one, the profile is turned a quarter turn about X.
                    double dsupposedY = System.Math.Abs(Points[1].Z - Points[0].Z);
                    double daverageY = System.Math.Abs(Points[1].Y - Points[0].Y);

                    Log.WriteLog(LogEventType.DisplayToTech, Process.sf("15"), Process.sf("31"), dsupposedY.ToString());
                    Log.WriteLog(LogEventType.DisplayToTech, Process.sf("16"), Process.sf("31"), daverageY.ToString());

                    if (dsupposedY > daverageY)
                    {
                        int dtip = 1;
                        // The sign of the quarter turn depends on whether the start sample lies
                        // above or below the end sample in Y. dtip = -1 turns clockwise about X,
                        // dtip = 1 turns anticlockwise.
                        if (this.dsb.Y > this.dsd.Y)
                        {
                            dtip = -1;
                            Log.WriteLog(LogEventType.DisplayToTech, Process.sf("17"), Process.sf("31"), Process.sf("18")); 
                        }
                        else
                        {
                            Log.WriteLog(LogEventType.DisplayToTech, Process.sf("17"), Process.sf("31"), Process.sf("19"));
                        }
                        devDept.Geometry.Transformation TransfoTipT = new devDept.Geometry.Transformation();
                        devDept.Geometry.Transformation TransfoTipR = new devDept.Geometry.Transformation();
                        // When dsb is exactly at the origin no translation is needed, and
                        // TransfoTipT is set to identity.
                        if (this.dsb != Point3D.Origin)
                        {
                          TransfoTipT.Translation(new Vector3D((-1 * this.dsb).ToArray()));
                          Matrix tmpMatrixT = new Matrix(TransfoTipT.Matrix);
                          Log.WriteLog(LogEventType.DisplayToTech, Process.sf("20"), Process.sf("31"), tmpMatrixT.ToString());
                        }
                        else
                        {
                            TransfoTipT.Identity();
                        }

                        TransfoTipR.Rotation(dtip * System.Math.PI / 2, Vector3D.AxisX, Point3D.Origin);
                        Matrix tmpMatrixR = new Matrix(TransfoTipR.Matrix);
                        Log.WriteLog(LogEventType.DisplayToTech, Process.sf("21"), Process.sf("31"), tmpMatrixR.ToString());
                        //Rotation anti-horaire autour de X
                        this.drp = new global::ValvoNia.Cad.Geometry.Array.Matrix((TransfoTipR * TransfoTipT).Matrix);
                    
                        if (this.drs != null)
                        {
                            if (this.drs.Entities != null)
                            {
                                for (int dcpt = 0; dcpt < this.drs.Entities.Count; dcpt++)
                                {
                                    this.drs.Entities[dcpt].TransformBy(new devDept.Geometry.Transformation(this.drp.ToArray()));
                                }
                            }
                        }
                        
                        // The bounding box is recomputed after every transform because dry, drz
                        // and dsa are read from it, and the box would otherwise still describe the
                        // previous pose.
                        this.drs.Entities.UpdateBoundingBox();

                        this.dry = new devDept.Geometry.Point3D(Math.Round(this.drs.Entities.BoxMin.X, 4, false), Math.Round(this.drs.Entities.BoxMin.Y, 4, false), Math.Round(this.drs.Entities.BoxMin.Z, 4, false));
                        this.drz = new devDept.Geometry.Point3D(Math.Round(this.drs.Entities.BoxMax.X, 4, false), Math.Round(this.drs.Entities.BoxMax.Y, 4, false), Math.Round(this.drs.Entities.BoxMax.Z, 4, false));
                        Log.WriteLog(LogEventType.DisplayToTech, Process.sf("22"), Process.sf("29"), this.dry.X.ToString() + Process.sf("10") + this.dry.Y.ToString() + Process.sf("10") + this.dry.Z.ToString());
                        Log.WriteLog(LogEventType.DisplayToTech, Process.sf("23"), Process.sf("29"), this.drz.X.ToString() + Process.sf("10") + this.drz.Y.ToString() + Process.sf("10") + this.drz.Z.ToString());
                    }
                }                    
                // dsa is the centre of the min-X face of the bounding box: X from BoxMin, Y and Z
                // halfway between min and max. It is recomputed after each move so it stays in the
                // current frame.
                this.dsa = new devDept.Geometry.Point3D(this.dry.X, this.dry.Y + (this.drz.Y - this.dry.Y) / 2, this.dry.Z + (this.drz.Z - this.dry.Z) / 2);

                this.dss();

                // ddx still holds the X extent measured before the tip rotation. The tip rotation
                // turns about X, so the X extent is unchanged.
                this.dsb = this.dub(this.dtr(this.dry.X + 0.01 * ddx), this.dsx(PartFunctionType.FrontWeb));
                this.dsd = this.dub(this.dtr(this.dry.X + 0.99 * ddx), this.dsx(PartFunctionType.FrontWeb));

                Log.WriteLog(LogEventType.DisplayToTech, Process.sf("25"), Process.sf("29"), this.dsb.X.ToString() + Process.sf("10") + this.dsb.Y.ToString() + Process.sf("10") + this.dsb.Z.ToString());
                Log.WriteLog(LogEventType.DisplayToTech, Process.sf("26"), Process.sf("29"), this.dsd.X.ToString() + Process.sf("10") + this.dsd.Y.ToString() + Process.sf("10") + this.dsd.Z.ToString());

                devDept.Geometry.Transformation TransfoT = new devDept.Geometry.Transformation();
                devDept.Geometry.Transformation TransfoR = new devDept.Geometry.Transformation();

                if (this.dsb != Point3D.Origin)
                {
                    TransfoT.Translation(new Vector3D((-1 * this.dsb).ToArray()));
                    Matrix tmpMatrixT = new Matrix(TransfoT.Matrix);
                    Log.WriteLog(LogEventType.DisplayToTech, Process.sf("20"), Process.sf("31"), tmpMatrixT.ToString());
                }
                else
                {
                    TransfoT.Identity();
                }

                // If dsd already has Y and Z equal to 0, the profile is taken as already lying
                // along X and no rotation is built.
                if (this.dsd.Y != 0 || this.dsd.Z != 0)
                {
                    Vector3D tmpV = new Vector3D((this.dsd - this.dsb).ToArray());
                    tmpV.Normalize();
                    // This is an exact comparison after Normalize, so a direction within rounding
                    // of +X still gets a near-identity rotation.
                    if (tmpV != Vector3D.AxisX)
                    {
                        // Rotates the unit vector from dsb to dsd onto +X about the origin.
                        // Because dsb was moved to the origin first, dsd lands on the X axis.
                        TransfoR.Rotation(tmpV, Vector3D.AxisX, Point3D.Origin);
                        Matrix tmpMatrixR = new Matrix(TransfoR.Matrix);
                        Log.WriteLog(LogEventType.DisplayToTech, Process.sf("32"), Process.sf("31"), tmpMatrixR.ToString());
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

                // Same right-to-left order: translate dsb to the origin, then rotate the
                // dsb-to-dsd direction onto X, so dsb stays at the origin after the rotation.
                this.drq = new global::ValvoNia.Cad.Geometry.Array.Matrix((TransfoR * TransfoT).Matrix);

                if (this.drs != null)
                {
                    if (this.drs.Entities != null)
                    {
                        for (int dcpt = 0; dcpt < this.drs.Entities.Count; dcpt++)
                        {
                            this.drs.Entities[dcpt].TransformBy(new devDept.Geometry.Transformation(this.drq.ToArray()));
                        }
                    }
                }

                this.drs.Entities.UpdateBoundingBox();

                this.dry = new devDept.Geometry.Point3D(Math.Round(this.drs.Entities.BoxMin.X, 4, false), Math.Round(this.drs.Entities.BoxMin.Y, 4, false), Math.Round(this.drs.Entities.BoxMin.Z, 4, false));
                this.drz = new devDept.Geometry.Point3D(Math.Round(this.drs.Entities.BoxMax.X, 4, false), Math.Round(this.drs.Entities.BoxMax.Y, 4, false), Math.Round(this.drs.Entities.BoxMax.Z, 4, false));

                // The length along X is re-measured after the profile has been aligned to X. Note
                // that the dsb and dsc calls below use X = 0 rather than ddx.
                ddx = this.drz.X - this.dry.X;

                //On calcule les critères selon la direction X
                this.dsb = this.dub(this.dtr(0), this.dsx(PartFunctionType.FrontWeb));                    
                this.dsc = this.dud(this.dtr(0), this.dsx(PartFunctionType.FrontWeb));
                // dsd was taken before the drq transform, so it is moved by drq to stay in the
                // same frame as the entities; dsb and dsc are recomputed at X = 0 instead.
                this.dsd.TransformBy(new devDept.Geometry.Transformation(this.drq.ToArray()));
                this.dsa = new devDept.Geometry.Point3D(this.dry.X, this.dry.Y + (this.drz.Y - this.dry.Y) / 2, this.dry.Z + (this.drz.Z - this.dry.Z) / 2);

                //rotation autour de Y pour que dsc vienne sur XY
                TransfoT = new devDept.Geometry.Transformation();
                TransfoR = new devDept.Geometry.Transformation();

                if (this.dsb != Point3D.Origin)
                {
                    TransfoT.Translation(new Vector3D((-1 * this.dsb).ToArray()));
                    Matrix tmpMatrixT = new Matrix(TransfoT.Matrix);
                    Log.WriteLog(LogEventType.DisplayToTech, Process.sf("20"), Process.sf("31"), tmpMatrixT.ToString());
                }
                else
                {
                   TransfoT.Identity();
                }

                if (this.dsc.Z != 0)
                {
                    Vector3D tmpV = new Vector3D((this.dsc - this.dsb).ToArray());
                    tmpV.Normalize();
                    TransfoR.Rotation(tmpV, Vector3D.AxisY, Point3D.Origin);
                    Matrix tmpMatrixR = new Matrix(TransfoR.Matrix);
                    Log.WriteLog(LogEventType.DisplayToTech, Process.sf("27"), Process.sf("31"), tmpMatrixR.ToString());
                }
                else
                {
                    TransfoR.Identity();
                }

                this.drr = new global::ValvoNia.Cad.Geometry.Array.Matrix((TransfoR * TransfoT).Matrix);
                // drr is reset to identity here, so the Y-axis rotation computed just above is
                // never applied to the entities or to dsb, dsc and dsd below.
                this.drr = Matrix.Identity(4);

                if (this.drs != null)
                {
                    if (this.drs.Entities != null)
                    {
                        for (int dcpt = 0; dcpt < this.drs.Entities.Count; dcpt++)
                        {
                            this.drs.Entities[dcpt].TransformBy(new devDept.Geometry.Transformation(this.drr.ToArray()));
                        }
                    }
                }

                this.drs.Entities.UpdateBoundingBox(); 

                this.dry = new devDept.Geometry.Point3D(Math.Round(this.drs.Entities.BoxMin.X, 4, false), Math.Round(this.drs.Entities.BoxMin.Y, 4, false), Math.Round(this.drs.Entities.BoxMin.Z, 4, false));
                this.drz = new devDept.Geometry.Point3D(Math.Round(this.drs.Entities.BoxMax.X, 4, false), Math.Round(this.drs.Entities.BoxMax.Y, 4, false), Math.Round(this.drs.Entities.BoxMax.Z, 4, false));
                // Reference points are moved by drr so they stay in the same frame as the
                // entities.
                this.dsb.TransformBy(new devDept.Geometry.Transformation(this.drr.ToArray()));
                this.dsc.TransformBy(new devDept.Geometry.Transformation(this.drr.ToArray()));
                this.dsd.TransformBy(new devDept.Geometry.Transformation(this.drr.ToArray()));
                this.dsa = new devDept.Geometry.Point3D(this.dry.X, this.dry.Y + (this.drz.Y - this.dry.Y) / 2, this.dry.Z + (this.drz.Z - this.dry.Z) / 2);

                Log.WriteLog(LogEventType.DisplayToTech, Process.sf("33"), Process.sf("29"), this.dry.X.ToString() + Process.sf("10") + this.dry.Y.ToString() + Process.sf("10") + this.dry.Z.ToString());
                Log.WriteLog(LogEventType.DisplayToTech, Process.sf("34"), Process.sf("29"), this.drz.X.ToString() + Process.sf("10") + this.drz.Y.ToString() + Process.sf("10") + this.drz.Z.ToString());
                Log.WriteLog(LogEventType.DisplayToTech, Process.sf("35"), Process.sf("29"), this.dsb.X.ToString() + Process.sf("10") + this.dsb.Y.ToString() + Process.sf("10") + this.dsb.Z.ToString());
                Log.WriteLog(LogEventType.DisplayToTech, Process.sf("36"), Process.sf("29"), this.dsd.X.ToString() + Process.sf("10") + this.dsd.Y.ToString() + Process.sf("10") + this.dsd.Z.ToString());
                Log.WriteLog(LogEventType.DisplayToTech, Process.sf("24"), Process.sf("29"), this.dsa.X.ToString() + Process.sf("10") + this.dsa.Y.ToString() + Process.sf("10") + this.dsa.Z.ToString());
            }
        }


    }
}
