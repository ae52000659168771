using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing;
using ElnoRa.Data.Alridex.LayoutGamme.ItemList;
using System.Windows.Forms;
using NormeLin.Base;
using NormeLin.Plm;
using ElnoRa.ZoneControl;

namespace ElnoRa.Data.Alridex.LayoutGamme
{
    /// <summary>
    /// Représente un poste ou un composant non-modifiable sur le plan
    /// </summary>
    public partial class Workstation
        : PictureBox
        , IGridItem
    {
        #region ************************************* Méthodes *****************************************

        #region *** Evénements

        /// <summary>
        /// Détecte le click d'un utilisateur sur le poste
        /// </summary>
        /// <param name="e">Informations de click</param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Détermine s'il doit le focus
            this.mouseOver = true;

            // Presses that hit an element of zoneControlManager skip all selection and move handling here and
            // only go to the base handler.
            if (this.zoneControlManager.HitTest(e.Location) == null)
            {
                // Récupère le layout parent
                Layout layout = this.Parent as Layout;

                bool alreadySelected = false;

                if (layout != null)
                {
                    layout.Focus();
                }
                this.Focus();

                if (layout != null)
                {
                    // The tile's connection list is cached in connectionCollection at press time; OnLocationChanged
                    // reads it to invalidate the old connector area while the tile moves.
                    this.connectionCollection = layout.Connections[this];

                    // Vérifie si le poste click est déjà sélectionné
                    alreadySelected = layout.SelectedWorkstations.Contains(this);

                    // Vérifie si la sélection en cours doit être remplacée
                    if (Control.ModifierKeys != Keys.Control || layout.MultiSelect == false || layout.Mode != WorkflowMode.Plant)
                    {
                        // Vérifie que le poste click n'est pas déjà sélectionnée
                        if (!(layout.SelectedWorkstations.Count == 1 && alreadySelected))
                        {
                            // Décélection des postes sélectionnés
                            foreach (Workstation w in layout.SelectedWorkstations)
                            {
                                if (layout != null)
                                {
                                    if (!layout.ScaleAction)
                                    {
                                        w.Invalidate();
                                    }
                                }
                            }
                            // Clearing comes after the invalidate loop, so the tiles being
                            // deselected still get repainted.
                            layout.SelectedWorkstations.Clear();
                        }
                        // Décélection des points de départ sélectionnés
                        foreach (StartPoint startPoint in layout.SelectedStartPoint)
                        {
                            if (layout != null)
                            {
                                if (!layout.ScaleAction)
                                {
                                    startPoint.Invalidate();
                                }
                            }
                        }
                        layout.SelectedStartPoint.Clear();

                        // Décélection des connexions sélectionnées
                        foreach (Connection c in layout.SelectedConnections)
                        {
                            if (layout != null)
                            {
                                if (!layout.ScaleAction)
                                {
                                    layout.Invalidate(Rectangle.Round(c.GetUpdateRectangle()));
                                }
                            }
                        }
                        layout.SelectedConnections.Clear();
                    }

                    // Gestion du highlight
                    if (!alreadySelected)
                    {
                        // Vérifie qu'il n'est pas déjà sélectionné
                        layout.SelectedWorkstations.Add(this);
                    }
                    else
                    {
                        // Supprime le poste lorsque ctrl est appuyé
                        if (Control.ModifierKeys == Keys.Control)
                        {
                            // Ctrl on an already selected tile toggles it off; without Ctrl it
                            // stays selected.
                            layout.SelectedWorkstations.Remove(this);
                        }
                    }
                    // Actualisation graphique
                    if (layout != null)
                    {
                        if (!layout.ScaleAction)
                        {
                            // Mise à jour de la partie dessinée
                            layout.Update();
                        }
                    }
                    // Vérifie quel est le poste en cours
                    if (layout.CurrentWorksation != this)
                    {
                        // Change le poste en cours
                        layout.CurrentWorksation = this;
                    }
                }
                // Met à jour la position de click
                if (this.dragOffset == Point.Empty)
                {
                    // Vérifie si son clique sur les zones "connecteurs"
                    if (!this.connectorUp.AnchorZone.Contains(e.Location))
                    {
                        if (!this.connectorDown.AnchorZone.Contains(e.Location))
                        {
                            if (!this.connectorLeft.AnchorZone.Contains(e.Location))
                            {
                                if (!this.connectorRight.AnchorZone.Contains(e.Location))
                                {
                                    // A press point is recorded only when the press misses all
                                    // four connector zones and falls inside the top band;
                                    // otherwise dragOffset stays empty, so OnMouseMove neither moves the
                                    // tile nor starts a drag.
                                    Point clickLocation = e.Location;
                                    // Vérifie que l'on ne click pas sur la zone de resizing
                                    if (clickLocation.Y < this.ClientRectangle.Y + this.spaceY)
                                    {
                                        // Met à jour l'emplacement du curseur de la souris
                                        this.dragOffset = new Point(e.X, e.Y);
                                    }
                                    else
                                    {
                                        // This resets to empty so that a press below the band
                                        // leaves no stale move origin behind.
                                        this.dragOffset = Point.Empty;
                                    }
                                }
                            }
                        }
                    }
                    // Mise à jour de la partie dessinée
                    if (layout != null)
                    {
                        if (!layout.ScaleAction)
                        {
                            this.Refresh();
                        }
                    }
                }
            }

            base.OnMouseDown(e);
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            Layout lay = Parent as Layout;
            if (lay != null && this.connectionCollection.Count > 0)
            {
                // Récupère la rectangle à mettre a jour
                Rectangle oldConns = Rectangle.Empty;

                // Parcourt les connexions du poste
                for (int i = 0; i < this.connectionCollection.Count; i++)
                {
                    // Rectangle.Empty serves as the "no union yet" marker, so the first
                    // connection's rectangle is taken as it is rather than joined with the origin.
                    if (oldConns == Rectangle.Empty)
                    {
                        oldConns = Rectangle.Round(this.connectionCollection[i].GetUpdateRectangle());
                    }
                    else
                    {
                        oldConns = Rectangle.Union(oldConns, Rectangle.Round(this.connectionCollection[i].GetUpdateRectangle()));
                    }
                }

                // Déclenche un update de la connexion
                if (lay != null)
                {
                    if (!lay.ScaleAction)
                    {
                        // Only the area where the connections were drawn before the move is
                        // repainted, not the whole layout.
                        lay.Invalidate(oldConns);
                    }
                }
            }
            base.OnLocationChanged(e);
        }

