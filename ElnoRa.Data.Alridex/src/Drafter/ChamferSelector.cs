/*
 * Provides a user control for editing a list of chamfer views as a group and drawing a preview of
 * the profile they produce. SetChamfers loads a list with flagAction off, subscribes to the first
 * item's PropertyChecked and copies that first item into the type and side combos and the eight
 * measure inputs. After that, each edit in an input or combo goes through
 * UpDateModelSelectionChamfer, which writes the field values into every chamfer and raises
 * ChanferModified. The preview panel is repainted from the first chamfer and FaceThickness, and it
 * falls back to a plain straight edge whenever errorProvider holds an error reported through
 * chamfers_PropertyChecked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.UI;

namespace ElnoRa.Data.Alridex.Drafter
{
    /// <summary>
    /// Affiche les différents types de chanfreins réalisabes sur la surface sélectionnée
    /// </summary>
    public class ChamferSelector : SpUserControl
    {
        #region Fields

        /// <summary>
        /// Liste des chanfreins édités
        /// </summary>
        private List<PartChamferView> chamfers;

        /// <summary>
        /// Epaisseur de la face
        /// </summary>
        private double faceThickness = 10;

        /// <summary>
        /// Unité d'affichage des longueurs
        /// </summary>
        private Unite unite;

        /// <summary>
        /// Autorise la mise à jour du modèle depuis les champs
        /// </summary>
        private bool flagAction = true;

        #endregion

        #region Constructors

        /// <summary>
        /// Binds the two combos to their enum types, gives the length inputs the display unit,
        /// starts with an empty list and removes entry 0 from the side list.
        /// </summary>
        public ChamferSelector()
            : base()
        {
            InitializeComponent();

            // The combo lists the PartChamferType values, and its SpValue is cast back to
            // PartChamferType wherever the type is read.
            spcbUsiType.Type = typeof(PartChamferType);

            spcbSide.Type = typeof(PartChamferSide);

            // Only the four length inputs take a unit, because the angle inputs are set up as
            // angle measures in InitializeComponent. At this point unite still has its default
            // value, so the Unite setter repeats these assignments through Unit_ValueChanged.
            tbHeelHeight.Unit = this.Unite;
            tbHeelPosition.Unit = this.Unite;
            tbReducHauteurHaut.Unit = this.Unite;
            tbReducHauteurBas.Unit = this.Unite;

            // An empty list makes every handler return early on its count or FirstOrDefault check
            // until SetChamfers supplies data.
            chamfers = new List<PartChamferView>();

            spcbSide.ExcludedItems = new int[] { 0 };
        }

        #endregion

        #region Events

        /// <summary>
        /// Met à jour le rendu du ou chanfrein quand il y a des modifications
        /// </summary>
        public event System.EventHandler ChanferModified;

        #endregion

        #region Properties

        /// <summary>
        /// Unité d'affichage des longueurs
        /// </summary>
        public Unite Unite
        {
            // Returns the stored unit and does not read it back from the inputs.
            get { return unite; }
            set
            {
                // The value is stored before Unit_ValueChanged runs, so the inputs pick up the new
                // unit at once; assigning the same value again simply repeats the push.
                unite = value;
                Unit_ValueChanged();
            }
        }

        /// <summary>
        /// Types de chanfreins exclus de la liste
        /// </summary>
        public int[] ExcludedChamfers
        {
            // Forwards directly to the type combo, so nothing is stored in this control and the
            // combo decides how excluded values are filtered.
            get { return spcbUsiType.ExcludedItems; }
            set { spcbUsiType.ExcludedItems = value; }
        }

        /// <summary>
        /// Epaisseur de la face
        /// </summary>
        public double FaceThickness
        {
            // Plain storage read by the drawing methods; the default of 10 gives a 15 unit wide
            // preview outline.
            get { return faceThickness; }
            // Setting it does not repaint the panel, so the preview changes only at the next
            // paint.
            set { faceThickness = value; }
        }

        #endregion

        #region Private methods


        /// <summary>
        /// Met à jour l'état des champs selon le type de chanfrein
        /// </summary>
        private void UpDateVisibility()
        {
            // The type comes from the combo's current value, not from the chamfers, so this method
            // can run before the model is written.
            PartChamferType typeChamfer = (PartChamferType)spcbUsiType.SpValue;
            // Paired with ResumeLayout at the end, so the many Visible and Enabled changes below
            // are laid out once.
            this.SuspendLayout();
            // Each case sets the whole state of the panel, the side controls and the eight inputs,
            // so the result depends only on the selected type.
            switch (typeChamfer)
            {
                // Unknown hides the preview and the side controls and disables every input, so all
                // eight values are reset to 0 below.
                case PartChamferType.Unknown:
                    panel.Visible = false;
                    tbAngle.Enabled = false;
                    tbAngle2.Enabled = false;
                    tbHeelHeight.Enabled = false;
                    tbHeelPosition.Enabled = false;
                    tbReducAngleHaut.Enabled = false;
                    tbReducAngleBas.Enabled = false;
                    tbReducHauteurHaut.Enabled = false;
                    tbReducHauteurBas.Enabled = false;
                    spcbSide.Visible = false;
                    labelX7.Visible = false;
                    tbReducAngleHaut.Visible = false;
                    tbReducAngleBas.Visible = false;
                    tbReducHauteurHaut.Visible = false;
                    tbReducHauteurBas.Visible = false;
                    break;
                // Circulaire uses only Angle 1 and a side.
                case PartChamferType.Circulaire:
                    panel.Visible = true;
                    tbAngle.Enabled = true;
                    tbAngle2.Enabled = false;
                    tbHeelHeight.Enabled = false;
                    tbHeelPosition.Enabled = false;
                    tbReducAngleHaut.Enabled = false;
                    tbReducAngleBas.Enabled = false;
                    tbReducHauteurHaut.Enabled = false;
                    tbReducHauteurBas.Enabled = false;
                    labelX7.Visible = true;
                    spcbSide.Visible = true;
                    tbReducAngleHaut.Visible = false;
                    tbReducAngleBas.Visible = false;
                    tbReducHauteurHaut.Visible = false;
                    tbReducHauteurBas.Visible = false;
                    break;
                // Parabolique adds the heel height to Circulaire's fields and also keeps the side.
                case PartChamferType.Parabolique:
                    panel.Visible = true;
                    tbAngle.Enabled = true;
                    tbAngle2.Enabled = false;
                    tbHeelHeight.Enabled = true;
                    tbHeelPosition.Enabled = false;
                    tbReducAngleHaut.Enabled = false;
                    tbReducAngleBas.Enabled = false;
                    tbReducHauteurHaut.Enabled = false;
                    tbReducHauteurBas.Enabled = false;
                    labelX7.Visible = true;
                    spcbSide.Visible = true;
                    tbReducAngleHaut.Visible = false;
                    tbReducAngleBas.Visible = false;
                    tbReducHauteurHaut.Visible = false;
                    tbReducHauteurBas.Visible = false;
                    break;
                // DemiParabolique uses both angles and both heel values but no side.
                case PartChamferType.DemiParabolique:
                    panel.Visible = true;
                    tbAngle.Enabled = true;
                    tbAngle2.Enabled = true;
                    tbHeelHeight.Enabled = true;
                    tbHeelPosition.Enabled = true;
                    tbReducAngleHaut.Enabled = false;
                    tbReducAngleBas.Enabled = false;
                    tbReducHauteurHaut.Enabled = false;
                    tbReducHauteurBas.Enabled = false;
                    labelX7.Visible = false;
                    spcbSide.Visible = false;
                    tbReducAngleHaut.Visible = false;
                    tbReducAngleBas.Visible = false;
                    tbReducHauteurHaut.Visible = false;
                    tbReducHauteurBas.Visible = false;
                    break;
                // Classique uses both angles and the heel position, but not the heel height.
                case PartChamferType.Classique:
                    panel.Visible = true;
                    tbAngle.Enabled = true;
                    tbAngle2.Enabled = true;
                    tbHeelHeight.Enabled = false;
                    tbHeelPosition.Enabled = true;
                    tbReducAngleHaut.Enabled = false;
                    tbReducAngleBas.Enabled = false;
                    tbReducHauteurHaut.Enabled = false;
                    tbReducHauteurBas.Enabled = false;
                    labelX7.Visible = false;
                    spcbSide.Visible = false;
                    tbReducAngleHaut.Visible = false;
                    tbReducAngleBas.Visible = false;
                    tbReducHauteurHaut.Visible = false;
                    tbReducHauteurBas.Visible = false;
                    break;
                // CHAMFER is the only type that enables every input and shows the four Reduc
                // inputs.
                case PartChamferType.CHAMFER:
                    panel.Visible = true;
                    tbAngle.Enabled = true;
                    tbAngle2.Enabled = true;
                    tbHeelHeight.Enabled = true;
                    tbHeelPosition.Enabled = true;
                    tbReducAngleHaut.Enabled = true;
                    tbReducAngleBas.Enabled = true;
                    tbReducHauteurHaut.Enabled = true;
                    tbReducHauteurBas.Enabled = true;
                    labelX7.Visible = false;
                    spcbSide.Visible = false;
                    tbReducAngleHaut.Visible = true;
                    tbReducAngleBas.Visible = true;
                    tbReducHauteurHaut.Visible = true;
                    tbReducHauteurBas.Visible = true;
                    break;
            }

            // Each input left disabled is reset to 0 so a value typed for an earlier type does not
            // linger. When called from the type handler, UpDateModelSelectionChamfer then copies
            // these zeros into the chamfers; under SetChamfers, flagAction is off and the model
            // keeps its values.
            if (!tbAngle.Enabled)
                tbAngle.Value = 0;
            if (!tbAngle2.Enabled)
                tbAngle2.Value = 0;
            if (!tbHeelHeight.Enabled)
                tbHeelHeight.Value = 0;
            if (!tbHeelPosition.Enabled)
                tbHeelPosition.Value = 0;
            if (!tbReducAngleHaut.Enabled)
                tbReducAngleHaut.Value = 0;
            if (!tbReducAngleBas.Enabled)
                tbReducAngleBas.Value = 0;
            if (!tbReducHauteurHaut.Enabled)
                tbReducHauteurHaut.Value = 0;
            if (!tbReducHauteurBas.Enabled)
                tbReducHauteurBas.Value = 0;

            this.ResumeLayout();
        }

        #region Event Management


        /// <summary>
        /// Déclenche une action lors du changement at type de chanfrein
        /// </summary>
        private void spcbUsiType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both guards stop the handler when there is no chamfer to edit, including the empty
            // list set by the constructor.
            if (chamfers == null) { return; }

            if (chamfers.FirstOrDefault() == null) { return; }
            // Off while SetChamfers fills the fields, so setting SelectedValue from the model does
            // not write back into the list being loaded.
            if (!flagAction) { return; }

            // Visibility runs first so disabled inputs are already reset to 0 when their values
            // are copied into the chamfers.
            UpDateVisibility();

            UpDateModelSelectionChamfer();

            // Repaints the preview for the new type.
            panel.Refresh();
        }

        /// <summary>
        ///  Déclenche un action via l'Event ChanferModified
        /// </summary>
        private void spcbSide_SelectedValueChanged(object sender, EventArgs e)
        {
            // The empty-list check is left to UpDateModelSelectionChamfer, which returns on its
            // own when there is nothing to edit.
            if (!flagAction) { return; }

            UpDateModelSelectionChamfer();

            ((Control)sender).Refresh();
            // Redraws the preview, because the side changes which way the drawn bevel leans.
            panel.Refresh();
        }

        /// <summary>
        /// Reporte les valeurs saisies sur les chanfreins et signale la modification
        /// </summary>
        private void UpDateModelSelectionChamfer()
        {
            // Guards are repeated here because three handlers call this method and it must do
            // nothing during SetChamfers.
            if (chamfers == null) { return; }
            if (chamfers.Count <= 0) { return; }
            if (!flagAction) { return; }

            // Every chamfer in the list receives the same values, so a multiple selection is
            // edited as one.
            for (int i = 0; i < chamfers.Count; i++)
            {
                // The type is written first because the side and each value below are chosen from
                // it.
                chamfers[i].Type = (PartChamferType)spcbUsiType.SpValue;

                // Only Circulaire and Parabolique keep a side. Every other type, or an empty side
                // combo, stores PartChamferSide.None.
                if (spcbSide.SpValue != null)
                {
                    if (chamfers[i].Type == PartChamferType.Circulaire)
                        chamfers[i].Side = (PartChamferSide)spcbSide.SpValue;
                    else if (chamfers[i].Type == PartChamferType.Parabolique)
                        chamfers[i].Side = (PartChamferSide)spcbSide.SpValue;
                    else
                        chamfers[i].Side = PartChamferSide.None;
                }
                else
                {
                    chamfers[i].Side = PartChamferSide.None;
                }

                // The four main values become 0 when their input is empty or the type is Unknown;
                // otherwise they are copied whether or not the input is enabled. For example, with
                // Circulaire, Angle2 takes the 0 left by UpDateVisibility.
                chamfers[i].Angle = tbAngle.Value == null || chamfers[i].Type == PartChamferType.Unknown ? 0 : tbAngle.Value.Value;

                chamfers[i].Angle2 = tbAngle2.Value == null || chamfers[i].Type == PartChamferType.Unknown ? 0 : tbAngle2.Value.Value;

                chamfers[i].HeelHeight = tbHeelHeight.Value == null || chamfers[i].Type == PartChamferType.Unknown ? 0 : tbHeelHeight.Value.Value;

                chamfers[i].HeelPosition = tbHeelPosition.Value == null || chamfers[i].Type == PartChamferType.Unknown ? 0 : tbHeelPosition.Value.Value;

                // The four Reduc values are kept only for CHAMFER; any other type stores 0 even if
                // the input still holds a number.
                chamfers[i].ReducAngle1 = tbReducAngleHaut.Value == null || chamfers[i].Type != PartChamferType.CHAMFER ? 0 : tbReducAngleHaut.Value.Value;

                chamfers[i].ReducAngle2 = tbReducAngleBas.Value == null || chamfers[i].Type != PartChamferType.CHAMFER ? 0 : tbReducAngleBas.Value.Value;

                chamfers[i].ReducHeight1 = tbReducHauteurHaut.Value == null || chamfers[i].Type != PartChamferType.CHAMFER ? 0 : tbReducHauteurHaut.Value.Value;

                chamfers[i].ReducHeight2 = tbReducHauteurBas.Value == null || chamfers[i].Type != PartChamferType.CHAMFER ? 0 : tbReducHauteurBas.Value.Value;
            }

            // Raised once after the loop, with the first chamfer as sender and empty arguments, so
            // subscribers see only the first item directly.
            ChanferModified?.Invoke(chamfers.First(), new System.EventArgs());
        }

        /// <summary>
        /// Mise a jour des différents champs de chanfrein
        /// </summary>
        private void UpDateComboUsiSide()
        {
            // Works in the opposite direction to UpDateModelSelectionChamfer: fields are filled
            // from the first chamfer only, even when several are being edited.
            this.SuspendLayout();
            if (chamfers != null && chamfers.Count > 0)
            {
                // SelectedValue takes the enum's integer value, which matches how the combos are
                // bound to their enum types.
                spcbUsiType.SelectedValue = (int)chamfers.First().Type;

                spcbSide.SelectedValue = (int)chamfers.First().Side;

                // Values are copied as stored, including zeros for fields that the type does not
                // use.
                tbAngle.Value = chamfers.First().Angle;

                tbAngle2.Value = chamfers.First().Angle2;

                tbHeelHeight.Value = chamfers.First().HeelHeight;

                tbHeelPosition.Value = chamfers.First().HeelPosition;

                tbReducAngleHaut.Value = chamfers.First().ReducAngle1;

                tbReducAngleBas.Value = chamfers.First().ReducAngle2;

                tbReducHauteurHaut.Value = chamfers.First().ReducHeight1;

                tbReducHauteurBas.Value = chamfers.First().ReducHeight2;

                // The first chamfer is the only one whose PropertyChecked is handled, so any check
                // results it reports reach errorProvider through chamfers_PropertyChecked.
                chamfers.First().CheckView();

                // Runs last so the field states follow the type just loaded.
                UpDateVisibility();
            }
            this.ResumeLayout();
        }

        /// <summary>
        /// GEstion des validations du CheckView pour modifier l'affichage
        /// </summary>
        private void chamfers_PropertyChecked(object sender, PropertyCheckedEventArgs e)
        {
            // Each property name maps to one control: CheckingErrorType.None clears that control's
            // error with null, and any other type shows the message. A name that matches none of
            // these tests is ignored.
            if (e.PropertyName == nameof(PartChamferView.Type))
            {
                errorProvider.SetError(spcbUsiType, e.ErrorType == CheckingErrorType.None ? null : e.ErrorMessage);
            }
            if (e.PropertyName == nameof(PartChamferView.Side))
            {
                errorProvider.SetError(spcbSide, e.ErrorType == CheckingErrorType.None ? null : e.ErrorMessage);
            }
            if (e.PropertyName == nameof(PartChamferView.Angle))
            {
                errorProvider.SetError(tbAngle, e.ErrorType == CheckingErrorType.None ? null : e.ErrorMessage);
            }
            if (e.PropertyName == nameof(PartChamferView.Angle2))
            {
                errorProvider.SetError(tbAngle2, e.ErrorType == CheckingErrorType.None ? null : e.ErrorMessage);
            }
            if (e.PropertyName == nameof(PartChamferView.HeelHeight))
            {
                errorProvider.SetError(tbHeelHeight, e.ErrorType == CheckingErrorType.None ? null : e.ErrorMessage);
            }
            if (e.PropertyName == nameof(PartChamferView.HeelPosition))
            {
                errorProvider.SetError(tbHeelPosition, e.ErrorType == CheckingErrorType.None ? null : e.ErrorMessage);
            }
            if (e.PropertyName == nameof(PartChamferView.ReducAngle1))
            {
                errorProvider.SetError(tbReducAngleHaut, e.ErrorType == CheckingErrorType.None ? null : e.ErrorMessage);
            }
            if (e.PropertyName == nameof(PartChamferView.ReducAngle2))
            {
                errorProvider.SetError(tbReducAngleBas, e.ErrorType == CheckingErrorType.None ? null : e.ErrorMessage);
            }
            if (e.PropertyName == nameof(PartChamferView.ReducHeight1))
            {
                errorProvider.SetError(tbReducHauteurHaut, e.ErrorType == CheckingErrorType.None ? null : e.ErrorMessage);
            }
            if (e.PropertyName == nameof(PartChamferView.ReducHeight2))
            {
                errorProvider.SetError(tbReducHauteurBas, e.ErrorType == CheckingErrorType.None ? null : e.ErrorMessage);
            }
        }

        /// <summary>
        /// Changement du format d'unité
        /// </summary>
        private void Unit_ValueChanged()
        {
            // Only the length inputs are updated; the angle inputs keep their angle measure.
            this.tbHeelHeight.Unit = this.Unite;
            this.tbHeelPosition.Unit = this.Unite;
            this.tbReducHauteurHaut.Unit = this.Unite;
            this.tbReducHauteurBas.Unit = this.Unite;
        }


        #endregion

        #region Dessin du controle d'affichage


        /// <summary>
        /// Fires on every repaint of the panel, including the Refresh calls made by the edit
        /// handlers.
        /// </summary>
        private void panel_Paint(object sender, PaintEventArgs e)
        {
            DrawingOnPanel(e.Graphics);
        }

        /// <summary>
        /// Méthode qui gère le déssin dur le panel
        /// </summary>
        private void DrawingOnPanel(System.Drawing.Graphics G)
        {
            // grad is the x of the straight outer edge of the drawn profile, 1.5 times the face
            // thickness: 15 for the default thickness of 10.
            float grad = (float)(1.5 * FaceThickness);

            // Nothing is drawn until a non-empty list has been set.
            if (chamfers == null || chamfers.Count == 0) { return; }

            Path2D curve = null;

            // The builder is chosen from the combo value, not from the stored type; types with no
            // case here, such as Unknown and CHAMFER, leave curve null and the panel stays blank.
            switch ((PartChamferType)spcbUsiType.SpValue)
            {
                case PartChamferType.Circulaire:
                    curve = TypeArc(grad);
                    break;
                case PartChamferType.Parabolique:
                    curve = TypeParabolique(grad);
                    break;
                case PartChamferType.DemiParabolique:
                    curve = TypeDemiParabolique(grad);
                    break;
                case PartChamferType.Classique:
                    curve = TypeClassique(grad);
                    break;
                case PartChamferType.ClassiqueReduit:
                    curve = TypeClassiqueReduit(grad);
                    break;
                case PartChamferType.ChanfreinInterne:
                    curve = TypeChanfrein(grad);
                    break;
            }

            if (curve != null)
            {
                // Rotating 180 degrees about the X axis negates y, which turns the profile so that
                // increasing thickness points up on screen, where y grows downward.
                Path3D curve3D = curve.ToPath3D(0);
                curve3D.Rotate(180, Vector3D.AxisX);
                curve = curve3D.ToPath2D();

                BoundingBox2D panelBox = new BoundingBox2D(0, 0, panel.Width, panel.Height);

                // Scaling is skipped for a curve with no extent, because scaling around its own
                // centre would never change its size and the loops would not end.
                if (curve.BoundingBox.Width > 0 || curve.BoundingBox.Height > 0)
                {
                    // Grows by 10% steps until either side times 1.2 reaches the panel, then
                    // shrinks by 10% steps until both fit, leaving a margin. A 15 by 10 profile in
                    // the 172 by 107 panel grows 23 times to about 134 by 89.5, since 89.5 × 1.2
                    // is about 107.4, and then shrinks once to about 121 by 80.6.
                    while (curve.BoundingBox.Height * 1.2 < panelBox.Height && curve.BoundingBox.Width * 1.2 < panelBox.Width)
                    {
                        curve.Scale(curve.BoundingBox.GetCenter(), 1.1);
                    }
                    while (curve.BoundingBox.Height * 1.2 > panelBox.Height || curve.BoundingBox.Width * 1.2 > panelBox.Width)
                    {
                        curve.Scale(curve.BoundingBox.GetCenter(), 0.9);
                    }
                }

                // Moves the centre of the scaled curve onto the centre of the panel.
                Translation2D originToCenter = new Translation2D(new Vector2D(new Segment2D(curve.BoundingBox.GetCenter(), panelBox.BoundingBox.GetCenter())));

                curve.Translate(originToCenter);


                panel.SuspendLayout();
                // Each segment is added by its two end points, and consecutive lines form one open
                // figure; FillPath fills it as if closed, so the closing edge runs from the last
                // point back to the first.
                GraphicsPath gp = new GraphicsPath();
                foreach (Segment2D p in curve.Curves)
                {
                    gp.AddLine(new PointF((float)p.StartPoint.X, (float)p.StartPoint.Y), new PointF((float)p.EndPoint.X, (float)p.EndPoint.Y));
                }
                // Fills first and then outlines with a 2 pixel black pen so the outline stays on
                // top; the pen is released by the using block and the path by Dispose.
                G.FillPath(Brushes.DarkGray, gp);
                using (Pen pen = new Pen(Color.Black, 2))
                {
                    G.DrawPath(pen, gp);
                }
                gp.Dispose();
                panel.ResumeLayout();
            }
        }

        /// <summary>
        /// Type Classique
        /// </summary>
        private Path2D TypeClassique(float grad)
        {
            // Builds the outline as a list of points from (grad, 0) to (grad, FaceThickness), with
            // the bevel points in between; when errorProvider has any error, a straight edge at x
            // = 0 is drawn instead.
            Path2D path = null;
            List<Point2D> l_pt_cham1 = new List<Point2D>();
            l_pt_cham1.Add(new Point2D((float)grad, 0));
            if (errorProvider.HasError)
            {
                l_pt_cham1.Add(new Point2D(0, 0));
                l_pt_cham1.Add(new Point2D(0, (float)FaceThickness));
            }
            else
            {
                // ep is the heel position capped at the face thickness, so the heel point never
                // lies above the top face.
                double ep = FaceThickness > chamfers.First().HeelPosition ? chamfers.First().HeelPosition : FaceThickness;
                // The lower bevel run is tan(Angle2) × ep and the upper run is tan(Angle) ×
                // (thickness − ep). With thickness 10, heel position 4, Angle2 45 and Angle 30,
                // this gives the points (4, 0), (0, 4) and about (3.46, 10).
                double m_longueur_bas = Math.Tan(Utility.DegreesToRadians(chamfers.First().Angle2)) * ep;
                l_pt_cham1.Add(new Point2D((float)m_longueur_bas, 0));
                l_pt_cham1.Add(new Point2D(0, ep));
                double m_longueur_haut = Math.Tan(Utility.DegreesToRadians(chamfers.First().Angle)) * Math.Abs(FaceThickness - ep);
                l_pt_cham1.Add(new Point2D((float)m_longueur_haut, (float)FaceThickness));
            }
            l_pt_cham1.Add(new Point2D((float)grad, (float)FaceThickness));

            // The first pass only creates the path, and each later index adds a segment from the
            // previous point, so n points give n − 1 segments; for example, 5 points give 4
            // segments.
            int m_strB_compteur = 0;
            do
            {
                if (m_strB_compteur == 0)
                {
                    path = new Path2D();
                }
                else
                {
                    path.Curves.Add(new Segment2D(l_pt_cham1[m_strB_compteur - 1], l_pt_cham1[m_strB_compteur]));
                }
                m_strB_compteur++;
            }
            while (m_strB_compteur < l_pt_cham1.Count);
            return path;
        }

        /// <summary>
        /// Type Classique REduit
        /// </summary>
        private Path2D TypeClassiqueReduit(float grad)
        {
            // Returns no path, so DrawingOnPanel draws nothing when this type is selected.
            return null;
        }

        /// <summary>
        /// Type Arc
        /// </summary>
        private Path2D TypeArc(float grad)
        {
            // Draws a single straight bevel of run tan(Angle) × FaceThickness. Right runs from (0,
            // 0) out to the top, and Left runs from the bottom in to (0, FaceThickness); with
            // Angle 20 and thickness 10, the run is about 3.64.
            Path2D path = null;
            List<Point2D> l_pt_cham1 = new List<Point2D>();
            l_pt_cham1.Add(new Point2D((float)grad, 0));
            if (errorProvider.HasError)
            {
                l_pt_cham1.Add(new Point2D(0, 0));
                l_pt_cham1.Add(new Point2D(0, (float)FaceThickness));
            }
            else if (chamfers.First().Side == PartChamferSide.Right)
            {
                float m_longueur_hauteur = (float)(Math.Tan(Utility.DegreesToRadians(chamfers.First().Angle)) * FaceThickness);

                l_pt_cham1.Add(new Point2D(0, 0));
                l_pt_cham1.Add(new Point2D(m_longueur_hauteur, (float)FaceThickness));
            }
            else if (chamfers.First().Side == PartChamferSide.Left)
            {
                float m_longueur_hauteur = (float)(Math.Tan(Utility.DegreesToRadians(chamfers.First().Angle)) * FaceThickness);
                l_pt_cham1.Add(new Point2D(m_longueur_hauteur, 0));
                l_pt_cham1.Add(new Point2D(0, (float)FaceThickness));
            }
            // With any other side and no error, only the two grad points remain, and the path is a
            // single vertical line.
            l_pt_cham1.Add(new Point2D((float)grad, (float)FaceThickness));

            int m_strB_compteur = 0;
            do
            {
                if (m_strB_compteur == 0)
                {
                    path = new Path2D();
                }
                else
                {
                    path.Curves.Add(new Segment2D(l_pt_cham1[m_strB_compteur - 1], l_pt_cham1[m_strB_compteur]));
                }
                m_strB_compteur++;
            }
            while (m_strB_compteur < l_pt_cham1.Count);
            return path;
        }

        /// <summary>
        /// Type pararaboliqus
        /// </summary>
        private Path2D TypeParabolique(float grad)
        {
            // Combines a straight heel of height ep with a bevel over the remaining thickness;
            // Side chooses whether the heel is at the bottom (Right) or at the top (Left).
            Path2D path = null;
            List<Point2D> l_pt_cham1 = new List<Point2D>();
            l_pt_cham1.Add(new Point2D((float)grad, 0));
            if (errorProvider.HasError)
            {
                l_pt_cham1.Add(new Point2D(0, 0));
                l_pt_cham1.Add(new Point2D(0, (float)FaceThickness));
            }
            else
            {
                // ep is the heel height capped at the face thickness. With thickness 10, heel
                // height 4 and Angle 45, the run is 6: Right gives (0, 0), (0, 4) and (6, 10), and
                // Left gives (6, 0), (0, 6) and (0, 10).
                double ep = FaceThickness > chamfers.First().HeelHeight ? chamfers.First().HeelHeight : FaceThickness;
                if (chamfers.First().Side == PartChamferSide.Right)
                {
                    l_pt_cham1.Add(new Point2D(0, 0));
                    float m_longueur_hauteur = (float)(Math.Tan(Utility.DegreesToRadians(chamfers.First().Angle)) * (Math.Abs(FaceThickness - ep)));
                    l_pt_cham1.Add(new Point2D(0, ep));
                    l_pt_cham1.Add(new Point2D(m_longueur_hauteur, (float)FaceThickness));
                }
                else if (chamfers.First().Side == PartChamferSide.Left)
                {
                    float m_longueur_hauteur = (float)(Math.Tan(Utility.DegreesToRadians(chamfers.First().Angle)) * (Math.Abs(FaceThickness - ep)));
                    l_pt_cham1.Add(new Point2D((float)m_longueur_hauteur, 0));
                    l_pt_cham1.Add(new Point2D(0, Math.Abs(FaceThickness - ep)));
                    l_pt_cham1.Add(new Point2D(0, (float)FaceThickness));
                }
            }
            l_pt_cham1.Add(new Point2D((float)grad, (float)FaceThickness));

            int m_strB_compteur = 0;
            do
            {
                if (m_strB_compteur == 0)
                {
                    path = new Path2D();
                }
                else
                {
                    path.Curves.Add(new Segment2D(l_pt_cham1[m_strB_compteur - 1], l_pt_cham1[m_strB_compteur]));
                }
                m_strB_compteur++;
            }
            while (m_strB_compteur < l_pt_cham1.Count);
            return path;
        }

        /// <summary>
        /// Type chanfrein interne
        /// </summary>
        private Path2D TypeChanfrein(float grad)
        {
            // Returns no path, so DrawingOnPanel draws nothing when this type is selected.
            return null;
        }

        /// <summary>
        /// Type mi parabolique
        /// </summary>
        private Path2D TypeDemiParabolique(float grad)
        {
            // Draws a lower bevel, a straight heel and an upper bevel, in that order from bottom
            // to top.
            Path2D path = null;
            List<Point2D> listPhwPoint2D = new List<Point2D>();
            listPhwPoint2D.Add(new Point2D((float)grad, 0));
            if (errorProvider.HasError)
            {
                listPhwPoint2D.Add(new Point2D(0, 0));
                listPhwPoint2D.Add(new Point2D(0, (float)FaceThickness));
            }
            else
            {
                // The lower bevel has run tan(Angle2) × HeelPosition, and the straight heel then
                // goes from HeelPosition to HeelPosition + HeelHeight. Unlike TypeClassique, these
                // values are not capped at FaceThickness. With thickness 10, position 3, height 2,
                // Angle2 45 and Angle 30, the points are (3, 0), (0, 3), (0, 5) and about (2.89,
                // 10).
                var tanHeelPosAngle2 = Math.Tan(Utility.DegreesToRadians(chamfers.First().Angle2)) * chamfers.First().HeelPosition;
                listPhwPoint2D.Add(new Point2D((float)tanHeelPosAngle2, 0));
                listPhwPoint2D.Add(new Point2D(0, chamfers.First().HeelPosition));
                listPhwPoint2D.Add(new Point2D(0, chamfers.First().HeelPosition + chamfers.First().HeelHeight));
                // The upper angle is read from the Angle 1 input itself, with an empty input
                // counted as 0, rather than from the first chamfer's Angle; Math.Abs keeps the run
                // positive when the heel reaches past the face.
                var tanAngle1 = Math.Tan(Utility.DegreesToRadians(tbAngle.Value ?? 0)) * Math.Abs(FaceThickness - chamfers.First().HeelPosition - chamfers.First().HeelHeight);
                listPhwPoint2D.Add(new Point2D((float)tanAngle1, (float)FaceThickness));
            }
            listPhwPoint2D.Add(new Point2D((float)grad, (float)FaceThickness));

            int m_strB_compteur = 0;
            do
            {
                if (m_strB_compteur == 0)
                {
                    path = new Path2D();
                }
                else
                {
                    path.Curves.Add(new Segment2D(listPhwPoint2D[m_strB_compteur - 1], listPhwPoint2D[m_strB_compteur]));
                }
                m_strB_compteur++;
            }
            while (m_strB_compteur < listPhwPoint2D.Count);
            return path;
        }

        #endregion

        #endregion

        #region Public  methods

        /// <summary>
        ///  Récupération de la liste chamfers
        /// </summary>
        /// <returns> Liste de données de type  chamfers_mod </returns>
        public List<PartChamferView> GetChamfers()
        {
            // Returns the list held by the control itself, so edits written by
            // UpDateModelSelectionChamfer are visible to the caller through the same instance.
            return chamfers;
        }

        /// <summary>
        /// Envoi de la liste chamfers
        /// </summary>
        public void SetChamfers(List<PartChamferView> chamfers)
        {
            // flagAction stays off while the fields are filled from the new list, so the combo and
            // input events raised by that filling do not write back into the chamfers or raise
            // ChanferModified.
            flagAction = false;
            if (this.chamfers != null && this.chamfers.Count > 0)
            {
                // Detaches the previous first item so its checks no longer set errors on these
                // fields; only the first item of a list is ever subscribed.
                this.chamfers.First().PropertyChecked -= chamfers_PropertyChecked;
            }
            // A null or empty list is accepted: the fields keep their current values and the edit
            // handlers return early.
            this.chamfers = chamfers;

            if (this.chamfers != null && this.chamfers.Count > 0)
            {
                this.chamfers.First().PropertyChecked += chamfers_PropertyChecked;
            }
            // Loads the fields and runs the first chamfer's checks while events are still blocked.
            UpDateComboUsiSide();
            // Edits are re-enabled only once the fields match the model.
            flagAction = true;
        }

        /// <summary>
        /// Met à jour le modèle et l'affichage à la modification d'une valeur saisie
        /// </summary>
        private void chamfers_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Wired in InitializeComponent to the PropertyChanged event of all eight measure
            // inputs, so a change to any of their properties copies every field into the chamfers.
            if (flagAction == false)
                return;
            // After the model is updated, the sender and the preview are refreshed so both show
            // the new values.
            UpDateModelSelectionChamfer();
            ((Control)sender).Refresh();
            panel.Refresh();
        }

        #endregion

        #region Public Dispose

        /// <summary>
        /// The designer container also owns errorProvider, because it was created with that
        /// container; base.Dispose then handles the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Code généré par le Concepteur de composants

        /// <summary> 
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Méthode requise pour la prise en charge du concepteur - ne modifiez pas 
        /// le contenu de cette méthode avec l'éditeur de code.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.gpChamfer = new System.Windows.Forms.GroupBox();
            this.lblV3 = new DevComponents.DotNetBar.LabelX();
            this.tbHeelPosition = new ElnoRa.SpMeasureInput();
            this.lblV2 = new DevComponents.DotNetBar.LabelX();
            this.tbHeelHeight = new ElnoRa.SpMeasureInput();
            this.lblV1 = new DevComponents.DotNetBar.LabelX();
            this.tbAngle2 = new ElnoRa.SpMeasureInput();
            this.spcbUsiType = new ElnoRa.SpComboboxEnumBinded();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.lblV0 = new DevComponents.DotNetBar.LabelX();
            this.tbAngle = new ElnoRa.SpMeasureInput();
            this.panel = new DevComponents.DotNetBar.PanelEx();
            this.errorProvider = new ElnoRa.ErrorProvider(this.components);
            this.spcbSide = new ElnoRa.SpComboboxEnumBinded();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.lblV7 = new DevComponents.DotNetBar.LabelX();
            this.tbReducHauteurBas = new ElnoRa.SpMeasureInput();
            this.lblV6 = new DevComponents.DotNetBar.LabelX();
            this.tbReducHauteurHaut = new ElnoRa.SpMeasureInput();
            this.lblV5 = new DevComponents.DotNetBar.LabelX();
            this.tbReducAngleBas = new ElnoRa.SpMeasureInput();
            this.lblV4 = new DevComponents.DotNetBar.LabelX();
            this.tbReducAngleHaut = new ElnoRa.SpMeasureInput();
            this.gpChamfer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // gpChamfer
            // 
            this.gpChamfer.Controls.Add(this.panel);
            this.gpChamfer.Controls.Add(this.spcbSide);
            this.gpChamfer.Controls.Add(this.lblV7);
            this.gpChamfer.Controls.Add(this.tbReducHauteurBas);
            this.gpChamfer.Controls.Add(this.lblV6);
            this.gpChamfer.Controls.Add(this.tbReducHauteurHaut);
            this.gpChamfer.Controls.Add(this.lblV5);
            this.gpChamfer.Controls.Add(this.tbReducAngleBas);
            this.gpChamfer.Controls.Add(this.lblV4);
            this.gpChamfer.Controls.Add(this.tbReducAngleHaut);
            this.gpChamfer.Controls.Add(this.labelX7);
            this.gpChamfer.Controls.Add(this.spcbUsiType);
            this.gpChamfer.Controls.Add(this.lblV3);
            this.gpChamfer.Controls.Add(this.tbHeelPosition);
            this.gpChamfer.Controls.Add(this.lblV2);
            this.gpChamfer.Controls.Add(this.tbHeelHeight);
            this.gpChamfer.Controls.Add(this.lblV1);
            this.gpChamfer.Controls.Add(this.tbAngle2);
            this.gpChamfer.Controls.Add(this.labelX1);
            this.gpChamfer.Controls.Add(this.lblV0);
            this.gpChamfer.Controls.Add(this.tbAngle);
            this.gpChamfer.Location = new System.Drawing.Point(0, 0);
            this.gpChamfer.MinimumSize = new System.Drawing.Size(421, 332);
            this.gpChamfer.Name = "gpChamfer";
            this.gpChamfer.Size = new System.Drawing.Size(421, 332);
            this.gpChamfer.TabIndex = 0;
            this.gpChamfer.TabStop = false;
            this.gpChamfer.Text = "Usinages angles vifs";
            // 
            // lblV3
            // 
            this.lblV3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblV3.Location = new System.Drawing.Point(6, 135);
            this.lblV3.Name = "lblV3";
            this.lblV3.Size = new System.Drawing.Size(118, 23);
            this.lblV3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.lblV3.TabIndex = 8;
            this.lblV3.Text = " Position du Talon";
            // 
            // tbHeelPosition
            // 
            this.tbHeelPosition.BackColor = System.Drawing.Color.Transparent;
            this.tbHeelPosition.Location = new System.Drawing.Point(127, 138);
            this.tbHeelPosition.Margin = new System.Windows.Forms.Padding(0);
            this.tbHeelPosition.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbHeelPosition.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbHeelPosition.Name = "tbHeelPosition";
            this.tbHeelPosition.Size = new System.Drawing.Size(111, 20);
            this.tbHeelPosition.TabIndex = 9;
            this.tbHeelPosition.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbHeelPosition.Value = null;
            this.tbHeelPosition.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.chamfers_PropertyChanged);
            // 
            // lblV2
            // 
            this.lblV2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblV2.Location = new System.Drawing.Point(6, 106);
            this.lblV2.Name = "lblV2";
            this.lblV2.Size = new System.Drawing.Size(118, 23);
            this.lblV2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.lblV2.TabIndex = 6;
            this.lblV2.Text = " Hauteur du Talon";
            // 
            // tbHeelHeight
            // 
            this.tbHeelHeight.BackColor = System.Drawing.Color.Transparent;
            this.tbHeelHeight.Location = new System.Drawing.Point(127, 109);
            this.tbHeelHeight.Margin = new System.Windows.Forms.Padding(0);
            this.tbHeelHeight.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbHeelHeight.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbHeelHeight.Name = "tbHeelHeight";
            this.tbHeelHeight.Size = new System.Drawing.Size(111, 20);
            this.tbHeelHeight.TabIndex = 7;
            this.tbHeelHeight.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbHeelHeight.Value = null;
            this.tbHeelHeight.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.chamfers_PropertyChanged);
            // 
            // lblV1
            // 
            this.lblV1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblV1.Location = new System.Drawing.Point(6, 77);
            this.lblV1.Name = "lblV1";
            this.lblV1.Size = new System.Drawing.Size(118, 23);
            this.lblV1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.lblV1.TabIndex = 4;
            this.lblV1.Text = " Angle 2";
            // 
            // tbAngle2
            // 
            this.tbAngle2.BackColor = System.Drawing.Color.Transparent;
            this.tbAngle2.Location = new System.Drawing.Point(127, 80);
            this.tbAngle2.Margin = new System.Windows.Forms.Padding(0);
            this.tbAngle2.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbAngle2.MeasureType = ValvoNia.Base.Enums.MeasurementType.Angle;
            this.tbAngle2.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbAngle2.Name = "tbAngle2";
            this.tbAngle2.Size = new System.Drawing.Size(111, 20);
            this.tbAngle2.TabIndex = 5;
            this.tbAngle2.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbAngle2.TypeInt = 13;
            this.tbAngle2.Value = null;
            this.tbAngle2.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.chamfers_PropertyChanged);
            // 
            // spcbUsiType
            // 
            this.spcbUsiType.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.spcbUsiType.ExcludedItems = null;
            this.spcbUsiType.ForeColor = System.Drawing.Color.Black;
            this.spcbUsiType.FormattingEnabled = true;
            this.spcbUsiType.ItemHeight = 15;
            this.spcbUsiType.Location = new System.Drawing.Point(84, 22);
            this.spcbUsiType.Name = "spcbUsiType";
            this.spcbUsiType.Size = new System.Drawing.Size(120, 21);
            this.spcbUsiType.SpValue = null;
            this.spcbUsiType.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.spcbUsiType.TabIndex = 1;
            this.spcbUsiType.Type = null;
            this.spcbUsiType.SelectedIndexChanged += new System.EventHandler(this.spcbUsiType_SelectedIndexChanged);
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(6, 20);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(75, 23);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "Type";
            // 
            // lblV0
            // 
            this.lblV0.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblV0.Location = new System.Drawing.Point(6, 48);
            this.lblV0.Name = "lblV0";
            this.lblV0.Size = new System.Drawing.Size(118, 23);
            this.lblV0.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.lblV0.TabIndex = 2;
            this.lblV0.Text = " Angle 1";
            // 
            // tbAngle
            // 
            this.tbAngle.BackColor = System.Drawing.Color.Transparent;
            this.tbAngle.Location = new System.Drawing.Point(127, 51);
            this.tbAngle.Margin = new System.Windows.Forms.Padding(0);
            this.tbAngle.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbAngle.MeasureType = ValvoNia.Base.Enums.MeasurementType.Angle;
            this.tbAngle.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbAngle.Name = "tbAngle";
            this.tbAngle.Size = new System.Drawing.Size(111, 20);
            this.tbAngle.TabIndex = 3;
            this.tbAngle.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbAngle.TypeInt = 13;
            this.tbAngle.Value = null;
            this.tbAngle.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.chamfers_PropertyChanged);
            // 
            // panel
            // 
            this.panel.CanvasColor = System.Drawing.SystemColors.Control;
            this.panel.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panel.DisabledBackColor = System.Drawing.Color.Empty;
            this.panel.Location = new System.Drawing.Point(243, 51);
            this.panel.Name = "panel";
            this.panel.Size = new System.Drawing.Size(172, 107);
            this.panel.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panel.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panel.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panel.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panel.Style.GradientAngle = 90;
            this.panel.TabIndex = 10;
            this.panel.Paint += new System.Windows.Forms.PaintEventHandler(this.panel_Paint);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // spcbSide
            // 
            this.spcbSide.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.spcbSide.ExcludedItems = null;
            this.spcbSide.ForeColor = System.Drawing.Color.Black;
            this.spcbSide.FormattingEnabled = true;
            this.spcbSide.ItemHeight = 15;
            this.spcbSide.Location = new System.Drawing.Point(267, 24);
            this.spcbSide.Name = "spcbSide";
            this.spcbSide.Size = new System.Drawing.Size(115, 21);
            this.spcbSide.SpValue = null;
            this.spcbSide.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.spcbSide.TabIndex = 15;
            this.spcbSide.Type = null;
            this.spcbSide.SelectedValueChanged += new System.EventHandler(this.spcbSide_SelectedValueChanged);
            // 
            // labelX7
            // 
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Location = new System.Drawing.Point(210, 20);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(51, 23);
            this.labelX7.TabIndex = 14;
            this.labelX7.Text = "Côté";
            // 
            // lblV7
            // 
            this.lblV7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblV7.Location = new System.Drawing.Point(6, 251);
            this.lblV7.Name = "lblV7";
            this.lblV7.Size = new System.Drawing.Size(118, 23);
            this.lblV7.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.lblV7.TabIndex = 25;
            this.lblV7.Text = " Hauteur du haut";
            this.lblV7.Visible = false;
            // 
            // tbReducHauteurBas
            // 
            this.tbReducHauteurBas.BackColor = System.Drawing.Color.Transparent;
            this.tbReducHauteurBas.Location = new System.Drawing.Point(127, 254);
            this.tbReducHauteurBas.Margin = new System.Windows.Forms.Padding(0);
            this.tbReducHauteurBas.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbReducHauteurBas.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbReducHauteurBas.Name = "tbReducHauteurBas";
            this.tbReducHauteurBas.Size = new System.Drawing.Size(111, 20);
            this.tbReducHauteurBas.TabIndex = 26;
            this.tbReducHauteurBas.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbReducHauteurBas.Value = null;
            this.tbReducHauteurBas.Visible = false;
            this.tbReducHauteurBas.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.chamfers_PropertyChanged);
            // 
            // lblV6
            // 
            this.lblV6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblV6.Location = new System.Drawing.Point(6, 222);
            this.lblV6.Name = "lblV6";
            this.lblV6.Size = new System.Drawing.Size(118, 23);
            this.lblV6.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.lblV6.TabIndex = 23;
            this.lblV6.Text = " Angle du haut";
            this.lblV6.Visible = false;
            // 
            // tbReducHauteurHaut
            // 
            this.tbReducHauteurHaut.BackColor = System.Drawing.Color.Transparent;
            this.tbReducHauteurHaut.Location = new System.Drawing.Point(127, 196);
            this.tbReducHauteurHaut.Margin = new System.Windows.Forms.Padding(0);
            this.tbReducHauteurHaut.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbReducHauteurHaut.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbReducHauteurHaut.Name = "tbReducHauteurHaut";
            this.tbReducHauteurHaut.Size = new System.Drawing.Size(111, 20);
            this.tbReducHauteurHaut.TabIndex = 24;
            this.tbReducHauteurHaut.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbReducHauteurHaut.Value = null;
            this.tbReducHauteurHaut.Visible = false;
            this.tbReducHauteurHaut.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.chamfers_PropertyChanged);
            // 
            // lblV5
            // 
            this.lblV5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblV5.Location = new System.Drawing.Point(6, 193);
            this.lblV5.Name = "lblV5";
            this.lblV5.Size = new System.Drawing.Size(118, 23);
            this.lblV5.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.lblV5.TabIndex = 21;
            this.lblV5.Text = " Hauteur du bas";
            this.lblV5.Visible = false;
            // 
            // tbReducAngleBas
            // 
            this.tbReducAngleBas.BackColor = System.Drawing.Color.Transparent;
            this.tbReducAngleBas.Location = new System.Drawing.Point(127, 225);
            this.tbReducAngleBas.Margin = new System.Windows.Forms.Padding(0);
            this.tbReducAngleBas.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbReducAngleBas.MeasureType = ValvoNia.Base.Enums.MeasurementType.Angle;
            this.tbReducAngleBas.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbReducAngleBas.Name = "tbReducAngleBas";
            this.tbReducAngleBas.Size = new System.Drawing.Size(111, 20);
            this.tbReducAngleBas.TabIndex = 22;
            this.tbReducAngleBas.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbReducAngleBas.TypeInt = 13;
            this.tbReducAngleBas.Value = null;
            this.tbReducAngleBas.Visible = false;
            this.tbReducAngleBas.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.chamfers_PropertyChanged);
            // 
            // lblV4
            // 
            this.lblV4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lblV4.Location = new System.Drawing.Point(6, 164);
            this.lblV4.Name = "lblV4";
            this.lblV4.Size = new System.Drawing.Size(118, 23);
            this.lblV4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.lblV4.TabIndex = 19;
            this.lblV4.Text = " Angle du bas";
            this.lblV4.Visible = false;
            // 
            // tbReducAngleHaut
            // 
            this.tbReducAngleHaut.BackColor = System.Drawing.Color.Transparent;
            this.tbReducAngleHaut.Location = new System.Drawing.Point(127, 167);
            this.tbReducAngleHaut.Margin = new System.Windows.Forms.Padding(0);
            this.tbReducAngleHaut.MaximumSize = new System.Drawing.Size(1000, 20);
            this.tbReducAngleHaut.MeasureType = ValvoNia.Base.Enums.MeasurementType.Angle;
            this.tbReducAngleHaut.MinimumSize = new System.Drawing.Size(60, 20);
            this.tbReducAngleHaut.Name = "tbReducAngleHaut";
            this.tbReducAngleHaut.Size = new System.Drawing.Size(111, 20);
            this.tbReducAngleHaut.TabIndex = 20;
            this.tbReducAngleHaut.TextBoxBackColor = System.Drawing.SystemColors.Window;
            this.tbReducAngleHaut.TypeInt = 13;
            this.tbReducAngleHaut.Value = null;
            this.tbReducAngleHaut.Visible = false;
            this.tbReducAngleHaut.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(this.chamfers_PropertyChanged);
            // 
            // ChamferSelector
            // 
            this.Controls.Add(this.gpChamfer);
            this.MaximumSize = new System.Drawing.Size(424, 340);
            this.Name = "ChamferSelector";
            this.Size = new System.Drawing.Size(424, 340);
            this.gpChamfer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        #region Initizalisation의 Component방법


        /// <summary>
        /// Affectation du GroupBox qui match avec le type de surface du fichier 
        /// </summary>
        internal System.Windows.Forms.GroupBox gpChamfer;


        /// <summary>
        /// Liste déroulante pour le type de chanfrein
        /// </summary>
        internal ElnoRa.SpComboboxEnumBinded spcbUsiType;

        /// <summary>
        /// Label pour HeelPosition
        /// </summary>
        internal DevComponents.DotNetBar.LabelX lblV3;

        /// <summary>
        /// Rentrée de la valeur de l'utilisateur sur un TextBoxEx pour la position de talon
        /// </summary>
        internal ElnoRa.SpMeasureInput tbHeelPosition;

        /// <summary>
        /// Label pour HeelHeight
        /// </summary>
        internal DevComponents.DotNetBar.LabelX lblV2;


        /// <summary>
        /// Length input for the heel height, enabled for Parabolique, DemiParabolique and CHAMFER,
        /// and given the display unit by Unit_ValueChanged.
        /// </summary>
        internal ElnoRa.SpMeasureInput tbHeelHeight;


        /// <summary>
        /// Label pout TbAngle2
        /// </summary>
        internal DevComponents.DotNetBar.LabelX lblV1;

        /// <summary>
        /// Rentrée de la valeur de l'utilisateur sur un TextBoxEx pour l'Angle2
        /// </summary>
        internal ElnoRa.SpMeasureInput tbAngle2;

        /// <summary>
        /// Affichage "Type" en label
        /// </summary>
        private DevComponents.DotNetBar.LabelX labelX1;


        /// <summary>
        /// Label "Angle 1" shown beside tbAngle.
        /// </summary>
        internal DevComponents.DotNetBar.LabelX lblV0;
        /// <summary>
        ///  Rentrée de la valeur de l'utilisateur sur un TextBoxEx pour l'Angle Angle1
        /// </summary>
        internal ElnoRa.SpMeasureInput tbAngle;


        /// <summary>
        /// Dessin pour illustrer le choix du chamfrein
        /// </summary> 
        private DevComponents.DotNetBar.PanelEx panel;

        /// <summary>
        /// Gère les erreurs
        /// </summary>
        private ElnoRa.ErrorProvider errorProvider;



        /// <summary>
        /// Liste déroulante pour Côté
        /// </summary>
        internal ElnoRa.SpComboboxEnumBinded spcbSide;

        /// <summary>
        /// Affichage "Côté" en label
        /// </summary>
        private DevComponents.DotNetBar.LabelX labelX7;
        /// <summary>
        /// Affichage "Hauteur du haut" à côté de la textbox
        /// </summary>
        internal DevComponents.DotNetBar.LabelX lblV7;
        /// <summary>
        /// Rentrée de la valeur de l'utilisateur sur un TextBoxEx pour la hauteur du bas de la réduction du chanfrein
        /// </summary>
        internal ElnoRa.SpMeasureInput tbReducHauteurBas;
        /// <summary>
        /// Affichage "Angle du haut" à côté de la textbox
        /// </summary>
        internal DevComponents.DotNetBar.LabelX lblV6;
        /// <summary>
        /// Rentrée de la valeur de l'utilisateur sur un TextBoxEx pour la hauteur du haut de la réduction du chanfrein
        /// </summary>
        internal ElnoRa.SpMeasureInput tbReducHauteurHaut;
        /// <summary>
        /// Affichage "Hauteur du bas" à côté de la textbox
        /// </summary>
        internal DevComponents.DotNetBar.LabelX lblV5;
        /// <summary>
        /// Rentrée de la valeur de l'utilisateur sur un TextBoxEx pour l'angle du bas de la réduction du chanfrein
        /// </summary>
        internal ElnoRa.SpMeasureInput tbReducAngleBas;
        /// <summary>
        /// Affichage "Angle du bas" à côté de la textbox
        /// </summary>
        internal DevComponents.DotNetBar.LabelX lblV4;
        /// <summary>
        /// Rentrée de la valeur de l'utilisateur sur un TextBoxEx pour l'angle du haut de la réduction du chanfrein
        /// </summary>
        internal ElnoRa.SpMeasureInput tbReducAngleHaut;
        #endregion
    }
}
