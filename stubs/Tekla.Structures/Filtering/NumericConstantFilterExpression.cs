// Stand-in for the Tekla Structures open API (no registry serves it): only what QuavoRio calls.
using System;
using System.Collections;
using System.Collections.Generic;
using Tekla.Structures.Model;

namespace Tekla.Structures.Filtering
{

    [Serializable]
    public class NumericConstantFilterExpression : ConstantFilterExpression
    {
        public NumericConstantFilterExpression(double Value) { this.Value = Value; }
        public NumericConstantFilterExpression(double Value, IFormatProvider Provider) { this.Value = Value; }
        public NumericConstantFilterExpression(Tekla.Structures.TeklaStructuresDatabaseTypeEnum ObjectType) { Value = (double)(int)ObjectType; }
    }
}
