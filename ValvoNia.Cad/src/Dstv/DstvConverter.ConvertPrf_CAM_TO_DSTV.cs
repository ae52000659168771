/*
 * Converts between CAM data and DSTV NC data in both directions. Profile categories are mapped to
 * DSTV profile codes by a single switch. Import encodes the text into a memory stream and lets a
 * DstvFile read it and produce CCam objects. Each export method creates a fresh DstvFile or
 * DstvBarFile, fills it through ConvertFromCam3D, then returns the file itself, all its entries,
 * or only the first. FromCamString parses a CAM string and turns it into a Cam3D before taking
 * that same export path.
 */
namespace ValvoNia.Cad.Dstv
{
    using Base.Enums;
    using Cam;
    using Cam3D;
    using Cam3D.Optimizing;
    using Cam3D.ProjectStructure;
    using Export;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    /// <summary>
    /// Class DstvConverter.
    /// </summary>
    public static partial class DstvConverter
    {
        #region Methods

        /// <summary>
        /// Groups several categories onto one DSTV code. For example, Profile_Category.D and
        /// Profile_Category.L both give PRF_L, and E gives PRF_M.
        /// </summary>
        public static DstvProfil ConvertPrf_CAM_TO_DSTV(Profile_Category profileCategory)
        {
            // PRF_SO is the fallback result for every category the switch does not assign.
            DstvProfil lProfilDstv = DstvProfil.PRF_SO;

            switch (profileCategory)
            {
                case Profile_Category.B:
                case Profile_Category.C:
                case Profile_Category.P:
                case Profile_Category.H:
                    {
                        lProfilDstv = DstvProfil.PRF_I;
                        break;
                    }

                case Profile_Category.A:
                case Profile_Category.T:
                case Profile_Category.N:
                case Profile_Category.I:
                    {
                        lProfilDstv = DstvProfil.PRF_U;
                        break;
                    }

                case Profile_Category.D:
                case Profile_Category.L:
                    {
                        lProfilDstv = DstvProfil.PRF_L;
                        break;
                    }

                case Profile_Category.E:
                    {
                        lProfilDstv = DstvProfil.PRF_M;
                        break;
                    }

                case Profile_Category.R:
                case Profile_Category.Y:
                case Profile_Category.K:
                    {
                        lProfilDstv = DstvProfil.PRF_B;
                        break;
                    }

                case Profile_Category.M:
                    {
                        lProfilDstv = DstvProfil.PRF_C;
                        break;
                    }

                case Profile_Category.Z:
                case Profile_Category.U:
                    {
                        lProfilDstv = DstvProfil.PRF_T;
                        break;
                    }

                case Profile_Category.F:
                    {
                        lProfilDstv = DstvProfil.PRF_RO;
                        break;
                    }

                case Profile_Category.G:
                    {
                        lProfilDstv = DstvProfil.PRF_RU;
                        break;
                    }

                case Profile_Category.J:
                case Profile_Category.Q:
                case Profile_Category.S:
                case Profile_Category.V:
                case Profile_Category.W:
                case Profile_Category.X:
                // J, Q, S, V, W and X share the default branch, so they keep PRF_SO, as does any
                // value not named in the switch.
                default:
                    {
                        break;
                    }
            }
            return lProfilDstv;
        }

