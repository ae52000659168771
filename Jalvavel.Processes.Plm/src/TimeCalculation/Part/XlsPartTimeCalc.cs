/*
 * Computes a part's time from a spreadsheet template read from a stream. The constructor loads the
 * document once and wraps it in an XlsPartFiller. Each Calculate call builds a fresh XlsInfo from
 * the part's profile, breaks, project, customer, tooling and assembly rows. It then hands that
 * info to the filler and returns the filler's result. If the filler reports invalid, or any step
 * throws, Calculate returns 0. OnDispose releases both the document and the filler.
 */
using System;
using System.Data;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Xls;
using Data = NormeLin;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using NormeLin.Base.Project;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.PartTool;
using Jalvavel.Processes.Plm.TimeCalculation.Part.Xls;

namespace Jalvavel.Processes.Plm.TimeCalculation.Part
{
    public sealed class XlsPartTimeCalc : PartTimeCalc, IDisposable
    {
        /// <summary>
        /// Created over the same document the constructor read; it is filled from an XlsInfo and
        /// then queried for the result.
        /// </summary>
        private XlsPartFiller fXlsPartFiller;
        private XlsDocument fXlsDocument;

        public XlsPartTimeCalc(System.IO.Stream stream) : base()
        {
            fXlsDocument = new XlsDocument();
            try
            {
                // If reading fails, the partly read document is disposed and the exception is
                // rethrown, so the filler is never created and no open document is kept.
                fXlsDocument.Read(stream);
            }
            catch
            {
                fXlsDocument.Dispose();
                fXlsDocument = null;
                throw;
            }
            fXlsPartFiller = new XlsPartFiller(fXlsDocument);
        }

        /// <summary>
        /// Runs gather, fill and read in that order, because the filler can only give a result
        /// after Fill has written the gathered data into the workbook.
        /// </summary>
        public override double Calculate()
        {
            double result = 0;

            try
            {
                if (fXlsPartFiller.IsValid)
                {
                    XlsInfo xlsInfo = GetInformations();
                    fXlsPartFiller.Fill(xlsInfo);
                    result = fXlsPartFiller.GetResult();
                }
            }
            catch (Exception ex)
            {
               // Any failure, including the InvalidOperationException GetInformations throws for a
               // missing assembly row, is logged here, and the caller receives 0 rather than an
               // exception.
               Log.WriteLog(ex, GetType().Name + "exception", "", false);
            }

            return result;
        }

        public override void OnDispose()
        {
            // Each field is disposed and then set to null, so a second call skips it.
            base.OnDispose();

            if (fXlsDocument != null)
            {
                fXlsDocument.Dispose();
                fXlsDocument = null;
            }
            if (fXlsPartFiller != null)
            {
                fXlsPartFiller.Dispose();
                fXlsPartFiller = null;
            }
        }

