using System;

namespace QuavoRio.Api.Filtering
{
	/// <summary>
	/// The binary filter expression is a setof two FilterExpressions,
	/// The Left filter expression and the Right filter expression combined with a binary operator.
	/// The Left filter expression should be a data filter expression or attribute filter expression such as RefEqual( new RefAttributeFilterExpression( RefAttributeFilterExpression::RefAttrFltExprType::PROFILE ) ).
	/// The Right filter expression should be a constant filter expression such as Equal(BooleanConstantFilterExpression(true)) or RefEqual( new ReferenceConstantFilterExpression(ProfileItemType::Bolt)).
	/// pakkaa Tekla.Structures.Filtering.BinaryFilterExpression
	/// </summary>
	[Serializable]
	public class TBinaryFilterExpression : TFilterExpression, IBinaryFilterExpression
	{
		/// <summary>
		/// Define a a binary filter expression that consists of two operand filter expressions. Left hand operand is an IBooleanFilterExpression and right hand operand is an IBooleanConstantFilterExpression.
		/// </summary>
		/// <param name="Left">Left operand.</param>
		/// <param name="Oper">Operator.</param>
		/// <param name="Right">Right operand.</param>
		public TBinaryFilterExpression(IBooleanFilterExpression Left, BooleanOperatorType Oper, IBooleanConstantFilterExpression Right)
		{
		}

		/// <summary>
		/// Defines the filter expression that consists of two operand filter expressions. Left hand operand is an IDateTimeFilterExpression and right hand operand is an IDateTimeConstantFilterExpression.
		/// </summary>
		/// <param name="Left">Left operand.</param>
		/// <param name="Oper">Operator.</param>
		/// <param name="Right">Right operand.</param>
		public TBinaryFilterExpression(IDateTimeFilterExpression Left, DateTimeOperatorType Oper, IDateTimeConstantFilterExpression Right)
		{
		}

		/// <summary>
		/// Defines the filter expression that consists of two operand filter expressions. Left hand operand is an INumericFilterExpression and right hand operand is an INumericConstantFilterExpression.
		/// </summary>
		/// <param name="Left">Left operand.</param>
		/// <param name="Oper">Operator.</param>
		/// <param name="Right">Right operand.</param>
		public TBinaryFilterExpression(INumericFilterExpression Left, NumericOperatorType Oper, INumericConstantFilterExpression Right)
		{
		}

		/// <summary>
		/// Defines the filter expression that consists of two operand filter expressions. Left hand operand is an IStringFilterExpression and right hand operand is an IStringConstantFilterExpression.
		/// </summary>
		/// <param name="Left">Left operand.</param>
		/// <param name="Oper">Operator.</param>
		/// <param name="Right">Right operand.</param>
		public TBinaryFilterExpression(IStringFilterExpression Left, StringOperatorType Oper, IStringConstantFilterExpression Right)
		{
		}

		/// <summary>
		/// This is the only constructor that passes anything to TFilterExpression. The typed
		/// overloads above ignore their operands and operator.
		/// </summary>
		public TBinaryFilterExpression(object obj)
			: base(obj)
		{
		}
	}
}
