/*
 * Holds one tool's identity and setup state plus a list of typed attributes. Most technical
 * values, such as diameters, lengths, speeds, heights and angles, are read-only properties looked
 * up from that list on every access. Each lookup takes the first attribute with the matching enum
 * id, and a missing list or attribute reads as 0, or false for Disabled. ToString combines the
 * main values into a single summary line.
 */
using Jalvavel.Hmi.Gateway.Api.Model;
using Jalvavel.Hmi.Gateway.Model;
using Jalvavel.Hmi.Processes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Hmi.Models
{
    [System.Diagnostics.DebuggerDisplay("TS_{Type}, {Code}")]
    public class ToolDescription
    {

        public string Code { get; set; } = string.Empty;

        public int Id { get; set; } = -1;

        public bool IsInSetup { get; set; } = false;

        public int Percentage { get; set; } = 0;

        public int Status { get; set; } = 0;

        public int Type { get; set; } = -1;


        /// <summary>
        /// Stays null until assigned; while it is null, every derived property returns 0, or false
        /// for Disabled, rather than failing.
        /// </summary>
        public List<ToolAttribute> Attributes { get; set; } = null;

        public string Mat { get; set; }

        public double DMin => GetAttributeValue(AttributeDefinitionEnum.MinHoleDiameter);

        public double DMax => GetAttributeValue(AttributeDefinitionEnum.MaxHoleDiameter);

        /// <summary>
        /// The real diameter is used unless it is 0, which includes a missing attribute; then the
        /// nominal diameter is returned, and if both are missing the result is 0.
        /// </summary>
        public double Diameter { get { double d = GetAttributeValue(AttributeDefinitionEnum.RealDiameter);  return d==0 ? GetAttributeValue(AttributeDefinitionEnum.NominalDiameter): d; } }

        /// <summary>
        /// Only a value that is a boxed bool true disables the tool; a missing attribute, a
        /// non-bool value or false all give false.
        /// </summary>
        public bool Disabled { get { object o = Attributes?.FirstOrDefault(a => a.EnumId == AttributeDefinitionEnum.Disabled)?.Value.CurrentValue; return (o is bool b) && b; } }

        public double Length => GetAttributeValue(AttributeDefinitionEnum.ToolLength);

        public double Width => GetAttributeValue(AttributeDefinitionEnum.ToolWidth);

        public int DrillType { get; set; } = -1;

        public double ThkMin { get; set; } = 0.0;

        public double ThkMax { get; set; } = 0.0;

        public double DebH => GetAttributeValue(AttributeDefinitionEnum.StartPosition);

        public double FinH => GetAttributeValue(AttributeDefinitionEnum.EndPosition);

        public double Speed => GetAttributeValue(AttributeDefinitionEnum.CuttingSpeed);

        public double Angle => GetAttributeValue(AttributeDefinitionEnum.GrindingAngle);


        public double Kerf => GetAttributeValue(AttributeDefinitionEnum.KerfDiameter);

        public double PrimingDuration => GetAttributeValue(AttributeDefinitionEnum.PreHeatTime);

        public double Amperage => 0;

        private string GetAttributeDescription(AttributeDefinitionEnum attributeDefinition)
        {
            return Attributes?.FirstOrDefault(a => a.EnumId == attributeDefinition)?.Value.CurrentValue?.ToString() ?? string.Empty;
        }

        private double GetAttributeValue(AttributeDefinitionEnum attributeDefinition)
        {
            string s = Attributes?.FirstOrDefault(a => a.EnumId == attributeDefinition)?.Value.CurrentValue?.ToString() ?? "0";
            return Convert.ToDouble(s);
        }

        public override string ToString()
        {
            return $"Type: {Type}; Mat:{Mat}; Code: {Code}; Dmin: {DMin}, Dmax: {DMax}, Diam: {Diameter}; DType: {DrillType}; ThMin: {ThkMin}, ThMax: {ThkMax}; Ped: {DebH}, Ped: {FinH}, V: {Speed}, A: {Angle}";
        }
    }
}
