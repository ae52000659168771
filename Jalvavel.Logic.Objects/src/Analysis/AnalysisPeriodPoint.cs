/*
 * One series point made of an index, a value and a label, with no checks.
 */
using System;


namespace Jalvavel.Logic.Objects.Analysis
{
    public class AnalysisPeriodPoint : IAnalysisPeriodPoint, ILogicObject
    {
        private int index;
        private double value;
        private string label;

        public int Index { get => index; set => index = value; }
        /// <summary>
        /// this.value is needed because the field has the same name as the setter's implicit value
        /// parameter.
        /// </summary>
        public double Value { get => value; set => this.value = value; }
        public string Label { get => label; set => label = value; }
    }
}
