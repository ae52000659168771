/*
 * A boolean combination of two geometric items under an operator. A new result has both operands
 * null and the operator set to DIFFERENCE. Copying deep-clones both operands, which may themselves
 * be nested results.
 */
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    [XmlInclude(typeof(BooleanClippingResult))]
    public class BooleanResult : GeometricRepresentationItem
    {
        private BooleanOperator _operator;

        private GeometricRepresentationItem firstOperand;

        private GeometricRepresentationItem secondOperand;

        public BooleanOperator Operator
        {
            get { return _operator; }
            set { _operator = value; }
        }

        public GeometricRepresentationItem FirstOperand
        {
            get { return firstOperand; }
            set { firstOperand = value; }
        }

        public GeometricRepresentationItem SecondOperand
        {
            get { return secondOperand; }
            set { secondOperand = value; }
        }

        public BooleanResult() : base()
        {
            cadType = CadGeometryType.IfcBooleanResult;
            firstOperand = null;
            secondOperand = null;
            // DIFFERENCE is the operator a new result starts with until the caller sets one.
            _operator = BooleanOperator.DIFFERENCE;
        }

        public BooleanResult(BooleanResult clone) : base(clone)
        {
            // Each operand is cloned through its own Clone override. When an operand is another
            // BooleanResult, the copy recurses through the whole nested tree, and a null operand
            // stays null in the copy.
            if (clone.FirstOperand != null) { firstOperand = (GeometricRepresentationItem)clone.FirstOperand.Clone(); }
            if (clone.SecondOperand != null) { secondOperand = (GeometricRepresentationItem)clone.SecondOperand.Clone(); }
            _operator = clone.Operator;
        }

        public override object Clone()
        {
            return new BooleanResult(this);
        }
    }
}
