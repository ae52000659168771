/*
 * Converts the data layer's feedback, error, profile, employee, phase, job, storage and guid rows
 * to and from the mobile client's models, and places submitted quantities and times on the
 * matching feedback rows. The Put*IntoFbkTable methods can first spread a total time with
 * DispatchInputTotalTime. They then key the feedback table, find the row for each submitted part,
 * bar or bundle, and copy its input through PartToRow, BarToRow or BundleToRow. They also cap the
 * quantity at REMAINING_QTY. Items with no row, or with a surplus, are collected into
 * caller-supplied "missing" lists. The class keeps no state of its own; its methods change the
 * arguments passed in.
 */
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Employee;
using NormeLin.Base.Location;
using NormeLin.Base.Profile;
using NormeLin.Base.Storage;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using NormeLin.Plm.Job;
using NormeLin.Plm.Part;
using NormeLin.Plm.Phase;
using Jalvavel.Rest.FeedbackMobile.Model;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback;
using Jalvavel.Rest.FeedbackMobile.Model.Feedback.TimeTracking;
using Jalvavel.Rest.FeedbackMobile.Repository;
using System;
using Data = NormeLin;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using AssemblyTrackingInfo = Jalvavel.Rest.FeedbackMobile.Model.Feedback.AssemblyTrackingInfo;
using GuidPart = Jalvavel.Rest.FeedbackMobile.Model.Feedback.GuidPart;
namespace Jalvavel.Rest.FeedbackMobile.Ancillary
{
    /// <summary>
    /// Static helpers that copy values between feedback view rows, error rows and the mobile client
    /// models, and that match submitted quantities and time to open work.
    /// </summary>
    public static class Mappers
    {
        /// <summary>
        /// Writes a client Part's input onto an existing feedback row and returns that same row.
        /// Quantity, time, comment and end date are overwritten every time. The tracking list is
        /// replaced with converted data-layer objects, and is empty when the part has none.
        /// GuidList is replaced only in the guarded block below. Otherwise the row keeps whatever
        /// GuidList it already held.
        /// </summary>
        public static View_Feedback_Man_Row PartToRow(this Part part, View_Feedback_Man_Row row)
        {
            row.INPUT_QTY = part.Quantity;
            row.INPUT_TIM = part.Time;
            row.ListTraceability = AssemblyTrackingInfoDtoListToAssemblyTrackingInfoList(part.ListAssemblyTraceability);
            row.INPUT_DES = part.Comment;
            row.INPUT_END_DATE = part.DateEndDt;
            // Guid links are built only when the part carries guid parts. Entries with no selected
            // guid are skipped. If no entry has a selected guid, GuidList becomes an empty list.
            if ((part.GuidParts != null) && (part.GuidParts.Any()))
            {
                var list = new List<IGuidInfo>();
                foreach (GuidPart guidPart in part.GuidParts)
                {
                    if (!string.IsNullOrEmpty(guidPart.SelectedGuidValue.Guid))
                    {
                        // A new link object is built for each guid part whose selection is not
                        // empty, so a part with three selected guids adds three links.
                        IGuidInfo guidAssembly = new GuidInfo();
                        // The assembly id comes from the row's work-station type. Assembly
                        // stations use AssemblageId, with -1 when it is null. Subassembly stations
                        // use PieceId. Any other station leaves AssId at its default.
                        if (row.WS_IS_ASSEMBLY.ToBoolean(false))
                        {
                            guidAssembly.AssId = part.AssemblageId ?? - 1;
                        }
                        else if (row.WS_IS_SUBASSEMBLY.ToBoolean(false))
                        {
                            guidAssembly.AssId = part.PieceId;
                           
                        }
                        // Ord is written as 0 on every link built here.
                        guidAssembly.Ord = 0;
                        guidAssembly.KeyRiId = guidPart.SelectedGuidValue.KeyRiId;
                        guidAssembly.SubAssId = guidPart.SelectedGuidValue.SubAssId;
                        guidAssembly.KeyDiId = guidPart.SelectedGuidValue.KeyDiId;
                        // The selected guid text from the client is stored unchanged in GuidInt,
                        // next to the key ids it came with.
                        guidAssembly.GuidInt = guidPart.SelectedGuidValue.Guid;
                        list.Add(guidAssembly);
                    }
                }
                // The list replaces any earlier GuidList on the row. It is not merged with it.
                row.GuidList = list;
            }

            return row;
        }

        /// <summary>
        /// Writes a client Bar's input onto a feedback row and returns the same row. Unlike
        /// PartToRow, it also writes casting, supplier, INPUT_BAR_CHU and bar length, and has no
        /// guid or tracking handling.
        /// </summary>
        public static View_Feedback_Man_Row BarToRow(Bar bar, View_Feedback_Man_Row row)
        {
            row.INPUT_QTY = bar.Quantity;
            row.INPUT_TIM = bar.Time;
            row.INPUT_CST = bar.Casting;
            row.INPUT_SUPPLIER = bar.Supplier;
            row.INPUT_BAR_CHU = bar.BarChu;
            row.INPUT_DES = bar.Comment;
            row.INPUT_BAR_LEN = bar.BarLength;
            row.INPUT_END_DATE = bar.DateEndDt;
            // Remote storage and location are written only when both ids are positive. Otherwise
            // the row keeps its earlier values.
            if (bar.StorageId > 0 && bar.LocationId > 0)
            {
                row.INPUT_STR_ID_RMT = bar.StorageId;
                row.INPUT_STR_RMT = bar.StorageName;
                row.INPUT_LOC_ID_RMT = bar.LocationId;
                row.INPUT_LOC_RMT = bar.LocationName;
            }

            return row;
        }

        /// <summary>
        /// Fills an error row that describes one client Part, with its drawing, assembly, piece,
        /// material, profile and dimensions. The row must already exist. The callers shown add it
        /// to the table with NewRow before mapping.
        /// </summary>
        public static Feedback_Error_Row PartToFbkErrorRow(this Part part, Feedback_Error_Row row)
        {
            row.CPY_ID = part.CpyId;
            row.FFE_RP = part.AssemblageName;
            // The type code 'P' is also written by BarPartToFbkErrorRow, so part rows and bar part
            // rows share it. Bar header rows use 'N' and bundle header rows use 'L'.
            row.FFE_TYP = 'P';
            row.FFE_DES = part.Comment;
            row.FFE_DWG = part.DrawingName;
            // Every error-row mapper here sets FFE_FLG to 0.
            row.FFE_FLG = 0;
            row.FFE_THK = part.PieceThickness;
            row.FFE_MEF = part.MefName;
            row.FFE_LEN = part.PieceLength;
            row.FFE_PRF = part.ProfilName;
            row.FFE_COM = part.ComName;
            row.FFE_WDT = part.PieceWidth;
            row.FFE_TRT = part.TreatmentName;
            row.FFE_MAT = part.MaterialName;
            row.FFE_QTY = part.Quantity;
            row.FFE_CNC = part.WsName;
            // UniqueId is carried into FFE_GUID, as it is for bars and bundles.
            row.FFE_GUID = part.UniqueId;
            row.FFE_DAT_END = part.DateEndDt;
            row.FFE_RS = part.PieceName;
            row.FFE_OPE = part.EmpName;
            row.FFE_DUR = part.Time;
            row.FFE_CAT = part.ProfilCat;
            return row;
        }

        /// <summary>
        /// Fills the header error row for one bar, with its nesting, casting, supplier, dimensions
        /// and the bar's full time and quantity. BarPartToFbkErrorRow fills the rows that follow it
        /// for each part of the bar.
        /// </summary>
        public static Feedback_Error_Row BarToFbkErrorRow(Bar bar, Feedback_Error_Row row)
        {
            row.CPY_ID = bar.CpyId;
            // The nest text joins the bond and the bar identifier. Example: NesBond 12 and BarIDT
            // 3 give "12/3".
            row.FFE_NEST = $"{bar.NesBond}/{bar.BarIDT}";
            row.FFE_TYP = 'N';
            row.FFE_CNC = bar.WsName;
            row.FFE_BON = bar.NesBond;
            row.FFE_CL = bar.Casting;
            row.FFE_FO = bar.Supplier;
            row.FFE_LEN = bar.BarLength;
            row.FFE_WDT = bar.BarWidth;
            row.FFE_CHU = bar.BarChu;
            row.FFE_PRF = bar.ProfilName;
            // Thickness comes from the bar itself. FbkRowToBarOffline fills it from the profile's
            // PRF_A.
            row.FFE_THK = bar.BarThickNess;
            row.FFE_MEF = bar.MefName;
            row.FFE_DUR = bar.Time;
            row.FFE_QTY = bar.Quantity;
            row.FFE_DES = bar.Comment;
            row.FFE_FLG = 0;
            row.FFE_DAT_END = bar.DateEndDt;
            row.FFE_CAT = bar.ProfilCat;
            row.FFE_MAT = bar.MaterialName;
            row.FFE_TRT = bar.TreatmentName;
            row.FFE_GUID = bar.UniqueId;
            row.FFE_OPE = bar.EmpName;

            return row;
        }

