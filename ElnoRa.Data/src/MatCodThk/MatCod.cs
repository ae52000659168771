/*
 * Pairs an integer id with a name and orders instances by Name only.
 */
using System;
using System.Diagnostics;

namespace ElnoRa.Data.MatCodThk
{
    [DebuggerDisplay("Id={this.Id}, Name={this.Name}")]
    public class MatCod : IComparable
    {
        public int Id { get; set; }
        public string Name { get; set; }

        public int CompareTo(object obj)
        {
            // A non-MatCod argument throws InvalidCastException here.
            MatCod oth = (MatCod)obj;
            return this.Name.CompareTo(oth.Name);
        }
    }
}
