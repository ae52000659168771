using System;

namespace NormeLin.Plm.Part
{
    /// <summary>
    /// Names that the templated-part and part-select queries of 2.Part_Factory (another version's piece, called by
    /// Jalvavel.Processes.Plm) build their SQL from: the part-face definitions, the view, column and parameter names. They did not
    /// come with the commit and nothing in the tree spells them: each one throws NotSupportedException when reached.
    /// </summary>
    public static partial class Part_Factory
    {
        private static class Constants
        {
            public static string FtRectpm
            {
                get { throw new NotSupportedException("Part_Factory.Constants.FtRectpm: its body did not come with the commit"); }
            }

            public static string FtRectppMill
            {
                get { throw new NotSupportedException("Part_Factory.Constants.FtRectppMill: its body did not come with the commit"); }
            }

            public static string FtRectCamppm
            {
                get { throw new NotSupportedException("Part_Factory.Constants.FtRectCamppm: its body did not come with the commit"); }
            }

            public static string FtRectCampp
            {
                get { throw new NotSupportedException("Part_Factory.Constants.FtRectCampp: its body did not come with the commit"); }
            }

            public static string FtPlancher
            {
                get { throw new NotSupportedException("Part_Factory.Constants.FtPlancher: its body did not come with the commit"); }
            }

            public static string FtTubeGarlavel
            {
                get { throw new NotSupportedException("Part_Factory.Constants.FtTubeGarlavel: its body did not come with the commit"); }
            }

            public static string FtCircle
            {
                get { throw new NotSupportedException("Part_Factory.Constants.FtCircle: its body did not come with the commit"); }
            }

            public static string FtTubeCircle
            {
                get { throw new NotSupportedException("Part_Factory.Constants.FtTubeCircle: its body did not come with the commit"); }
            }

            public static string FtTubeCirclepm
            {
                get { throw new NotSupportedException("Part_Factory.Constants.FtTubeCirclepm: its body did not come with the commit"); }
            }

            public static string FtTubeElliptic
            {
                get { throw new NotSupportedException("Part_Factory.Constants.FtTubeElliptic: its body did not come with the commit"); }
            }

            public static string FtProfilExtru
            {
                get { throw new NotSupportedException("Part_Factory.Constants.FtProfilExtru: its body did not come with the commit"); }
            }

            public static string FtRectPlancher
            {
                get { throw new NotSupportedException("Part_Factory.Constants.FtRectPlancher: its body did not come with the commit"); }
            }

            public static string FtRectTub
            {
                get { throw new NotSupportedException("Part_Factory.Constants.FtRectTub: its body did not come with the commit"); }
            }
        }

        private static class HDbPart
        {
            public static string ViewName
            {
                get { throw new NotSupportedException("Part_Factory.HDbPart.ViewName: its body did not come with the commit"); }
            }

            public static string HC_PreProjectName
            {
                get { throw new NotSupportedException("Part_Factory.HDbPart.HC_PreProjectName: its body did not come with the commit"); }
            }

            // The part-name column (Part.HC_Name in another version).
            public static string HC_Name
            {
                get { throw new NotSupportedException("Part_Factory.HDbPart.HC_Name: its body did not come with the commit"); }
            }
        }

        private static class ContractProject
        {
            public static string HC_Id
            {
                get { throw new NotSupportedException("Part_Factory.ContractProject.HC_Id: its body did not come with the commit"); }
            }
        }

        private static class HInfoPart
        {
            public static string RenameRef
            {
                get { throw new NotSupportedException("Part_Factory.HInfoPart.RenameRef: its body did not come with the commit"); }
            }
        }

        private static class Cst
        {
            public static string Guid
            {
                get { throw new NotSupportedException("Part_Factory.Cst.Guid: its body did not come with the commit"); }
            }
        }

        private static string Wstr
        {
            get { throw new NotSupportedException("Part_Factory.Wstr: its body did not come with the commit"); }
        }
    }
}