        /// <summary>
        /// Fills one error row for a single part cut from a bar. Project, assembly, component,
        /// drawing, quantity, length and width come from the bar part. Employee, workstation,
        /// material, treatment, thickness, profile and date come from the parent bar, so the bar
        /// must be fully mapped first.
        /// </summary>
        public static Feedback_Error_Row BarPartToFbkErrorRow(BarParts barPart, Bar bar, Feedback_Error_Row row)
        {
            row.CPY_ID = bar.CpyId;
            row.FFE_COM = barPart.Project;
            row.FFE_RP = barPart.Assembly;
            row.FFE_RS = barPart.Component;
            // The quantity is the bar part's own quantity, not the bar's.
            row.FFE_QTY = barPart.Quantity;
            row.FFE_OPE = bar.EmpName;
            row.FFE_MEF = bar.MefName;
            row.FFE_CNC = bar.WsName;
            row.FFE_DAT_END = bar.DateEndDt;
            row.FFE_MAT = bar.MaterialName;
            row.FFE_TRT = bar.TreatmentName;
            row.FFE_THK = bar.BarThickNess;
            row.FFE_DWG = barPart.Drawing;
            row.FFE_CAT = bar.ProfilCat;
            row.FFE_PRF = bar.ProfilName;
            // Length and width describe the part, so they can differ from the bar header row's
            // FFE_LEN and FFE_WDT.
            row.FFE_LEN = barPart.Length;
            row.FFE_WDT = barPart.Width;
            // Each bar part row gets an equal share of the bar time. Example: a time of 12 over 4
            // parts gives 3 per row. This assumes BarParts is not empty whenever Time is set.
            row.FFE_DUR = bar.Time != null ? bar.Time / bar.BarParts.Count() : null;
            // Unlike the bar row itself, this nest text ends with a trailing slash.
            row.FFE_NEST = $"{bar.NesBond}/{bar.BarIDT}/";
            row.FFE_BON = bar.NesBond;
            row.FFE_GUID = bar.UniqueId;
            row.FFE_DES = bar.Comment;
            row.FFE_FLG = 0;
            row.FFE_TYP = 'P';

            return row;
        }

        /// <summary>
        /// Fills one error row for a part of a bundle. Most fields come from the bundle, and the
        /// nest text and dimensions come from the bundle part. It writes no FFE_TYP, so the row
        /// keeps the type value it already holds.
        /// </summary>
        public static Feedback_Error_Row BundlePartToFbkErrorRow(BundleParts bundlePart, Bundle bundle, Feedback_Error_Row row)
        {
            row.CPY_ID = bundle.CpyId;
            row.FFE_BON = bundle.BundleNesBond;
            row.FFE_CL = bundle.Casting;
            // FFE_QTY is the whole bundle's quantity, repeated on every part row of that bundle.
            row.FFE_QTY = bundle.Quantity;
            row.FFE_OPE = bundle.EmpName;
            row.FFE_MEF = bundle.MefName;
            row.FFE_CNC = bundle.WsName;
            row.FFE_GUID = bundle.UniqueId;
            row.FFE_DAT_END = bundle.DateEndDt;
            row.FFE_DES = bundle.Comment;
            row.FFE_FLG = 0;
            // Each bundle part row gets an equal share of the bundle time, with the same
            // assumption that BundleParts is not empty when Time is set.
            row.FFE_DUR = bundle.Time != null ? bundle.Time / bundle.BundleParts.Count() : null;
            // The nest text pairs the bundle bond with this part's bar identifier. Example: bond
            // 40 and BarIdt 2 give "40/2".
            row.FFE_NEST = $"{bundle.BundleNesBond}/{bundlePart.BarIdt}";
            row.FFE_LEN = bundlePart.Length;
            row.FFE_PRF = bundlePart.Profil;
            // The bundle part's Remnant goes into FFE_CHU, the same column that bar rows fill from
            // BarChu.
            row.FFE_CHU = bundlePart.Remnant;
            row.FFE_MAT = bundlePart.Material;
            row.FFE_TRT = bundlePart.Treatment;
            row.FFE_WDT = bundlePart.Width;

            return row;
        }

        /// <summary>
        /// Fills the header error row for a bundle with its full time and quantity. It writes no
        /// dimensions or profile, because those are written on the part rows.
        /// </summary>
        public static Feedback_Error_Row BundleToFbkErrorRow(Bundle bundle, Feedback_Error_Row row)
        {
            row.CPY_ID = bundle.CpyId;
            row.FFE_BON = bundle.BundleNesBond;
            row.FFE_CL = bundle.Casting;
            row.FFE_QTY = bundle.Quantity;
            row.FFE_OPE = bundle.EmpName;
            row.FFE_MEF = bundle.MefName;
            row.FFE_CNC = bundle.WsName;
            row.FFE_GUID = bundle.UniqueId;
            row.FFE_DAT_END = bundle.DateEndDt;
            row.FFE_DUR = bundle.Time;
            row.FFE_DES = bundle.Comment;
            row.FFE_FLG = 0;
            row.FFE_TYP = 'L';
            // The nest text pairs the bond with the bundle order. Example: bond 40 and order 1
            // give "40/1".
            row.FFE_NEST = $"{bundle.BundleNesBond}/{bundle.BundleOrd}";
            return row;
        }

        /// <summary>
        /// Writes one error row per bar, followed by one row for each of its parts. The bar row
        /// always comes before its part rows.
        /// </summary>
        public static Feedback_Error_Table BarsToFbkErrorRow(this Bars missingBars, Feedback_Error_Table fbkErrorTable)
        {
            // Every bar in BarsList gets a header row, even when it has no parts.
            foreach (Bar missingBar in missingBars.BarsList)
            {
                // Each new row is built on the table's underlying DataTable and added with NewRow
                // before its fields are filled in.
                Feedback_Error_Row row = new Feedback_Error_Row((DataTable)fbkErrorTable.GetTable());
                fbkErrorTable.NewRow(row);
                BarToFbkErrorRow(missingBar, row);
                // A null BarParts list writes only the header row. An empty list does the same,
                // because the loop does not run.
                if (missingBar.BarParts != null)
                {
                    foreach (BarParts barPart in missingBar.BarParts)
                    {
                        // A fresh row object is made for each part. Reusing the header row would
                        // overwrite its values.
                        row = new Feedback_Error_Row((DataTable)fbkErrorTable.GetTable
                            ());
                        fbkErrorTable.NewRow(row);
                        // Each part row gets the bar time divided by the part count, so the part
                        // rows add up to the header's time.
                        BarPartToFbkErrorRow(barPart, missingBar, row);
                    }
                }
            }
            
            return fbkErrorTable;
        }

        /// <summary>
        /// Writes the error rows for a single bar, in the same layout as BarsToFbkErrorRow.
        /// </summary>
        public static Feedback_Error_Table BarToFbkErrorRow(Bar missingBar, Feedback_Error_Table fbkErrorTable)
        {
            // The header row is created and added first, so it comes before the part rows.
            Feedback_Error_Row row = new Feedback_Error_Row((DataTable)fbkErrorTable.GetTable
                ());

            fbkErrorTable.NewRow(row);
            BarToFbkErrorRow(missingBar, row);
            // A bar without parts adds just one row to the table.
            if (missingBar.BarParts != null)
            {
                foreach (BarParts barPart in missingBar.BarParts)
                {
                    row = new Feedback_Error_Row((DataTable)fbkErrorTable.GetTable
                        ());
                    fbkErrorTable.NewRow(row);
                    BarPartToFbkErrorRow(barPart, missingBar, row);
                }
            }
            
            return fbkErrorTable;
        }

        /// <summary>
        /// Writes one error row per bundle, followed by one row for each of its parts.
        /// </summary>
        public static Feedback_Error_Table BundlesToFbkErrorRow(this Bundles missingBundles, Feedback_Error_Table fbkErrorTable)
        {
            // Every bundle in BundlesList gets a header row marked 'L'. Part rows follow only when
            // BundleParts is not null.
            foreach (Bundle missingBundle in missingBundles.BundlesList)
            {
                Feedback_Error_Row row = new Feedback_Error_Row((DataTable)fbkErrorTable.GetTable());
                fbkErrorTable.NewRow(row);
                BundleToFbkErrorRow(missingBundle, row);
                if (missingBundle.BundleParts != null)
                {
                    foreach (BundleParts bundlePart in missingBundle.BundleParts)
                    {
                        // A new row object for each bundle part keeps the header row's values
                        // intact.
                        row = new Feedback_Error_Row((DataTable)fbkErrorTable.GetTable
                            ());
                        fbkErrorTable.NewRow(row);
                        // Each part row gets the bundle time divided by the number of bundle
                        // parts.
                        BundlePartToFbkErrorRow(bundlePart, missingBundle, row);
                    }
                }
            }


            return fbkErrorTable;
        }
        /// <summary>
        /// Writes the error rows for a single bundle.
        /// </summary>
        public static Feedback_Error_Table BundleToFbkErrorRow(Bundle missingBundle, Feedback_Error_Table fbkErrorTable)
        {
            Feedback_Error_Row row = new Feedback_Error_Row((DataTable)fbkErrorTable.GetTable
                ());

            // The header row is added before it is filled, as in the bar overloads.
            fbkErrorTable.NewRow(row);
            BundleToFbkErrorRow(missingBundle, row);
            if (missingBundle.BundleParts != null)
            {
                foreach (BundleParts bundlePart in missingBundle.BundleParts)
                {
                    row = new Feedback_Error_Row((DataTable)fbkErrorTable.GetTable
                        ());
                    fbkErrorTable.NewRow(row);
                    BundlePartToFbkErrorRow(bundlePart, missingBundle, row);
                }
            }

            return fbkErrorTable;
        }

