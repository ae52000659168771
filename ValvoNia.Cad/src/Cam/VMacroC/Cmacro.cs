/*
 * Holds the shared working state of the partial CMacro class: two 5-by-4 string tables, four face
 * descriptors with two cut descriptors each, scalar geometry values, current and previous
 * contours, and six contour lists. The constructor only sets up containers and computes nothing.
 * The CA1416 platform-compatibility analyzer warnings are turned off for the whole file.
 */
#pragma warning disable CA1416
namespace ValvoNia.Cad.Cam.VMacroC
{
    using System.Collections.Generic;
    using System.Reflection;   
    using System.Runtime.CompilerServices;
    using ValvoNia.Cad.Cam.Blocs;
    using ValvoNia.Cad.Macro;
    using System.Reflection.Emit;


    [Obfuscation(Feature="controlflow", Exclude=true)]
    internal partial class CMacro
    {
        /// <summary>
        /// Five rows by four columns, the same row count as NB_GRP. Each non-empty cell comes from
        /// jm.fwd with an integer key, and unused slots hold "", so a lookup on such a slot yields
        /// an empty string.
        /// </summary>
        private string[,] prefx = new string[,] 
        { 
            { jm.fwd(89702), jm.fwd(89723), "", "" }, 
            { jm.fwd(89712), jm.fwd(89715), jm.fwd(89718), jm.fwd(89481) },
            { jm.fwd(89484), jm.fwd(89486), jm.fwd(89472), "" }, 
            { jm.fwd(89474), "", "", "" }, 
            { jm.fwd(89479), jm.fwd(89497), "", "" } 
        };
        /// <summary>
        /// Same 5-by-4 shape as prefx, but rows 0, 3 and 4 are all "", so only rows 1 and 2 carry
        /// text.
        /// </summary>
        private string[,] nivtxt = new string[,] 
        { 
            { "", "", "", "" }, 
            { jm.fwd(89500), jm.fwd(89503), jm.fwd(89490), "" }, 
            { jm.fwd(89493), jm.fwd(89514), jm.fwd(89519), jm.fwd(89508) }, 
            { "", "", "", "" }, { "", "", "", "" } 
        };
        /// <summary>
        /// Equals the row count of both prefx and nivtxt.
        /// </summary>
        private const int NB_GRP = 5;
        private double x1;
        private double x2;
        private double xcoupe;
        private CamContour elt;
        private CamContour prec;
        private bool bInteraction0;
        private bool bInteraction1;
        private bool bInteraction2;
        private bool bInteraction3;
        private bool bIntersectionAmeArriere;
        private des_face[] face = new des_face[] { new des_face(), new des_face(), new des_face(), new des_face() };
        /// <summary>
        /// The first dimension of four lines up with the four entries of face, giving two cut
        /// descriptors per face.
        /// </summary>
        private des_cou[,] coupe = new des_cou[,] { { new des_cou(), new des_cou() }, { new des_cou(), new des_cou() }, { new des_cou(), new des_cou() }, { new des_cou(), new des_cou() } };
        private int niv;
        private int edge;
        private string temp;
        private string sstyp;
        private int num_entr;
        private double x;
        private double y;
        private double xc;
        private double yc;
        private int sgn;
        private double ad;
        private double aa;
        private double ang;
        private double a1;
        private double a2;
        private double a3;
        private double b1;
        private double b2;
        private double b3;
        private double dim;
        private int nb;
        private string categ;
        private int groupe;
        private CamMacro macro;
        private List<CamContour> deb_cou;
        private List<CamContour> entraxe;
        private List<CamContour> fin_cou;
        private List<CamContour> insert_deb;
        private List<CamContour> insert_fin;
        private List<CamContour> coin;
        private double a;
        private double b;
        private double inter_x;
        private double inter_y;
        /// <summary>
        /// A 2-by-2 array of doubles that starts at 0.0; its companion flag array starts all false.
        /// </summary>
        private double[,] Robot2Break = new double[2, 2];
        private bool[,] RobotSideModified = new bool[2, 2];
        /// <summary>
        /// Gives the six contour lists empty, non-null instances, so they can be added to at once.
        /// It also assigns face and coupe again, replacing the arrays from the field initializers
        /// with new ones of the same shape.
        /// </summary>
        public CMacro()
        {
            this.face = new des_face[] { new des_face(), new des_face(), new des_face(), new des_face() };
            this.coupe = new des_cou[,] { { new des_cou(), new des_cou() }, { new des_cou(), new des_cou() }, { new des_cou(), new des_cou() }, { new des_cou(), new des_cou() } };
            this.deb_cou = new List<CamContour>();
            this.entraxe = new List<CamContour>();
            this.fin_cou = new List<CamContour>();
            this.insert_deb = new List<CamContour>();
            this.insert_fin = new List<CamContour>();
            this.coin = new List<CamContour>();
        }
    }
}
