/*
 * Turns profile macro copes into drilled holes and sets drilling references on a profile's faces
 * during CAM import. SetFacetteMacro reads a macro's offsets, renames the macro and clears its
 * radius, then builds one hole (two for macro number 155) from the profile length, height and
 * width and the coping parameters. It skips a hole when a matching one within 0.1 is found, and
 * adds a plane A copy for WS profiles. SetPercageRef reads the solicitation type from the CAM
 * header as an Origine value, lets each non-identity matrix guid adjust that value through
 * GetOriginForWing, maps it to references for the top, bottom and two side faces, and writes the
 * value back to the header. When the header holds no positive number, it positions probing holes
 * instead if the parameters ask for them. Both methods change the CCam passed in, and they do
 * nothing for a null CAM or for entities that are not profiles.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Services.Cad;
using Jalvavel.Hmi;
using Jalvavel.Logic;
using Jalvavel.Pni;
using Jalvavel.Processes.Plm.Import;
using Jalvavel.Processes.Plm.Import.Objects;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.CompilerServices;
using System.Runtime.Remoting.Contexts;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

using Math = System.Math;
namespace Jalvavel.Processes.Plm.Import
{
    /// <summary> 
    /// Définition de la classe CamProjectImportManager.
    /// </summary>
    public partial class CamProjectImportManager : FileProjectImportManager
    {

        #region MACROS

        /// <summary>
        /// Ajout de Facette sur macro
        /// </summary>
        /// <param name="cam"></param>
        /// <param name="mac"></param>
        private void SetFacetteMacro(CCam cam, ValvoNia.Cad.Cam.Blocs.CamMacro mac)
        {

            // Only profile entities get coping holes. A null CAM or any other entity type leaves
            // everything unchanged.
            if (cam != null && cam.type == CamEntitee.Profile)
            {
                // Without a macro there is nothing to read offsets from, so the CAM is left as it
                // is.
                if (mac != null)
                {
                  
                    // Coping must be switched on and the radius parameter must be zero or more. A
                    // negative parameter turns the whole step off, while zero means the macro's
                    // own radius is used.
                    if (Param.MacroCoping != MacroCopingRadius.Aucun && Param.MacroCopingRadius >= 0)
                    {
                        // In Macro mode this method adds no holes, and the macro keeps its
                        // name and radius.
                        if (Param.MacroCopingType != MacroCopingType.Macro)
                        {
                            // The PartMacro is built from the name before that name is changed
                            // below, so its position, number, plane and flange all come from the
                            // imported name. Moving this line after the rename would make it read
                            // the altered name.
                            PartMacro macro = new PartMacro(mac.nom);
                            // Despite its name, dia holds a radius. It starts as the macro radius
                            // and is doubled into the hole diameter near the end.
                            double dia = mac.r;
                            // Names starting with F get their sixth character (index 5) set to
                            // '1'. Such a name must be at least six characters long, or the
                            // StringBuilder indexer throws.
                            if (mac.nom.StartsWith("F"))
                            {
                                System.Text.StringBuilder sb = new System.Text.StringBuilder(mac.nom);
                                sb[5] = '1';
                                mac.nom = sb.ToString();
                            }
                            // The macro radius is cleared before the check on dia. Even when no
                            // hole is created, the macro leaves this method with a zero radius
                            // and, for F names, the changed name.
                            mac.r = 0;
                            // A positive parameter replaces the macro radius. For example, a macro
                            // radius of 8 with a parameter of 10 gives dia 10, while a parameter
                            // of 0 keeps 8.
                            if (Param.MacroCopingRadius > 0)
                                dia = Param.MacroCopingRadius;

                            // When both the macro radius and the parameter are zero, no hole is
                            // made and the hole list is left untouched.
                            if (dia > 0)
                            {
                                CamHole ch = new CamHole();

                                // Both candidate holes get the same plane, taken from the macro's
                                // plane for the profile's section type. They also get the default
                                // hole reference for that plane and the profile reference, so they
                                // differ only in position.
                                ch.niv = CamConverter.GetPlane(macro.GetPlane(CamConverter.GetProfileSection(cam.Shape.Category).Item1));
                                ch.Ref = CCam.GetDefaultHoleReference(ch.niv, cam.Shape.Reference);
                                CamHole ch2 = new CamHole();
                                ch2.niv = CamConverter.GetPlane(macro.GetPlane(CamConverter.GetProfileSection(cam.Shape.Category).Item1));
                                ch2.Ref = CCam.GetDefaultHoleReference(ch2.niv, cam.Shape.Reference);
                                // When the position is neither End nor Start, X of both holes
                                // stays at whatever the CamHole constructor set.
                                if (macro.GetPosition() == PartMacroPosition.End)
                                {
                                    // At the end position, X is measured back from the far end.
                                    // For example, length 6000 and a=150 give X=5850. In Tangent
                                    // mode, adding dia=10 gives 5860, which moves the hole centre
                                    // one radius outward, past the cope.
                                    ch.X = cam.Shape.Length - mac.a;
                                    if (Param.MacroCoping == MacroCopingRadius.Tangent)
                                        ch.X += dia;
                                    // Macro 155 is the only number that gets a second hole, placed
                                    // from offset e instead of a. For every other macro ch2 is
                                    // built but never added.
                                    if (macro.GetNumber() == 155)
                                    {
                                        ch2.X = cam.Shape.Length - mac.e;
                                        if (Param.MacroCoping == MacroCopingRadius.Tangent)
                                            ch2.X += dia;
                                    }
                                }
                                else if (macro.GetPosition() == PartMacroPosition.Start)
                                {
                                    // At the start position, X is the offset itself. For example,
                                    // a=150 and dia=10 in Tangent mode give 140.
                                    ch.X = mac.a;
                                    if (Param.MacroCoping == MacroCopingRadius.Tangent)
                                        ch.X -= dia;
                                    if (macro.GetNumber() == 155)
                                    {
                                        ch2.X = mac.e;
                                        if (Param.MacroCoping == MacroCopingRadius.Tangent)
                                            ch2.X -= dia;
                                    }
                                }

                                // In plane X the macro offsets move the hole in Y. In any other
                                // plane they move it in Z, and the side is chosen from the third
                                // character of the macro name.
                                if (macro.GetPlane(CamConverter.GetProfileSection(cam.Shape.Category).Item1) == ValvoNia.Cad.Cam3D.PartPlane.X)
                                {
                                    if (macro.GetNumber() == 155)
                                    {
                                        // For macro 155 the first hole is lowered by H minus d
                                        // minus E. For example, H=300, d=50 and E=10 lower it by
                                        // 240, and Tangent mode moves it a further dia. The second
                                        // hole is lowered by h plus E.
                                        ch.Y = ch.Y - (cam.Shape.H - mac.d - cam.Shape.E);
                                        if (Param.MacroCoping == MacroCopingRadius.Tangent)
                                            ch.Y = ch.Y - dia;
                                        ch2.Y = ch2.Y - (mac.h + cam.Shape.E);
                                        if (Param.MacroCoping == MacroCopingRadius.Tangent)
                                            ch.Y = ch.Y + dia;
                                    }
                                    else
                                    {
                                        // Flanges N and T are the only handled values. Any other
                                        // flange leaves Y where the constructor put it.
                                        if (macro.GetFlange(CamConverter.GetProfileSection(cam.Shape.Category).Item1) == "N")
                                        {
                                            if (cam.Shape.Category == Profile_Category.SHS || cam.Shape.Category == Profile_Category.RHS)
                                            {
                                                // For hollow sections with flange N, Y is measured
                                                // back from the full height. For example, H=200 and
                                                // b=40 lower the hole by 160.
                                                ch.Y = ch.Y - (cam.Shape.H - mac.b);
                                                // For hollow sections, the second character of the
                                                // name picks the sign of the Tangent offset. This
                                                // needs a name of at least 2 characters.
                                                if (Param.MacroCoping == MacroCopingRadius.Tangent)
                                                    if (mac.nom[1] == 'C')
                                                        ch.Y = ch.Y - dia;
                                                    else
                                                        ch.Y = ch.Y + dia;
                                            }
                                            else
                                            {
                                                // Other sections with flange N use b directly. For
                                                // example, b=40 and dia=10 in Tangent mode give
                                                // Y=-30.
                                                ch.Y = ch.Y - (mac.b);
                                                if (Param.MacroCoping == MacroCopingRadius.Tangent)
                                                    ch.Y = ch.Y + dia;
                                            }
                                        }
                                        else
                                        {
                                            if (macro.GetFlange(CamConverter.GetProfileSection(cam.Shape.Category).Item1) == "T")
                                            {
                                                if (cam.Shape.Category == Profile_Category.SHS || cam.Shape.Category == Profile_Category.RHS)
                                                {
                                                    // Flange T on hollow sections uses b directly. The
                                                    // Tangent sign picked by the second name character
                                                    // is the reverse of the flange N case.
                                                    ch.Y = ch.Y - (mac.b);
                                                    if (Param.MacroCoping == MacroCopingRadius.Tangent)
                                                        if (mac.nom[1] == 'C')
                                                            ch.Y = ch.Y + dia;
                                                        else
                                                            ch.Y = ch.Y - dia;
                                                }
                                                else
                                                {
                                                    // Flange T on other sections is measured back from
                                                    // the full height. For example, H=200, b=40 and
                                                    // dia=10 in Tangent mode give Y=-170.
                                                    ch.Y = ch.Y - (cam.Shape.H - mac.b);
                                                    if (Param.MacroCoping == MacroCopingRadius.Tangent)
                                                        ch.Y = ch.Y - dia;
                                                }
                                            }
                                        }
                                    }
                                }

                                else
                                {
                                    // The macro name needs at least three characters here. A third
                                    // character other than A or B leaves Z unchanged.
                                    if (mac.nom[2] == 'B')
                                    {
                                        // For these categories, side B is measured from the full
                                        // width B. For example, B=200 and b=40 give Z=160, or 170
                                        // in Tangent mode with dia=10.
                                        if (cam.Shape.Category == Profile_Category.SHS || cam.Shape.Category == Profile_Category.RHS
                                            || cam.Shape.Category == Profile_Category.WF || cam.Shape.Category == Profile_Category.C || cam.Shape.Category == Profile_Category.Angle)
                                        {
                                            ch.Z = cam.Shape.B - mac.b;
                                            if (Param.MacroCoping == MacroCopingRadius.Tangent)
                                                ch.Z = ch.Z + dia;
                                        }
                                        else
                                        {
                                            // Side B on categories outside that list is measured
                                            // from the origin. For example, b=40 and dia=10 in
                                            // Tangent mode give Z=-50.
                                            ch.Z = -mac.b;
                                            if (Param.MacroCoping == MacroCopingRadius.Tangent)
                                                ch.Z = ch.Z - dia;
                                        }
                                    }
                                    else
                                    if (mac.nom[2] == 'A')
                                    {
                                        if (cam.Shape.Category == Profile_Category.SHS || cam.Shape.Category == Profile_Category.RHS
                                            || cam.Shape.Category == Profile_Category.WF || cam.Shape.Category == Profile_Category.C || cam.Shape.Category == Profile_Category.Angle)
                                        {
                                            // Side A on the listed categories takes the negative
                                            // offset, the same formula that side B uses for the
                                            // other categories.
                                            ch.Z = -mac.b;
                                            if (Param.MacroCoping == MacroCopingRadius.Tangent)
                                                ch.Z = ch.Z - dia;
                                        }
                                        else
                                        {
                                            // Side A on the remaining categories takes the
                                            // positive offset. For example, b=40 and dia=10 in
                                            // Tangent mode give Z=50.
                                            ch.Z = mac.b;
                                            if (Param.MacroCoping == MacroCopingRadius.Tangent)
                                                ch.Z = ch.Z + dia;
                                        }
                                    }
                                }


                                // The diameter is twice the radius, so dia 10 gives Dia 20 for
                                // both candidates.
                                ch.Dia = dia * 2;
                                ch2.Dia = dia * 2;
                                bool isHole = false;
                                bool isHole2 = false;
                                // Each existing hole is compared with the candidate on diameter,
                                // plane, X, Y and Z, each within 0.1, so a matching hole from the
                                // file or from an earlier macro stops the candidate being added.
                                // The scan stops at the first hole that matches either candidate.
                                for (int i = 0; i < cam.Hole.Count; i++)
                                {
                                    CamHole hle = cam.Hole[i];
                                    if (Math.Abs(hle.Dia - ch.Dia) < 0.1 && ch.niv == hle.niv && Math.Abs(hle.X - ch.X) < 0.1 && Math.Abs(hle.Y - ch.Y) < 0.1 && Math.Abs(hle.Z - ch.Z) < 0.1)
                                    {
                                        isHole = true;
                                        if (isHole)
                                            break;
                                    }
                                    else
                                    {
                                        // An existing hole is checked against the second candidate
                                        // only when it did not match the first.
                                        if (macro.GetNumber() == 155)
                                        {
                                            if (Math.Abs(hle.Dia - ch2.Dia) < 0.1 && ch2.niv == hle.niv && Math.Abs(hle.X - ch2.X) < 0.1 && Math.Abs(hle.Y - ch2.Y) < 0.1 && Math.Abs(hle.Z - ch2.Z) < 0.1)
                                            {
                                                isHole2 = true;
                                                if (isHole2)
                                                    break;
                                            }
                                        }
                                    }
                                }
                                // New holes are appended to the end of cam.Hole, so the WS check
                                // below sees them.
                                if (!isHole)
                                    cam.Hole.Add(ch);

                                // The second hole is considered only for macro 155, matching the
                                // place where its X and Y were set.
                                if (macro.GetNumber() == 155)
                                {
                                    if (!isHole2)
                                        cam.Hole.Add(ch2);
                                }
                                // WS profiles also get a copy of the first hole on plane A, with
                                // the same X, Y, Z and diameter. The copy is made even when the
                                // first hole was found to be a duplicate and not added.
                                if (cam.Shape.Category == Profile_Category.WS)
                                {
                                    CamHole cameA = new CamHole(ch);
                                    cameA.niv = Niveau.A;

                                  
                                    bool isHoleA = false;
                                    // The plane A copy has its own duplicate check over the whole
                                    // list, which now includes any hole added above.
                                    for (int i = 0; i < cam.Hole.Count; i++)
                                    {
                                        CamHole hle = cam.Hole[i];

                                        if (cameA.niv == hle.niv && Math.Abs(hle.X - cameA.X) < 0.1 && Math.Abs(hle.Y - cameA.Y) < 0.1
                                            && Math.Abs(hle.Z - cameA.Z) < 0.1 && Math.Abs(hle.Dia - cameA.Dia) < 0.1)
                                        {
                                            isHoleA = true;
                                            if (isHoleA)
                                                break;
                                        }
                                    }
                                    if (!isHoleA)
                                        cam.Hole.Add(cameA);
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Se sert de la référence pour mettre le type de percage:
        /// 0 Inutilisé
        ///  1 Face Dessus Connecteur
        ///  2 Face Dessous Connecteur
        ///  3 Face 1 Connecteur
        ///  4 Face 2 Connecteur
        ///  5 Venture Dessus
        ///  6 Venture Dessous
        ///  7 Venture Gauche
        ///  8 Venture Droit
        /// </summary>
        /// <param name="cam"></param>
        private void SetPercageRef(CCam cam)
        {
            // Only profiles are handled. A null CAM or any other entity type is left untouched,
            // and the probing-drill step below is skipped for it too.
            if (cam != null && cam.type == CamEntitee.Profile)

            {
                // The header value is text. An empty value, a non-number, or a number of 0 or less
                // skips the mapping and falls through to the probing-drill step.
                string type = cam.ReadHead(CamSense.SolicitationType);
                int indice = 0;
                if (!string.IsNullOrEmpty(type))
                {
                    if (int.TryParse(type, out indice))
                    {
                        if (indice > 0)
                        {
                            // Enum.ToObject also accepts numbers that have no named Origine
                            // member. Such a value matches no case in the switch below, so all
                            // four faces get Null.
                            var myenumtype = Enum.ToObject(typeof(Origine), indice) as Origine?;
                            if (myenumtype != null)
                            {
                                // AUCUNE rewrites the header to "1" and returns before any face
                                // reference is set and before the probing-drill step runs.
                                if (myenumtype == Origine.AUCUNE)
                                {
                                    cam.WriteHead(CamSense.SolicitationType, "1");
                                    return;
                                }
                                //Récupération de la matrice de translation rotation
                                List<Transformation3D> transfoList = new List<Transformation3D>();

                                List<CamGuid> myGuidList = cam.Guid;
                                if ((myGuidList != null && myGuidList.Count > 0))
                                {
                                    // Only MATRIX guids provide a transform. Guids of other types,
                                    // or with a null matrix, are ignored.
                                    List<CamGuid> myGuidListChang = myGuidList.Where(g => g.Type == ValvoNia.Cad.Cam.Blocs.CamGuidType.MATRIX).ToList();
                                    if (myGuidListChang != null && myGuidListChang.Count > 0)
                                        foreach (var repere in myGuidListChang)
                                        {
                                            if (repere.Matrice != null)
                                            {
                                                Transformation3D Trans3D = new Transformation3D(repere.Matrice);
                                                if (Trans3D != null)
                                                    transfoList.Add(Trans3D);

                                            }
                                        }
                                }
                                // Transforms are used in list order, and each GetOriginForWing
                                // call receives the Origine returned by the call before it. The
                                // final value therefore depends on every matrix and on their
                                // order.
                                if (transfoList != null && transfoList.Count > 0)
                                {
                                    foreach (var Trans3D in transfoList)
                                    {
                                        // Identity matrices and matrices that are none of
                                        // translation, rotation or both are skipped. The others
                                        // pass their rotation part, with a tolerance of 0.01.
                                        if (!Trans3D.IsIdentity)
                                        {
                                            if (Trans3D.IsTranslation || Trans3D.IsRotation ||
                                                Trans3D.IsTransRotation)
                                            {
                                                Rotation3D rotation = Trans3D.Rotation;
                                                if (rotation != null)
                                                {
                                                    myenumtype = GetOriginForWing(myenumtype.Value, rotation, 0.01);
                                                }
                                            }
                                        }
                                    }
                                }

                                // Every face starts as Null. An orientation not listed in
                                // the switch sends four Null references.
                                PercageRef myPercageRef = PercageRef.Null;
                                PercageRef side1 = PercageRef.Null;
                                PercageRef side2 = PercageRef.Null;
                                PercageRef upper = PercageRef.Null;
                                PercageRef under = PercageRef.Null;

                                // Each case gives the reference for the top, bottom and the two
                                // side faces. Any face not set keeps Null.
                                switch (myenumtype)
                                {
                                    case Origine.PercMonteeEnHaut:
                                        {
                                            upper = PercageRef.DESSUS_MONTEE;
                                            side1 = PercageRef.Haut;
                                            side2 = PercageRef.PERCAGE_DROIT;
                                            break;
                                        }
                                    // PercDeValeur marks the top and bottom faces as Haut and
                                    // leaves both sides Null.
                                    case Origine.PercDeValeur:
                                        {
                                            upper = PercageRef.Haut;
                                            under = PercageRef.Haut;
                                            break;
                                        }
                                    // The wing cases from here to AileHauteGauInfDr set only the
                                    // two side faces, so top and bottom stay Null.
                                    case Origine.AileHaut:
                                        {
                                            side1 = PercageRef.Haut;
                                            side2 = PercageRef.Haut;
                                            break;
                                        }
                                    case Origine.ailedroite:
                                        {
                                            side1 = PercageRef.PERCAGE_GAUCHE;
                                            side2 = PercageRef.PERCAGE_GAUCHE;
                                            break;
                                        }
                                    case Origine.ailedroiteasymetrique:
                                        {
                                            side1 = PercageRef.Haut;
                                            side2 = PercageRef.PERCAGE_GAUCHE;
                                            break;
                                        }
                                    case Origine.ailegauche:
                                        {
                                            side1 = PercageRef.PERCAGE_DROIT;
                                            side2 = PercageRef.PERCAGE_DROIT;
                                            break;
                                        }
                                    case Origine.ailegaucheasymetrique:
                                        {
                                            side1 = PercageRef.PERCAGE_DROIT;
                                            side2 = PercageRef.Haut;
                                            break;
                                        }
                                    case Origine.AileBas:
                                        {
                                            side1 = PercageRef.Bas;
                                            side2 = PercageRef.Bas;
                                            break;
                                        }
                                    case Origine.ailebasasymetrique:
                                        {
                                            side1 = PercageRef.Haut;
                                            side2 = PercageRef.Bas;
                                            break;
                                        }
                                    case Origine.AileHauteGauSupDr:
                                        {
                                            side1 = PercageRef.PERCAGE_DROIT;
                                            side2 = PercageRef.PERCAGE_GAUCHE;
                                            break;
                                        }
                                    case Origine.AileHauteGauInfDr:
                                        {
                                            side1 = PercageRef.PERCAGE_GAUCHE;
                                            side2 = PercageRef.PERCAGE_DROIT;
                                            break;
                                        }
                                    // Nervure is the only case that sets all four faces, all to
                                    // Bas.
                                    case Origine.Nervure:
                                        {
                                            upper = PercageRef.Bas;
                                            under = PercageRef.Bas;
                                            side1 = PercageRef.Bas;
                                            side2 = PercageRef.Bas;
                                            break;
                                        }
                                }
                                // The arguments are passed as top, bottom, first side and second
                                // side, which is not the order in which the variables were
                                // declared.
                                cam.SetPercageRef(upper, under, side1, side2);
                                // The header receives the numeric value of the final Origine. When
                                // a matrix changed the orientation, this differs from the number
                                // that was read.
                                cam.WriteHead(CamSense.SolicitationType, ((int)myenumtype.Value).ToString());
                                return;
                            }
                        }
                    }
                }
                #region Percage de valeur
                // This step runs only when the header held no positive number. With
                // SetProbingDrill on, hole positions are set for every profile except round tubes,
                // LSTEEL and PSTEEL.
                if (Param.SetProbingDrill)
                {
                    if (cam.Shape.Category != Profile_Category.RD_TUBE && cam.Shape.Category != Profile_Category.LSTEEL && cam.Shape.Category != Profile_Category.PSTEEL)
                        SetHolePosition(cam);
                }

                #endregion
            }
        }
        #endregion
    }
}