        /// <summary>
        /// Writes a client Bundle's quantity, casting, comment, time and end date onto a feedback
        /// row. It writes no supplier, storage or guid data, and returns the same row.
        /// </summary>
        public static View_Feedback_Man_Row BundleToRow(Bundle bundle, View_Feedback_Man_Row row)
        {
            row.INPUT_QTY = bundle.Quantity;
            row.INPUT_CST = bundle.Casting;
            row.INPUT_DES = bundle.Comment;
            row.INPUT_TIM = bundle.Time;
            row.INPUT_END_DATE = bundle.DateEndDt;
            return row;
        }

        /// <summary>
        /// A row with a positive piece id becomes a Part carrying its key ids. Any other row
        /// becomes a plain ProductionEntity. WS_ID and PCS_ID must both be present, because they
        /// are cast directly.
        /// </summary>
        public static ProductionEntity FbkRowToProductionEntity(View_Feedback_Man_Row feedbackRow)
        {
            // Only the key ids are mapped here. Quantities, names and times stay at their
            // defaults.
            ProductionEntity productionEntity = null;

            // A piece id that converts to 0 or less means the row has no piece, so it becomes a
            // plain entity without KeyriId or KeydiId.
            if (feedbackRow.PART_PCE_ID.ToInt32() > 0)
            {
                productionEntity = new Part
                {
                    KeyriId = feedbackRow.PART_KEYRI_ID.ToInt32(),
                    KeydiId = feedbackRow.PART_KEYDI_ID.ToInt32(),
                };
            }
            else
            {
                productionEntity = new ProductionEntity();
            }


            // These direct casts throw if the column holds DBNull, whichever branch built the
            // entity.
            productionEntity.WsId = (int)feedbackRow.WS_ID;
            productionEntity.PcsId = (int)feedbackRow.PCS_ID;

            return productionEntity;
        }

        /// <summary>
        /// Nullable columns are copied only when they are not DBNull. Columns that are cast
        /// directly, such as WS_ID, MEF_LCK, PCS_ID, REMAINING_QTY and PCS_TIM, must always hold a
        /// value.
        /// </summary>
        public static PartOffline FbkRowToPartOffline(View_Feedback_Man_Row feedbackRow, Profile_Table profileTable = null)
        {
            // Builds the offline part for one feedback row. Guarded fields keep their defaults
            // when their column is DBNull.
            var part = new PartOffline();
            part.WsId = (int)feedbackRow.WS_ID;
            part.WsName = feedbackRow.WS_NAM.ToString();
            // Any nonzero MEF_LCK value, whether 1 or another number, marks the part as locked.
            part.IsMefLocked = (int)feedbackRow.MEF_LCK != 0;
            part.PcsId = (int)feedbackRow.PCS_ID;
            // Converted for the client. A null tracking list on the row gives an empty list, not
            // null.
            part.ListAssemblyTraceability = AssemblyTrackingInfoListToAssemblyTrackingInfoDtoList(feedbackRow.ListTraceability);
            if (feedbackRow.INPUT_DES != DBNull.Value)
            {
                part.Comment = feedbackRow.INPUT_DES.ToString();
            }

            // The assembly name is read only together with its id. A name with no id is not
            // copied.
            if (feedbackRow.PART_ASS_ID != DBNull.Value)
            {
                part.AssemblageId = (int)feedbackRow.PART_ASS_ID;
                part.AssemblageName = feedbackRow.PART_ASS_NAM.ToString();
            }

            if (feedbackRow.MEF_ID != DBNull.Value)
            {
                // The MEF_ERR message comes from the row's IDataErrorInfo indexer, not from a
                // column value. It is read only when MEF_ID is present.
                part.MefError = ((IDataErrorInfo)feedbackRow)["MEF_ERR"];

                if (part.MefError != null)
                {
                    // Removes space-newline pairs from the validation message.
                    part.MefError = part.MefError.Replace(" \n", string.Empty);
                }

                // MEF_ID and MEF_NAM are copied only inside this guard, so a row with no MEF
                // leaves MefId at its default.
                part.MefId = (int)feedbackRow.MEF_ID;
                part.MefName = feedbackRow.MEF_NAM.ToString();
            }

            if (feedbackRow.PART_COM_ID != DBNull.Value)
            {
                part.ComId = (int)feedbackRow.PART_COM_ID;
                part.ComName = feedbackRow.PART_COM_NAM.ToString();
            }

            if (feedbackRow.PART_DWG_ID != DBNull.Value)
            {
                part.DrawingId = (int)feedbackRow.PART_DWG_ID;
                part.DrawingName = feedbackRow.PART_DWG_NAM.ToString();
            }

            // The piece id and name set here are what PartToRow later reads back as PieceId for
            // subassembly stations.
            if (feedbackRow.PART_PCE_ID != DBNull.Value)
            {
                part.PieceId = (int)feedbackRow.PART_PCE_ID;
                part.PieceName = feedbackRow.PART_PCE_NAM.ToString();
            }

            // PCS_QTY is optional here, while REMAINING_QTY further down is cast directly.
            if (feedbackRow.PCS_QTY != DBNull.Value)
            {
                part.PcsQuantity = (int)feedbackRow.PCS_QTY;
            }

            if (feedbackRow.CHECKING_QTY != DBNull.Value)
            {
                // PARTIAL_PROD_QTY is read whenever CHECKING_QTY is set, so it must be non-null in
                // that case as well.
                part.CheckingQuantity = (int)feedbackRow.CHECKING_QTY;
                part.PartialProdQuantity = (int)feedbackRow.PARTIAL_PROD_QTY;
            }

            if (feedbackRow.PART_PRF_ID != DBNull.Value)
            {
                part.ProfilId = (int)feedbackRow.PART_PRF_ID;
                part.ProfilName = feedbackRow.PART_PRF_NAM.ToString();
                // The profile is loaded only when the caller does not supply one. A supplied table
                // must belong to this row's profile, because only its first row is read.
                if (profileTable == null)
                {
                    // Without a supplied table, every call does its own profile lookup by
                    // PART_PRF_ID.
                    profileTable = Profile_Factory.GetById((int)feedbackRow.PART_PRF_ID);
                }

                if (profileTable != null)
                {
                    // Only the first row of the profile table is read, so the table needs at least
                    // one row.
                    Profile_Row profile = profileTable.First();
                    // Three category codes count as plate here. The bar mapper uses
                    // GetCategory().IsPlate() instead.
                    part.IsPlate = (profile.PRF_CAT.ToString() == "PLATE" || profile.PRF_CAT.ToString() == "PL")
                                   || (profile.PRF_CAT.ToString() == "A_TOLE");
                    part.ProfilCat = profile.PRF_CAT.ToString();
                    // The profile's PRF_A value becomes the piece thickness. PartToFbkErrorRow
                    // later copies it to FFE_THK.
                    part.PieceThickness = profile.PRF_A.ToDouble();
                }
            }

            part.MaterialName = feedbackRow.PART_MAT_NAM.ToString();
            // Job and phase names are trimmed with ToTrim. Material and treatment names use plain
            // ToString.
            part.JobName = feedbackRow.PART_JOB_NAM.ToTrim();
            part.TreatmentName = feedbackRow.PART_TRT_NAM.ToString();
            part.PhaseName = feedbackRow.PART_FAS_NAM.ToTrim();
            // Ids read with ToInt32(0) pass 0 as the fallback, unlike the direct casts above.
            part.JobId = feedbackRow.PART_JOB_ID.ToInt32(0);
            if (feedbackRow.PART_PCE_LEN != DBNull.Value)
            {
                part.PieceLength = (double)feedbackRow.PART_PCE_LEN;
            }

            if (feedbackRow.PART_PCE_WDT != DBNull.Value)
            {
                part.PieceWidth = (double)feedbackRow.PART_PCE_WDT;
            }

            // The degree of preparation label is read with null as the fallback value.
            part.DegreeOfPreparation = feedbackRow.PART_PCE_DEG_PREP_LABEL.ToStringValue((string) null);
            part.PhaseId = feedbackRow.PART_FAS_ID.ToInt32(0);
            part.Subcontractor = feedbackRow.SUP_NAM.ToString();
            // Cast directly, so REMAINING_QTY must never be DBNull. The Put*IntoFbkTable methods
            // later compare input quantities against this column.
            part.RemainingQuantity = (int)feedbackRow.REMAINING_QTY;
            part.ScheduleOrd = feedbackRow.SCHEDULE_ORD.ToInt32(0);
            part.PreAssiId = feedbackRow.PART_PREASSI_ID.ToInt32(0);

            // The schedule date is sent as milliseconds since 1970-01-01. Example: 1970-01-02
            // gives 86400000.
            var aLongDate = new DateTime(1970, 1, 1);
            // The epoch is subtracted from the converted schedule date to give a TimeSpan.
            var aCurrentDate = feedbackRow.SCHEDULE_DATE.ToDateTime(true) - aLongDate;

            part.PreviousQty = feedbackRow.PREVIOUS_QTY.ToInt32(0);
            // The cast to long drops fractions of a millisecond. Dates before 1970 give negative
            // values. Example: 1969-12-31 gives -86400000.
            part.ScheduleDate = (long?)aCurrentDate.TotalMilliseconds;
            part.ScheduleInfo = feedbackRow.SCHEDULE_INFO.ToString();
            part.PreviousMonitorQty = feedbackRow.PREVIOUS_MONITOR_QTY.ToInt32(0);
            part.PreviousMonitorOutputQty = feedbackRow.PREVIOUS_MONITOR_OUTPUT_QTY.ToInt32(0);
            // The estimated time is per unit. DispatchInputTotalTime multiplies it by the quantity
            // before any scaling.
            part.EstimatedTime = (double)feedbackRow.PCS_TIM;
            part.KeydiId = feedbackRow.PART_KEYDI_ID.ToInt32(0);
            // KeyriId here is the value PutPartsIntoFbkTable checks to choose the four-column key.
            part.KeyriId = feedbackRow.PART_KEYRI_ID.ToInt32(0);
            // RemainingAndTotalQty is passed through as the row computes it, with no conversion.
            part.RemainingAndTotalQuantity = feedbackRow.RemainingAndTotalQty;

            return part;
        }

