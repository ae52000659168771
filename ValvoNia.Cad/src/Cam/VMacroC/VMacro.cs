/*
 * Builds a static snapshot of cutting and macro settings, then rewrites CAM text through the
 * project's CAM parser and macro generator. Constructing a VMacro runs Initialize, which fills the
 * static properties from Param, the ini buffers in Variables, an embedded resource and an optional
 * local ini file, so every instance shares the settings from the latest construction. Each public
 * CAM method follows the same order: parse the string with Lire, run analysis or contour
 * generation on the parsed CCam, serialize it back into the caller's string with Ecrire, and then
 * call Libere.
 */
using System;
using System.IO;
using System.Reflection;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Ini;
using ValvoNia.Cad.Cam.Blocs;

namespace ValvoNia.Cad.Cam.VMacroC
{
    /// <summary>
    /// All settings are static, so they are shared across instances and threads, and each new
    /// instance overwrites them by calling Initialize again.
    /// </summary>
    public class VMacro
    {
        public static double M_PRECISION { get; internal set; }

        public static double depolyg_pre { get; internal set; }

        public static double chordal_error { get; internal set; }

        public static double macro_angle { get; internal set; }

        public static double cut_priority_ratio { get; internal set; }

        public static double cut_angle_max { get; internal set; }

        public static double cut_angle_min { get; internal set; }

        public static double macro_notch_angle_max { get; internal set; }

        public static double macro_sciage_angle { get; internal set; }

        public static double leadcut_pre { get; internal set; }

        /// <summary>
        /// Overwritten by Analyse_Macro_SQL and Genere_Macro_SQL with the shape category of the CAM
        /// text they read last; GeneratePlateMacro leaves it unchanged.
        /// </summary>
        public static Profile_Category typeOriginal;

        public static double hOriginal { get; set; }

        public static string robot_ini { get; internal set; }

        public static string stozza_ini { get; internal set; }

        public static string macro_sp_ini { get; internal set; }

        public static string mill_ini { get; internal set; }

        public static int cut_substitution { get; internal set; }

        public static int cut_priority { get; internal set; }

        public static int notch_angle { get; internal set; }

        public static int notch_flat { get; internal set; }

        public static int Oxycoupage { get; internal set; }

        public static int cut_analysis { get; internal set; }

        public static int macro_analysis { get; internal set; }

        public static int macro_haunch { get; internal set; }

        public static int macro_mcut { get; internal set; }

        public static int oxy { get; internal set; }

        public static int plasma { get; internal set; }

        public static int milling { get; set; }

        public static int macro_coping { get; internal set; }

        public static int macro_sciage { get; internal set; }

        public static int haunchMode { get; internal set; }

        public static int macro_saw_one_cut { get; internal set; }

        public static int unpolygonize { get; internal set; }

        public static int cut_round { get; set; }

        public static int longueur { get; internal set; }

        public static int leadcut { get; set; }

        public static int BackWeb { get; set; }

        /// <summary>
        /// Set to 1 only when MacroTelsazo and MacroRobot are both on; it decides whether oxy and
        /// plasma can be enabled.
        /// </summary>
        private static int robot { get; set; }

        private static int gav { get; set; }

        public VMacro()
        {
            Initialize();
        }

        /// <summary>
        /// Runs Analyse_macro before GenereContour, so contour generation works on the analysed
        /// CAM; camStr is replaced with the re-serialized text.
        /// </summary>
        public void Analyse_Macro_SQL(ref string camStr, bool limitNotchForAngle = true)
        {
            var cmacro = new CMacro();
            var cam = new CCam();
            var text = camStr;
            cam.Lire(text);
            typeOriginal = cam.Shape.Category;
            var canalyse = new CAnalyse();
            canalyse.Analyse_macro(cam, true, limitNotchForAngle);
            cmacro.GenereContour(cam, true);
            // The pattern matches only a non-null, non-empty path list. Each path whose probe is
            // Null is set to Bas, and any other probe value is kept.
            if (cam.Path is { Count: > 0 })
            {
                foreach (var camPath in cam.Path)
                {
                    if (camPath.Probe == PathProbe.Null)
                    {
                        camPath.Probe = PathProbe.Bas;
                    }
                }
            }

            // Profil values 5 and 6 are kept, and any other value is overwritten with the slash
            // marker. Genere_Macro_SQL writes backslash instead, so the header shows which of the
            // two methods produced the text.
            if (cam.ReadHead("profil").ToInt32() != 5 && cam.ReadHead("profil").ToInt32() != 6)
            {
                cam.WriteHead("profil", Variables.slash);
            }

            // Ecrire writes into the local copy, which is then copied into the ref parameter;
            // Libere is called only after the text has been written out.
            cam.Ecrire(ref text);
            camStr = text;
            cam.Libere();
        }

