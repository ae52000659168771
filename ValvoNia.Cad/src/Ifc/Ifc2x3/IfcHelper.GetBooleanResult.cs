/*
 * Converts IFC2x3 boolean and solid-model items from Xbim into this library's CAD geometry types.
 * GetBooleanResult first builds an empty result node, choosing the clipping variant when the input
 * is a clipping result, then sets its operator and converts each operand. Each operand goes
 * through a chain of type tests that stops at the first converter returning non-null. Nested
 * boolean operands recurse back into GetBooleanResult, so a whole CSG tree is converted depth
 * first. The ifc data and precision values are passed unchanged to every converter.
 */
using Xbim.Ifc2x3.GeometricModelResource;
using ValvoNia.Cad.Geometry.Modeling.Cad;
using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3;
using System;
using System.Linq;

namespace ValvoNia.Cad.Ifc.Ifc2x3
{
    internal partial class IfcHelper
    {
        #region [====== BOOLEAN ======]

        /// <summary>
        /// Convert boolean from Xbim.Ifc2x3
        /// Convert a <see cref="IfcBooleanResult"/> to <see cref="BooleanResult"/>
        /// </summary>
        /// <param name="ifcBoolean"></param>
        /// <param name="ifc"></param>
        /// <param name="precision"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        internal static BooleanResult GetBooleanResult(IfcBooleanResult ifcBoolean, IfcData ifc, double precision = 1e-06)
        {
            if (ifcBoolean == null) throw new ArgumentNullException(nameof(ifcBoolean));

            // Each "if (current == null)" block below only runs while no earlier block has
            // produced a result, so the order of the blocks sets which converter wins.
            BooleanResult current = null;

            #region [=== 1.0 Check current: BooleanResult ===]

            if (current == null)
            {
                // IfcBooleanClippingResult derives from IfcBooleanResult, so it must be tested
                // first; otherwise it would be converted as a plain boolean result.
                if (ifcBoolean is IfcBooleanClippingResult) current = IfcHelper.GetBooleanClippingResult(ifcBoolean as IfcBooleanClippingResult, ifc, precision);
            }

            if (current == null)
            {
                // Reached for a plain IfcBooleanResult, or if the clipping conversion returned
                // null.
                if (ifcBoolean != null) current = IfcHelper.GetBooleanOperatorResult(ifcBoolean, ifc, precision);
            }

            #endregion

            #region [=== 2.0 ===]

            if (current != null)
            {
                // This overwrites any operator set during construction. Enum.Parse matches names
                // case-sensitively, hence the ToUpper; a name with no matching BooleanOperator
                // member makes it throw ArgumentException.
                current.Operator = (BooleanOperator)Enum.Parse(typeof(BooleanOperator), ifcBoolean.Operator.ToString().ToUpper());
                // A null operand is skipped, leaving the matching operand on the result at
                // whatever the new node holds.
                if (ifcBoolean.FirstOperand != null)
                {
                    #region [=== 1.0 FirstOperand ====]

                    if (current.FirstOperand == null)
                    {
                        // IfcExtrudedAreaSolid is itself an IfcSolidModel, so this test comes
                        // before the generic solid-model test to route extrusions to their
                        // dedicated converter.
                        if (ifcBoolean.FirstOperand is IfcExtrudedAreaSolid) current.FirstOperand = IfcHelper.GetExtrudedAreaSolid(ifcBoolean.FirstOperand as IfcExtrudedAreaSolid, ifc, precision);
                    }

                    if (current.FirstOperand == null)
                    {
                        // Any other solid model is dispatched by subtype in GetSolidModel; if that
                        // returns null, the later tests run but do not match a solid model, so the
                        // operand stays null.
                        if (ifcBoolean.FirstOperand is IfcSolidModel) current.FirstOperand = IfcHelper.GetSolidModel(ifcBoolean.FirstOperand as IfcSolidModel, ifc, precision);
                    }

                    if (current.FirstOperand == null)
                    {
                        if (ifcBoolean.FirstOperand is IfcHalfSpaceSolid) current.FirstOperand = IfcHelper.GetHalfSpaceSolid(ifcBoolean.FirstOperand as IfcHalfSpaceSolid, ifc, precision);
                    }

                    if (current.FirstOperand == null)
                    {
                        // This recursive call converts a nested boolean. Its depth equals the
                        // nesting depth of the IFC boolean tree.
                        if (ifcBoolean.FirstOperand is IfcBooleanResult) current.FirstOperand = IfcHelper.GetBooleanResult(ifcBoolean.FirstOperand as IfcBooleanResult, ifc, precision);
                    }

                    if (current.FirstOperand == null)
                    {
                        if (ifcBoolean.FirstOperand is IfcCsgPrimitive3D) current.FirstOperand = IfcHelper.GetCsgPrimitive3D(ifcBoolean.FirstOperand as IfcCsgPrimitive3D, ifc, precision);
                    }

                    #endregion
                }

                if (ifcBoolean.SecondOperand != null)
                {
                    #region [==== 2.0 SecondOperand ====]

                    if (current.SecondOperand == null)
                    {
                        // Same dispatch order as for the first operand. Extrusions are tested
                        // before the generic solid model for the same subtype reason.
                        if (ifcBoolean.SecondOperand is IfcExtrudedAreaSolid) current.SecondOperand = IfcHelper.GetExtrudedAreaSolid(ifcBoolean.SecondOperand as IfcExtrudedAreaSolid, ifc, precision);
                    }

                    if (current.SecondOperand == null)
                    {
                        if (ifcBoolean.SecondOperand is IfcSolidModel) current.SecondOperand = IfcHelper.GetSolidModel(ifcBoolean.SecondOperand as IfcSolidModel, ifc, precision);
                    }

                    if (current.SecondOperand == null)
                    {
                        if (ifcBoolean.SecondOperand is IfcHalfSpaceSolid) current.SecondOperand = IfcHelper.GetHalfSpaceSolid(ifcBoolean.SecondOperand as IfcHalfSpaceSolid, ifc, precision);
                    }

                    if (current.SecondOperand == null)
                    {
                        // This recursive call is the same as for the first operand, so both
                        // branches of the tree are converted.
                        if (ifcBoolean.SecondOperand is IfcBooleanResult) current.SecondOperand = IfcHelper.GetBooleanResult(ifcBoolean.SecondOperand as IfcBooleanResult, ifc, precision);
                    }

                    if (current.SecondOperand == null)
                    {
                        if (ifcBoolean.SecondOperand is IfcCsgPrimitive3D) current.SecondOperand = IfcHelper.GetCsgPrimitive3D(ifcBoolean.SecondOperand as IfcCsgPrimitive3D, ifc, precision);
                    }

                    #endregion
                }   
            }

            #endregion

            // The result is null only if both construction paths above returned null.
            return (current);
        }