        /// <summary>
        /// Lorsqu'on lâche le clique de souris
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (this.zoneControlManager != null)
            {
                if (this.zoneControlManager.HitTest(e.Location) == null)
                {
                    // Reset la position du curseur de la souris lors d'un click
                    this.dragOffset = Point.Empty;
                    // The position is saved only when the release lands outside every hit-test
                    // element of zoneControlManager, which is also when the move origin is cleared.
                    this.SetXmlFilePos();
                }
            }
            this.mouseOver = true;
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Lorsque la souris bouge sur le poste
        /// </summary>
        /// <param name="e">Informations sur le mouvement</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            // Gère les mouvements de la souris
            Layout layout = this.Parent as Layout;

            base.OnMouseMove(e);
            this.mouseOver = true;

            if (layout != null && !layout.ReadOnly)
            {
                if (layout.Mode == WorkflowMode.Plant)
                {
                    // Vérifie que la sourie est sur une zone sensible
                    RectangleF rectK = this.connectorUp.AnchorZone;
                    if (rectK.Contains(e.Location))
                    {
                        this.Cursor = Cursors.Cross;
                    }
                    else
                    {
                        rectK = this.connectorDown.AnchorZone;
                        if (rectK.Contains(e.Location))
                        {
                            this.Cursor = Cursors.Cross;
                        }
                        else
                        {
                            rectK = this.connectorRight.AnchorZone;
                            if (rectK.Contains(e.Location))
                            {
                                this.Cursor = Cursors.Cross;
                            }
                            else
                            {
                                rectK = this.connectorLeft.AnchorZone;
                                if (rectK.Contains(e.Location))
                                {
                                    this.Cursor = Cursors.Cross;
                                }
                                else
                                {
                                    Point cur = e.Location;

                                    // The band above ClientRectangle.Y + spaceY acts as the handle:
                                    // it shows the move cursor and sets startDragMove, while the area below
                                    // it shows the plain arrow.
                                    if (cur.Y < this.ClientRectangle.Y + this.spaceY)
                                    {
                                        this.startDragMove = true;
                                        this.Cursor = Cursors.SizeAll;
                                    }
                                    else
                                    {
                                        this.startDragMove = false;
                                        this.Cursor = Cursors.Arrow;
                                    }

                                    // Vérifie que le début d'un drag&drop n'a pas déjà été envoyé
                                    if (this.dragOffset != Point.Empty)
                                    {
                                        // Met à jour les positions en X et Y du curseur de la souris
                                        this.Location = Point.Round(new PointF(this.Location.X + (e.X - this.dragOffset.X), this.Location.Y + (e.Y - this.dragOffset.Y)));
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Outside plant mode there are no connector cursors and no moving, and only
                    // Production mode can start a drag.
                    this.startDragMove = false;
                    this.Cursor = Cursors.Arrow;

                    if (this.dragOffset != Point.Empty && layout.Mode == WorkflowMode.Production)
                    {
                        // Squared distance between the current pointer and the recorded press
                        // point; with the press at (10,10) and the pointer at (13,14), this gives
                        // 9 + 16 = 25, so the distance is 5 and no drag starts yet, because the
                        // test is strictly greater than 5.
                        double ab = Math.Pow((e.X - this.dragOffset.X), 2) + Math.Pow((e.Y - this.dragOffset.Y), 2);
                        if ((float)Math.Sqrt(ab) > 5)
                        {
                            OnDragStart();

                            // Clearing the press point here means one press raises the drag start
                            // at most once, since the guard above needs a non-empty point.
                            this.dragOffset = Point.Empty;
                        }
                    }
                }
            }
            if (layout != null)
            {
                if (!layout.ScaleAction)
                {
                    this.Invalidate();
                }
            }
        }
        protected virtual void OnDragStart()
        {
            if (dragStart != null)
            {
                // Listeners of dragStart receive this tile as the sender with empty args.
                dragStart(this, new EventArgs());
            }
        }
        protected virtual void OnOpenLayout()
        {
            if (openLayout != null)
            {
                openLayout(this, new EventArgs());
            }
        }
        protected virtual void OnProductionToolingRemoved(Workstation workstation, int tolId)
        {
            if (toolingRemovedEvent != null)
            {
                // The event args take this tile and read the Ctrl state at raise time rather than
                // from the workstation parameter, so the handler can tell a Ctrl-held removal
                // apart.
                toolingRemovedEvent(this, new ProductionToolingRemovedEventArgs(this, tolId, (Control.ModifierKeys == Keys.Control)));
            }
        }

        /// <summary>
        /// Lorsque la souris d'un utilisateur entre dans les limites du poste
        /// </summary>
        /// <param name="e">Informations de l'évènement</param>
        protected override void OnMouseEnter(EventArgs e)
        {
            this.mouseOver = true;
            base.OnMouseEnter(e);
        }

        /// <summary>
        /// Lorsque la souris d'un utilisateur quitte les limites du poste
        /// </summary>
        /// <param name="e">Informations de l'évènement</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            // Restore le pointeur de la sourie vers sa valeur par défaut
            this.Cursor = Cursors.Arrow;
            
            Layout layout;
            // Annulation actions du poste en cours
            this.startDragMove = false;
            // mouseOver is cleared only on leave; every other mouse event sets it again.
            this.mouseOver = false;
            // Récupère le layout parent
            layout = this.Parent as Layout;
            // Actualisation graphique
            if (layout != null)
            {
                if (!layout.ScaleAction)
                {
                    // Mise à jour de la partie dessinée
                    this.Refresh();
                }
            }
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Lorsque le poste est repeint
        /// </summary>
        /// <param name="e">Informations sur le repaint</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            Layout layout = this.Parent as Layout;
            // isPainting guards against reentry: a paint that starts while this tile is already painting
            // is dropped. Nothing is painted while the layout is in a scale action.
            if (this.isPainting == false)
            {
                if (layout != null)
                {
                    if (!layout.ScaleAction)
                    {
                        this.isPainting = true;
                        this.MyPaint(e.Graphics);

                        base.OnPaint(e);
                        this.isPainting = false;
                    }
                }
            }
        }

        /// <summary>
        /// Permet le dessin du fond du poste
        /// </summary>
        /// <param name="pevent">Evènement</param>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            Layout layout = this.Parent as Layout;
            base.OnPaintBackground(pevent);
            if (!layout.ScaleAction)
            {
                this.MyBackgroundPaint(pevent.Graphics);
            }
        }

        /// <summary>
        /// Lorsque le texte du poste change
        /// </summary>
        /// <param name="e">Information de l'évènement</param>
        protected override void OnTextChanged(EventArgs e)
        {
            Layout layout = this.Parent as Layout;
            base.OnTextChanged(e);
            if (layout != null)
            {
                if (!layout.ScaleAction)
                {
                    // Mise à jour de la partie dessinée
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Détecte le double click d'un utilisateur sur le poste
        /// </summary>
        /// <param name="e">Informations de click</param>
        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
        }

        /// <summary>
        /// Lorsque le poste perds le focus
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            // Focus changes in either direction clear any action in progress.
            ResetAction();
        }

        /// <summary>
        /// Lorsque le poste obtient le focus
        /// </summary>
        /// <param name="e"></param>
        protected override void OnGotFocus(EventArgs e)
        {
            // Gaining focus also clears pending actions, since the press handler itself moves
            // focus through the layout and then back to this tile.
            base.OnGotFocus(e);
            ResetAction();
        }

        /// <summary>
        /// Lorsqu'un drag and drop se passe sur le poste
        /// </summary>
        /// <param name="drgevent">Evennement du drag and drop</param>
        protected override void OnDragOver(DragEventArgs drgevent)
        {
            if (ManageApplication())
            {
                // Gère les actions de "Drag and Drop" lié à l'ajout de liste
                Point p;
                Point pCentral = new Point(drgevent.X, drgevent.Y);

                // Convertit le point global en point local
                p = this.PointToClient(pCentral);

                // A tooling drop is only accepted in the strip of height toolingBottomMargin that lies right below
                // the top band of height spaceY.
                if (p.Y > this.ClientRectangle.Y + this.spaceY && p.Y < this.ClientRectangle.Y + this.spaceY + this.toolingBottomMargin)
                {
                    if (drgevent.Data.GetDataPresent(typeof(ToolingItem)))
                    {
                        // Change le curseur de la souris
                        drgevent.Effect = DragDropEffects.All;
                        // Returning here skips the base handler once the effect has been set to
                        // All.
                        return;
                    }
                }
            }

            // Change le curseur en None
            drgevent.Effect = DragDropEffects.None;

            base.OnDragOver(drgevent);
        }

        /// <summary>
        /// Lorsque le drop d'un drag&drop est terminé
        /// </summary>
        /// <param name="drgevent">Informations sur le drag and drop</param>
        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            // Any drop that carries no ToolingItem falls through to the base handler.
            ElnoRa.Data.Alridex.LayoutGamme.ItemList.ToolingItem tolItem = ((ToolingItem)drgevent.Data.GetData(typeof(ToolingItem)));
            if (tolItem != null)
            {
                this.OnDragDropTooling(tolItem);
                // The tile is expanded after the tooling has been added, so the added item can be
                // seen.
                this.Expand = true;
                return;
            }
            base.OnDragDrop(drgevent);
        }

        /// <summary>
        /// Ouvre la boite de dialogue d'édition des temps du poste
        /// </summary>
        protected virtual void OnEditWorkstationTimes()
        {
            if (editWorkstationTimes != null)
            {
                editWorkstationTimes(this, new WorsktationEventArgs(this));
            }
        }
        /// <summary>
        /// Service le click sur le poste
        /// </summary>
        protected virtual void OnBookmark()
        {
            if (bookmarkEvent != null)
            {
                bookmarkEvent(this, new WorsktationEventArgs(this));
            }
        }
        /// <summary>
        /// Appeler cette méthode pour forcer le rafraîchissement du poste
        /// </summary>
        protected virtual void OnWsRefresh()
        {
            if (wsRefreshEvent != null)
            {
                wsRefreshEvent(this, new WorsktationEventArgs(this));
            }
        }
        #endregion
        #endregion
    }
}
