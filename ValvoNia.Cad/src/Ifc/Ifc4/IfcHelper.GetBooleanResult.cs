/*
 * Converts an IFC boolean-result entity into the library's BooleanResult tree. GetBooleanResult
 * creates the result node through GetBooleanClippingResult and copies the operator by name. It
 * then converts each operand through a chain of type tests that hand off to GetSolidModel,
 * GetHalfSpaceSolid, GetCsgPrimitive3D, or back into GetBooleanResult for nested booleans.
 * GetSolidModel uses the same first-match chain over the solid subtypes. The precision value is
 * passed unchanged down every call.
 */
using Xbim.Ifc2x3.GeometricConstraintResource;
using Xbim.Ifc2x3.GeometricModelResource;
using Xbim.Ifc2x3.GeometryResource;
using Xbim.Ifc2x3.MeasureResource;
using Xbim.Ifc2x3.ProductExtension;
using System;
using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3;
using lib = ValvoNia.Cad.Geometry.Modeling.Cad;

namespace ValvoNia.Cad.Ifc.Ifc4
{
    internal partial class IfcHelper
    {
        /// <summary>
        /// Returns null unless the input is an IfcBooleanClippingResult, because only that case
        /// creates the node. The operator and operands are filled in only on that node, so a null
        /// result means neither was read. A null input throws ArgumentNullException.
        /// </summary>
        internal static BooleanResult GetBooleanResult(IfcBooleanResult ifcBoolean, double precision = 1e-6)
        {
            if (ifcBoolean == null) throw new ArgumentNullException(nameof(ifcBoolean));
            BooleanResult boolean = null;
            if (boolean == null)
            {
                if (ifcBoolean is IfcBooleanClippingResult)
                {
                    boolean = GetBooleanClippingResult((IfcBooleanClippingResult)ifcBoolean, precision);
                }
            }
            if (boolean != null)
            {
                // The IFC operator's name is upper-cased and matched by name against
                // BooleanOperator, so DIFFERENCE maps to the member of that name. A name with no
                // matching member makes Enum.Parse throw ArgumentException.
                boolean.Operator = (BooleanOperator)Enum.Parse(typeof(BooleanOperator), ifcBoolean.Operator.ToString().ToUpper());
                // Each type test runs only while the operand is still null, so the first converter
                // that returns a non-null value wins and the later tests are skipped. An operand
                // that matches none of the four types stays null.
                if (ifcBoolean.FirstOperand != null)
                {
                    if (boolean.FirstOperand == null)
                    {
                        if (ifcBoolean.FirstOperand is IfcSolidModel)
                        {
                            boolean.FirstOperand = GetSolidModel((IfcSolidModel)ifcBoolean.FirstOperand, precision);
                        }
                    }
                    if (boolean.FirstOperand == null)
                    {
                        if (ifcBoolean.FirstOperand is IfcHalfSpaceSolid)
                        {
                            boolean.FirstOperand = GetHalfSpaceSolid((IfcHalfSpaceSolid)ifcBoolean.FirstOperand, precision);
                        }
                    }
                    if (boolean.FirstOperand == null)
                    {
                        // Nested boolean operands recurse into this method, so a chain of N nested
                        // booleans is converted with N levels of recursion.
                        if (ifcBoolean.FirstOperand is IfcBooleanResult)
                        {
                            boolean.FirstOperand = GetBooleanResult((IfcBooleanResult)ifcBoolean.FirstOperand, precision);
                        }
                    }
                    if (boolean.FirstOperand == null)
                    {
                        if (ifcBoolean.FirstOperand is IfcCsgPrimitive3D)
                        {
                            boolean.FirstOperand = GetCsgPrimitive3D((IfcCsgPrimitive3D)ifcBoolean.FirstOperand, precision);
                        }
                    }
                }
                // The second operand goes through the same type tests in the same order as the
                // first.
                if (ifcBoolean.SecondOperand != null)
                {
                    if (boolean.SecondOperand == null)
                    {
                        if (ifcBoolean.SecondOperand is IfcSolidModel)
                        {
                            boolean.SecondOperand = GetSolidModel((IfcSolidModel)ifcBoolean.SecondOperand, precision);
                        }
                    }
                    if (boolean.SecondOperand == null)
                    {
                        if (ifcBoolean.SecondOperand is IfcHalfSpaceSolid)
                        {
                            boolean.SecondOperand = GetHalfSpaceSolid((IfcHalfSpaceSolid)ifcBoolean.SecondOperand, precision);
                        }
                    }
                    if (boolean.SecondOperand == null)
                    {
                        if (ifcBoolean.SecondOperand is IfcBooleanResult)
                        {
                            boolean.SecondOperand = GetBooleanResult((IfcBooleanResult)ifcBoolean.SecondOperand, precision);
                        }
                    }
                    if (boolean.SecondOperand == null)
                    {
                        if (ifcBoolean.SecondOperand is IfcCsgPrimitive3D)
                        {
                            boolean.SecondOperand = GetCsgPrimitive3D((IfcCsgPrimitive3D)ifcBoolean.SecondOperand, precision);
                        }
                    }
                }
            }
            return boolean;
        }

        /// <summary>
        /// Rejects a null input, then returns a new BooleanClippingResult whose operator and
        /// operands GetBooleanResult sets afterwards.
        /// </summary>
        internal static BooleanClippingResult GetBooleanClippingResult(IfcBooleanClippingResult ifcBoolean, double precision = 1e-6)
        {
            if (ifcBoolean == null) throw new ArgumentNullException(nameof(ifcBoolean));
            return new BooleanClippingResult();
        }

        /// <summary>
        /// Tries the CSG, manifold B-rep, swept-area and swept-disk conversions in that order and
        /// returns the first non-null result. It returns null when the solid is none of these types
        /// or its converter returns null; a null input throws ArgumentNullException.
        /// </summary>
        internal static SolidModel GetSolidModel(IfcSolidModel ifcSolid, double precision = 1e-6)
        {
            if (ifcSolid == null) throw new ArgumentNullException(nameof(ifcSolid));
            SolidModel solid = null;
            if (solid == null)
            {
                if (ifcSolid is IfcCsgSolid)
                {
                    solid = GetCsgSolid((IfcCsgSolid)ifcSolid, precision);
                }
            }
            if (solid == null)
            {
                if (ifcSolid is IfcManifoldSolidBrep)
                {
                    solid = GetManifoldSolidBrep((IfcManifoldSolidBrep)ifcSolid, precision);
                }
            }
            if (solid == null)
            {
                if (ifcSolid is IfcSweptAreaSolid)
                {
                    solid = GetSweptAreaSolid((IfcSweptAreaSolid)ifcSolid, precision);
                }
            }
            if (solid == null)
            {
                if (ifcSolid is IfcSweptDiskSolid)
                {
                    solid = GetSweptDiskSolid((IfcSweptDiskSolid)ifcSolid, precision);
                }
            }
            return solid;
        }

        internal static CsgSolid GetCsgSolid(IfcCsgSolid ifcSolid, double precision = 1e-6)
        {
            // A null solid throws ArgumentNullException before anything else runs.
            if (ifcSolid == null) throw new ArgumentNullException(nameof(ifcSolid));
            return null;
        }
    }
}
