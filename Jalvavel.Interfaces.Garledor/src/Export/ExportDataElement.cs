/*
 * Holds one exported part record as plain, serializable data: identification strings, a quantity,
 * profile and grade text, three dimensions, and a list of treatment entries attached to the part.
 */
namespace Jalvavel.Interfaces.Garledor.Export
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    public class ExportDataElement
    {
        public ExportDataElement()
        {
            // Each string starts empty and each number at zero, so a fresh record can be read
            // without null checks; the setters still accept null.
            this.IDExterne = "";
            this.Project = "";
            this.Drawing = "";
            this.Assembly = "";
            this.Part = "";
            this.Quantity = 0;
            this.Profile = "";
            this.Grade = "";
            this.DSTVProgarlaVel = "";
            this.ProfileGroup = "";
            this.Length = 0.0;
            this.Width = 0.0;
            this.Thickness = 0.0;
            // Treatments starts as an empty list, never null, so callers can add entries directly.
            this.Treatments = new List<ExportDataElementTrt>();
        }

        public string IDExterne { get; set; }

        public string Project { get; set; }

        public string Drawing { get; set; }

        public string Assembly { get; set; }

        public string Part { get; set; }

        public int Quantity { get; set; }

        public string Profile { get; set; }

        public string Grade { get; set; }

        public string DSTVProgarlaVel { get; set; }

        public string ProfileGroup { get; set; }

        public double Length { get; set; }

        public double Width { get; set; }

        public double Thickness { get; set; }

        public List<ExportDataElementTrt> Treatments { get; set; }
    }
}
