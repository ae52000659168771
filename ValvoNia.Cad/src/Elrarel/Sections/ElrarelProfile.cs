namespace ValvoNia.Cad.Elrarel.Sections
{
    using System.IO;
    using System;
    using ValvoNia.Cad.Cam3D;

    public class ElrarelProfile
    {
        private SectionType form;

        public SectionType Form
        {
            get
            {
                return form;
            }
            set
            {
                form = value;
            }
        }

        private double width;

        public double Width
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
            }
        }

        private double height;

        public double Height
        {
            get
            {
                return height;
            }
            set
            {
                height = value;
            }
        }

        private double webThickness;

        public double WebThickness
        {
            get
            {
                return webThickness;
            }
            set
            {
                webThickness = value;
            }
        }

        private double flangeThickness;

        public double FlangeThickness
        {
            get
            {
                return flangeThickness;
            }
            set
            {
                flangeThickness = value;
            }
        }

        public ElrarelProfile()
        {
            // Unknown and zero sizes stay in place for any key that ReadFrom input does not
            // supply.
            form = SectionType.Unknown;
            Width = 0d;
            Height = 0d;
            WebThickness = 0d;
            FlangeThickness = 0d;
        }

        public ElrarelProfile(SectionType form, double width, double height, double webThickness, double flangeThickness)
            : this()
        {
            Form = form;
            Width = width;
            Height = height;
            WebThickness = webThickness;
            FlangeThickness = flangeThickness;
        }

        public void WriteTo(StreamWriter writer)
        {
            string _str = string.Empty;
            try
            {
                if (this != null)
                {
                    _str += jm.fwd(36614);
                    _str += jm.fwd(36628);
                    _str = _str + ElrarelConverter.GetElrarelPlateType(Form) + jm.fwd(36341);
                    // When the plate type text matches this value, Width goes into the first
                    // format slot and Height into the second; otherwise they swap. For Width 100
                    // and Height 200, the matching case writes 100 then 200, and any other case
                    // writes 200 then 100.
                    if (ElrarelConverter.GetElrarelPlateType(Form) == jm.fwd(36343))
                    {
                        _str += string.Format(jm.fwd(36105), Width);
                        _str += string.Format(jm.fwd(36124), Height);
                    }
                    else
                    {
                        _str += string.Format(jm.fwd(36105), Height);
                        _str += string.Format(jm.fwd(36124), Width);
                    }
                    // string.Format without a provider uses the current culture, so the decimal
                    // separator in the output depends on the running thread.
                    _str += string.Format(jm.fwd(36131), WebThickness);
                    _str += string.Format(jm.fwd(36162), FlangeThickness);
                    _str += jm.fwd(36150);
                    _str += jm.fwd(36341);
                }
                writer.Write(_str);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                throw;
            }
        }

        public void ReadFrom(string[] buffer)
        {
            string text = null;
            string _str2 = null;
            // A null buffer or a null line throws when it is enumerated or split. Lines are
            // handled in order, so a repeated key ends with its last value.
            foreach (string item in buffer)
            {
                string[] array = item.Split(new char[]
                {
                    ':'
                });
                // Lines without exactly one colon are skipped, which also drops any value that
                // itself contains a colon.
                if (array.Length != 2)
                {
                    continue;
                }
                text = array[0].Trim();
                _str2 = array[1].Trim();
                if (text == jm.fwd(36222))
                {
                    Form = GetSectionType(_str2);
                }
                else if (text == jm.fwd(36212))
                {
                    // double.Parse throws FormatException on non-numeric text. It also uses the
                    // current culture, so it reads WriteTo's output back only under the same
                    // culture.
                    Width = double.Parse(_str2);
                }
                else if (text == jm.fwd(36000))
                {
                    Height = double.Parse(_str2);
                }
                else if (text == jm.fwd(36024))
                {
                    WebThickness = double.Parse(_str2);
                }
                else if (text == jm.fwd(36030))
                {
                    FlangeThickness = double.Parse(_str2);
                }
            }
        }

        private SectionType GetSectionType(string which)
        {
            // Comparison is exact and case-sensitive. Any text that matches none of the five
            // values gives Unknown.
            SectionType result = SectionType.Unknown;
            if (which == jm.fwd(36033))
            {
                result = SectionType.Plate;
            }
            else if (which == jm.fwd(36057))
            {
                result = SectionType.I;
            }
            else if (which == jm.fwd(36059))
            {
                result = SectionType.U;
            }
            else if (which == jm.fwd(36061))
            {
                result = SectionType.L;
            }
            else if (which == jm.fwd(36063))
            {
                result = SectionType.M;
            }
            return result;
        }
    }
}
