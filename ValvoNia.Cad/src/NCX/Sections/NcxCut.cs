/*
 * Parses one cut section into quantity, length, text fields and four end angles, then turns those
 * angles into PartBreak entries in CutsCam3D. An angle adds no break when it is zero, which means
 * not given, or when it is 90, which is a square end. Each other angle adds a Flange or Web break
 * on the Front (left) or Back (right) side. When both angles of one side qualify, their two breaks
 * are replaced by a single break of type Both that carries both angles. Works is created empty and
 * ReadFrom does not touch it.
 */
using System.Collections.Generic;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;

namespace ValvoNia.Cad.NCX.Sections
{
    public class NcxCut
    {
        private double _AngleLV;
        private double _AngleRV;
        private double _AngleLH;
        private double _AngleRH;
        private double _PartLength;
        private int _Quantity;
        private string _Description;
        private string _CutName;
        private string _BarCodeFrame;
        private List<PartBreak> _CutsCam3D;
        private List<NcxWork> _Works;
        /// <summary>
        /// ReadFrom sets these flags when it adds a break, then reads them to decide whether a
        /// side's two breaks must be merged.
        /// </summary>
        private bool LeftVerticalFlange = false;
        private bool RightVerticalFlange = false;
        private bool LeftHorizontalFlange = false;
        private bool RightHorizontalFlange = false;

        public int Quantity { get => _Quantity; set => _Quantity = value; }
        public string Description { get => _Description; set => _Description = value; }
        public string BarCodeFrame { get => _BarCodeFrame; set => _BarCodeFrame = value; }
        public string CutName { get => _CutName; set => _CutName = value; }
        public double PartLength { get => _PartLength; set => _PartLength = value; }
        public double AngleLV { get => _AngleLV; set => _AngleLV = value; }
        public double AngleRV { get => _AngleRV; set => _AngleRV = value; }
        public double AngleLH { get => _AngleLH; set => _AngleLH = value; }
        public double AngleRH { get => _AngleRH; set => _AngleRH = value; }
        public List<PartBreak> CutsCam3D { get => _CutsCam3D; set => _CutsCam3D = value; }
        public List<NcxWork> Works { get => _Works; set => _Works = value; }

        public NcxCut()
        {
            //Assume que ça soit un coupe d'extremité en mode droit lorsque l'angle n'est pas défini
            //(le syst. de marquage à tjrs 90° si angle non spécifié mais le soft de coupe effectue la coupe droit seulement si l'angle n'est pas mentionné dans le ncx)
            AngleRV = 0;
            AngleRH = 0;
            AngleLH = 0;
            AngleLV = 0;
            CutsCam3D = new List<PartBreak>();
            Works = new List<NcxWork>();
            Quantity = 0;
            Description = string.Empty;
            BarCodeFrame = string.Empty;
            CutName = string.Empty;
        }

