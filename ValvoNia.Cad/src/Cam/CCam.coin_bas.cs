/*
 * Maps profile levels (AME, AME_ARRIERE, AILE_INF, AILE_SUP) and drilling references to Origine
 * codes, converts a 2D coordinate on a level into 3D y and z values, and mirrors y values about
 * the x axis using the shape dimensions. It also recomputes the profile's bounding rectangle from
 * Outline, keeping the extents in xmin, xmax, ymin and ymax and writing Length and Width back to
 * Shape. Recadre depends on that: it calls Rectangle_Exinscrit first, then shifts every geometry
 * collection by -xmin and -ymax.
 */
namespace ValvoNia.Cad.Cam;

using System;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Geometry.Geometry2D;

public partial class CCam : ICamFile, ICadFile, ICadObject, ICloneable
{
    /// <summary>
    /// retourne la hauteur à partir de la ligne de référence sur le profil selon le niveau
    /// </summary>
    /// <param name="niveau">niveau sur la profil</param>
    public double coin_bas(Niveau niveau)
    {
        // NULL stays for any level not listed below and is passed on to yz_ref as it is.
        Origine _ref = Origine.NULL;
        switch (niveau)
        {
            // Default is written first but is only taken when no case matches, because the order
            // of case labels does not matter in C#.
            default:
                break;
            case Niveau.AME:
                _ref = Origine.Org_3;
                break;
            case Niveau.AILE_INF:
                _ref = Origine.Org_9;
                break;
            case Niveau.AILE_SUP:
                _ref = Origine.Org_4;
                break;
            case Niveau.AME_ARRIERE:
                _ref = Origine.Org_1;
                break;
        }
        // Both coordinate arguments are zero, so the result is the offset of the chosen origin
        // itself on that level.
        return this.yz_ref(_ref, Shape.Reference, 0, 0, niveau);
    }

    /// <summary>
    /// convertit une coordonnée 2D en coordonnées y et z 3D selon le niveau
    /// </summary>
    public void y2d_to_3d(Niveau niv, Origine org, double coord, ref double y, ref double z)
    {
        // The same coord goes into both coordinate arguments of yz_ref, and the result is first
        // held in y.
        y = yz_ref(org, Shape.Reference, coord, coord, niv);
        // On AME and AME_ARRIERE the value stays in y with z = 0; on any other level it moves to z
        // and y becomes 0. For example, AILE_SUP with yz_ref returning 40 gives y = 0 and z = 40.
        if (niv == Niveau.AME || niv == Niveau.AME_ARRIERE)
        {
            z = 0;
        }
        else
        {
            z = y;
            y = 0;
        }
    }

    /// <summary>
    /// retourne l'origine en fonction du niveau et de la référence
    /// </summary>
    public Origine reference_origine(Niveau niv, PercageRef _ref)
    {

        // Org_1 is the fallback when the level is none of the four listed, or when _ref matches no
        // branch.
        Origine org = Origine.Org_1;

        if (niv == Niveau.AME || niv == Niveau.AME_ARRIERE)
        {
            switch (_ref)
            {
                case PercageRef.Haut:
                    org = Origine.Org_1;
                    break;
                case PercageRef.Milieu:
                    org = Origine.Org_2;
                    break;
                case PercageRef.Bas:
                    org = Origine.Org_3;
                    break;
            }
        }
        else
        {
            // On the flange levels Milieu maps to Org_1, the same code that AME uses for Haut, so
            // the same Origine means different places depending on the level.
            if (niv == Niveau.AILE_INF || niv == Niveau.AILE_SUP)
            {
                if (_ref == PercageRef.Haut)
                {
                    org = Origine.Org_4;
                }
                else if (_ref == PercageRef.Milieu)
                {
                    org = Origine.Org_1;
                }
                else if (_ref == PercageRef.Bas)
                {
                    org = Origine.Org_7;
                }
            }
        }

        return org;
    }

    /// <summary>
    /// calcul le rectangle ex-inscrit du profilé
    /// </summary>
    public void Rectangle_Exinscrit2()
    {
        // The returned rectangle is discarded; only the updated extents and Shape dimensions
        // matter to callers.
        Rectangle_Exinscrit(false);
    }

    /// <summary>
    /// calcul le rectangle ex-inscrit du profilé
    /// </summary>
    /// <returns>le rectangle</returns>
    public BoundingBox2D Rectangle_Exinscrit()
    {
        return Rectangle_Exinscrit(false);
    }

    /// <summary>
    /// calcul le rectangle ex-inscrit du profilé
    /// </summary>
    /// <returns>le rectangle</returns>
    public BoundingBox2D Rectangle_Exinscrit(bool recalc)
    {
        // The bounds are reset to zero before GetBoundingBox runs, so no stale extent from an earlier call is
        // kept while they are recalculated.
        BoundingBox2D bou = default;        
        this.xmin = 0;
        this.xmax = 0;
        this.ymin = 0;
        this.ymax = 0;
        // The recalc flag, alpha and calc.X and calc.Y are passed through to GetBoundingBox
        // unchanged.
        bou = GetBoundingBox(this.Outline, recalc, this.alpha, this.calc.X, this.calc.Y);
        this.xmin = bou.Xmin;
        this.xmax = bou.Xmax;
        // Length is the x span and Width the y span. For example, xmin -5 and xmax 995 give Length
        // 1000.
        this.Shape.Length = (this.xmax - this.xmin);
        this.ymax = bou.Ymax;
        this.ymin = bou.Ymin;
        this.Shape.Width = (this.ymax - this.ymin);
        return bou;
    }

