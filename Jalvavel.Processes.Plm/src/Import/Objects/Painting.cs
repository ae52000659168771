/*
 * Holds a painting's name and thickness text, fills them from a CCam header or a Cam3D Painting,
 * and writes them onto a Painting_Row. Painting_Strict pairs a name with its import object and an
 * untyped PNT_ID.
 */
namespace Jalvavel.Processes.Plm.Import.Objects
{
    using ValvoNia.Base.Extensions;
    using ValvoNia.Base.Tools;
    using ValvoNia.Cad.Cam;
    using ValvoNia.Cad.Cam3D.BaseData;
    using NormeLin.Base.Painting;
    using System;

    public class Painting_Import: IEquatable<Painting_Import>
    {
        public string PNT_NOM { get; private set; } = string.Empty;

        public string PNT_THK { get; private set; } = string.Empty;


        public Painting_Import(string sPNT_NAM)
        {
            PNT_NOM = sPNT_NAM;
        }


        public void SetWithCam(CCam cam)
        {
            PNT_THK = cam.ReadHead("c103617");
        }

        public void SetWithCam3D(Painting painting)
        {
            // Formatted with three decimals, e.g. 0.12 gives "0.120".
            PNT_THK = $"{painting.Thickness:0.000}";
        }

        public void SetInRow(Painting_Row Painting_Row)
        {
            Painting_Row.PNT_NOM = PNT_NOM;
            // A blank thickness leaves the row's PNT_THK untouched; otherwise the text is parsed
            // to a double.
            if (PNT_THK.Trim() != "")
            {
                Painting_Row.PNT_THK = ConversionFunctions.StringToDouble(PNT_THK);
            }
        }

        /// <summary>
        /// Only the name decides equality, and the thickness is ignored.
        /// </summary>
        public bool Equals(Painting_Import pntimp)
        {
            return PNT_NOM == pntimp.PNT_NOM;
        }

        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }
    }

    public class Painting_Strict
    {
        public string PNT_NOM { get; set; }

        public object PNT_ID { get; set; }

        public Painting_Import PntImp { get; set; }


        public Painting_Strict(string pntNam, Painting_Import pntImp)
        {
            PNT_NOM = pntNam;
            PntImp = pntImp;
        }
    }
}
