#pragma warning disable 1591
#pragma warning disable 0108

namespace ValvoNia.Cad.Cam.VMacroC
{
  internal partial class CMacro
  {
    #region Méthodes privées dessinant les macros 'usinages simples' pour dressage (groupe 1)

    /// <summary>
    ///   Dessin groupe 1 : type 23 (chanfrein #)
    ///   On distingue deux cas : l'un dans le sens X l'autre dans le sens Y
    /// </summary>
    internal void DrawGroup1SubType23(ValvoNia.Cad.Cam.CCam Cam)
    {
      // A null Cam draws nothing and leaves a1, a2 and the point lists untouched.
      if (Cam == null)
        return;

      // Cas d'un chanfrein dans le sens X

      if (categ == jm.fwd(88571))
      {

        // Calcul pour a1
        a1 = Cam.Shape.A * System.Math.Tan(System.Math.Abs(macro.alpha) * System.Math.PI / 180);

        // A zero alpha leaves chanfrein at 0. It is cast straight to ContourChamfer, so 1 and 2
        // must keep matching the enum's top and bottom chamfer values.
        int chanfrein = 0; // 1: angle dessus 2: angle dessous
        if (macro.alpha > 0)
          chanfrein = 1;
        if (macro.alpha < 0)
          chanfrein = 2;

        // Recupere la coupe correspondante
        double dCut = 0.0;
        // Negative and positive cut angles on the same edge are handled the same way. The angle is
        // copied into dCut and that edge's coupe entry is reset to zero. With any other edge, or a
        // cut of exactly 0, dCut stays 0 and valCoupe is 0.
        if (this.edge == 3 && Cam.Break.cut[0, 0] < 0.0)
        {
          dCut = Cam.Break.cut[0, 0];
          this.coupe[0, 0].x1 = 0.0;
          this.coupe[0, 0].x2 = 0.0;
        }
        else if (this.edge == 2 && Cam.Break.cut[0, 1] > 0.0)
        {
          dCut = Cam.Break.cut[0, 1];
          this.coupe[0, 1].x1 = 0.0;
          this.coupe[0, 1].x2 = 0.0;
        }
        else if (this.edge == 3 && Cam.Break.cut[0, 0] > 0.0)
        {
          dCut = Cam.Break.cut[0, 0];
          this.coupe[0, 0].x1 = 0.0;
          this.coupe[0, 0].x2 = 0.0;
        }
        else if (this.edge == 2 && Cam.Break.cut[0, 1] < 0.0)
        {
          dCut = Cam.Break.cut[0, 1];
          this.coupe[0, 1].x1 = 0.0;
          this.coupe[0, 1].x2 = 0.0;
        }

        // Calcul en fonction de coupe
        double valCoupe = System.Math.Abs(Cam.Shape.H * System.Math.Tan(dCut * System.Math.PI / 180));

        // Edges 0 and 3 are treated as the start side. 3 - edge gives the opposite edge: 0↔3 and
        // 1↔2.
        if ((this.edge == 3) || (this.edge == 0))
        {
          // The cut's sign decides which end of the height gets the valCoupe offset. Example: H =
          // 300 and dCut = 45° gives valCoupe = 300 at y = H; dCut = -45° puts it at y = 0.
          if (dCut >= 0)
            {
              // Cas des angles aux extremites

              // Point angle en bas à gauche ou point debut
              this.un_point((Niveau)this.niv, 3 - this.edge, 0, 0, 0, 0, 0,
                (ValvoNia.Cad.Cam.Blocs.ContourChamfer)chanfrein, chanfrein == 1 ? macro.alpha : 0, chanfrein == 2 ? macro.alpha : 0, 0.0 /* technicien */, 0.0 /* b technicien */);

              // Point angle en haut à droite ou point fin
              this.un_point((Niveau)this.niv, this.edge, valCoupe, Cam.Shape.H, 0, 0, 0,
                ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0.0 /* technicien */, 0.0 /* b technicien */);
            }
          else
          {
            // Cas des angles aux extremites

            // Point angle en haut à gauche ou point fin
            this.un_point((Niveau)this.niv, 3 - this.edge, valCoupe, 0, 0, 0, 0,
              (ValvoNia.Cad.Cam.Blocs.ContourChamfer)chanfrein, chanfrein == 1 ? macro.alpha : 0, chanfrein == 2 ? macro.alpha : 0, 0.0 /* technicien */, 0.0 /* b technicien */);

            // Point angle en bas à droite ou point debut
            this.un_point((Niveau)this.niv, this.edge, 0, Cam.Shape.H, 0, 0, 0,
              ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0.0 /* technicien */, 0.0 /* b technicien */);
          }
        }
        else
        {
          // On the end side the two points are emitted in reverse order, so the contour keeps one
          // travel direction.
          if (dCut >= 0)
            {
              // Point Angle bas à droite
              this.un_point((Niveau)this.niv, this.edge, 0, Cam.Shape.H, 0, 0, 0,
                ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0.0 /* technicien */, 0.0 /* b technicien */);

              // Point angle en haut à gauche
              this.un_point((Niveau)this.niv, 3 - this.edge, valCoupe, 0, 0, 0, 0,
                (ValvoNia.Cad.Cam.Blocs.ContourChamfer)chanfrein, chanfrein == 1 ? macro.alpha : 0, chanfrein == 2 ? macro.alpha : 0, 0.0 /* technicien */, 0.0 /* b technicien */);
            }
          else
          {
            // Point Angle haut à droite
            this.un_point((Niveau)this.niv, this.edge, valCoupe, Cam.Shape.H, 0, 0, 0,
              ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0.0 /* technicien */, 0.0 /* b technicien */);

            // Point angle en bas à gauche
            this.un_point((Niveau)this.niv, 3 - this.edge, 0, 0, 0, 0, 0,
              (ValvoNia.Cad.Cam.Blocs.ContourChamfer)chanfrein, chanfrein == 1 ? macro.alpha : 0, chanfrein == 2 ? macro.alpha : 0, 0.0 /* technicien */, 0.0 /* b technicien */);
          }
        }
      }

      // Cas d'un chanfrein dans le sens Y
      else if (categ == jm.fwd(88573))
      {
        // Calcul pour a1
        a1 = (Cam.Shape.A - macro.a) * System.Math.Tan(System.Math.Abs(macro.alpha) * System.Math.PI / 180);

        // Calcul pour a2
        a2 = (Cam.Shape.A - macro.b) * System.Math.Tan(System.Math.Abs(macro.beta) * System.Math.PI / 180);

        // Aile superieure
        un_point((Niveau)Niveau.AILE_SUP, 3 - this.edge, a1, this.y, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0,
          0, 0.0 /* technicien */, 0.0 /* b technicien */);

        // Y positions step from this.y by sgn across the flange. The first step is at E - a from
        // the edge, the next at B - E + b. sgn sets which way they run.
        un_point((Niveau)Niveau.AILE_SUP, 3 - this.edge, 0, this.y + this.sgn * (-Cam.Shape.E + macro.a), 0, 0, 0,
          ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0.0 /* technicien */, 0.0 /* b technicien */);

        un_point((Niveau)Niveau.AILE_SUP, 3 - this.edge, 0, this.y + this.sgn * (-Cam.Shape.B + Cam.Shape.E - macro.b),
          0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0,
          0.0 /* technicien */, 0.0 /* b technicien */);

        un_point((Niveau)Niveau.AILE_SUP, this.edge, a2, this.y + this.sgn * -Cam.Shape.B, 0, 0, 0,
          ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0.0 /* technicien */, 0.0 /* b technicien */);

        // Aile inferieure
        un_point((Niveau)Niveau.AILE_INF, 3 - this.edge, a2, this.y + this.sgn * -Cam.Shape.B, 0, 0, 0,
          ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0.0 /* technicien */, 0.0 /* b technicien */);

        // The lower flange repeats the upper flange's four points in reverse order. The sequence
        // ends where the upper one began.
        un_point((Niveau)Niveau.AILE_INF, 3 - this.edge, 0, this.y + this.sgn * (-Cam.Shape.B + Cam.Shape.E - macro.b),
            0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0.0 /* technicien */, 0.0 /* b technicien */);

        un_point((Niveau)Niveau.AILE_INF, 3 - this.edge, 0, this.y + this.sgn * (-Cam.Shape.E + macro.a), 0, 0, 0,
          ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0.0 /* technicien */, 0.0 /* b technicien */);

        un_point((Niveau)Niveau.AILE_INF, this.edge, a1, this.y, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0,
          0, 0.0 /* technicien */, 0.0 /* b technicien */);

        // The start side writes the usiDeb/v0Deb/v2Deb fields. The end side writes the ...Fin
        // fields. Face 0 and face 3 are the two flanges.
        if ((this.edge == 0) || (this.edge == 3))
        {
          // Cas des chanfreins dans les angles aux extremites (debut)

          int chanfrein = GetStandardChamferUsiFromValue(macro.alpha, 0.0, 0.0, macro.a, Cam.Shape.A);

          this.face[0].usiDeb = chanfrein;
          this.face[0].v0Deb = macro.alpha;
          this.face[0].v2Deb = macro.a;

          chanfrein = GetStandardChamferUsiFromValue(macro.beta, 0.0, 0.0, macro.b, Cam.Shape.A);

          this.face[3].usiDeb = chanfrein;
          this.face[3].v0Deb = macro.beta;
          this.face[3].v2Deb = macro.b;
        }
        else
        {
          // Cas des chanfreins dans les angles aux extremites (fin)

          int chanfrein = GetStandardChamferUsiFromValue(macro.alpha, 0.0, 0.0, macro.a, Cam.Shape.A);

          this.face[0].usiFin = chanfrein;
          this.face[0].v0Fin = macro.alpha;
          this.face[0].v2Fin = macro.a;

          chanfrein = GetStandardChamferUsiFromValue(macro.beta, 0.0, 0.0, macro.b, Cam.Shape.A);

          this.face[3].usiFin = chanfrein;
          this.face[3].v0Fin = macro.beta;
          this.face[3].v2Fin = macro.b;
        }
      }
    }

