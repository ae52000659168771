/*
 * Writes one part's data and its assembly's data into a spreadsheet document through the base
 * filler's SetDocumentValue calls. BuildFieldList gives the base class the part layout of the
 * field list. SetInfo must receive an XlsInfo that carries both a part and an assembly. It first
 * fills the part's named ranges and profile, then the assembly's named ranges, then the master
 * part's profile, and last a table of the assembly's parts written row by row from
 * PartAssemblyListIndex.
 */
using Jalvavel.Processes.Plm.TimeCalculation.Xls;
using ValvoNia.Base.Xls;
using System;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Processes.Plm.TimeCalculation.Part.Xls
{
    public class XlsPartFiller : XlsBaseFiller
    {
        #region Costructor
        public XlsPartFiller(XlsDocument xlsDocument)
            : base(xlsDocument)
        {
        }
        #endregion

        #region Public consts
        /// <summary>
        /// First row of the assembly part table. Each entry of PartInfoList goes one row further
        /// down, in columns 0 to 2.
        /// </summary>
        public const int PartAssemblyListIndex = 27;
        #endregion

        #region Methods
        protected override XlsFieldList BuildFieldList()
        {
            return XlsFieldList.BuildForPart();
        }

        protected override void SetInfo(XlsBaseInfo info)
        {
            // A null argument and an argument that is not an XlsInfo both end in
            // ArgumentNullException, so callers must pass an XlsInfo specifically.
            if ((info == null) || !(info is XlsInfo))
                throw new ArgumentNullException(nameof(info));

            XlsInfo obj = (XlsInfo) info;

            // Part ranges are written before assembly ranges, so a null AssemblyInfo throws only
            // after every part value is already in the document, leaving it holding part data
            // alone.
            SetPartInfo(obj.PartInfo);

            SetAssemblyInfo(obj.AssemblyInfo);
        }

        private void SetPartInfo(XlsPartInfo info)
        {
            if (info == null)
                throw new ArgumentNullException(nameof(info));

            SetDocumentValue(XlsTplRanges.PartQuantity, info.Quantity);

            // BackBreak and FrontBreak are created by the XlsPartInfo constructor and have no
            // setter, so these angle reads need no null check.
            SetDocumentValue(XlsTplRanges.PartWebBackBreak, info.BackBreak.WebAngle);

            SetDocumentValue(XlsTplRanges.PartFlangeFrontBreak, info.FrontBreak.FlangeAngle);

            SetDocumentValue(XlsTplRanges.PartToolingQuantity3, info.ToolingQuantity3);

            SetDocumentValue(XlsTplRanges.PartProjectCustomerName, info.CustomerProjectName);

            SetDocumentValue(XlsTplRanges.PartName, info.Name);

            SetDocumentValue(XlsTplRanges.PartLength, info.Length);

            SetDocumentValue(XlsTplRanges.PartToolingQuantity1, info.ToolingQuantity1);

            SetDocumentValue(XlsTplRanges.PartToolingQuantity, info.ToolingQuantity);

            SetDocumentValue(XlsTplRanges.PartProjectName, info.ProjectName);

            // The part's profile goes through the base class's SetProfileInfo, while the master
            // part profile further down uses the local SetMasterPartProfile.
            SetProfileInfo(info.PartProfile);

            SetDocumentValue(XlsTplRanges.PartWidth, info.Width);

            SetDocumentValue(XlsTplRanges.PartToolingQuantity4, info.ToolingQuantity4);

            SetDocumentValue(XlsTplRanges.PartWeight, info.Weight);

            SetDocumentValue(XlsTplRanges.PartArea, info.Area);

            SetDocumentValue(XlsTplRanges.PartFlangeBackBreak, info.BackBreak.FlangeAngle);

            SetDocumentValue(XlsTplRanges.PartFabricationGroup, info.ProfileGroupName);

            SetDocumentValue(XlsTplRanges.PartMaterialName, info.MaterialName);

            SetDocumentValue(XlsTplRanges.PartToolingQuantity2, info.ToolingQuantity2);

            SetDocumentValue(XlsTplRanges.PartWebFrontBreak, info.FrontBreak.WebAngle);
        }

        /// <summary>
        /// Writes the assembly's own ranges, then the master part profile, then the per-part table.
        /// A null PartInfoList would fail in the foreach with a NullReferenceException after the
        /// scalar ranges were written.
        /// </summary>
        private void SetAssemblyInfo(XlsAssemblyInfo info)
        {
            if (info == null)
                throw new ArgumentNullException(nameof(info));

            SetDocumentValue(XlsTplRanges.AssemblyName, info.Name);

            SetDocumentValue(XlsTplRanges.AssemblyPartQuantity, info.PartQuantity);

            SetDocumentValue(XlsTplRanges.AssemblyMasterPartName, info.MasterPartName);

            SetDocumentValue(XlsTplRanges.MasterPartScribingProbing, info.MasterPartScribingProbing);

            SetDocumentValue(XlsTplRanges.MasterPartScribing, info.MasterPartScribing);

            SetDocumentValue(XlsTplRanges.AssemblyWeightNet, info.WeightNet);

            SetDocumentValue(XlsTplRanges.AssemblyPartDescriptionQuantity, info.PartDescriptionQuantity);

            SetDocumentValue(XlsTplRanges.AssemblyWeight, info.Weight);

            SetMasterPartProfile(info.MasterPartProfile);

            SetDocumentValue(XlsTplRanges.AssemblageArea, info.Area);

            // Table rows start at PartAssemblyListIndex, so for three parts the rows are 27, 28
            // and 29. An empty list writes no rows. Rows below the last part are not touched here,
            // so whatever they already hold is left as it is.
            int row = PartAssemblyListIndex;

            foreach (var part in info.PartInfoList)
            {
                // Column 0 holds the part weight, column 1 its quantity and column 2 its profile
                // name.
                SetDocumentValue(row, 0, part.Weight);

                SetDocumentValue(row, 1, part.Quantity);

                SetDocumentValue(row, 2, part.ProfileName);                

                // next row
                row++;
            }
        }

        /// <summary>
        /// Fills the master part's profile ranges. Both branches write the same 24 ranges, so a
        /// missing profile blanks every one of them instead of leaving earlier values in place.
        /// </summary>
        private void SetMasterPartProfile(XlsProfileInfo info)
        {
            if (info == null)
            {
                // A missing profile sets the two text ranges to null and every numeric range to 0.
                // The (string) cast makes the null literal pick the string overload of
                // SetDocumentValue.
                SetDocumentValue(XlsTplRanges.MasterPartProfileName, (string) null);

                SetDocumentValue(XlsTplRanges.MasterPartProfileC, 0);
                SetDocumentValue(XlsTplRanges.MasterPartProfileSection, 0);
                SetDocumentValue(XlsTplRanges.MasterPartProfilePrc, 0);
                SetDocumentValue(XlsTplRanges.MasterPartProfileC1, 0);
                SetDocumentValue(XlsTplRanges.MasterPartProfileE1, 0);
                SetDocumentValue(XlsTplRanges.MasterPartProfileR2, 0);
                SetDocumentValue(XlsTplRanges.MasterPartProfileH1, 0);
                SetDocumentValue(XlsTplRanges.MasterPartProfileTr1, 0);
                SetDocumentValue(XlsTplRanges.MasterPartProfileB1, 0);
                SetDocumentValue(XlsTplRanges.MasterPartProfileTr, 0);
                SetDocumentValue(XlsTplRanges.MasterPartProfilePrc1, 0);
                SetDocumentValue(XlsTplRanges.MasterPartProfileEy, 0);
                SetDocumentValue(XlsTplRanges.MasterPartProfileB, 0);
                SetDocumentValue(XlsTplRanges.MasterPartProfileLinearArea, 0);
                SetDocumentValue(XlsTplRanges.MasterPartProfileA1, 0);
                SetDocumentValue(XlsTplRanges.MasterPartProfileCategory, (string) null);
                SetDocumentValue(XlsTplRanges.MasterPartProfileR1, 0);
                SetDocumentValue(XlsTplRanges.MasterPartProfileR, 0);
                SetDocumentValue(XlsTplRanges.MasterPartProfileE, 0);
                SetDocumentValue(XlsTplRanges.MasterPartProfileH, 0);
                SetDocumentValue(XlsTplRanges.MasterPartProfileLinearWeight, 0);
                SetDocumentValue(XlsTplRanges.MasterPartProfileEx, 0);
                SetDocumentValue(XlsTplRanges.MasterPartProfileA, 0);

                return;
            }

            SetDocumentValue(XlsTplRanges.MasterPartProfileName, Convert.ToString(info.Name));

            SetDocumentValue(XlsTplRanges.MasterPartProfileC1, (double) info.C1.ToDouble());
            SetDocumentValue(XlsTplRanges.MasterPartProfileC, (double) info.C.ToDouble());
            SetDocumentValue(XlsTplRanges.MasterPartProfileSection, (double) info.SEC.ToDouble());
            SetDocumentValue(XlsTplRanges.MasterPartProfilePrc, (double) info.PRC.ToDouble());
            SetDocumentValue(XlsTplRanges.MasterPartProfileE1, (double) info.E1.ToDouble());
            SetDocumentValue(XlsTplRanges.MasterPartProfileR2, (double) info.R2.ToDouble());
            SetDocumentValue(XlsTplRanges.MasterPartProfileH1, (double) info.H1.ToDouble());
            SetDocumentValue(XlsTplRanges.MasterPartProfileTr1, (double) info.TR1.ToDouble());
            SetDocumentValue(XlsTplRanges.MasterPartProfileB1, (double) info.B1.ToDouble());
            SetDocumentValue(XlsTplRanges.MasterPartProfileTr, (double) info.TR.ToDouble());
            SetDocumentValue(XlsTplRanges.MasterPartProfilePrc1, (double) info.PRC1.ToDouble());
            SetDocumentValue(XlsTplRanges.MasterPartProfileEy, (double) info.EY.ToDouble());
            SetDocumentValue(XlsTplRanges.MasterPartProfileB, (double) info.B.ToDouble());
            // Range names differ from property names here: SRF feeds the linear area range, and in
            // the same way SEC feeds Section and PDS feeds LinearWeight.
            SetDocumentValue(XlsTplRanges.MasterPartProfileLinearArea, (double) info.SRF.ToDouble());
            SetDocumentValue(XlsTplRanges.MasterPartProfileA1, (double) info.A1.ToDouble());
            SetDocumentValue(XlsTplRanges.MasterPartProfileCategory, Convert.ToString(info.Category));
            SetDocumentValue(XlsTplRanges.MasterPartProfileR1, (double) info.R1.ToDouble());
            SetDocumentValue(XlsTplRanges.MasterPartProfileR, (double) info.R.ToDouble());
            
            SetDocumentValue(XlsTplRanges.MasterPartProfileE, (double) info.E.ToDouble());
            SetDocumentValue(XlsTplRanges.MasterPartProfileH, (double) info.H.ToDouble());
            SetDocumentValue(XlsTplRanges.MasterPartProfileLinearWeight, (double) info.PDS.ToDouble());
            SetDocumentValue(XlsTplRanges.MasterPartProfileEx, (double) info.EX.ToDouble());
            SetDocumentValue(XlsTplRanges.MasterPartProfileA, (double) info.A.ToDouble());
        }
        #endregion
    }
}
