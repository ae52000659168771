// Members and name tables of 067's resource editor that its callers use and no piece holds; written from its callers and sibling versions (040, 102).
using System;
using System.Collections.Generic;

namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
    /// <summary>
    /// The part tool names that the wrapper interface (of a later version) asks the resource editor for; no version's
    /// resource editor holds this routine and nothing shows its work, so it throws.
    /// </summary>
    public partial class SolrozoCamRscEditor
    {
        public Dictionary<string, List<string>> GetPartListTools(string[] partGuidList)
        {
            throw new NotImplementedException("SolrozoCamRscEditor.GetPartListTools: no version of the wrapper holds this routine.");
        }

        /// <summary>
        /// The engine's storage names and log texts the resource editor reads as SolrozoConstants.Storage.* and
        /// SolrozoConstants.Log.Message.* (none of them 018's; the sibling versions read them through hidden strings):
        /// 102's names where 102 reads the same place, otherwise chosen; message texts empty.
        /// </summary>
        private static class SolrozoConstants
        {
            internal static class Storage
            {
                public const string ThemIE = "CutMachine";
                public const string QualitySetId = "PpCutMachine";
                public const string Thickness = "Thickness";

                internal static class HoleType
                {
                    public const string Flat = "Cut";
                }

                internal static class Parameter
                {
                    public const string SkeletonGap = "ReducedKerf";
                    public const string DefaultGap = "DefaultGap";
                    public const string EdgeGapLeft = "SkeletonEdgeCut";
                    public const string EdgeGapRight = "SkeletonEdgeCut";
                    public const string EdgeGapTop = "SkeletonEdgeCut";
                    public const string EdgeGapBottom = "SkeletonEdgeCut";
                    public const string CommonCut = "CommonCutOuter";
                    // chosen
                    public const string UseExtType = "UseExtType";
                    public const string Slash = "/";
                }

                /// <summary>The names as the engine's parameter database spells them (chosen).</summary>
                internal static class ParameterMdb
                {
                    public const string Slash = "_";

                    internal static class Turret
                    {
                        public const string NumberOfCells = "NumberOfCells";
                    }
                }

                /// <summary>The turret's resource parameters (chosen).</summary>
                internal static class Turret
                {
                    public const string MinimumTurretPosition = "MinimumTurretPosition";
                    public const string ManualRackSetting = "ManualRackSetting";
                    public const string NumberOfCells = "NumberOfCells";
                }
            }

            internal static class Log
            {
                internal static class Message
                {
                    public const string CheckMachineConfiguration = "";
                    public const string CheckMachineUserParamConfiguration = "";
                    public const string TurretRpmError = "";
                    public const string TurretSetDefaultRpm = "";
                }
            }
        }
    }
}
