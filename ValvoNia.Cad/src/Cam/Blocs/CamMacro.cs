/*
 * Holds one CAM macro as a name plus 27 numeric parameters and three enum codes, and converts it
 * to and from a whitespace-separated text line. Scanf splits a buffer into 31 fields with
 * CCam.space_separation and assigns them in a fixed order; Printf writes the same 31 values back
 * in that same order, and ToString returns that line. Equals compares all 31 values and CopyFrom
 * copies all of them. The sawing queries pass the name and the first five numbers to
 * Cam3D.Toolings.PartMacro.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Macro.Ini;

namespace ValvoNia.Cad.Cam.Blocs;

public partial class CamMacro : CamBase
{
    /// <summary>
    /// Field 0 of the text line; also the only value IsSawingMacro passes on, so it is what decides
    /// whether a macro counts as sawing.
    /// </summary>
    string m_nom;         // Nature de l'ouvrage
    double m_a;
    double m_b;
    double m_c;
    double m_d;
    double m_e;
    double m_f;
    double m_g;
    double m_h;
    double m_i;
    double m_l;
    double m_m;
    double m_r;
    double m_s;
    double m_alpha;
    double m_beta;
    double m_dia;
    double m_j;
    double m_k;
    double m_n;
    double m_o;
    double m_p;
    double m_q;
    /// <summary>
    /// The three enum values sit at positions 23 to 25 of the text line, between q and t, and are
    /// written and read as plain integers.
    /// </summary>
    MacroType m_type;
    MacroStatus m_status;
    MacroProcessQuality processQuality;
    /// <summary>
    /// These five values come after the enums, at positions 26 to 30, so their place in the line
    /// differs from the order of the single-letter fields above them.
    /// </summary>
    double m_t;
    double m_u;
    double m_v;
    double m_w;
    double m_z;

    public string nom
    {
        get => m_nom;

        set => m_nom = value;
    }

    public double a
    {
        get => m_a;

        set => m_a = value;
    }

    public double b
    {
        get => m_b;

        set => m_b = value;
    }

    public double c
    {
        get => m_c;

        set => m_c = value;
    }

    public double d
    {
        get => m_d;

        set => m_d = value;
    }

    public double e
    {
        get => m_e;

        set => m_e = value;
    }

    public double f
    {
        get => m_f;

        set => m_f = value;
    }

    public double g
    {
        get => m_g;

        set => m_g = value;
    }

    public double h
    {
        get => m_h;

        set => m_h = value;
    }

    public double i
    {
        get => m_i;

        set => m_i = value;
    }

    public double l
    {
        get => m_l;

        set => m_l = value;
    }

    public double m
    {
        get => m_m;

        set => m_m = value;
    }

    public double r
    {
        get => m_r;

        set => m_r = value;
    }

    public double s
    {
        get => m_s;

        set => m_s = value;
    }

    public double alpha
    {
        get => m_alpha;

        set => m_alpha = value;
    }

    public double beta
    {
        get => m_beta;

        set => m_beta = value;
    }

    public double dia
    {
        get => m_dia;

        set => m_dia = value;
    }

    public double j
    {
        get => m_j;

        set => m_j = value;
    }

    public double k
    {
        get => m_k;

        set => m_k = value;
    }

    public double n
    {
        get => m_n;

        set => m_n = value;
    }

    public double o
    {
        get => m_o;

        set => m_o = value;
    }

    public double p
    {
        get => m_p;

        set => m_p = value;
    }

    public double q
    {
        get => m_q;
        set => m_q = value;
    }

    public MacroType type
    {
        get => m_type;
        set => m_type = value;
    }

    public MacroStatus status
    {
        get => m_status;

        set => m_status = value;
    }

    public MacroProcessQuality ProcessQuality
    {
        get => processQuality;
        set => processQuality = value;
    }

    public double t
    {
        get => m_t;

        set => m_t = value;
    }

    public double u
    {
        get => m_u;

        set => m_u = value;
    }

    public double v
    {
        get => m_v;

        set => m_v = value;
    }

    public double w
    {
        get => m_w;

        set => m_w = value;
    }

    public double z
    {
        get => m_z;

        set => m_z = value;
    }


    /// <summary>
    /// Leaves nom null, every number at zero and each enum at its zero value.
    /// </summary>
    public CamMacro()
    {
    }

    /// <summary>
    /// Throws ArgumentNullException through CopyFrom when the source is null.
    /// </summary>
    public CamMacro(CamMacro camMacro)
    {
        CopyFrom(camMacro);
    }

    /// <summary>
    /// Starts from the default state and then parses the line, so any field the line lacks stays
    /// zero or null.
    /// </summary>
    public CamMacro(string buffer)
    {
        Scanf(buffer);
    }

    /// <summary>
    /// Asks for 31 fields and takes them by position, so this order must match Printf exactly. A
    /// null entry leaves the current value untouched, which means parsing into an existing object
    /// only overwrites the fields that are present.
    /// </summary>
    public override void Scanf(string buffer)
    {
        var vas = CCam.space_separation(buffer, 31, true);

        if (vas[0] != null) nom = vas[0];

        if (vas[1] != null) a = vas[1].StringToDouble();

        if (vas[2] != null) b = vas[2].StringToDouble();

        if (vas[3] != null) c = vas[3].StringToDouble();

        if (vas[4] != null) d = vas[4].StringToDouble();

        if (vas[5] != null) e = vas[5].StringToDouble();

        if (vas[6] != null) f = vas[6].StringToDouble();

        if (vas[7] != null) g = vas[7].StringToDouble();

        if (vas[8] != null) h = vas[8].StringToDouble();

        if (vas[9] != null) i = vas[9].StringToDouble();

        if (vas[10] != null) l = vas[10].StringToDouble();

        if (vas[11] != null) m = vas[11].StringToDouble();

        if (vas[12] != null) r = vas[12].StringToDouble();

        if (vas[13] != null) s = vas[13].StringToDouble();

        if (vas[14] != null) alpha = vas[14].StringToDouble();

        if (vas[15] != null) beta = vas[15].StringToDouble();

        if (vas[16] != null) dia = vas[16].StringToDouble();

        if (vas[17] != null) j = vas[17].StringToDouble();

        if (vas[18] != null) k = vas[18].StringToDouble();

        if (vas[19] != null) n = vas[19].StringToDouble();

        if (vas[20] != null) o = vas[20].StringToDouble();

        if (vas[21] != null) p = vas[21].StringToDouble();

        if (vas[22] != null) q = vas[22].StringToDouble();

        // Casting an int to an enum does not check that the value is defined, so any integer code
        // is kept as it is.
        if (vas[23] != null) type = (MacroType)vas[23].StringToInt();

        if (vas[24] != null) status = (MacroStatus)vas[24].StringToInt();

        if (vas[25] != null) ProcessQuality = (MacroProcessQuality)vas[25].StringToInt();

        if (vas[26] != null) t = vas[26].StringToDouble();

        if (vas[27] != null) u = vas[27].StringToDouble();

        if (vas[28] != null) v = vas[28].StringToDouble();

        if (vas[29] != null) w = vas[29].StringToDouble();

        if (vas[30] != null) z = vas[30].StringToDouble();
    }

    /// <summary>
    /// The name is left-aligned in 25 characters and each other value is right-aligned in 10.
    /// Doubles are rounded to three decimals, so a = 1.23456 is written as "     1.235" and parses
    /// back as 1.235. The invariant culture keeps '.' as the decimal mark whatever the machine's
    /// locale. Alignment sets only a minimum width, so longer values are not cut.
    /// </summary>
    public override void Printf(ref string buffer)
    {
        // @formatter:off
        buffer =
            string.Format(
                CultureInfo.InvariantCulture, "{0,-25}{1,10:0.000}{2,10:0.000}{3,10:0.000}{4,10:0.000}{5,10:0.000}{6,10:0.000}{7,10:0.000}{8,10:0.000}{9,10:0.000}{10,10:0.000}{11,10:0.000}{12,10:0.000}{13,10:0.000}{14,10:0.000}{15,10:0.000}{16,10:0.000}{17,10:0.000}{18,10:0.000}{19,10:0.000}{20,10:0.000}{21,10:0.000}{22,10:0.000}{23,10}{24,10}{25,10}{26,10:0.000}{27,10:0.000}{28,10:0.000}{29,10:0.000}{30,10:0.000}",
                nom,              // 0
                a,                // 1
                b,                // 2
                c,                // 3
                d,                // 4
                e,                // 5
                f,                // 6
                g,                // 7
                h,                // 8
                i,                // 9
                l,                // 10
                m,                // 11
                r,                // 12
                s,                // 13
                alpha,            // 14
                beta,             // 15
                dia,              // 16
                j,                // 17
                k,                // 18
                n,                // 19
                o,                // 20
                p,                // 21
                q,                // 22
                (int)type,        // 23
                (int)status,      // 24
                (int)ProcessQuality, //25
                t,                   //26
                u,                   //27
                v,                   //28
                w,                    //29
                z //30
            );
        // @formatter:on
    }

    /// <summary>
    /// Returns the same fixed-width line that Printf builds.
    /// </summary>
    public override string ToString()
    {
        string titi = null;
        Printf(ref titi);
        return titi;
    }

    /// <summary>
    /// Every instance returns the same hash, so the hash stays consistent with Equals even after a
    /// property changes. In return, every hashed lookup falls through to a full Equals comparison.
    /// </summary>
    [SuppressMessage("ReSharper", "NonReadonlyMemberInGetHashCode")]
    public override int GetHashCode()
    {
        return 1;
    }

    /// <summary>
    /// Doubles are compared with exact ==, so 1.0 and 1.0000001 differ. A NaN parameter never
    /// equals itself, so a macro holding one is unequal even to its own copy.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj == null) return false;

        if (!(obj is CamMacro cam)) return false;

        // String == on nom is ordinal and treats two null names as equal.
        if (nom == cam.nom && a == cam.a && b == cam.b && c == cam.c && d == cam.d && e == cam.e && f == cam.f && g == cam.g && h == cam.h && i == cam.i && l == cam.l && m == cam.m && r == cam.r && s == cam.s && alpha == cam.alpha && beta == cam.beta && dia == cam.dia && j == cam.j && k == cam.k && n == cam.n && o == cam.o && p == cam.p && q == cam.q && type == cam.type && status == cam.status && ProcessQuality == cam.ProcessQuality && t == cam.t && u == cam.u && v == cam.v && w == cam.w && z == cam.z)
            return true;

        else
            return false;
    }

    /// <summary>
    /// Copies through the public properties, field by field, in the same order as Scanf. A new
    /// parameter must be added here, in Equals, Scanf and Printf together.
    /// </summary>
    public void CopyFrom(CamMacro camMacro)
    {
        if (camMacro == null) throw new ArgumentNullException();

        nom = camMacro.nom;
        a = camMacro.a;
        b = camMacro.b;
        c = camMacro.c;
        d = camMacro.d;
        e = camMacro.e;
        f = camMacro.f;
        g = camMacro.g;
        h = camMacro.h;
        i = camMacro.i;
        l = camMacro.l;
        m = camMacro.m;
        r = camMacro.r;
        s = camMacro.s;
        alpha = camMacro.alpha;
        beta = camMacro.beta;
        dia = camMacro.dia;
        j = camMacro.j;
        k = camMacro.k;
        n = camMacro.n;
        o = camMacro.o;
        p = camMacro.p;
        q = camMacro.q;
        type = camMacro.type;
        status = camMacro.status;
        ProcessQuality = camMacro.ProcessQuality;
        t = camMacro.t;
        u = camMacro.u;
        v = camMacro.v;
        w = camMacro.w;
        z = camMacro.z;
    }

    public bool IsSawingMacro()
    {
        // The decision rests on the name alone; the numeric parameters play no part.
        return Cam3D.Toolings.PartMacro.IsSawingMacro(nom);
    }

    /// <summary>
    /// Precondition: IsSawingMacro must be true, otherwise InvalidOperationException is thrown.
    /// Only nom, a to e and the given height reach the calculation; the other parameters are
    /// ignored.
    /// </summary>
    public int CutCountForSawingMacro(double height)
    {
        if (!IsSawingMacro())
            throw new InvalidOperationException();

        return Cam3D.Toolings.PartMacro.CutCountForSawingMacro(nom, a, b, c, d, e, height);
    }

    /// <summary>
    /// The ReferenceEquals test also returns true when both sides are null. The casts to object
    /// stop the null checks from calling this operator again.
    /// </summary>
    public static bool operator ==(CamMacro cmp1, CamMacro cmp2)
    {
        if (ReferenceEquals(cmp1, cmp2))
            return true;

        if ((object)cmp1 == null) return false;

        if ((object)cmp2 == null) return false;

        return cmp1.Equals(cmp2);
    }

    /// <summary>
    /// Static object.Equals returns true for the same reference or two nulls and false when only
    /// one side is null. Otherwise it calls the overridden Equals, so this operator always gives
    /// the opposite of ==.
    /// </summary>
    public static bool operator !=(CamMacro cmp1, CamMacro cmp2)
    {
        return !Equals(cmp1, cmp2);
    }
}