    /// <summary>
    ///   Dessin groupe 1 : type 24 (triangle rectangle isocele)
    /// </summary>
    internal void DrawGroup1SubType24(ValvoNia.Cad.Cam.CCam Cam)
    {
      if (Cam == null)
        return;

      // Calcule de a1     
      a1 = Cam.Shape.A * System.Math.Tan(System.Math.Abs(macro.beta) * System.Math.PI / 180);

      // Calcul de a2
      this.a2 = a1 + Cam.Shape.H * System.Math.Tan(System.Math.Abs(macro.alpha) * System.Math.PI / 180);

      // Eventuellement modifier les valeurs de a1 et a2
      if (edge == 1 || edge == 2)
      {
        // On edges 1 and 2 both abscissas are measured back from the bar end. With Length = 6000,
        // a1 = 10 becomes 5990.
        a1 = Cam.Shape.Length - a1;
        a2 = Cam.Shape.Length - this.a2;
      }

      // dessine le chemin de prise
      if ((macro.alpha < 0 && edge != 1 && edge != 2) ||
          (macro.alpha > 0 && (edge == 1 || edge == 2)))
      {
        this.un_point((Niveau)this.niv, 3 - this.edge, Cam.Shape.H * System.Math.Tan(System.Math.Abs(macro.alpha) * System.Math.PI / 180), 0, 0, 0, 0,
                      ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0.0 /* technicien */, 0.0 /* b technicien */);

        this.un_entraxe((Niveau)Niveau.AME, num_entr, a2, 0, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0,
                        0, 0.0 /* technicien */, 0.0 /* b technicien */);

        // The postfix ++ gives both centre-distance points the same num_entr. It only advances the
        // counter after this pair.
        this.un_entraxe((Niveau)Niveau.AME, num_entr++, a1, Cam.Shape.H, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0,
                        0.0 /* technicien */, 0.0 /* b technicien */);
      }
      else
      {
        // dessine le chemin de sortie
        this.un_point((Niveau)this.niv, this.edge, Cam.Shape.H * System.Math.Tan(System.Math.Abs(macro.alpha) * System.Math.PI / 180), Cam.Shape.H, 0, 0, 0,
                      ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0.0 /* technicien */, 0.0 /* b technicien */);

        this.un_entraxe((Niveau)Niveau.AME, num_entr, a1, 0, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0,
                        0, 0.0 /* technicien */, 0.0 /* b technicien */);

        this.un_entraxe((Niveau)Niveau.AME, num_entr++, a2, Cam.Shape.H, 0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0,
                        0.0 /* technicien */, 0.0 /* b technicien */);
      }
    }