        /// <summary>
        /// Returns the offline model through its base type, so both sources are always filled the
        /// same way.
        /// </summary>
        public static Part FbkRowToPart(this View_Feedback_Man_Row feedbackRow, Profile_Table profileTable = null)
        {
            return FbkRowToPartOffline(feedbackRow, profileTable);
        }

        /// <summary>
        /// Returns the offline bar through its base type, so both sources are filled by the same
        /// code.
        /// </summary>
        public static Bar FbkRowToBar(this View_Feedback_Man_Row feedbackRow, Profile_Table profileTable = null)
        {
           return FbkRowToBarOffline(feedbackRow, profileTable);
        }

        /// <summary>
        /// Follows the same rules as FbkRowToPartOffline, but reads from the NESTING_ columns.
        /// </summary>
        public static BarOffline FbkRowToBarOffline(View_Feedback_Man_Row feedbackRow, Profile_Table profileTable = null)
        {
            // Builds the offline bar for one feedback row, reading nesting data from the NESTING_
            // columns. Guarded fields keep their defaults when their column is DBNull.
            var bar = new BarOffline();
            bar.WsId = (int)feedbackRow.WS_ID;
            bar.WsName = feedbackRow.WS_NAM.ToString();
            bar.IsMefLocked = (int)feedbackRow.MEF_LCK != 0;
            bar.PcsId = (int)feedbackRow.PCS_ID;
            if (feedbackRow.INPUT_CST != DBNull.Value)
            {
                bar.Casting = feedbackRow.INPUT_CST.ToString();
                // The casting validation message is read only when a casting value is present.
                bar.CastingError = ((IDataErrorInfo)feedbackRow)["INPUT_CST_ERR"];
            }

            if (feedbackRow.INPUT_SUPPLIER != DBNull.Value)
            {
                // The supplier is copied only when it is present. BarToRow writes it back to
                // INPUT_SUPPLIER.
                bar.Supplier = feedbackRow.INPUT_SUPPLIER.ToString();
            }

            if (feedbackRow.INPUT_DES != DBNull.Value)
            {
                bar.Comment = feedbackRow.INPUT_DES.ToString();
            }

            if (feedbackRow.NESTING_NES_ID != DBNull.Value)
            {
                bar.NesId = (int)feedbackRow.NESTING_NES_ID;
            }

            if (feedbackRow.PCS_QTY != DBNull.Value)
            {
                bar.PcsQuantity = (int)feedbackRow.PCS_QTY;
            }

            if (feedbackRow.CHECKING_QTY != DBNull.Value)
            {
                bar.CheckingQuantity = (int)feedbackRow.CHECKING_QTY;
                bar.PartialProdQuantity = (int)feedbackRow.PARTIAL_PROD_QTY;
            }

            if (feedbackRow.NESTING_BAR_ID != DBNull.Value)
            {
                bar.NesBarId = (int)feedbackRow.NESTING_BAR_ID;
            }

            // NESTING_MEF_PRI is cast straight to double, so the column must hold a double and not
            // another numeric type.
            if (feedbackRow.NESTING_MEF_PRI != DBNull.Value)
            {
                bar.Priority = (double)feedbackRow.NESTING_MEF_PRI;
            }

            if (feedbackRow.NESTING_NES_BON != DBNull.Value)
            {
                // The bond and the bar identifier are each kept both as an integer, with 0 when
                // conversion fails, and as the raw text.
                bar.NesBond = feedbackRow.NESTING_NES_BON.ToInt32(0);
                bar.NesBondStr = feedbackRow.NESTING_NES_BON.ToString();
            }

            if (feedbackRow.NESTING_BAR_IDT != DBNull.Value)
            {
                bar.BarIDT = feedbackRow.NESTING_BAR_IDT.ToInt32(0);
                bar.BarIDTStr = feedbackRow.NESTING_BAR_IDT.ToString();
            }

            if (feedbackRow.NESTING_BAR_CHU != DBNull.Value)
            {
                // The bar remnant value is copied as a double into BarChu. BarToRow and
                // BarToFbkErrorRow carry it onward.
                bar.BarChu = (double)feedbackRow.NESTING_BAR_CHU;
            }

            if (feedbackRow.NESTING_PRF_ID != DBNull.Value)
            {
                bar.ProfilId = (int)feedbackRow.NESTING_PRF_ID;
                bar.ProfilName = feedbackRow.NESTING_PRF_NAM.ToString();
                // Same rule as for parts: the profile is looked up by NESTING_PRF_ID only when no
                // table is passed in.
                if (profileTable == null)
                {
                    profileTable = Profile_Factory.GetById((int)feedbackRow.NESTING_PRF_ID);
                }

                if (profileTable != null)
                {
                    Profile_Row profile = profileTable.First();
                    bar.IsPlate = profile.GetCategory().IsPlate();
                    bar.ProfilCat = profile.PRF_CAT.ToString();
                    // The profile's PRF_A becomes the bar thickness. BarToFbkErrorRow and
                    // BarPartToFbkErrorRow write it to FFE_THK.
                    bar.BarThickNess = profile.PRF_A.ToDouble();
                }
            }

            if (feedbackRow.MEF_ID != DBNull.Value)
            {
                bar.MefError = ((IDataErrorInfo)feedbackRow)["MEF_ERR"];

                if (bar.MefError != null)
                {
                    bar.MefError = bar.MefError.Replace(" \n", string.Empty);
                }

                bar.MefId = (int)feedbackRow.MEF_ID;
                bar.MefName = feedbackRow.MEF_NAM.ToString();
            }

            if (feedbackRow.NESTING_BAR_LEN != DBNull.Value)
            {
                bar.BarLength = (double)feedbackRow.NESTING_BAR_LEN;
            }

            if (feedbackRow.NESTING_BAR_WDT != DBNull.Value)
            {
                bar.BarWidth = (double)feedbackRow.NESTING_BAR_WDT;
            }

            if (feedbackRow.NESTING_BAR_PLO_ID != DBNull.Value)
            {
                // The offcut id goes through ToInt32Nullable, so the model field allows null.
                bar.BarPlateOffcutId = feedbackRow.NESTING_BAR_PLO_ID.ToInt32Nullable();
            }

            if (feedbackRow.NESTING_BAR_PLO_NAM != DBNull.Value)
            {
                bar.BarPlateOffcutName = feedbackRow.NESTING_BAR_PLO_NAM.ToString();
            }

            if (feedbackRow.NESTING_BAR_GUID != DBNull.Value)
            {
                // The NESTING_BAR_GUID column is stored as the bar's Program text.
                bar.Program = feedbackRow.NESTING_BAR_GUID.ToString();
            }


            // Material id and name are read without a DBNull guard, using a fallback for the id
            // and ToString for the name.
            bar.MaterialId = feedbackRow.NESTING_MAT_ID.ToInt32(0);
            bar.MaterialName = feedbackRow.NESTING_MAT_NAM.ToString();
            bar.TreatmentName = feedbackRow.NESTING_TRT_NAM.ToString();
            bar.Subcontractor = feedbackRow.SUP_NAM.ToString();
            // Cast directly, as in the part mapper, so REMAINING_QTY must hold an int.
            bar.RemainingQuantity = (int)feedbackRow.REMAINING_QTY;
            bar.ScheduleOrd = feedbackRow.SCHEDULE_ORD.ToInt32(0);
            bar.PreviousQty = feedbackRow.PREVIOUS_QTY.ToInt32(0);

            var aLongDate = new DateTime(1970, 1, 1);
            var aCurrentDate = feedbackRow.SCHEDULE_DATE.ToDateTime(true) - aLongDate;
            bar.ScheduleDate = (long?)aCurrentDate.TotalMilliseconds;
            bar.ScheduleInfo = feedbackRow.SCHEDULE_INFO.ToString();
            bar.PreviousMonitorQty = feedbackRow.PREVIOUS_MONITOR_QTY.ToInt32(0);
            bar.PreviousMonitorOutputQty = feedbackRow.PREVIOUS_MONITOR_OUTPUT_QTY.ToInt32(0);
            // PCS_TIM is cast directly, so a DBNull estimate throws here.
            bar.EstimatedTime = (double)feedbackRow.PCS_TIM;
            bar.RemainingAndTotalQuantity = feedbackRow.RemainingAndTotalQty;

            return bar;
        }

