/*
 * Converts bench data in both directions between WSBenchData and the IBenchData logic interface
 * with two mirror-image extension methods that copy field by field. Most properties keep their
 * name on both sides. Five are renamed: Project to ProjectName, Drawing to DrawingName, Assembly
 * to AssemblyName, Part to PartName and Profile to ProfileName.
 */
using NormeLin.Plm.WsBench;
using Jalvavel.Logic.Objects.Workstation;

namespace NormeLin.Plm.Providers.Mappers.Workstation
{
    internal static class BenchDataMapper
    {
        /// <summary>
        /// There is no null check here, unlike BenchMapper.ToBench, so a null d throws
        /// NullReferenceException at the first property read.
        /// </summary>
        internal static IBenchData ToBenchData(this WSBenchData d)
        {
            // Values are assigned with no conversion or trimming. A property added to either type
            // has to be added to both methods, or it is lost when data goes one way and back.
            return new BenchData()
            {
               Name   = d.Name   
               ,ProjectName = d.Project
               ,DrawingName = d.Drawing
               ,AssemblyName = d.Assembly
               ,PartName = d.Part
               ,ProfileName = d.Profile
               ,ProgarlaVel = d.ProgarlaVel
               ,Length  = d.Length 
               ,Width   = d.Width  
               ,Height  = d.Height 
               ,PosLongitudinal = d.PosLongitudinal
               ,PosTransversal = d.PosTransversal
               ,StartAngle = d.StartAngle
               ,EndAngle = d.EndAngle
               ,Custom1 = d.Custom1
               ,Custom2 = d.Custom2
               ,Custom3 = d.Custom3
               ,Custom4 = d.Custom4
               ,Custom5 = d.Custom5
               ,Custom6 = d.Custom6
               ,Lot = d.Lot
               ,PieceNumber = d.PieceNumber
               ,TotalPieces = d.TotalPieces
               ,Cnw = d.Cnw
               ,Package = d.Package
               ,Status = d.Status
               ,Type = d.Type
            };
        }

        /// <summary>
        /// Inverse of ToBenchData: it copies the same 27 properties back, reversing the five
        /// renames, and it also throws NullReferenceException on a null d.
        /// </summary>
        internal static WSBenchData ToWSBenchData(this IBenchData d)
        {
            return new WSBenchData()
            {
                Name   = d.Name   
                ,Project = d.ProjectName
               ,Drawing = d.DrawingName
               ,Assembly = d.AssemblyName
               ,Part =  d.PartName
               ,Profile  = d.ProfileName
               ,ProgarlaVel = d.ProgarlaVel
               ,Length  = d.Length 
               ,Width   = d.Width  
               ,Height  = d.Height 
               ,PosLongitudinal = d.PosLongitudinal
               ,PosTransversal = d.PosTransversal
               ,StartAngle = d.StartAngle
               ,EndAngle = d.EndAngle
               ,Custom1 = d.Custom1
               ,Custom2 = d.Custom2
               ,Custom3 = d.Custom3
               ,Custom4 = d.Custom4
               ,Custom5 = d.Custom5
               ,Custom6 = d.Custom6
               ,Lot = d.Lot
               ,PieceNumber = d.PieceNumber
               ,TotalPieces = d.TotalPieces
               ,Cnw = d.Cnw
               ,Package = d.Package
               ,Status = d.Status
                ,Type = d.Type
            };
        }
    }
}