    /// <summary>
    /// retourne la coordonnée y symétrique à partir de l'axe x
    /// </summary>
    /// <param name="niv">niveau</param>
    /// <param name="_ref">origine</param>
    /// <param name="y">coordonnée y</param>
    /// <returns>renvoie la coordonnée</returns>
    public double y_par_sym_x(Niveau niv, Origine _ref, double y)
    {
        double b = default;
        double y1 = 0;       
        // b defaults to Shape.B. It is replaced only on AILE_SUP for the two non-symmetric
        // categories, with C for Cornier_Non_Symetrique and B1 for U_Non_Symetrique, so AILE_INF
        // always uses B.
        b = this.Shape.B;
        if (niv == Niveau.AILE_SUP)
        {
            if (this.Shape.Category == Profile_Category.Cornier_Non_Symetrique) 
            {
                b = this.Shape.C;
            }
            if (this.Shape.Category == Profile_Category.U_Non_Symetrique)
            {
                b = this.Shape.B1;
            }
        }
        
        // On the AME levels the origin groups 1/4/7, 2/5/8 and 3/6/9 select the offsets -H, 0 and
        // +H. On the flange levels the groups 1-3, 4-6 and 7-9 select 0, -b and +b. For example,
        // AME with Org_3, H = 200 and y = 50 gives 150. An unlisted level or origin, such as NULL,
        // leaves y1 at 0.
        switch (niv)
        {
            case Niveau.AME:
            case Niveau.AME_ARRIERE:
                switch (_ref)
                {
                    case Origine.Org_1:
                    case Origine.Org_4:
                    case Origine.Org_7:
                        y1 = -this.Shape.H - y;
                        break;
                    case Origine.Org_2:
                    case Origine.Org_5:
                    case Origine.Org_8:
                        y1 = -y;
                        break;
                    case Origine.Org_3:
                    case Origine.Org_6:
                    case Origine.Org_9:
                        y1 = this.Shape.H - y;
                        break;
                }
                break;
            case Niveau.AILE_SUP:
            case Niveau.AILE_INF:
                switch (_ref)
                {
                    case Origine.Org_1:
                    case Origine.Org_2:
                    case Origine.Org_3:
                        y1 = -y;
                        break;
                    case Origine.Org_4:
                    case Origine.Org_5:
                    case Origine.Org_6:
                        y1 = -b - y;
                        break;
                    case Origine.Org_7:
                    case Origine.Org_8:
                    case Origine.Org_9:
                        y1 = b - y;
                        break;
                }
                break;
        }
        return y1;
    }

    /// <summary>
    /// recadre les trajectoires outils par rapport à l'axe X 
    /// </summary>
    public void Recadre()
    {
        int i = default;
        int j = default;
        int k = default;
        int l = default;

        // Only Plat, U_Symetrique and U_Non_Symetrique are reframed; a profile of any other
        // category is left untouched.
        if (this.Shape.Category == Profile_Category.Plat || this.Shape.Category == Profile_Category.U_Symetrique || this.Shape.Category == Profile_Category.U_Non_Symetrique)
        {
            // This must run first so that xmin and ymax match the current outline. Every loop
            // below reads those fields, which stay fixed while the points are shifted.
            this.Rectangle_Exinscrit();
            for (i = 0; i < this.Outline.Count; i++)
            {
                this.Outline[i].X = (this.Outline[i].X - this.xmin);
                // Subtracting ymax puts the highest outline point at y = 0 and the rest at
                // negative y. For example, with ymax 120 a point at y 80 moves to -40.
                this.Outline[i].Y = (this.Outline[i].Y - this.ymax);
            }

            for (i = 0; i < this.Inline.Count; i++)
            {
                this.Inline[i].X = (this.Inline[i].X - this.xmin);
                this.Inline[i].Y = (this.Inline[i].Y - this.ymax);
            }

            for (i = 0; i < this.Hole.Count; i++)
            {
                this.Hole[i].X = (this.Hole[i].X - this.xmin);
                this.Hole[i].Y = (this.Hole[i].Y - this.ymax);
            }

            for (i = 0; i < this.Mark.Count; i++)
            {
                this.Mark[i].X = (this.Mark[i].X - this.xmin);
                this.Mark[i].Y = (this.Mark[i].Y - this.ymax);
            }

            for (i = 0; i < this.Fold.Count; i++)
            {
                // Fold entries are segments, so both the start and end points get the same shift.
                this.Fold[i].StartX = (this.Fold[i].StartX - this.xmin);
                this.Fold[i].EndX = (this.Fold[i].EndX - this.xmin);
                this.Fold[i].EndY = (this.Fold[i].EndY - this.ymax);
                this.Fold[i].StartY = (this.Fold[i].StartY - this.ymax);
            }

            for (j = 0; j < this.Path.Count; j++)
            {
                this.Path[j].X = (this.Path[j].X - this.xmin);
                this.Path[j].Y = (this.Path[j].Y - this.ymax);
            }

            for (j = 0; j < this.Scribing.Count; j++)
            {
                this.Scribing[j].X = (this.Scribing[j].X - this.xmin);
                this.Scribing[j].Y = (this.Scribing[j].Y - this.ymax);
            }

            // Milling and Probing are shifted by the same xmin and ymax, so they stay aligned with
            // the outline and the holes.
            for (k = 0; k < Milling.Count; k++)
            {
                this.Milling[k].X = (this.Milling[k].X - this.xmin);
                this.Milling[k].Y = (this.Milling[k].Y - this.ymax);
            }

            for (l = 0; l < Probing.Count; l++)
            {
                this.Probing[l].X = (this.Probing[l].X - this.xmin);
                this.Probing[l].Y = (this.Probing[l].Y - this.ymax);
            }
        }
    }
}
