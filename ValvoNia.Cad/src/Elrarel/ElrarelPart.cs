/*
 * Holds one part's sections and writes them, in a fixed order, as marker-delimited text to a
 * stream. The constructor fills every section and list, so WriteTo can call each one directly.
 * WriteTo writes the header first. Then come the profile and holes, a head block with cutout and
 * free cutting, and the cuts. A second head block follows with macro, contour, infos and nibbling.
 * The caller owns the writer, and WriteTo neither flushes nor closes it.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ValvoNia.Cad.Elrarel
{
    public class ElrarelPart
    {
        #region Fields

        private Elrarel.Sections.ElrarelHeader header;
        private Elrarel.Sections.ElrarelProfile profile;
        private List<Elrarel.Sections.ElrarelHole> holes;
        private Elrarel.Sections.ElrarelCutout cutout;
        private Elrarel.Sections.ElrarelFreeCutting freecut;
        private List<Elrarel.Sections.ElrarelCut> cuts;
        private Elrarel.Sections.ElrarelMacro macro;
        private Elrarel.Sections.ElrarelContour contour;
        private Elrarel.Sections.ElrarelInfos info;
        private Elrarel.Sections.ElrarelNibbling nibbling;
        #endregion

        #region Properties

        /// <summary>
        /// Setters accept any value, including null; a null section or list makes WriteTo throw a
        /// NullReferenceException when it reaches that member.
        /// </summary>
        public Elrarel.Sections.ElrarelHeader Header
        {
            get { return header; }
            set { header = value; }
        }

        public Elrarel.Sections.ElrarelProfile Profile
        {
            get { return profile; }
            set { profile = value; }
        }

        public List<Elrarel.Sections.ElrarelHole> Holes
        {
            get { return holes; }
            set { holes = value; }
        }

        public Elrarel.Sections.ElrarelCutout Cutout
        {
            get { return cutout; }
            set { cutout = value; }
        }

        public Elrarel.Sections.ElrarelFreeCutting Freecut
        {
            get { return freecut; }
            set { freecut = value; }
        }

        public List<Elrarel.Sections.ElrarelCut> Cuts
        {
            get { return cuts; }
            set { cuts = value; }
        }

        public Elrarel.Sections.ElrarelMacro Macro
        {
            get { return macro; }
            set { macro = value; }
        }

        public Elrarel.Sections.ElrarelContour Contour
        {
            get { return contour; }
            set { contour = value; }
        }

        public Elrarel.Sections.ElrarelInfos Info
        {
            get { return info; }
            set { info = value; }
        }

        public Elrarel.Sections.ElrarelNibbling Nibbling
        {
            get { return nibbling; }
            set { nibbling = value; }
        }
        #endregion

        #region Constructeurs

        /// <summary>
        /// Both lists start empty and every section gets a new default instance, so a freshly built
        /// part can be written without assigning anything first.
        /// </summary>
        public ElrarelPart()
        {
            Header = new Elrarel.Sections.ElrarelHeader();

            Holes = new List<Elrarel.Sections.ElrarelHole>();
            Cuts = new List<Elrarel.Sections.ElrarelCut>();
            Contour = new Elrarel.Sections.ElrarelContour();
            Info = new Elrarel.Sections.ElrarelInfos();
            Nibbling = new Elrarel.Sections.ElrarelNibbling();
            Freecut = new Elrarel.Sections.ElrarelFreeCutting();
            Macro = new Elrarel.Sections.ElrarelMacro();
            Cutout = new Elrarel.Sections.ElrarelCutout();
            Profile = new Elrarel.Sections.ElrarelProfile();
        }
        #endregion

        #region Methodes

        public void WriteTo(StreamWriter writer)
        {
            // Any exception is printed to the console and rethrown unchanged, so the caller still
            // sees it, and whatever was already written stays in the writer.
            try
            {
                Header.WriteTo(writer);
                // Markers use an explicit "\r\n" instead of WriteLine, so their line endings do
                // not depend on the writer's NewLine setting.
                writer.Write("{$start_data}\r\n");
                Profile.WriteTo(writer);
                // Each hole writes itself in list order; an empty list leaves only the
                // end-of-holes marker after the profile.
                foreach (var h in Holes)
                {
                    h.WriteTo(writer);
                }
                writer.Write("{$end_holes}\r\n");
                writer.Write("{$start_head}\r\n");
                if (Cutout.IsCutout == false)
                {
                    Cutout.WriteTo(writer);
                }
                if (Freecut.IsFreeCutting == false)
                {
                    Freecut.WriteTo(writer);
                }
                writer.Write("{$end_head}\r\n");
                // Cuts are written in list order between the first head block's end marker and the
                // end-of-cuts marker.
                foreach (var c in Cuts)
                {
                    c.WriteTo(writer);
                }
                writer.Write("{$end_cuts}\r\n");
                // The second head block reuses the same start marker as the first one.
                writer.Write("{$start_head}\r\n");
                if (Macro.IsMacro == false)
                {
                    Macro.WriteTo(writer);
                }
                // Contour is written on every call, with no flag check, unlike macro and infos
                // around it.
                Contour.WriteTo(writer);
                if (Info.IsInfos == false)
                {
                    Info.WriteTo(writer);
                }
                // Nibbling is also written on every call and is the last thing output.
                Nibbling.WriteTo(writer);
            }
            catch (Exception err) { Console.WriteLine(err.ToString()); throw; }
        }
        #endregion
    }
}
