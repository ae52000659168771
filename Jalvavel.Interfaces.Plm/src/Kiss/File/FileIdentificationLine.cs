/*
 * Models the KISS identification line. The constructor reads the version text and the
 * generating-software text, and Check validates both and turns the version text into a FileVersion
 * value. VersionEnum starts as Unknown and only changes when Check parses a non-empty version.
 */
using System;

namespace Jalvavel.Interfaces.Plm.Kiss.File
{
    /// <summary>
    /// Implementation of file line KISS.
    /// </summary>
    internal class FileIdentificationLine : KissFileLine
    {
        private FileLineId _lineid;
        private string _version;
        private FileVersion _versionEnum;
        private string _generatingSoftware;

        // public constructor
        public FileIdentificationLine(KissFile file, string rawData) : base(file, rawData)
        {
            #region index and line attributes
            LineId = FileLineId.KISS;

            IsMandatory = true;

            // Field 1 is the version and field 2 the generating software; the order of the calls
            // below fixes that mapping.
            int index = 1;

            Version = GetLineValue(index++);
            VersionEnum = FileVersion.Unknown;
            GeneratingSoftware = GetLineValue(index++);
            #endregion
        }

        public override FileLineId LineId
        {
            get
            {
                return _lineid;
            }

            protected set
            {
                _lineid = value;
            }
        }

        public string Version
        {
            get
            {
                return _version;
            }

            set
            {
                _version = value;
            }
        }

        public FileVersion VersionEnum
        {
            get
            {
                return _versionEnum;
            }

            set
            {
                _versionEnum = value;
            }
        }
        public string GeneratingSoftware
        {
            get
            {
                return _generatingSoftware;
            }

            set
            {
                _generatingSoftware = value;
            }
        }

        public override void Check()
        {
            #region version
            
            // A whitespace-only version is flagged here and then also fails parsing below, because
            // it is not empty: it trims to nothing, "V" matches no member name, and a second
            // message follows.
            if (string.IsNullOrWhiteSpace(this.Version))
            {
                File.SetInvalidFile(LineId, "Missing mandatory attribute: KISS-VERSION");
            }
            
            if (Version?.Length > 4)
            {
                File.SetInvalidFile(LineId, "Attribute Version exceeds max length (4 chars)", Version);
            }
            #endregion

            #region generatingsoftware

            if (this.GeneratingSoftware?.Length > 244)
            {
                File.SetInvalidFile(LineId, "Attribute GeneratingSoftware exceeds max length (244 chars)", GeneratingSoftware);
            }
            #endregion

            #region version parsing

            try
            {
                if (!string.IsNullOrEmpty(Version))
                {
                    string value = (string)Version.Clone();

                    // The text is normalised to a member name: " 1.2 " trims to "1.2", becomes
                    // "V1.2", and loses its dot to give "V12", which Enum.Parse then matches
                    // ignoring case.
                    value = "V" + value.Trim();
                    value = value.Replace(".", string.Empty);
                    VersionEnum = (FileVersion)Enum.Parse(typeof(FileVersion), value, true);

                    // A value that resolves to the Unknown member is rejected just like a name
                    // that does not exist.
                    if (VersionEnum == FileVersion.Unknown)
                    {
                        File.SetInvalidFile(LineId, "Invalid version =>", Version);
                    }
                }
            }
            catch (Exception ex)
            {
                // Enum.Parse throws when the name matches no member, which lands here; VersionEnum
                // then keeps its previous value.
                File.SetInvalidFile(LineId, "Attribute Version is not a valid version number", Version, ex);
            }
            #endregion
        }
    }
}
