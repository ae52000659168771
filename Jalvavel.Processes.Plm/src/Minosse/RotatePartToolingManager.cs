/*
 * Turns a part's toolings around as given by a PartRetState value, by moving their geometry and
 * renaming the face they lie on. Rotate builds a new RotateToolingComputer from the part and the
 * state. The computer fixes a list of rotations and translations in its constructor, then applies
 * them in order to curves and maps old planes to new ones. Derived managers choose what in a
 * tooling is moved; the leadcut manager moves its path and its plane.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Base.Enums;

namespace Jalvavel.Processes.Plm.Minosse
{
    /// <summary>
    /// abstract class to rotate the tool in a part.
    /// </summary>
    /// <typeparam name="T">the type of the tool</typeparam>
    public abstract class RotatePartToolingManager<T> where T : PartTooling
    {
        /// <summary>
        /// Shared by every Rotate call; a null part makes each call throw ArgumentNullException
        /// from the computer constructor.
        /// </summary>
        Part part;

        protected class RotateToolingComputer
        {
            /// <summary>
            /// Applied in list order to each curve; rotations pivot on the origin, so a translation
            /// after a rotation brings the part back into its original length range.
            /// </summary>
            List<Transformation3D> trans = new List<Transformation3D>();
            /// <summary>
            /// Stays null when the state is None, which makes GetNewPlane return every plane
            /// unchanged.
            /// </summary>
            Part ptr;
            PartRetState retState;

            public RotateToolingComputer(Part part, PartRetState retState)
            {
                if (part == null)
                    throw new ArgumentNullException("part");

                // The null check runs first, so a null part throws even for None; for None the
                // list stays empty and TransformBy does nothing.
                if(retState == PartRetState.None)
                    return;

                ptr = part;
                this.retState = retState;

                // Angle sections get their own three steps for any state other than None, and skip
                // the switch below.
                if (part.GetProfile().Type == SectionType.Angle)
                {
                    trans.Add(new Rotation3D(Vector3D.AxisY, System.Math.PI, new Point3D()));
                    trans.Add(new Rotation3D(Vector3D.AxisX, System.Math.PI / 2, new Point3D()));
                    trans.Add(new Translation3D(new Vector3D(part.GetPartProfileItem().Length, 0, 0)));
                    return;
                }

                switch (retState)
                {
                    case PartRetState.StandardS1S2S3:
                        // A half turn about X negates y and z, swapping left with right and top
                        // with bottom; x is unchanged, so no translation follows.
                        trans.Add(new Rotation3D(Vector3D.AxisX, System.Math.PI, new Point3D()));
                        break;

                    case PartRetState.StandardS3S2S1:
                        trans.Add(new Rotation3D(Vector3D.AxisY, System.Math.PI, new Point3D()));
                        // A half turn about Y negates x and z; adding the length maps x back, e.g.
                        // x = 200 on a part 1000 long becomes -200, then 800.
                        trans.Add(new Translation3D(new Vector3D(part.GetPartProfileItem().Length, 0, 0)));
                        break;

                    case PartRetState.Abba:
                        // A half turn about Z negates x and y, swapping left with right and the
                        // end caps; the translation restores x as above.
                        trans.Add(new Rotation3D(Vector3D.AxisZ, System.Math.PI, new Point3D()));
                        trans.Add(new Translation3D(new Vector3D(part.GetPartProfileItem().Length, 0, 0)));
                        break;
                }
            }

            public void TransformBy(ICurve3D curve)
            {
                if(curve == null)
                    throw new ArgumentNullException("curve");

                foreach (Transformation3D tr in trans)
                    curve.TransformBy(tr);
            }

            public PartPlane GetNewPlane(PartPlane oldPlane)
            {
                if (ptr == null)
                    return oldPlane;

                if (ptr.GetProfile().Type != SectionType.Angle)
                {
                    bool s1s2s3 = false;
                    bool s2s3s2 = false;
                    bool abba = false;

                    // Each flag marks a pair of opposite faces the constructor's rotation swaps; a
                    // plane is in at most one pair, so the first match returns.
                    switch(retState)
                    {
                        case PartRetState.StandardS1S2S3:
                            s1s2s3 = true;
                            s2s3s2 = true;
                            break;

                        case PartRetState.StandardS3S2S1:
                            s2s3s2 = true;
                            abba = true;
                            break;

                        case PartRetState.Abba:
                            s1s2s3 = true;
                            abba = true;
                            break;
                    }

                    if (s1s2s3)
                    {
                        if (oldPlane == PartPlane.Left)
                            return PartPlane.Right;

                        else if (oldPlane == PartPlane.Right)
                            return PartPlane.Left;
                    }

                    if (s2s3s2)
                    {
                        if (oldPlane == PartPlane.Top)
                            return PartPlane.Bottom;

                        else if (oldPlane == PartPlane.Bottom)
                            return PartPlane.Top;
                    }

                    if (abba)
                    {
                        if (oldPlane == PartPlane.StartCapEnd)
                            return PartPlane.EndCapStart;

                        else if (oldPlane == PartPlane.EndCapStart)
                            return PartPlane.StartCapEnd;
                    }
                }
                else
                {
                    // For angle sections only the Abba state has a plane mapping; any other state
                    // throws here.
                    if (this.retState != PartRetState.Abba)
                        throw new InvalidOperationException();

                    switch (oldPlane)
                    {
                        case PartPlane.EndCapStart:
                            return PartPlane.StartCapEnd;

                        case PartPlane.StartCapEnd:
                            return PartPlane.EndCapStart;

                        // Top and Left trade places while the caps swap; other planes fall through
                        // unchanged.
                        case PartPlane.Top:
                            return PartPlane.Left;

                        case PartPlane.Left:
                            return PartPlane.Top;
                    }
                }

                // Reached by planes outside the swapped pairs, and by every plane when the state
                // is none of the three handled ones.
                return oldPlane;
            }
        }

        /// <summary>
        /// creates a new instance of the class
        /// </summary>
        /// <param name="part">the part in which rotation has to be done</param>
        public RotatePartToolingManager(Part part)
        {
            this.part = part;
        }

        /// <summary>
        /// performs the rotation
        /// </summary>
        /// <param name="partTooling">the tooling to be rotated</param>
        /// <param name="retState">the state of retained steel</param>
        public void Rotate(T partTooling, PartRetState retState)
        {
            // A new computer per call reads the part's profile type and length at the moment of
            // the call.
            RotateToolingComputer rttcomp = new RotateToolingComputer(part, retState);
            RotateTooling(partTooling, rttcomp);
        }

        /// <summary>
        /// deriving classes implement the rotation behaviour
        /// </summary>
        /// <param name="partTooling">the tooling to be rotated</param>
        /// <param name="args">some informations required for rotation</param>
        protected abstract void RotateTooling(T partTooling, RotateToolingComputer args);

    }

    public class RotateLeadcutManager : RotatePartToolingManager<PartLeadcut>
    {
        public RotateLeadcutManager(Part part) : base(part) { }

        protected override void RotateTooling(PartLeadcut partTooling, RotateToolingComputer args)
        {
            // The path is changed in place, then the plane is remapped so it names the face the
            // moved path now lies on.
            args.TransformBy(partTooling.Path);
            partTooling.Plane = args.GetNewPlane(partTooling.Plane);
        }
    }
}
