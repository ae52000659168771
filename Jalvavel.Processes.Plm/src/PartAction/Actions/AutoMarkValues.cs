/*
 * Copies the fields of an AutoMarkPartStat into a dictionary keyed by MarkNameType, turning
 * non-text fields into strings and leaving out every key that ParamUtils.IsParamValid rejects. The
 * private constructor leaves GetFromPartStat as the only way to create an instance from outside
 * the class.
 */
namespace Jalvavel.Processes.Plm.PartAction.Actions
{
    using System;
    using System.Collections.Generic;
    using ValvoNia.Base;
    using NormeLin.Plm.Part;

    public class AutoMarkValues: Dictionary<MarkNameType,String> {
         /// <summary>
         /// Dictionary.Add throws on a repeated key, so each MarkNameType may be passed at most
         /// once per instance; GetFromPartStat passes each key exactly once.
         /// </summary>
         void AddIfValid( MarkNameType name, String value) {
            if (ParamUtils.IsParamValid(name)) this.Add(name, value);
        }
        
        private AutoMarkValues() {}

        public static AutoMarkValues GetFromPartStat(AutoMarkPartStat partStat){
            AutoMarkValues values = new AutoMarkValues();
            values.AddIfValid(MarkNameType.Project, partStat.ComNam);
            values.AddIfValid(MarkNameType.ProjectDescription, partStat.ComDes);
            values.AddIfValid(MarkNameType.Drawing, partStat.DwgNam);
            values.AddIfValid(MarkNameType.DrawingDescription, partStat.DwgDes);
            values.AddIfValid(MarkNameType.Assembly, partStat.AssNam);
            values.AddIfValid(MarkNameType.AssemblyComment1, partStat.AssCmt1);
            values.AddIfValid(MarkNameType.AssemblyComment2, partStat.AssCmt2);
            values.AddIfValid(MarkNameType.AssemblyComment3, partStat.AssCmt3);
            values.AddIfValid(MarkNameType.Part, partStat.PceNam);
            values.AddIfValid(MarkNameType.PartComment1, partStat.PceCmt1);
            values.AddIfValid(MarkNameType.PartComment2, partStat.PceCmt2);
            values.AddIfValid(MarkNameType.PartComment3, partStat.PceCmt3);
            values.AddIfValid(MarkNameType.PartComment4, partStat.PceCmt4);
            // Math.Round with zero digits rounds half to even by default, so a length of 12.5
            // gives "12" and 13.5 gives "14".
            values.AddIfValid(MarkNameType.PartLength, Math.Round(partStat.PceLen,0).ToString());
            values.AddIfValid(MarkNameType.Description, partStat.PceDesc);
            values.AddIfValid(MarkNameType.MaterialShortCode, partStat.MatCod);
            values.AddIfValid(MarkNameType.SourceProject, partStat.SourceProject);
            // Sub-assembly components report the sub-assembly name as their source part instead of
            // SourcePart.
            values.AddIfValid(MarkNameType.SourcePart, partStat.IsSubAssemblyComponent ? partStat.SubAssemblyName : partStat.SourcePart);
            values.AddIfValid(MarkNameType.Material, partStat.Material);
            values.AddIfValid(MarkNameType.Painting, partStat.Painting);
            values.AddIfValid(MarkNameType.Treatment, partStat.Treatment);
            // The GUID entry holds only the flag "1" or "0", not the GUID itself.
            values.AddIfValid(MarkNameType.PartGUID, partStat.HaveGUID ? "1" : "0");
            values.AddIfValid(MarkNameType.Phase,partStat.FasNam);
            values.AddIfValid(MarkNameType.Job, partStat.JobNam);
            return values;
        }
    }
   
}