        /// <summary>
        /// Follows the same rules as the part mapper, reading the BUNDLE_ columns. A bundle has no
        /// profile lookup.
        /// </summary>
        public static BundleOffline FbkRowToBundleOffline(View_Feedback_Man_Row feedbackRow)
        {
            // Builds the offline bundle for one feedback row. Only the columns guarded below may
            // be DBNull.
            var bundle = new BundleOffline();
            bundle.WsId = (int)feedbackRow.WS_ID;
            bundle.WsName = feedbackRow.WS_NAM.ToString();
            bundle.IsMefLocked = (int)feedbackRow.MEF_LCK != 0;
            bundle.PcsId = (int)feedbackRow.PCS_ID;
            // The casting is copied without its validation message, unlike FbkRowToBarOffline.
            if (feedbackRow.INPUT_CST != DBNull.Value)
            {
                bundle.Casting = feedbackRow.INPUT_CST.ToString();
            }

            if (feedbackRow.INPUT_DES != DBNull.Value)
            {
                bundle.Comment = feedbackRow.INPUT_DES.ToString();
            }

            if (feedbackRow.BUNDLE_NES_ID != DBNull.Value)
            {
                bundle.BundleNesId = (int)feedbackRow.BUNDLE_NES_ID;
            }

            if (feedbackRow.BUNDLE_NES_BON != DBNull.Value)
            {
                // The bond is cast directly here, while the bar mapper uses ToInt32(0). A bond
                // value that is not a boxed int throws here.
                bundle.BundleNesBond = (int)feedbackRow.BUNDLE_NES_BON;
            }

            if (feedbackRow.BUNDLE_BDL_ORD != DBNull.Value)
            {
                // BundleOrd is later joined with the bond to make the bundle header's nest text.
                bundle.BundleOrd = (int)feedbackRow.BUNDLE_BDL_ORD;
            }

            if (feedbackRow.BUNDLE_BDL_ID != DBNull.Value)
            {
                bundle.BundleId = (int)feedbackRow.BUNDLE_BDL_ID;
            }

            if (feedbackRow.MEF_ID != DBNull.Value)
            {
                bundle.MefError = ((IDataErrorInfo)feedbackRow)["MEF_ERR"];

                if (bundle.MefError != null)
                {
                    bundle.MefError = bundle.MefError.Replace(" \n", string.Empty);
                }

                bundle.MefId = (int)feedbackRow.MEF_ID;
                bundle.MefName = feedbackRow.MEF_NAM.ToString();
            }

            if (feedbackRow.PCS_QTY != DBNull.Value)
            {
                bundle.PcsQuantity = (int)feedbackRow.PCS_QTY;
            }

            if (feedbackRow.CHECKING_QTY != DBNull.Value)
            {
                bundle.CheckingQuantity = (int)feedbackRow.CHECKING_QTY;
                bundle.PartialProdQuantity = (int)feedbackRow.PARTIAL_PROD_QTY;
            }

            // Cast directly, like the other mappers, so REMAINING_QTY must hold an int.
            bundle.RemainingQuantity = (int)feedbackRow.REMAINING_QTY;
            bundle.PreviousMonitorOutputQty = feedbackRow.PREVIOUS_MONITOR_OUTPUT_QTY.ToInt32(0);
            bundle.Subcontractor = feedbackRow.SUP_NAM.ToString();
            bundle.ScheduleOrd = feedbackRow.SCHEDULE_ORD.ToInt32(0);
            bundle.PreviousQty = feedbackRow.PREVIOUS_QTY.ToInt32(0);
            // Midnight written out in full is the same moment as the plain date epoch in the other
            // mappers.
            var aLongDate = new DateTime(1970, 1, 1, 0, 0, 0, 0);
            var aCurrentDate = feedbackRow.SCHEDULE_DATE.ToDateTime(true) - aLongDate;
            // Same milliseconds-since-epoch value as the part and bar mappers.
            bundle.ScheduleDate = (long?)aCurrentDate.TotalMilliseconds;
            bundle.ScheduleInfo = feedbackRow.SCHEDULE_INFO.ToString();
            bundle.PreviousMonitorQty = feedbackRow.PREVIOUS_MONITOR_QTY.ToInt32(0);
            bundle.EstimatedTime = (double)feedbackRow.PCS_TIM;
            bundle.RemainingAndTotalQuantity = feedbackRow.RemainingAndTotalQty;

            return bundle;
        }

        /// <summary>
        /// Returns the offline bundle through its base type, in the same way as FbkRowToPart and
        /// FbkRowToBar.
        /// </summary>
        public static Bundle FbkRowToBundle(this View_Feedback_Man_Row feedbackRow)
        {
            return FbkRowToBundleOffline(feedbackRow);
        }

        /// <summary>
        /// Label is the name of the enum member and Value its integer. HrLabel is the translated
        /// text supplied by the caller.
        /// </summary>
        public static Language LangageRowToLanguage(this ValvoNia.Base.TradCombos.Language language, string trad)
        {
            return new Language
            {
                Label = language.LanguageValue.ToString(),
                Value = (int)language.LanguageValue,
                Culture = language.WindowsCulture,
                HrLabel = trad,
            };
        }