        private XlsInfo GetInformations()
        {
            XlsInfo result = new XlsInfo();

            // Profile Information
            Data.Base.Profile.Profile_Row ProfileRow = Parameters.GetProfileRow(NestdetRow.PRF_ID.ToInt32());
            // The part's own profile comes from the nesting row's profile id; the master part
            // profile of the assembly is filled separately further down.
            result.SetProfileInfo(ProfileRow);

            /* Part Information */

            // Break
            double rightWeb = 0;
            // Every angle starts at 0, which stays as the value for any side or kind that has no
            // break with a positive angle.
            double rightFlange = 0;
            double leftWeb = 0;
            double leftFlange = 0;

            ValvoNia.Cad.Cam3D.ProjectStructure.Part part = Cam3D.ProjectStructure.Parts.GetFirst();
            // Example: a right break with web 30 and a left break with flange 45 give BackBreak
            // web 30 and FrontBreak flange 45, with the other two angles left at 0.
            if (part.GetToolings().Breaks != null)
            {
                foreach (var partBreak in part.GetToolings().Breaks)
                {
                    // A positive web angle takes precedence, so a break with both angles positive
                    // records only its web angle, and a break with neither is ignored.
                    if (partBreak.WebAngle > 0)
                    {
                        // Any side other than Right counts as left; a later break on the same side
                        // and kind overwrites an earlier one.
                        if (partBreak.Side == PartBreakSide.Right)
                            rightWeb = partBreak.WebAngle;
                        else
                            leftWeb = partBreak.WebAngle;
                    }
                    else if (partBreak.FlangeAngle > 0)
                    {
                        if (partBreak.Side == PartBreakSide.Right)
                            rightFlange = partBreak.FlangeAngle;
                        else
                            leftFlange = partBreak.FlangeAngle;
                    }
                }
            }

            // Left breaks map to the front end and right breaks to the back end.
            result.PartInfo.FrontBreak.WebAngle = leftWeb;
            result.PartInfo.FrontBreak.FlangeAngle = leftFlange;
            result.PartInfo.BackBreak.WebAngle = rightWeb;
            result.PartInfo.BackBreak.FlangeAngle = rightFlange;

            // Karta Information
            result.PartInfo.ProfileGroupName = System.Convert.ToString(Parameters.GetGrpFabRow(NestdetRow.GRP_ID.ToInt32()).GRP_NAM);
            result.PartInfo.MaterialName = System.Convert.ToString(NestdetRow.MAT_NAM);
            // The quantity is fixed at 1 for the part being calculated.
            result.PartInfo.Quantity = 1;

            // Project Information
            Data.Base.Project.Project_Row ProjectRow = Parameters.GetProjectRow(PartInfo.ComId.ToInt32());
            result.PartInfo.ProjectName = System.Convert.ToString(ProjectRow.COM_NAM);

            // A customer id of 0 means no customer lookup is done, and CustomerProjectName keeps
            // its default value.
            if (ProjectRow.CLI_ID.ToInt32() != 0)
            {
                result.PartInfo.CustomerProjectName = System.Convert.ToString(Parameters.GetCustomerRow(ProjectRow.CLI_ID.ToInt32()).CLI_NAM);
            }

            // Part Information
            result.PartInfo.Area = PartInfo.PceSur.ToDouble();
            result.PartInfo.Weight = PartInfo.PcePds.ToDouble();
            result.PartInfo.Name = System.Convert.ToString(PartInfo.PceNam);
            result.PartInfo.Length = PartInfo.PceLen.ToDouble();
            result.PartInfo.Width = PartInfo.PceWdt.ToDouble();

            // Tooling Information
            if (PartToolRow != null)
            {
                // The cast truncates toward zero, so a stored quantity of 2.9 becomes 2; without a
                // tooling row all five quantities keep their defaults.
                result.PartInfo.ToolingQuantity4 = (int)PartToolRow.PTO_QT4.ToDouble();
                result.PartInfo.ToolingQuantity3 = (int)PartToolRow.PTO_QT3.ToDouble();
                result.PartInfo.ToolingQuantity2 = (int)PartToolRow.PTO_QT2.ToDouble();
                result.PartInfo.ToolingQuantity1 = (int)PartToolRow.PTO_QT1.ToDouble();
                result.PartInfo.ToolingQuantity = (int)PartToolRow.PTO_QTY.ToDouble();
            }

            /* Assembly Information */

            if (!NestdetRow.ASS_ID.IsNullOrDbNull())
            {
                // The assembly is looked up by both the assembly id and the nesting id; if no row
                // comes back, the else branch throws, so a part that names an assembly never gets
                // calculated without assembly data.
                DataRow assemblyRow = Parameters.GetAssemblyInfos(NestdetRow.ASS_ID.ToInt32(), NestdetRow.RAT_NED_ID.ToInt32());
                if (assemblyRow != null)
                {
                    if (PartToolRow != null)
                    {
                        // The scribing values are taken only when the part's tooling maps to the
                        // RefAssy machining type; otherwise both stay 0.
                        var toolingRow = Parameters.GetToolingTable().FirstOrDefault(GetToolingInformation);
                        if (toolingRow != null && toolingRow.Usinage == ValvoNia.Base.Enums.Usinage.RefAssy)
                        {
                            result.AssemblyInfo.MasterPartScribing = PartToolRow.PTO_QT1.ToDouble();
                            result.AssemblyInfo.MasterPartScribingProbing = PartToolRow.PTO_QT2.ToDouble();
                        }
                    }

                    // If the assembly's profile id finds no row, MasterPartProfile keeps the
                    // values it had when constructed.
                    Data.Base.Profile.Profile_Row profileRow = Parameters.GetProfileRow(assemblyRow[Assbly_Base.PRF_ID].ToInt32());
                    if (profileRow != null)
                    {
                        result.AssemblyInfo.MasterPartProfile.Name = System.Convert.ToString(profileRow.PRF_NAM);
                        result.AssemblyInfo.MasterPartProfile.Category = System.Convert.ToString(profileRow.PRF_CAT);
                        result.AssemblyInfo.MasterPartProfile.A = profileRow.PRF_A.ToDouble();
                        result.AssemblyInfo.MasterPartProfile.A1 = profileRow.PRF_A1.ToDouble();
                        result.AssemblyInfo.MasterPartProfile.B = profileRow.PRF_B.ToDouble();
                        result.AssemblyInfo.MasterPartProfile.B1 = profileRow.PRF_B1.ToDouble();
                        result.AssemblyInfo.MasterPartProfile.C = profileRow.PRF_C.ToDouble();
                        result.AssemblyInfo.MasterPartProfile.C1 = profileRow.PRF_C1.ToDouble();
                        result.AssemblyInfo.MasterPartProfile.E = profileRow.PRF_E.ToDouble();
                        result.AssemblyInfo.MasterPartProfile.E1 = profileRow.PRF_E1.ToDouble();
                        result.AssemblyInfo.MasterPartProfile.EX = profileRow.PRF_EX.ToDouble();
                        result.AssemblyInfo.MasterPartProfile.EY = profileRow.PRF_EY.ToDouble();
                        result.AssemblyInfo.MasterPartProfile.H = profileRow.PRF_H.ToDouble();
                        result.AssemblyInfo.MasterPartProfile.H1 = profileRow.PRF_H1.ToDouble();
                        result.AssemblyInfo.MasterPartProfile.PDS = profileRow.PRF_PDS.ToDouble();
                        result.AssemblyInfo.MasterPartProfile.PRC = profileRow.PRF_PRC.ToDouble();
                        result.AssemblyInfo.MasterPartProfile.PRC1 = profileRow.PRF_PRC1.ToDouble();
                        result.AssemblyInfo.MasterPartProfile.R = profileRow.PRF_R.ToDouble();
                        result.AssemblyInfo.MasterPartProfile.R1 = profileRow.PRF_R1.ToDouble();
                        result.AssemblyInfo.MasterPartProfile.R2 = profileRow.PRF_R2.ToDouble();
                        result.AssemblyInfo.MasterPartProfile.SEC = profileRow.PRF_SEC.ToDouble();
                        result.AssemblyInfo.MasterPartProfile.SRF = profileRow.PRF_SRF.ToDouble();
                        result.AssemblyInfo.MasterPartProfile.TR = profileRow.PRF_TR.ToDouble();
                        result.AssemblyInfo.MasterPartProfile.TR1 = profileRow.PRF_TR1.ToDouble();
                    }

                    result.AssemblyInfo.Name = System.Convert.ToString(assemblyRow[Assbly_Base.ASS_NAM]);
                    // The name is trimmed of surrounding whitespace; the setter accepts it because
                    // HaveMasterPart starts as true on a new XlsAssemblyInfo.
                    result.AssemblyInfo.MasterPartName = assemblyRow[Assbly_Base.PCE_NAM].ToString().Trim();
                    result.AssemblyInfo.PartDescriptionQuantity = assemblyRow[Assbly_Base.ASS_QTN].ToInt32();
                    result.AssemblyInfo.Area = assemblyRow[Assbly_Base.ASS_SUR].ToDouble();
                    result.AssemblyInfo.Weight = assemblyRow[Assbly_Base.ASS_PDS].ToDouble();
                    result.AssemblyInfo.PartQuantity = assemblyRow[Assbly_Base.ASS_PCE_QTR].ToInt32();
                    result.AssemblyInfo.WeightNet = assemblyRow[Assbly_Base.ASS_PDS_TTL].ToDouble();

                    // One XlsPartAssemblyInfo is added per assembly part row, in row order; an
                    // assembly with no part rows leaves PartInfoList empty.
                    foreach (DataRow assemblypartRow in Parameters.GetAssemblyParts(assemblyRow[Basemnt.ASS_ID].ToInt32()).Rows)
                    {
                        XlsPartAssemblyInfo partInfo = new XlsPartAssemblyInfo();
                        partInfo.Weight = assemblypartRow[AssPce.PCE_PDS].ToDouble();
                        partInfo.Quantity = assemblypartRow[AssPceIfo.PCE_QTY].ToInt32();
                        partInfo.ProfileName = System.Convert.ToString(assemblypartRow[AssPceIfo.PCE_NAM]);
                        result.AssemblyInfo.PartInfoList.Add(partInfo);
                    }
                }
                else
                    throw new InvalidOperationException();
            }

            return result;
        }

        /// <summary>
        /// Predicate for FirstOrDefault over the tooling table, matching on tooling id; it is used
        /// only after PartToolRow has been checked for null.
        /// </summary>
        private bool GetToolingInformation(NormeLin.Base.Tooling.Tooling_Row arg)
        {
            return arg.TOL_ID.ToInt32() == PartToolRow.TOL_ID.ToInt32();
        }
    }
}