    /// <summary>
    ///   Dessin groupe 1 : type 26 (triangle rectangle isocele)
    /// </summary>
    internal void DrawGroup1SubType26(ValvoNia.Cad.Cam.CCam Cam)
    {
      if (Cam == null)
        return;

      int chanfrein = 0; // 1: angle dessus 2: angle dessous
      // Both alpha and a non-zero gives chanfrein 3, and alpha alone gives 1. This method never
      // produces 2, and with alpha = 0 it stays 0.
      if ((macro.alpha != 0) && (macro.a != 0))
        chanfrein = 3;
      else if (macro.alpha != 0)
        chanfrein = 1;

      // Calcul a1
      this.a1 = macro.a * System.Math.Tan(macro.alpha * System.Math.PI / 180);

      // Etape I : dessine le chemin de prise
      un_entraxe((Niveau)Niveau.AME, num_entr, a1, a1, 0, 0, 0,
                 (ValvoNia.Cad.Cam.Blocs.ContourChamfer)chanfrein, macro.alpha, 0, Cam.Shape.A - macro.a /* technicien */, 0.0 /* b technicien */);

      // The four corners sit a1 in from each end and a1 in from each side of the height. That
      // makes a rectangle symmetric over the whole length. Example: a = 10 and alpha = 45° gives
      // corners at x = 10 and Length - 10, y = 10 and H - 10.
      un_entraxe((Niveau)Niveau.AME, num_entr, Cam.Shape.Length - this.a1, this.a1, 0, 0, 0,
                 (ValvoNia.Cad.Cam.Blocs.ContourChamfer)chanfrein, macro.alpha, 0, Cam.Shape.A - macro.a /* technicien */, 0.0 /* b technicien */);

      // Etape II : dessine le chemin de sortie
      un_entraxe((Niveau)Niveau.AME, num_entr, Cam.Shape.Length - a1, Cam.Shape.H - a1, 0, 0, 0,
                 (ValvoNia.Cad.Cam.Blocs.ContourChamfer)chanfrein, macro.alpha, 0, Cam.Shape.A - macro.a /* technicien */, 0.0 /* b technicien */);

      // Only the last corner increments num_entr, so all four belong to the same centre-distance
      // group.
      un_entraxe((Niveau)Niveau.AME, num_entr++, a1, Cam.Shape.H - a1, 0, 0, 0,
                 (ValvoNia.Cad.Cam.Blocs.ContourChamfer)chanfrein, macro.alpha, 0, Cam.Shape.A - macro.a /* technicien */, 0.0 /* b technicien */);
    }

