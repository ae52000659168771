/*
 * Holds one piece's project name, name, profile, length, Dstv file path and optional Dstv object.
 * Like the other holders, its setters assign only on change, and its constructors fill it in a
 * single call.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Dstv;
using Jalvavel.Processes.Base;

namespace Jalvavel.Interfaces.Plm.Dstv.Import
{
    public class PieceInfos
    {
        string projectName;
        public string ProjectName
        {
            get { return projectName; }
            set
            {
                if (projectName != value)
                {
                    projectName = value;
                }
            }
        }

        string name;
        public string Name
        {
            get { return name; }
            set
            {
                if (name != value)
                {
                    name = value;
                }
            }
        }

        string profile;
        public string Profile
        {
            get { return profile; }
            set
            {
                if (profile != value)
                {
                    profile = value;
                }
            }
        }
        /// <summary>
        /// Length is a double, so the != guard compares exactly. NaN never equals itself, so
        /// assigning NaN reassigns the field every time.
        /// </summary>
        double length;
        public double Length
        {
            get { return length; }
            set
            {
                if (length != value)
                {
                    length = value;
                }
            }
        }

        string dstvFile;
        public string DstvFile
        {
            get { return dstvFile; }
            set
            {
                if (dstvFile != value)
                {
                    dstvFile = value;
                }
            }
        }

        ValvoNia.Cad.Dstv.Dstv dstv;
        public ValvoNia.Cad.Dstv.Dstv Dstv
        {
            get { return dstv; }
            set
            {
                if (dstv != value)
                {
                    dstv = value;
                }
            }
        }

        /// <summary>
        /// Leaves every field at its default: null strings, a null Dstv and a Length of 0.
        /// </summary>
        public PieceInfos()
        {
        }

        /// <summary>
        /// Writes the fields directly instead of through the setters, which gives the same result
        /// here, and leaves dstv null. The parameter order puts name before profile, so swapping
        /// those two string arguments still compiles.
        /// </summary>
        public PieceInfos(string projectName, string name, string profile, double length, string dstvFile)
        {
            this.projectName = projectName;
            this.profile = profile;
            this.length = length;
            this.name = name;
            this.dstvFile = dstvFile;
        }

        /// <summary>
        /// Chains to the five-argument constructor first and only then sets dstv. The result is the
        /// same as that constructor plus the attached object.
        /// </summary>
        public PieceInfos(string projectName, string name, string profile, double length, string dstvFile, ValvoNia.Cad.Dstv.Dstv dstv) : this(projectName, name, profile, length, dstvFile)
        {
            this.dstv = dstv;
        }
    }
}