        /// <summary>
        /// Same sequence as Analyse_Macro_SQL but with no Analyse_macro pass and no default probe
        /// assignment. It generates contours directly and stamps profil with backslash unless it is
        /// 5 or 6.
        /// </summary>
        public void Genere_Macro_SQL(ref string camStr)
        {
            var cmacro = new CMacro();
            var cam = new CCam();
            var text = camStr;
            cam.Lire(text);
            typeOriginal = cam.Shape.Category;
            cmacro.GenereContour(cam, true);
            if (cam.ReadHead("profil").ToInt32() != 5 && cam.ReadHead("profil").ToInt32() != 6)
            {
                cam.WriteHead("profil", Variables.backslash);
            }

            cam.Ecrire(ref text);
            camStr = text;
            cam.Libere();
        }

        /// <summary>
        /// Works in place on an already parsed CCam and neither reads nor writes text. The outline
        /// and inline calls pass the same numeric arguments and differ only in the third, boolean
        /// argument.
        /// </summary>
        public void Unpolygonize(CCam cam, bool outlines, bool inlines)
        {
            var canalyse = new CAnalyse();
            if (outlines)
            {
                canalyse.De_Polygonisation(cam.Outline, 6.0, false, cam.Shape.Category, 3.0);
            }

            if (inlines)
            {
                canalyse.De_Polygonisation(cam.Inline, 6.0, true, cam.Shape.Category, 3.0);
            }
        }

        /// <summary>
        /// Passes group and macroIdx straight to GeneratePlateContour. Unlike the other methods, it
        /// does not record typeOriginal or change the profil header.
        /// </summary>
        public void GeneratePlateMacro(ref string camStr, int group, int macroIdx)
        {
            var cmacro = new CMacro();
            var cam = new CCam();
            var text = camStr;
            cam.Lire(text);
            cmacro.GeneratePlateContour(cam, group, macroIdx);
            cam.Ecrire(ref text);
            camStr = text;
            cam.Libere();
        }