        /// <summary>
        /// Any exception raised while encoding, reading or converting is swallowed, and null is
        /// returned instead of a list, so callers must check for null.
        /// </summary>
        public static List<CCam> ToCam(string cNCData, DstvOptions options)
        {
            try
            {
                var lReturn = new List<CCam>();

                using (MemoryStream fs = new MemoryStream())
                {
                    // The text is encoded with code page 1252, so the bytes that DstvFile reads
                    // follow that single-byte encoding and not the string's UTF-16 form.
                    var buffer = Encoding.GetEncoding(1252).GetBytes(cNCData);
                    fs.Write(buffer, 0, buffer.Length);
                    // The path is empty because the data comes from the memory stream and not from
                    // disk.
                    var dstvFile = new DstvFile(string.Empty, options);
                    dstvFile.OpenFile(fs);
                    // Read runs after OpenFile and before ConvertToCam, which builds the CCam list
                    // from what was read. CloseFile runs only when those calls succeed.
                    dstvFile.Read();
                    lReturn = dstvFile.ConvertToCam();
                    dstvFile.CloseFile();
                }

                return lReturn;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Throws on null, empty or whitespace input. Returns null when the parsed CAM has no
        /// entities or when its conversion does not yield a Cam3D.
        /// </summary>
        public static DstvFile FromCamString(string camString, DstvExportOptions options = null)
        {
            if (string.IsNullOrWhiteSpace(camString))
            {
                throw new ArgumentNullException(nameof(camString));
            }

            DstvFile lReturn = null;

            var lCam = new CCam();
            lCam.Lire(camString);

            // RESULTAT
            if (lCam.Compte_Entites() > 0)
            {
                object lItemCam3D = lCam.ConvertToCam3D();

                if (lItemCam3D != null)
                {
                    // ConvertToCam3D returns an object, so only a Cam3D result continues to
                    // export. Any other type leaves the result null.
                    if (lItemCam3D is Cam3D)
                    {
                        var lCam3D = lItemCam3D as Cam3D;

                        lReturn = new DstvFile();
                        lReturn.ConvertFromCam3D(lCam3D, options);
                    }
                }
            }
            // Libere is reached whether or not a DstvFile was produced, as long as parsing and
            // conversion did not throw.
            lCam.Libere();
            lCam = null;
            return lReturn;
        }

        public static DstvFile ToDstvFile(Cam3D cam3D, DstvExportOptions options = null)
        {
            if (cam3D == null)
            {
                throw new ArgumentNullException(nameof(cam3D));
            }

            var lReturn = new DstvFile();
            lReturn.ConvertFromCam3D(cam3D, options);
            return lReturn;
        }

        /// <summary>
        /// Unlike ToDstv(Part), a part without ItemCam3D does not throw here. It yields an empty
        /// DstvFile. The part Id is passed along to the conversion.
        /// </summary>
        public static DstvFile ToDstvFile(Part part, DstvExportOptions options = null)
        {
            if (part == null)
            {
                throw new ArgumentNullException(nameof(part));
            }

            var lReturn = new DstvFile();

            if (part.ItemCam3D != null)
            {
                lReturn.ConvertFromCam3D(part.ItemCam3D, options, part.Id);
            }

            return lReturn;
        }

        /// <summary>
        /// Copies every converted entry into a new list, which stays empty when the conversion
        /// produced none.
        /// </summary>
        public static List<Dstv> ToDstv(Cam3D cam3D, DstvExportOptions options = null)
        {
            if (cam3D == null)
            {
                throw new ArgumentNullException(nameof(cam3D));
            }

            var lReturn = new List<Dstv>();
            var file = new DstvFile();
            file.ConvertFromCam3D(cam3D, options);
            if (file?.DstvCollection?.Count > 0)
            {
                foreach (var dstv in file.DstvCollection)
                {
                    lReturn.Add(dstv);
                }
            }
            return lReturn;
        }

        /// <summary>
        /// Both a null part and a part without ItemCam3D raise ArgumentNullException for the part
        /// parameter. Only the first converted entry is returned, or null when there is none.
        /// Unlike ToDstvFile(Part), no part Id is passed.
        /// </summary>
        public static Dstv ToDstv(Part part, DstvExportOptions options = null)
        {
            if (part == null)
            {
                throw new ArgumentNullException(nameof(part));
            }

            if (part.ItemCam3D == null)
            {
                throw new ArgumentNullException(nameof(part));
            }

            var file = new DstvFile();
            file.ConvertFromCam3D(part.ItemCam3D, options);
            if (file?.DstvCollection?.Count > 0)
            {
                return file.DstvCollection[0];
            }
            return null;
        }

        /// <summary>
        /// Uses DstvBarFile, which also receives the export path and name. As in ToDstv(Part), only
        /// the first DstvBar is returned, or null when the conversion produced nothing.
        /// </summary>
        public static DstvBar ToDstvBar(BarNesting bar, DstvExportOptions options = null, string exportPath = null, string exportName = null)
        {
            if (bar == null)
            {
                throw new ArgumentNullException(nameof(bar));
            }

            if (bar.ItemCam3D == null)
            {
                throw new ArgumentNullException(nameof(bar));
            }

            var file = new DstvBarFile();
            file.ConvertFromCam3D(bar.ItemCam3D, options, exportPath, exportName);
            if (file?.DstvCollection?.Count > 0)
            {
                return file.DstvCollection[0];
            }
            return null;
        }

        #endregion Methods
    }
}