        public void ReadFrom(List<string> buffer)
        {
            Dictionary<string, string> dict = new Dictionary<string, string>();
            foreach (string line in buffer)
            {
                if (line.Contains("="))
                {
                    // Only the text between the first and second "=" becomes the value, with all
                    // semicolons removed, and a repeated key makes Dictionary.Add throw.
                    string[] parts = line.Split('=');
                    //récup_clé, valeurs
                    dict.Add(parts[0].Trim(), parts[1].Replace(";", "").Trim());
                }
            }
            // Keys are matched exactly and case-sensitively, and unknown keys are skipped. An
            // angle missing from the file keeps its default of 0 and so produces no break.
            foreach (string key in dict.Keys)
            {
                if (key == "Quantity")
                {
                    Quantity = int.Parse(dict[key]);
                }
                if (key == "PartLength")
                {
                    PartLength = double.Parse(dict[key]);
                }
                if (key == "Angles[1]")// vert_gauche
                {
                    AngleLV = double.Parse(dict[key]);
                }
                if (key == "Angles[2]")// vert_droit
                {
                    AngleRV = double.Parse(dict[key]);
                }
                if (key == "Angles[3]")// horiz_gauche
                {
                    AngleLH = double.Parse(dict[key]);
                }
                if (key == "Angles[4]")// horiz_droit
                {
                    AngleRH = double.Parse(dict[key]);
                }
                if (key == "Description")
                {
                    Description = dict[key];
                }
                if (key == "CutName")
                {
                    CutName = dict[key];
                }
                if (key == "Barcode_Frame")
                {
                    BarCodeFrame = dict[key];
                }
            }
            //Contrôle les angles recu du fichier source pour prévoir les breaks pour les machines qui supporte pas les angles
            //v_left
            if (AngleLH > 0.0001 && System.Math.Abs(AngleLH - 90) > 0.0001)
            {
                // The 0.0001 tolerance makes values such as 89.99995 count as 90. For example,
                // AngleLH 45 gives a Front Flange break with FlangeAngle 90 - 45 = 45.
                PartBreak partBreak = new PartBreak();
                partBreak.Type = PartBreakType.Flange;
                partBreak.Side = PartBreakSide.Front;
                partBreak.FlangeAngle = 90 - AngleLH;
                _CutsCam3D.Add(partBreak);
                LeftVerticalFlange = true;
            }
            //h_left
            if (AngleLV > 0.0001 && System.Math.Abs(AngleLV - 90) > 0.0001)
            {
                PartBreak partBreak = new PartBreak();
                partBreak.Type = PartBreakType.Web;
                partBreak.Side = PartBreakSide.Front;
                partBreak.WebAngle = 90 - AngleLV;
                _CutsCam3D.Add(partBreak);
                LeftHorizontalFlange = true;
            }
            //v_right
            if (AngleRH > 0.0001 && System.Math.Abs(AngleRH - 90) > 0.0001)
            {
                PartBreak partBreak = new PartBreak();
                partBreak.Type = PartBreakType.Flange;
                partBreak.Side = PartBreakSide.Back;
                // Back-side angles are negated, so AngleRH 60 gives FlangeAngle -(90 - 60) = -30,
                // where the same value on the left would give +30.
                partBreak.FlangeAngle = -(90 - AngleRH);
                _CutsCam3D.Add(partBreak);
                RightVerticalFlange = true;
            }
            //h_right
            if (AngleRV > 0.0001 && System.Math.Abs(AngleRV - 90) > 0.0001)
            {
                PartBreak partBreak = new PartBreak();
                partBreak.Type = PartBreakType.Web;
                partBreak.Side = PartBreakSide.Back;
                partBreak.WebAngle = -(90 - AngleRV);
                _CutsCam3D.Add(partBreak);
                RightHorizontalFlange = true;
            }
            // Starting from an empty list, the front breaks come before the back ones. Removing
            // every Front entry and inserting the merged break at index 0 keeps the front break
            // first.
            if (LeftVerticalFlange && LeftHorizontalFlange)
            {
                _CutsCam3D.RemoveAll(b => b.Side == PartBreakSide.Front);
                PartBreak partBreak = new PartBreak();
                partBreak.Type = PartBreakType.Both;
                partBreak.Side = PartBreakSide.Front;
                partBreak.WebAngle = 90 - AngleLV;
                partBreak.FlangeAngle = 90 - AngleLH;
                _CutsCam3D.Insert(0, partBreak);
            }
            if (RightVerticalFlange && RightHorizontalFlange)
            {
                // The right-side breaks were appended last, Flange then Web, so removing the final
                // two entries drops exactly them. For example, LH 45, RH 60 and RV 80 end as a
                // Front Flange 45 followed by a Back Both break with WebAngle -10 and FlangeAngle
                // -30.
                _CutsCam3D.RemoveAt(_CutsCam3D.Count - 1);
                _CutsCam3D.RemoveAt(_CutsCam3D.Count - 1);
                PartBreak partBreak = new PartBreak();
                partBreak.Type = PartBreakType.Both;
                partBreak.Side = PartBreakSide.Back;
                partBreak.WebAngle = -(90 - AngleRV);
                partBreak.FlangeAngle = -(90 - AngleRH);
                _CutsCam3D.Add(partBreak);
            }
        }

    }
}