    /// <summary>
    ///   Dessin groupe 1 : type 27 : rectangle dans l'une
    /// </summary>
    internal void DrawGroup1SubType27(ValvoNia.Cad.Cam.CCam Cam)
    {
      int chanfrein = 0;

      if (Cam == null)
        return;

      // This local a1 hides the field a1 and is not stored on the instance.
      double a1 = macro.a * System.Math.Tan(macro.alpha * System.Math.PI / 180);

      bool groupAngleBottomRigh = (edge == 0 || edge == 3);

      // Angle inferieur droit
      chanfrein = GetStandardChamferUsiFromValue(macro.alpha, macro.beta, System.Math.Abs(Cam.Shape.A - macro.a - macro.b), macro.b, Cam.Shape.A);

      // TOP profiles get only two contour points and no web insertions. The chamfer is carried on
      // the second point.
      if (Cam.Shape.Category == ValvoNia.Base.Enums.Profile_Category.TOP)
      {
        this.un_point((Niveau)niv, edge, 0, this.y, 0, 0, 0,
                      ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0.0 /* technicien */, 0.0 /* b technicien */);

        un_point((Niveau)niv, 3 - edge, 0, this.y + this.sgn * Cam.Shape.H, 0, 0, 0,
                 (ValvoNia.Cad.Cam.Blocs.ContourChamfer)chanfrein, macro.alpha, macro.beta, macro.b /* technicien */, System.Math.Abs(Cam.Shape.A - macro.a) /* b technicien */);
        return;
      }

      if ((!groupAngleBottomRigh))
      {
        // For edges 1 and 2 the offset is mirrored so the notch still reaches into the bar from
        // that end.
        a1 = a1 * -1;
      }

      // The insertion spans the web from E + d to H - E - c, measured from this.y in the sgn
      // direction. The first and last points sit at x = 0 and close the notch on the bar end.
      this.un_insert((Niveau)Niveau.AME, groupAngleBottomRigh, 0, this.y + sgn * (Cam.Shape.E + macro.d),
                     0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0.0 /* technicien */, 0.0 /* b technicien */);

      un_insert((Niveau)Niveau.AME, groupAngleBottomRigh, a1, this.y + sgn * (Cam.Shape.E + macro.d),
                0, 0, 0, (ValvoNia.Cad.Cam.Blocs.ContourChamfer)chanfrein, macro.alpha, macro.beta, macro.b /* technicien */, System.Math.Abs(Cam.Shape.A - macro.a) /* b technicien */);

      un_insert((Niveau)Niveau.AME, groupAngleBottomRigh, a1, this.y + sgn * (Cam.Shape.H - Cam.Shape.E - macro.c),
                0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0.0 /* technicien */, 0.0 /* b technicien */);

      un_insert((Niveau)Niveau.AME, groupAngleBottomRigh, 0, this.y + sgn * (Cam.Shape.H - Cam.Shape.E - macro.c),
                0, 0, 0, ValvoNia.Cad.Cam.Blocs.ContourChamfer.None, 0, 0, 0.0 /* technicien */, 0.0 /* b technicien */);
    }
    #endregion
  }
}