        /// <summary>
        /// Converts Param booleans into 0/1 integers, and many options count only when their parent
        /// switches are on. The ini buffers and the embedded macro ini are copied first, so they
        /// are available alongside the numeric settings.
        /// </summary>
        private void Initialize()
        {
            robot_ini = Variables.RobotIniFileBuffer;
            stozza_ini = Variables.StozzaIniFileBuffer;
            mill_ini = Variables.MillIniFileBuffer;
            // If the resource is not found, the stream is null, nothing is read, and macro_sp_ini
            // keeps the value it had before.
            var manifestResourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("ValvoNia.Cad.Macro.macro.ini");
            try
            {
                if (manifestResourceStream != null)
                {
                    using (var streamReader = new StreamReader(manifestResourceStream))
                    {
                        macro_sp_ini = streamReader.ReadToEnd();
                    }
                }
            }
            finally
            {
                if (manifestResourceStream != null)
                {
                    manifestResourceStream.Dispose();
                }
            }

            M_PRECISION = Param.MacroPrecision;
            cut_angle_max = Param.CutAngleMax;
            cut_angle_min = Param.CutAngleMin;
            macro_notch_angle_max = Param.MacroNotchAngleMax;
            macro_angle = Param.MacroAngle;
            depolyg_pre = Param.UnpolygonizeCurvePrecision;
            chordal_error = Param.UnpolygonizeArcChordal;
            macro_sciage_angle = Param.MacroSawAngleMax;
            cut_priority_ratio = Param.CutPriorityRatio;
            // Gating example: with ContourAnalysis on, CutAnalysis off and CutSubstitution on,
            // flag is false, so cut_substitution becomes 0.
            bool flag;
            if (Param.ContourAnalysis && Param.CutAnalysis)
            {
                flag = Param.CutSubstitution;
            }
            else
            {
                flag = false;
            }

            cut_substitution = Convert.ToInt32(flag);
            cut_priority = Convert.ToInt32(Param.CutPriority);
            bool flag2;
            // notch_angle and notch_flat both require MacroTelsazo and MacroNotch; otherwise they
            // are 0 whatever NotchAngle or NotchFlat hold.
            if (Param.MacroTelsazo && Param.MacroNotch)
            {
                flag2 = Param.NotchAngle;
            }
            else
            {
                flag2 = false;
            }

            notch_angle = Convert.ToInt32(flag2);
            bool flag3;
            if (Param.MacroTelsazo && Param.MacroNotch)
            {
                flag3 = Param.NotchFlat;
            }
            else
            {
                flag3 = false;
            }

            notch_flat = Convert.ToInt32(flag3);
            robot = Convert.ToInt32(Param.MacroTelsazo && Param.MacroRobot);
            cut_analysis = Convert.ToInt32(Param.ContourAnalysis && Param.CutAnalysis);
            macro_analysis = Convert.ToInt32(Param.ContourAnalysis && Param.MacroAnalysis);
            bool flag4;
            // macro_haunch, macro_mcut and macro_sciage follow the same gate as macro_analysis and
            // are 0 unless ContourAnalysis and MacroAnalysis are both on.
            if (Param.ContourAnalysis && Param.MacroAnalysis)
            {
                flag4 = Param.MacroHaunch;
            }
            else
            {
                flag4 = false;
            }

            macro_haunch = Convert.ToInt32(flag4);
            bool flag5;
            if (Param.ContourAnalysis && Param.MacroAnalysis)
            {
                flag5 = Param.MacroMCut;
            }
            else
            {
                flag5 = false;
            }

            macro_mcut = Convert.ToInt32(flag5);
            macro_coping = Convert.ToInt32(Param.MacroCoping);
            bool flag6;
            if (Param.ContourAnalysis && Param.MacroAnalysis)
            {
                flag6 = Param.MacroSawMachine;
            }
            else
            {
                flag6 = false;
            }

            macro_sciage = Convert.ToInt32(flag6);
            macro_saw_one_cut = Convert.ToInt32(Param.MacroSawOneCut);
            unpolygonize = Convert.ToInt32(Param.Unpolygonize);
            int num;
            // Milling can be on only when MacroTelsazo is set; num is 0 exactly in that case.
            if (Param.MacroTelsazo)
            {
                num = 0;
            }
            else
            {
                num = 1;
            }

            milling = Convert.ToInt32(num == 0 && Param.MacroMilling);
            cut_round = Convert.ToInt32(Param.CutRound);
            // With contour analysis off, leadcut is forced to Leadcut.None whatever the stored
            // setting is.
            leadcut = Param.ContourAnalysis ? Convert.ToInt32(Param.Leadcut) : Convert.ToInt32(Leadcut.None);
            BackWeb = Convert.ToInt32(Param.BackWeb);
            leadcut_pre = Param.LeadcutPrecision;
            // haunchMode and longueur are read only when the local ini file exists, with 1 and 0
            // passed as the GetInt defaults. If the file is absent, both keep their earlier
            // values, which are 0 on first use.
            if (File.Exists(Variables.LocalIniFile))
            {
                var iniFile = new IniFile();
                iniFile.Open(Variables.LocalIniFile);
                haunchMode = iniFile.GetInt("macro", "haunchMode", 1);
                longueur = iniFile.GetInt("macro", "longueur", 0);
            }

            // robot is set only when MacroTelsazo and MacroRobot are both on. Oxy and plasma also need
            // MacroFenlavan off; otherwise both are forced to 0.
            if (robot != 0)
            {
                oxy = Convert.ToInt32(Param.MacroTelsazo && Param.MacroRobot && !Param.MacroFenlavan && Param.MacroOxy);
                plasma = Convert.ToInt32(Param.MacroTelsazo && Param.MacroRobot && !Param.MacroFenlavan && Param.MacroPlasma);
            }
            else
            {
                plasma = 0;
                oxy = 0;
            }

            // Branch order matters: milling combined with oxy or plasma wins first and gives 4.
            // Otherwise both give 0, oxy alone 1, plasma alone 2, and milling alone 3; with
            // nothing enabled the value stays 9. Example: oxy 1, plasma 1, milling 0 gives 0,
            // while oxy 1, plasma 1, milling 1 gives 4.
            Oxycoupage = 9;
            if ((oxy != 0 || plasma != 0) && milling != 0)
            {
                Oxycoupage = 4;
            }
            else if (oxy != 0 && plasma != 0)
            {
                Oxycoupage = 0;
            }
            else if (oxy != 0 && plasma == 0)
            {
                Oxycoupage = 1;
            }
            else if (oxy == 0 && plasma != 0)
            {
                Oxycoupage = 2;
            }
            else if (oxy == 0 && plasma == 0 && milling != 0)
            {
                Oxycoupage = 3;
            }

            // Checked after the branch chain, so gav equal to 2 replaces whatever Oxycoupage value
            // was chosen above with 0.
            if (gav == 2)
            {
                Oxycoupage = 0;
            }
        }
    }
}