        /// <summary>
        /// Convert boolean result from Xbim.Ifc2x3
        /// Convert an <see cref="IfcBooleanClippingResult"/> to <see cref="BooleanClippingResult"/>
        /// </summary>
        /// <param name="ifcBoolean"></param>
        /// <param name="ifc"></param>
        /// <param name="precision"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        internal static BooleanClippingResult GetBooleanClippingResult(IfcBooleanClippingResult ifcBoolean, IfcData ifc, double precision = 1e-06)
        {
            if (ifcBoolean == null) throw new ArgumentNullException(nameof(ifcBoolean));

            // This returns a new clipping node with no data copied from the input. The operator
            // and operands are filled in afterwards by GetBooleanResult.
            return (new BooleanClippingResult());
        }

        /// <summary>
        /// Convert boolean operatot from Xbim.Ifc2x3
        /// </summary>
        /// <param name="ifcBoolean"></param>
        /// <param name="ifc"></param>
        /// <param name="precision"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        internal static BooleanResult GetBooleanOperatorResult(IfcBooleanResult ifcBoolean, IfcData ifc, double precision = 1e-06)
        {
            if (ifcBoolean == null) throw new ArgumentNullException(nameof(ifcBoolean));
            var current = new BooleanResult();
            // The initial DIFFERENCE value is not kept: TryParse always assigns its out parameter.
            BooleanOperator boolOp = BooleanOperator.DIFFERENCE;
            IfcBooleanOperator ifcBoolOp;

            ifcBoolOp = ifcBoolean.Operator;

            // The operator is only assigned when the upper-cased Xbim name matches a
            // BooleanOperator member. On a mismatch, the node keeps its default operator and no
            // exception is thrown.
            if (Enum.TryParse(ifcBoolOp.ToString().ToUpper(), out boolOp)) current.Operator = boolOp;

            return (current);
        }

        #endregion

        #region [====== SOLID MODELS ======]

        /// <summary>
        /// Convert <see cref="SolidModel"/> from Xbim.Ifc2x3
        /// </summary>
        /// <param name="ifcSolid"></param>
        /// <param name="ifc"></param>
        /// <param name="precision"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        internal static SolidModel GetSolidModel(IfcSolidModel ifcSolid, IfcData ifc, double precision = 1e-06)
        {
            if (ifcSolid == null) throw new ArgumentNullException(nameof(ifcSolid));


            // The tests run in a fixed order, and the first converter that returns non-null wins.
            // An input matching none of the four subtypes, or one whose converter returns null,
            // yields null.
            SolidModel current = null;

            if (current == null)
            {
                // GetCsgSolid returns null here, so an IfcCsgSolid falls through the remaining
                // tests and this method returns null.
                if (ifcSolid is IfcCsgSolid) current = IfcHelper.GetCsgSolid(ifcSolid as IfcCsgSolid, ifc, precision);
            }

            if (current == null)
            {
                if (ifcSolid is IfcManifoldSolidBrep) current = IfcHelper.GetManifoldSolidBrep(ifcSolid as IfcManifoldSolidBrep, ifc, precision);
            }

            if (current == null)
            {
                if (ifcSolid is IfcSweptAreaSolid) current = IfcHelper.GetSweptAreaSolid(ifcSolid as IfcSweptAreaSolid, ifc, precision);
            }

            if (current == null)
            {
                if (ifcSolid is IfcSweptDiskSolid) current = IfcHelper.GetSweptDiskSolid(ifcSolid as IfcSweptDiskSolid, ifc, precision);
            }

            return (current);
        }

        /// <summary>
        /// Convert <see cref="IfcCsgSolid"/> from Xbim.Ifc2x3
        /// </summary>
        /// <param name="ifcSolid"></param>
        /// <param name="ifc"></param>
        /// <param name="precision"></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        internal static CsgSolid GetCsgSolid(IfcCsgSolid ifcSolid, IfcData ifc, double precision = 1e-06)
        {
            if (ifcSolid == null) throw new ArgumentNullException(nameof(ifcSolid));

            // Callers get null for any CSG solid. In GetSolidModel, and so in the operand chains
            // of GetBooleanResult, that leaves the operand unset rather than throwing.
            return null;
        }
        #endregion

    }
}
