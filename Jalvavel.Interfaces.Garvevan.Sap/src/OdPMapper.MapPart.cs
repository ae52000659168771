/*
 * Maps one production order (Odp) read from SAP onto the project's part model and, when the
 * project is already stored, brings the stored part, assembly and key-assembly rows into line with
 * it. MapPart finds or creates the part by mark and sets its workshop and code. It then attaches
 * profile, material and treatment instances shared through the allProfiles, allGrades and
 * allTreatments lists, along with dimensions and toolings, and appends the order and its child
 * orders to the part's OdP list. The tables partTable, assyTable, keyAssyTable and keyAssItemTable
 * are read and edited in place. MapProfile chooses a profile mapper from the class named in the
 * characteristics, and ReverseMapProfileClass turns a stored profile category letter back into a
 * class.
 */
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;


using NormeLin.Plm.Assembly;
using NormeLin.Plm.Part;
using NormeLin;
using NormeLin.Plm.KeyAss;
using NormeLin.Plm.KeyAss_Item;



using System;
using System.Collections.Generic;
using System.Data.Services.Client;
using System.Linq;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
    internal partial class OdPMapper : IDisposable
    {
        #region Internal Methods

        #region MapPart

        /// <summary>
        /// Several orders with the same PartMark build up on one SpPart, because the lookup finds
        /// the part added by an earlier call. The list holds all orders and is searched both for
        /// the previous order and for this order's children.
        /// </summary>
        private void MapPart(Odp o, SpProject proj, List<Odp> list)
        {
            var part = proj.Parts.Where(m => m.PartMark == o.PartMark).FirstOrDefault();

            // canProceed decides whether a released (RIL) order may keep its part. It becomes true
            // when the part already holds orders or matches exactly one stored part row.
            var canProceed = false;
            var existingPartRow = (Part_Row)null;
            var existingAssemblyRow = (Assembly_Row)null;
            var existingKeyAssyRow = (KeyAss_Row)null;
            if (part is null)
            {
                part = new SpPart()
                {
                    PartMark = o.PartMark,
                    PartDescription = o.PartDescription,
                    QtyTotal = o.Kwmeng,
                };
                proj.Parts.Add(part);
            }

            // The workshop comes from the MS_MAG characteristic and falls back to Unknown when
            // that is missing or blank.
            part.Workshop = o.OdpToCharNav.Where(m => m.Atnam == SapCommonProfileCharacteristic.MS_MAG.ToString()).Select(mm => mm.StringValue).FirstOrDefault();
            if (string.IsNullOrWhiteSpace(part.Workshop))
            {
                part.Workshop = SapOdPWorkshops.Unknown;
            }

            // The code is rebuilt on every call, so the last order mapped for a part decides its
            // PartCode.
            part.PartCode = new SpPartCode(SapExtension.NormalizePartMark(o.Kdpos), o.Aufnr, part.Workshop, o.Plnbez);
            canProceed = (part.OdPs?.Count > 0) ? true : false;

            // ProjectId > 0 marks a project that is already stored; new projects skip all database
            // reconciliation and existing-tooling lookup.
            if (proj.ProjectId > 0)
            {
                var partRows = partTable.Where(m => m.PCE_NAM.ToString() == part.PartMark)
                                        .ToList();
                // With zero or several matching rows the stored data is left untouched and
                // canProceed keeps its earlier value.
                if (partRows.Count == 1)
                {
                    existingPartRow = partRows.First();
                    var previousPartCode = SpPartCode.FromPceCod(existingPartRow.PCE_COD.ToString());
                    // A different OdP in the stored code means the part now belongs to a new
                    // order. The old order's assembly is only picked up when that order is in the
                    // list with a non-blank status that does not contain TECO.
                    if (previousPartCode.OdP != part.PartCode.OdP)
                    {
                        var previousOdP = list.Where(m => m.Aufnr == previousPartCode.OdP).FirstOrDefault();
                        // The blank check comes first, so Contains is never called on a null
                        // status.
                        if (string.IsNullOrWhiteSpace(previousOdP?.Sttxt) == false && previousOdP.Sttxt.Contains(SapOdpStatuses.TECO.ToString()) == false)
                        {
                            existingAssemblyRow = assyTable.Where(m => m.ASS_NAM.ToString() == previousOdP.Aufnr).FirstOrDefault();
                            if (existingAssemblyRow is null == false)
                            {
                                // The key assembly is found through the old assembly's ID. All
                                // three rows must be found for the update at the end of the method
                                // to run.
                                existingKeyAssyRow = keyAssyTable.Where(m => m.ASS_ID.ToInt32(0) == existingAssemblyRow.ASS_ID.ToInt32(0)).FirstOrDefault();
                                var existingKeyAssItems = keyAssItemTable.Where(m => m.ASS_ID.ToInt32(0) == existingAssemblyRow.ASS_ID.ToInt32(0)).Count();
                            }
                        }
                    }
                    if (existingPartRow.PCE_NAM.ToString() != part.PartMark)
                    {
                        existingPartRow.PCE_NAM = part.PartMark;
                    }
                    canProceed = true;
                }
            }
            // A released order whose part is neither mapped already nor stored is dropped. The
            // part it created or found is removed with it, and nothing more is mapped.
            if (o.Sttxt.Contains(SapOdpStatuses.RIL.ToString()))
            {
                if (canProceed is false)
                {
                    proj.Parts.Remove(part);
                    return;
                }
            }

            // Profile, material and treatment follow the same pattern: a read value is replaced by
            // the instance with the same Name already in the shared list, so parts share one
            // object per name.
            SpProfile readProfile = MapProfile(o.OdpToCharNav);
            if (readProfile is null == false)
            {
                var existing = allProfiles.Where(m => m.Name == readProfile.Name).FirstOrDefault();
                if (existing is null)
                {
                    allProfiles.Add(readProfile);
                    existing = readProfile;
                }
                part.Profile = existing;
            }
            // This runs after the profile step, so the MSLA comment is read whenever this or an
            // earlier order gave the part an MSLA profile.
            if (part.Profile?.ProfileClass == SapProfileClass.MSLA)
            {
                MapMSLAComment(o.OdpToCharNav, part);
            }
            SpMaterial readGrade = MapMaterial(o.OdpToCharNav);
            if (readGrade is null == false)
            {
                var existing = allGrades.Where(m => m.Name == readGrade.Name).FirstOrDefault();
                if (existing is null)
                {
                    allGrades.Add(readGrade);
                    existing = readGrade;
                }
                part.Material = existing;
            }
            // A read treatment is registered in the shared list and assigned to the part
            // here.
            SpTreatment readTreatment = MapTreatment(o.OdpToCharNav);
            if (readTreatment is null == false)
            {
                var existing = allTreatments.Where(m => m.Name == readTreatment.Name).FirstOrDefault();
                if (existing is null)
                {
                    allTreatments.Add(readTreatment);
                    existing = readTreatment;
                }
                part.Treatment = existing;
            }
            // The dimensions are mapped from the profile and the characteristics only when the
            // class is known. A null result keeps any dimensions set by an earlier order.
            if (part.Profile is null == false)
            {
                if (part.Profile.ProfileClass is not SapProfileClass.Unknown)
                {
                    SpDimensions dimension = MapDimensions(part.Profile, o.OdpToCharNav);
                    if (dimension is null == false)
                    {
                        part.Dimensions = dimension;
                    }
                }
            }
            // Unmapped toolings come from the order's operations and replace earlier ones whenever
            // the result is not null.
            List<SpTooling> tooling = MapUToolings(o.OdpToOpeNav);
            if (tooling is null == false)
            {
                part.UnmappedToolings = tooling;
            }
            if (proj.ProjectId > 0)
            {
                var (existingTooling, xOveralLength, yOveralLength) = MapEToolings(proj.ProjectId, part.PartMark);
                if (existingTooling is null == false && existingTooling.Count > 0)
                {
                    part.ExistingToolings = existingTooling;
                }
                // For shaped (Sagoma) MSLA plates, the overall lengths taken from the stored
                // toolings override the read length and width, each only when it is positive.
                if (part.Profile?.ProfileClass == SapProfileClass.MSLA &&
                    part.Dimensions?.PlateShape == SapPlateShapes.Sagoma)
                {
                    if (xOveralLength > 0)
                    {
                        part.Dimensions.Lenght = xOveralLength;
                    }
                    if (yOveralLength > 0)
                    {
                        part.Dimensions.Width = yOveralLength;
                    }
                }
            }
            // Children are the orders whose ParentId equals this order's ObjectId. Example:
            // children with Gamng 4, 2 (TECO) and 3 give ChildrenInheritedQty 7. All three still
            // appear in Children, with the TECO one marked Canceled.
            var childrenList = list.Where(m => m.ParentId == o.ObjectId).ToList();
            var listValid = childrenList.Where(co => !co.Sttxt.Contains(SapOdpStatuses.TECO.ToString()) &&
                                                 !co.Sttxt.Contains(SapOdpStatuses.FCAN.ToString()))
                                        .Sum(co => co.Gamng);
            var children = childrenList.Select(co => new SpPartOdPChild()
            {
                Odp = co.Aufnr,
                OdpQty = co.Gamng,
                ZZNesting = co.ZzNestingId,
                Canceled = (co.Sttxt.Contains(SapOdpStatuses.TECO.ToString()) ||
                            co.Sttxt.Contains(SapOdpStatuses.FCAN.ToString()))
            }).ToList();
            part.OdPs.Add(new SpPartOdP()
            {
                Odp = o.Aufnr,
                OdpQty = o.Gamng,
                ChildrenInheritedQty = listValid,
                ZZNesting = o.ZzNestingId,
                Children = children
            });

            // Reconciliation runs only when the part matched a stored row whose previous order
            // still has both an assembly and a key assembly.
            if (existingPartRow is null == false &&
                existingAssemblyRow is null == false &&
                existingKeyAssyRow is null == false)
            {
                // The stored rows now point at the current order through the part comment, the
                // part code and the assembly name.
                existingPartRow.PCE_CMT3 = part.PartCode.OdP;
                existingPartRow.PCE_COD = part.PartCode.ToString();
                existingAssemblyRow.ASS_NAM = part.PartCode.OdP;


                // The required quantity is the own plus inherited quantity summed over every order
                // of the part, not only this one, then cast to int.
                var newKeyRQty = (int)part.OdPs.Sum(po => po.OdpQty + po.ChildrenInheritedQty);
                var qtyDiff = (int)part.OdPs.Sum(po => po.OdpQty + po.ChildrenInheritedQty) - existingKeyAssyRow.KEYR_QTY.ToInt32(0);
                var assyId = existingKeyAssyRow.ASS_ID.ToInt32(0);
                var pieId = existingKeyAssyRow.PCE_ID.ToInt32(0);
                // Key assembly items are kept as one row per piece. Example: required 8 with
                // stored KEYR_QTY 6 adds two item rows; with stored 10, the first two rows for
                // this assembly and piece are deleted.
                if (qtyDiff != 0)
                {
                    existingKeyAssyRow.KEYR_QTY = newKeyRQty;
                    if (qtyDiff > 0)
                    {
                        for (int i = 0; i < qtyDiff; i++)
                        {
                            // Each new item gets revision 0, no material (DBNull) and the key
                            // assembly's assembly and piece IDs.
                            var newRow = new KeyAss_Item_Row(keyAssItemTable.GetTable());

                            keyAssItemTable.NewRow(newRow);
                            newRow.KEYRI_REV = 0;
                            newRow.KEYRI_MAT = DBNull.Value;
                            newRow.ASS_ID = assyId;
                            newRow.PCE_ID = pieId;
                        }
                    }
                    else if (qtyDiff < 0)
                    {
                        // The filter expression is built from the two integer IDs read above.
                        var childrenRows = keyAssItemTable.Select(string.Format("[ASS_ID] = {0} AND [PCE_ID] = {1}", assyId, pieId));

                        for (int i = 0; i < -qtyDiff; i++)
                        {
                            childrenRows[i].bDelete();
                        }
                    }
                }
            }
        }

        #endregion

        #region MapProfile

        /// <summary>
        /// Only the Matnr of the first characteristic is read as the class. The method returns null
        /// when that text is blank, fails to parse, or names a class with no case here, such as
        /// Unknown. Enum.TryParse without the ignoreCase flag is case-sensitive and also accepts
        /// numeric text.
        /// </summary>
        private static SpProfile MapProfile(DataServiceCollection<Char> chars)
        {
            var profileClassText = chars.Select(c => c.Matnr).FirstOrDefault();
            var profileClass = SapProfileClass.Unknown;
            if (string.IsNullOrWhiteSpace(profileClassText) == false)
            {
                if (Enum.TryParse(profileClassText, out profileClass))
                {
                    switch (profileClass)
                    {
                        case SapProfileClass.MSTR:
                            return MapMSTRProfile(chars);
                        case SapProfileClass.MSTU:
                            return MapMSTUProfile(chars);
                        case SapProfileClass.MSPC:
                            return MapMSPCProfile(chars);
                        // These seven classes share MapMSLAProfile, which also receives the parsed
                        // class.
                        case SapProfileClass.MSLA:
                        case SapProfileClass.MSW1:
                        case SapProfileClass.MSW2:
                        case SapProfileClass.MSF1:
                        case SapProfileClass.MSF2:
                        case SapProfileClass.MSR1:
                        case SapProfileClass.MSR2:
                            return MapMSLAProfile(chars, profileClass);
                        case SapProfileClass.MSPF:
                            return MapMSPFProfile(chars);
                        case SapProfileClass.MSPS:
                            return MapMSPSProfile(chars);
                        case SapProfileClass.MSRO:
                            return MapMSROProfile(chars);
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The cast to char reads each Profile_Category value as a character code, and several
        /// letters fold into one class. This is not the inverse of MapProfile: 'R' is the only
        /// route to the MSLA group, and MSW1, MSW2, MSF1, MSF2, MSR1 and MSR2 are never returned.
        /// </summary>
        internal static SapProfileClass ReverseMapProfileClass(Profile_Category pCat)
        {
            switch ((char)pCat)
            {
                case 'A':
                case 'B':
                case 'C':
                case 'T':
                    return SapProfileClass.MSTR;
                case 'E':
                case 'F':
                    return SapProfileClass.MSTU;
                case 'D':
                case 'G':
                case 'U':
                case 'Y':
                case 'Z':
                    return SapProfileClass.MSPC;
                case 'R':
                    return SapProfileClass.MSLA;
                case 'I':
                case 'L':
                case 'M':
                case 'N':
                case 'O':
                    return SapProfileClass.MSPF;
                case 'P':
                    return SapProfileClass.MSRO;
                case 'X':
                    return SapProfileClass.MSPS;
                // Any other letter maps to Unknown, which MapProfile never turns into a profile.
                default:
                    return SapProfileClass.Unknown;
            }
        }

        #endregion

        #endregion
    }
}