        /// <summary>
        /// Copies each assembly column only when it is not DBNull. Fields for missing columns keep
        /// their defaults.
        /// </summary>
        public static AssemblyPart AssemblyRowToAssembly(AssemblyRow assRow)
        {
            var assembly = new AssemblyPart();

            if (assRow.PCE_CMT1 != DBNull.Value)
            {
                assembly.Comment1 = assRow.PCE_CMT1.ToString();
            }


            if (assRow.PCE_CMT2 != DBNull.Value)
            {
                assembly.Comment2 = assRow.PCE_CMT2.ToString();
            }


            if (assRow.PCE_CMT3 != DBNull.Value)
            {
                assembly.Comment3 = assRow.PCE_CMT3.ToString();
            }


            if (assRow.PCE_APP != DBNull.Value)
            {
                // The PCE_APP column is copied into Comment4.
                assembly.Comment4 = assRow.PCE_APP.ToString();
            }


            if (assRow.PCE_DES != DBNull.Value)
            {
                assembly.Description = assRow.PCE_DES.ToString();
            }


            if (assRow.MAT_NAM != DBNull.Value)
            {
                assembly.Material = assRow.MAT_NAM.ToString();
            }


            if (assRow.GRP_NAM != DBNull.Value)
            {
                assembly.Group = assRow.GRP_NAM.ToString();
            }


            // A PCE_ID that cannot be cast to int is written to the console, and PceId keeps its
            // default value.
            if (assRow.PCE_ID != DBNull.Value)
            {
                try
                {
                    assembly.PceId = (int)assRow.PCE_ID;
                }
                catch (InvalidCastException ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }


            if (assRow.PCE_NAM != DBNull.Value)
            {
                assembly.PceName = assRow.PCE_NAM.ToString();
            }


            if (assRow.PCE_WDT != DBNull.Value)
            {
                // Only the PCE_ID cast is wrapped in try and catch. An InvalidCastException from
                // these double casts, or from KEYR_QTY, passes up to the caller.
                assembly.PceWidth = (double)assRow.PCE_WDT;
            }


            if (assRow.PCE_LEN != DBNull.Value)
            {
                assembly.PceLength = (double)assRow.PCE_LEN;
            }


            if (assRow.PRF_NAM != DBNull.Value)
            {
                assembly.Profil = assRow.PRF_NAM.ToString();
            }


            if (assRow.KEYR_QTY != DBNull.Value)
            {
                // The KEYR_QTY column provides the assembly quantity.
                assembly.Quantity = (int)assRow.KEYR_QTY;
            }
            if (assRow.TRT_NOM != DBNull.Value)
            {
                assembly.Treatment = assRow.TRT_NOM.ToString();
            }

            if (assRow.PNT_NOM != DBNull.Value)
            {
                assembly.Painting = assRow.PNT_NOM.ToString();
            }

            return assembly;
        }

        /// <summary>
        /// Copies each bar part column only when it is not DBNull. The casts unbox directly, so a
        /// column must hold exactly the cast type. A boxed long cast to int, for example, throws
        /// InvalidCastException.
        /// </summary>
        public static BarParts BarPartRowToBarPart(BarPartRow partRow)
        {
            var barPart = new BarParts();

            if (partRow.COM_NAM != DBNull.Value)
            {
                barPart.Project = (string)partRow.COM_NAM;
            }

            if (partRow.ASS_NAM != DBNull.Value)
            {
                barPart.Assembly = (string)partRow.ASS_NAM;
            }

            if (partRow.BAR_ID != DBNull.Value)
            {
                barPart.BarId = (int)partRow.BAR_ID;
            }

            if (partRow.ITM_ORD != DBNull.Value)
            {
                barPart.ItemOrd = (int)partRow.ITM_ORD;
            }

            if (partRow.ITM_QTY != DBNull.Value)
            {
                barPart.Quantity = (int)partRow.ITM_QTY;
            }

            if (partRow.PCE_NAM != DBNull.Value)
            {
                // PCE_NAM becomes Component, which BarPartToFbkErrorRow writes to FFE_RS.
                barPart.Component = (string)partRow.PCE_NAM;
            }

            if (partRow.DWG_NAM != DBNull.Value)
            {
                barPart.Drawing = (string)partRow.DWG_NAM;
            }

            if (partRow.PCE_LEN != DBNull.Value)
            {
                barPart.Length = (double)partRow.PCE_LEN;
            }

            if (partRow.PCE_WDT != DBNull.Value)
            {
                barPart.Width = (double)partRow.PCE_WDT;
            }

            return barPart;
        }

        /// <summary>
        /// Copies each bundle part column when it is not DBNull, with the same exact-type unboxing
        /// rule as the bar part mapper.
        /// </summary>
        public static BundleParts BundlePartRowToBundlePart(BundlePartRow bundleRow)
        {
            var bundlePart = new BundleParts();

            if (bundleRow.BAR_ID != DBNull.Value)
            {
                bundlePart.BarId = (int)bundleRow.BAR_ID;
            }

            if (bundleRow.BAR_IDT != DBNull.Value)
            {
                // BarIdt is later joined with the bundle bond to make the part's nest text.
                bundlePart.BarIdt = (int)bundleRow.BAR_IDT;
            }

            if (bundleRow.NST_LEN != DBNull.Value)
            {
                bundlePart.Length = (double)bundleRow.NST_LEN;
            }

            if (bundleRow.NST_WDT != DBNull.Value)
            {
                bundlePart.Width = (double)bundleRow.NST_WDT;
            }

            if (bundleRow.BAR_CHU != DBNull.Value)
            {
                bundlePart.Remnant = (double)bundleRow.BAR_CHU;
            }

            if (bundleRow.PRF_NAM != DBNull.Value)
            {
                bundlePart.Profil = (string)bundleRow.PRF_NAM;
            }

            if (bundleRow.MAT_NAM != DBNull.Value)
            {
                bundlePart.Material = (string)bundleRow.MAT_NAM;
            }

            if (bundleRow.TRT_NOM != DBNull.Value)
            {
                bundlePart.Treatment = (string)bundleRow.TRT_NOM;
            }

            return bundlePart;
        }

        /// <summary>
        /// Copies the next and previous workstation columns into the client model. A null or DBNull
        /// column leaves its field at the default.
        /// </summary>
        public static WsNextPrev WsNextPrevRowToWsNextPrev(WsNextPrev_Row wsPrevRow)
        {
            var wsNextPrev = new WsNextPrev();

            // Each column is checked for both null and DBNull before it is cast.
            if (wsPrevRow.PCS_ID != null && wsPrevRow.PCS_ID != DBNull.Value)
            {
                wsNextPrev.PcsId = (int)wsPrevRow.PCS_ID;
            }

            if (wsPrevRow.PCS_ID_NEXT != null && wsPrevRow.PCS_ID_NEXT != DBNull.Value)
            {
                wsNextPrev.PcsIdNext = (int)wsPrevRow.PCS_ID_NEXT;
            }

            if (wsPrevRow.PDE_TYP != null && wsPrevRow.PDE_TYP != DBNull.Value)
            {
                wsNextPrev.PdeType = (int)wsPrevRow.PDE_TYP;
            }

            if (wsPrevRow.PCS_QTY != null && wsPrevRow.PCS_QTY != DBNull.Value)
            {
                wsNextPrev.Quantity = (int)wsPrevRow.PCS_QTY;
            }

            if (wsPrevRow.MONITOR_QTY != null && wsPrevRow.MONITOR_QTY != DBNull.Value)
            {
                // MONITOR_QTY becomes QuantityProduced and QTY becomes QuantityNext. The column
                // names do not match the field names one to one.
                wsNextPrev.QuantityProduced = (int)wsPrevRow.MONITOR_QTY;
            }

            if (wsPrevRow.QTY != null && wsPrevRow.QTY != DBNull.Value)
            {
                wsNextPrev.QuantityNext = (int)wsPrevRow.QTY;
            }

            if (wsPrevRow.WS_NAM != null && wsPrevRow.WS_NAM != DBNull.Value)
            {
                wsNextPrev.WsName = (string)wsPrevRow.WS_NAM;
            }

            if (wsPrevRow.ENTITY != null && wsPrevRow.ENTITY != DBNull.Value)
            {
                wsNextPrev.Entite = (string)wsPrevRow.ENTITY;
            }

            return wsNextPrev;
        }

        /// <summary>
        /// Matches submitted bundles to feedback rows by PCS_ID and writes their input. A bundle
        /// goes to missingBundles when it has no row, or carrying its surplus when it asks for more
        /// than REMAINING_QTY. Unlike the part method, it does not remove untouched rows
        /// afterwards.
        /// </summary>
        public static View_Feedback_Man_Table PutBundlesIntoFbkTable(this View_Feedback_Man_Table feedbackTable, Bundles bundles, Bundles missingBundles, bool dispatch = true, int? jobId = null, ProcessingMonitorManDetail_Table procManDetail = null)
        {
            if (dispatch)
            {
                // InputTotalTime.Value throws when the total time is null and dispatch is on.
                DispatchInputTotalTime(bundles.ProductionEntityList, bundles.InputTotalTime.Value, unitaryQuantity: bundles.UnitaryQuantity);
            }

            // Bundles are matched by PCS_ID alone.
            feedbackTable.SetPrimaryKey(new string[] { "PCS_ID" });
            if (feedbackTable.HasData())
            {
                bool firstBreak = true;
                foreach (Bundle bundle in bundles.BundlesList)
                {
                    // The lookup depends on the single-column key set just above.
                    View_Feedback_Man_Row row = feedbackTable.FindPrimaryKey(bundle.PcsId);
                    if (row != null)
                    {
                        // Only the first matched row gets the monitor detail table. Later rows are
                        // left as they are.
                        if (procManDetail != null && firstBreak)
                        {
                            row.ProcessingMonitorManDetailTable = procManDetail;
                            firstBreak = false;
                        }

                        if (jobId != null)
                        {
                            // A supplied jobId overwrites CHJ_ID on every matched row.
                            row.CHJ_ID = jobId;
                        }

                        // The full quantity is written first. The check below may then lower
                        // INPUT_QTY.
                        BundleToRow(bundle, row);
                        // REMAINING_QTY is converted with 0 as the fallback. When it is 0, any
                        // positive quantity is over the limit, the row gets 0, and the whole
                        // quantity goes to missingBundles.
                        double remQty = row.REMAINING_QTY.ToInt32(0);

                        // Same capping as for parts. The excess quantity stays on the bundle, and
                        // the bundle is added to missingBundles.
                        if (bundle.Quantity > remQty)
                        {
                            row.INPUT_QTY = row.REMAINING_QTY;
                            // Example: 7 against 5 remaining leaves INPUT_QTY at 5 and the
                            // bundle's Quantity at 2.
                            bundle.Quantity = bundle.Quantity - row.REMAINING_QTY.ToInt32(0);
                            missingBundles.BundlesList.Add(bundle);
                        }
                    }
                    else 
                    {
                        // An unmatched bundle is listed as missing with its quantity unchanged.
                        missingBundles.BundlesList.Add(bundle);
                    }
                }
            }
            else
            {
                // With an empty table, every bundle is listed as missing and no row is changed.
                missingBundles.BundlesList.AddRange(bundles.BundlesList);
            }

            return feedbackTable;
        }

        /// <summary>
        /// Matches submitted parts to feedback rows, writes their input through PartToRow, and caps
        /// quantities at REMAINING_QTY. Unmatched parts and surpluses go to missingParts. It then
        /// removes every row that has no input quantity left, so the table returned holds only rows
        /// that received part feedback.
        /// </summary>
        public static View_Feedback_Man_Table PutPartsIntoFbkTable(this View_Feedback_Man_Table feedbackTable, Parts parts, Parts missingParts, bool dispatch = true, int? jobId = null, ProcessingMonitorManDetail_Table procManDetail = null, bool isWsGuidDetail = false)
        {
            if (dispatch)
            {
                // Times are spread before matching, so each part's Time is already final when
                // PartToRow copies it.
                DispatchInputTotalTime(parts.ProductionEntityList, parts.InputTotalTime.Value, unitaryQuantity: parts.UnitaryQuantity);
            }

            bool guidNeeded = false;

            // Only the first part decides whether the key includes the guid columns, so every part
            // in the list is assumed to share that case. First() throws if PartsList is empty.
            if (isWsGuidDetail)
            {
                // Only the first part's KeyriId decides the key used for the whole list.
                var part = parts.PartsList.First();
                if (part.KeyriId > 0)
                {
                    guidNeeded = true;
                }
            }

            if (guidNeeded)
            {
                // The lookup keys must be passed to FindPrimaryKey in this same column order.
                feedbackTable.SetPrimaryKey(new string[] { "PCS_ID", "PART_KEYRI_ID", "PART_KEYDI_ID", "PART_PREASSI_ID" });
            }
            else
            {
                feedbackTable.SetPrimaryKey(new string[] { "PCS_ID" });
            }
            // When the table has no rows, nothing can match, so every part is reported as missing.
            if (feedbackTable.HasData())
            {
                bool firstBreak = true;
                foreach (Part part in parts.PartsList)
                {
                    View_Feedback_Man_Row row = null;
                    if (guidNeeded)
                    {
                        // The four values follow the order of the key columns set above.
                        row = feedbackTable.FindPrimaryKey(part.PcsId, part.KeyriId, part.KeydiId, part.PreAssiId);
                    }
                    else
                    {
                        row = feedbackTable.FindPrimaryKey(part.PcsId);
                    }

                    if (row != null)
                    {
                        // The monitor detail table is attached only to the first matched row.
                        if (procManDetail != null && firstBreak)
                        {
                            row.ProcessingMonitorManDetailTable = procManDetail;
                            firstBreak = false;
                        }

                        if (jobId != null)
                        {
                            // A supplied jobId is written as CHJ_ID on every matched row.
                            row.CHJ_ID = jobId;
                        }

                        // PartToRow also rebuilds the row's guid links and tracking list before
                        // the quantity check.
                        PartToRow(part, row);
                        double remQty = row.REMAINING_QTY.ToInt32(0);
                        // When the submitted quantity exceeds what is still open, the row is
                        // capped at REMAINING_QTY. The part keeps only the surplus and goes to
                        // missingParts. Example: 7 submitted against 5 remaining puts 5 on the row
                        // and sends 2 to missingParts. The part object is also referenced from the
                        // input list, so this change is visible there too.
                        if (part.Quantity > remQty)
                        {
                            row.INPUT_QTY = row.REMAINING_QTY;
                            part.Quantity = part.Quantity - row.REMAINING_QTY.ToInt32(0);
                            missingParts.PartsList.Add(part);
                        }
                    }
                    else
                    {
                        // An unmatched part is listed as missing with its quantity unchanged.
                        missingParts.PartsList.Add(part);
                    }
                }
            }
            else
            {
                // With an empty table, every part is reported missing and the removal loop below
                // has no rows to check.
                missingParts.PartsList.AddRange(parts.PartsList);
            }
            // Walks backwards so that removing a row does not shift the indexes still to be
            // visited. Rows left with no input quantity are dropped, which leaves only the rows
            // that received part feedback.
            for (int i = feedbackTable.Count - 1; i >= 0; i--)
            {
                // This also removes rows that no part touched, and rows capped at a REMAINING_QTY
                // of 0. Example: a part with 3 against 0 remaining leaves INPUT_QTY at 0, so its
                // row is removed and the part appears only in missingParts.
                if (feedbackTable[i].INPUT_QTY.ToInt32(0) == 0)
                {
                    feedbackTable.RemoveRow(feedbackTable[i]);
                }
            }
            return feedbackTable;
        }

        /// <summary>
        /// Matches submitted bars to feedback rows by PCS_ID, writes their input through BarToRow,
        /// and caps quantities at REMAINING_QTY. Unmatched bars and surpluses go to missingBars. No
        /// rows are removed afterwards.
        /// </summary>
        public static View_Feedback_Man_Table PutBarsIntoFbkTable(this View_Feedback_Man_Table feedbackTable, Bars bars, Bars missingBars, bool dispatch = true, int? jobId = null, ProcessingMonitorManDetail_Table procManDetail = null)
        {
            if (dispatch)
            {
                // InputTotalTime.Value throws when dispatch is on and no total time was sent.
                DispatchInputTotalTime(bars.ProductionEntityList, bars.InputTotalTime.Value, unitaryQuantity: bars.UnitaryQuantity);
            }

            // Bars are matched by PCS_ID alone.
            feedbackTable.SetPrimaryKey(new string[] { "PCS_ID" });
            if (feedbackTable.HasData())
            {
                bool firstBreak = true;
                foreach (Bar bar in bars.BarsList)
                {
                    // The lookup depends on the single-column key set just above.
                    View_Feedback_Man_Row row = feedbackTable.FindPrimaryKey(bar.PcsId);
                    if (row != null)
                    {
                        if (procManDetail != null && firstBreak)
                        {
                            // The monitor detail table is attached only to the first matched bar
                            // row.
                            row.ProcessingMonitorManDetailTable = procManDetail;
                            firstBreak = false;
                        }

                        if (jobId != null)
                        {
                            row.CHJ_ID = jobId;
                        }

                        BarToRow(bar, row);
                        // Same capping as for parts. The excess quantity stays on the bar, and the
                        // bar is added to missingBars.
                        double remQty = row.REMAINING_QTY.ToInt32(0);
                        if (bar.Quantity > remQty)
                        {
                            row.INPUT_QTY = row.REMAINING_QTY;
                            // Example: 10 submitted against 4 remaining puts 4 on the row and
                            // leaves 6 on the bar.
                            bar.Quantity = bar.Quantity - row.REMAINING_QTY.ToInt32(0);
                            missingBars.BarsList.Add(bar);
                        }
                    }
                    else
                    {
                        // An unmatched bar is listed as missing with its quantity unchanged.
                        missingBars.BarsList.Add(bar);
                    }
                }
            }
            else
            {
                missingBars.BarsList.AddRange(bars.BarsList);
            }

            return feedbackTable;
        }

        /// <summary>
        /// Fills in each entity's Time so that the times add up to inputTotalTime. Quantity must
        /// not be null, because the first loop reads Quantity.Value. An entity with zero quantity
        /// is first given 1 when unitaryQuantity is set, or its RemainingQuantity otherwise. Each
        /// entity then gets EstimatedTime * Quantity. If inputTotalTime is zero or less, those
        /// estimates are the final times.
        /// </summary>
        public static void DispatchInputTotalTime(List<ProductionEntity> processingsList, double inputTotalTime, bool unitaryQuantity, int? jobId = null, ProcessingMonitorManDetail_Table procManDetail = null)
        {
            // Running totals of quantity and estimated time over all entities. The second pass
            // divides by them.
            double currentQty = 0;
            double currentTime = 0;

            foreach (ProductionEntity processing in processingsList)
            {
                // Only zero is replaced. A null Quantity does not equal 0, so it reaches the Value
                // reads below and throws.
                if (processing.Quantity == 0)
                {
                    if (unitaryQuantity)
                    {
                        processing.Quantity = 1;
                    }
                    else
                    {
                        processing.Quantity = processing.RemainingQuantity;
                    }
                }

                // Example: an EstimatedTime of 2.5 with a quantity of 4 gives 10 before scaling.
                processing.Time = processing.EstimatedTime * processing.Quantity;
                currentTime += processing.Time.Value;
                currentQty += processing.Quantity.Value;
            }

            // When any estimate is positive, the total is split in proportion to the estimated
            // times. Example: estimates of 10 and 30 with an input of 60 give 15 and 45. When
            // every estimate is zero, the split follows quantity instead. Example: quantities 2
            // and 6 with an input of 40 give 10 and 30.
            bool estimated = currentTime > 0.0;

            // With no positive total, each Time stays at EstimatedTime * Quantity.
            if (inputTotalTime > 0.0)
            {
                foreach (ProductionEntity processing in processingsList)
                {
                    if (estimated)
                    {
                        // Multiplies every time by one factor, so the times keep their ratios and
                        // add up to inputTotalTime.
                        processing.Time = processing.Time * inputTotalTime / currentTime;
                    }
                    else
                    {
                        // This branch runs only when every estimate is zero. If every quantity is
                        // also zero, currentQty is zero and the division gives NaN.
                        processing.Time = processing.Quantity * inputTotalTime / currentQty;
                    }
                }
            }
        }

        /// <summary>
        /// Maps an employee row to the API model. EMP_ID is cast directly and must be an int.
        /// Supervisor is true for any EMP_SUPER above 0. Shipper and stocker come from separate
        /// flags in EmployeeFunctions, so one employee can be both.
        /// </summary>
        public static Jalvavel.Processes.Api.Model.Employee EmployeeRowToEmployee(Employee_Row employeeRow)
        {
            return new Jalvavel.Processes.Api.Model.Employee
            {
                Id = (int)employeeRow.EMP_ID,
                Name = employeeRow.EMP_NAME.ToString(),
                Matricule = employeeRow.EMP_REG_NUM.ToString(),
                Badge = employeeRow.EMP_BADGE_NUM.ToString(),
                FirstName = employeeRow.EMP_1ST_NAME.ToString(),
                UserId = employeeRow.USR_ID.ToInt32(0),
                IsSupervisor = employeeRow.EMP_SUPER.ToInt32(0) > 0,
                IsShipper = employeeRow.EmployeeFunctions.HasFlag(EmployeeFunction.Shipper),
                IsStocker = employeeRow.EmployeeFunctions.HasFlag(EmployeeFunction.Stocker),
            };
        }

        /// <summary>
        /// Maps a feedback break row to the client break, reading id, name and validity through the
        /// conversion extensions.
        /// </summary>
        public static TimeTrackingBreak BreakRowToTimeTrackingBreak(this Data.Plm.Feedback.FeedbackBreak_Row breakRow)
        {
            return new TimeTrackingBreak()
            {
                BreakId = breakRow.FBR_ID.ToInt32(),
                BreakName = breakRow.FBR_NAME.ToString(),
                IsBreakValid = breakRow.FBR_VAL.ToBoolean(),
            };
        }

        /// <summary>
        /// A null phase table gives an empty list. Ids fall back to 0, and names and descriptions
        /// fall back to null.
        /// </summary>
        public static List<Phase> PhaseTableToPhases(Phase_Table phaseTable)
        {
            Phase phase;
            var phasesList = new List<Phase>();

            if (phaseTable != null)
            {
                foreach (Phase_Row phaseRow in phaseTable)
                {
                    phase = new Phase();
                    phase.JobId = phaseRow.JOB_ID.ToInt32(0);
                    phase.PhaseDescription = phaseRow.FAS_DES.ToStringValue(null);
                    phase.PhaseName = phaseRow.FAS_NAM.ToStringValue(null);
                    phase.PhaseId = phaseRow.FAS_ID.ToInt32(0);
                    phase.ProjectId = phaseRow.COM_ID.ToInt32(0);

                    phasesList.Add(phase);
                }
            }

            // Sorted by name so the client receives a stable order.
            return phasesList.OrderBy(phs => phs.PhaseName).ToList();
        }

        /// <summary>
        /// A null job table gives an empty list. The phase name is trimmed, while the job name and
        /// description use a null fallback.
        /// </summary>
        public static List<Job> JobTableToJobs(Job_Table jobTable)
        {
            Job job;
            var jobsList = new List<Job>();

            if (jobTable != null)
            {
                foreach (Job_Row jobRow in jobTable)
                {
                    job = new Job();
                    job.PhaseId = jobRow.FAS_ID.ToInt32(0);
                    job.JobName = jobRow.JOB_NAM.ToStringValue(null);
                    job.PhaseName = jobRow.FAS_NAM.ToTrim();
                    job.JobDescription = jobRow.JOB_DES.ToStringValue(null);
                    job.JobId = jobRow.JOB_ID.ToInt32(0);
                    job.ProjectId = jobRow.COM_ID.ToInt32(0);

                    jobsList.Add(job);
                }
            }

            // Jobs are ordered by name. Jobs with a null name sort first.
            return jobsList.OrderBy(job => job.JobName).ToList();
        }

        public static List<Storage> StorageTableToStorages(Storage_Table storageTable)
        {
            Storage storage;
            var storagesList = new List<Storage>();

            if (storageTable != null)
            {
                foreach (Storage_Row storageRow in storageTable)
                {
                    storage = new Storage();
                    storage.CompanyId = storageRow.CPY_ID.ToInt32(0);
                    storage.StorageName = storageRow.STR_NAM.ToStringValue(null);
                    storage.StorageId = storageRow.STR_ID.ToInt32(0);
                    storage.StorageMaxLength = storageRow.STR_MAX_LEN.ToDoubleEx(0);

                    storagesList.Add(storage);
                }
            }

            return storagesList.OrderBy(str => str.StorageName).ToList();
        }

        /// <summary>
        /// A null location table gives an empty list. Each location also carries the name of its
        /// storage, which is used as the secondary sort key.
        /// </summary>
        public static List<Location> LocationTableToLocations(Location_Table locationTable)
        {
            Location location;
            var locationsList = new List<Location>();

            if (locationTable != null)
            {
                foreach (Location_Row locationRow in locationTable)
                {
                    location = new Location();
                    location.StorageId = locationRow.STR_ID.ToInt32(0);
                    location.LocationDefault = locationRow.LOC_DEFAULT.ToInt32(0);
                    location.CompanyId = locationRow.CPY_ID.ToInt32(0);
                    location.LocationId = locationRow.LOC_ID.ToInt32(0);
                    location.StorageName = locationRow.STR_NAM.ToStringValue(null);
                    location.LocationName = locationRow.LOC_NAM.ToStringValue(null);

                    locationsList.Add(location);
                }
            }

            // Sorted by location name, then by storage name when location names are equal.
            return locationsList.OrderBy(loc => loc.LocationName).ThenBy(loc => loc.StorageName).ToList();
        }

        /// <summary>
        /// Expands each guid part into one entry per instance, so a count of 3 gives three entries.
        /// Names get a one-based suffix, such as "Name 2", only when there is more than one
        /// instance. Every entry carries the full list of guid values and only its own selected
        /// guid.
        /// </summary>
        public static List<GuidPart> GuidAssemblyToGuidParts(this Data.Plm.Feedback.View_Feedback_Man.GuidAssembly guidAssembly)
        {
            var guidParts = new List<GuidPart>();
            List<GuidValue> bradavanGuidValues;
            GuidValue guidValue;

            if (guidAssembly != null)
            {
                foreach (Data.Plm.Feedback.View_Feedback_Man.GuidPart guidpart in guidAssembly)
                {
                    // A Count of 0 gives no entries for that guid part.
                    for (int i = 0; i < guidpart.Count; i++)
                    {
                        var guiPart = new GuidPart();
                        guiPart.GuidPartId = guidpart.Id;
                        // The index is zero-based while the name suffix is one-based. Index 1 gets
                        // the name "Name 2".
                        guiPart.GuidPartIndex = i;
                        guiPart.GuidPartName = guidpart.Name;
                        if (guidpart.Count > 1)
                        {
                            guiPart.GuidPartName = guiPart.GuidPartName + " " + (i + 1).ToString();
                        }
                        guiPart.GuidPartQuantity = guidpart.Quantity;
                        guiPart.GuidPartProfileName = guidpart.ProfileName;
                        guiPart.IsMasterPart = guidpart.MasterPart;
                        guiPart.GuidPartMaterialName = guidpart.MaterialName;
                        guiPart.GuidPartLength = guidpart.Length;
                        // Each instance gets its own list of all the part's guid values, so
                        // changing one entry's list does not affect the others.
                        bradavanGuidValues = new List<GuidValue>();
                        foreach (var guidInt in guidpart.GuidList)
                        {
                            guidValue = new GuidValue();
                            guidValue.Guid = guidInt.ToString();
                            guidValue.KeyRiId = guidInt.KeyRiId;
                            guidValue.KeyDiId = guidInt.KeyDiId;
                            // A missing SubAssId is sent as -1.
                            guidValue.SubAssId = guidInt.SubAssId ?? -1;
                            bradavanGuidValues.Add(guidValue);
                        }
                        guiPart.GuidValues = bradavanGuidValues;

                        guiPart.GuidPartWidth = guidpart.Width;
                        // SelectedGuidValue is never null. When nothing is selected, its fields
                        // stay at their defaults, and PartToRow skips such an entry if its Guid is
                        // null or empty.
                        guiPart.SelectedGuidValue = new GuidValue();
                        // The indexer returns the i-th instance, whose own selection fills
                        // SelectedGuidValue.
                        var ins = guidpart[i];
                        if (ins.SelectedGuid != null)
                        {
                            guiPart.SelectedGuidValue.Guid = ins.SelectedGuid.ToString();
                            guiPart.SelectedGuidValue.KeyDiId = ins.SelectedGuid.KeyDiId;
                            guiPart.SelectedGuidValue.KeyRiId = ins.SelectedGuid.KeyRiId;
                            guiPart.SelectedGuidValue.SubAssId = ins.SelectedGuid.SubAssId ?? -1;
                        }
                        guidParts.Add(guiPart);
                    }
                }
            }

            return guidParts;
        }

        /// <summary>
        /// Copies supplier and tracking number into client objects. A null list gives an empty
        /// list, not null.
        /// </summary>
        public static List<AssemblyTrackingInfo> AssemblyTrackingInfoListToAssemblyTrackingInfoDtoList(List<Data.Plm.Feedback.AssemblyTrackingInfo> assemblyTrackingInfos)
        {
            var dtoAssemblyTrackingInfos = new List<AssemblyTrackingInfo>();
            AssemblyTrackingInfo dtoInfo;
            if (assemblyTrackingInfos != null)
            {
                foreach (Data.Plm.Feedback.AssemblyTrackingInfo info in assemblyTrackingInfos)
                {
                    dtoInfo = new AssemblyTrackingInfo();
                    dtoInfo.Supplier = info.Supplier;
                    dtoInfo.TrackingNumber = info.TrackingNumber;
                    dtoAssemblyTrackingInfos.Add(dtoInfo);
                }
            }

            return dtoAssemblyTrackingInfos;
        }

        /// <summary>
        /// Never returns null. A null input gives an empty list.
        /// </summary>
        public static List<Data.Plm.Feedback.AssemblyTrackingInfo> AssemblyTrackingInfoDtoListToAssemblyTrackingInfoList(List<AssemblyTrackingInfo> dtoAssemblyTrackingInfos)
        {
            var assemblyTrackingInfos = new List<Data.Plm.Feedback.AssemblyTrackingInfo>();
            Data.Plm.Feedback.AssemblyTrackingInfo info;

            if (assemblyTrackingInfos != null)
            {
                if (dtoAssemblyTrackingInfos != null)
                {
                    foreach (AssemblyTrackingInfo dtoInfo in dtoAssemblyTrackingInfos)
                    {
                        info = new Data.Plm.Feedback.AssemblyTrackingInfo();
                        info.TrackingNumber = dtoInfo.TrackingNumber;
                        info.Supplier = dtoInfo.Supplier;
                        assemblyTrackingInfos.Add(info);
                    }
                }
            }

            return assemblyTrackingInfos;
        }

        /// <summary>
        /// Only the drawing, assembly and piece ids are taken from the row, each defaulting to 0.
        /// The employee and company ids come from the caller.
        /// </summary>
        public static Part PartRowToPart(this Part_Row row, int empId, int cpyId)
        {
            // The drawing and assembly ids are read through the row indexer by column name, and
            // the piece id through the PCE_ID property. Each falls back to 0.
            return new Part
            {
                DrawingId = (int)row["PART_DWG_ID"].ToInt32(0),
                AssemblageId = (int)row["PART_ASS_ID"].ToInt32(0),
                PieceId = row.PCE_ID.ToInt32(0),
                EmpId = empId,
                CpyId = cpyId,
            };
        }
    }
}
