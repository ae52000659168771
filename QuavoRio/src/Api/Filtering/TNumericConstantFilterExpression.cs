/*
 * Numeric constant expression with a constructor for Double and for each signed and unsigned
 * integer width, each also taking a format provider, plus one for a database type enum value.
 */
using System;


namespace QuavoRio.Api.Filtering
{
  [Serializable]
  public class TNumericConstantFilterExpression : TDataFilterExpression, INumericConstantFilterExpression
  {
    /// <summary>
    /// Like every value constructor here, this one discards its argument and runs the base
    /// parameterless constructor, so the number is not kept by this class.
    /// </summary>
    public TNumericConstantFilterExpression ( Double Value )
    {
    }
    public TNumericConstantFilterExpression ( Int32 Value )
    {
    }
    public TNumericConstantFilterExpression ( Int64 Value )
    {
    }
    public TNumericConstantFilterExpression ( Int16 Value )
    {
    }
    /// <summary>
    /// An enum-typed argument binds here, but a plain integer literal such as 0 binds to the Int32
    /// overload instead.
    /// </summary>
    public TNumericConstantFilterExpression ( TeklaStructuresDatabaseTypeEnum ObjectType )
    {
    }
    public TNumericConstantFilterExpression ( UInt32 Value )
    {
    }
    public TNumericConstantFilterExpression ( UInt64 Value )
    {
    }
    public TNumericConstantFilterExpression ( UInt16 Value )
    {
    }
    public TNumericConstantFilterExpression ( Double Value , IFormatProvider Provider )
    {
    }
    public TNumericConstantFilterExpression(Int32 Value, IFormatProvider Provider )
    {
    }
    public TNumericConstantFilterExpression(Int64 Value, IFormatProvider Provider )
    {
    }
    public TNumericConstantFilterExpression(Int16 Value, IFormatProvider Provider )
    {
    }
    public TNumericConstantFilterExpression(UInt32 Value, IFormatProvider Provider )
    {
    }
    public TNumericConstantFilterExpression(UInt64 Value, IFormatProvider Provider )
    {
    }
    public TNumericConstantFilterExpression ( UInt16 Value , IFormatProvider Provider )
    {
    }
    /// <summary>
    /// The only constructor that forwards anything, handing obj to the base.
    /// </summary>
    public TNumericConstantFilterExpression ( Object obj ) : base ( obj )
    {
    }
  }
}
