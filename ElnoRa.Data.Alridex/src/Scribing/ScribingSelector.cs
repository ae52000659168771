/*
 * Shows the scribing path of one profile category as clickable line and circle sections, and lets
 * the user change each section's scribing line. RefreshDrawing reads the paths for
 * SelectedCategory from ProfilesOptions, scales them by the DPI factors, centers them and turns
 * each curve into a child Section control. The optimized path becomes a black background layer,
 * and the full path becomes the interactive layer, whose sections are matched to scribing lines by
 * index. Mouse moves highlight hit sections and remember the last one hovered; a left click
 * advances the state of each hit section, and a right click on an active hovered line opens a
 * flyout whose edits are written back at the remembered index.
 */
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Scribing;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ElnoRa.Data.Alridex.Scribing
{
    public class ScribingSelector : Panel, INotifyPropertyChanged
    {
        private SectionType _selectedCategory;
        private ProfileScribingOptions _ProfileScribingOptions;
        /// <summary>
        /// Interactive sections built from the full path; position i holds the scribing line at
        /// index i of the selected category.
        /// </summary>
        private List<Section> _Sections;
        /// <summary>
        /// Background sections built from the optimized path; they are drawn in black and never
        /// hit-tested.
        /// </summary>
        private List<Section> _DrawingSections;
        /// <summary>
        /// Last section the mouse passed over; it stays set when the mouse leaves all sections and
        /// is cleared only by a category change or a redraw that removes its index.
        /// </summary>
        private Section _sectionDisponible;
        /// <summary>
        /// Position of _sectionDisponible in _Sections, used to write flyout edits back to the
        /// right line.
        /// </summary>
        private int _LastIndex;
        private CheckBoxScribingPanel _CheckBoxScribingPanel;
        private Flyout _Flyout;

        public SectionType SelectedCategory
        {
            get => _selectedCategory;
            set
            {
                if (_selectedCategory != value)
                {
                    _selectedCategory = value;
                    // The hovered section and its pop-up belong to the previous drawing.
                    _Flyout.Close();
                    _sectionDisponible = null;
                    // Without options there is no path to rebuild, so the sections are left as
                    // they are until options arrive.
                    if (_ProfileScribingOptions != null)
                    {
                        RefreshDrawing();
                        Refresh();
                    }
                }
            }
        }

        [Bindable(true)]
        [Browsable(true)]
        [Description("ProfilesOptions")]
        public ProfileScribingOptions ProfilesOptions
        {
            get => _ProfileScribingOptions;
            set
            {
                // Assigning options only raises PropertyChanged; the sections are rebuilt only
                // when RefreshDrawing runs or SelectedCategory changes.
                if (_ProfileScribingOptions!=value)
                {
                    _ProfileScribingOptions = value;
                    OnPropertyChanged("ProfilesOptions");
                }
            }
        }

        public ScribingSelector()
        {
            _Sections = new List<Section>();

            DoubleBuffered = true;
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            _CheckBoxScribingPanel = new CheckBoxScribingPanel();
            Height = 490;
            TabStop = true;
            _CheckBoxScribingPanel.PropertyChanged += _CheckBoxScribingPanel_PropertyChanged;

            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, false);
            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            AllowDrop = true;

            SetStyle(ControlStyles.ContainerControl, true);
            BackColor = Color.Transparent;

            _sectionDisponible = null;
            _DrawingSections = new List<Section>();
            _Flyout = new Flyout();
        }

        private void _DrawDrawing(System.Drawing.Graphics g)
        {
            if (_Sections!=null && _Sections.Count>0)
            {
                // Pen widths are scaled to the device DPI, so the width-3 background strokes stay
                // the same physical width.
                DpiManager dpi = DpiManager.GetFrom(g);

                // The background goes first so the colored interactive sections are painted over
                // it.
                foreach (Section item in _DrawingSections)
                {
                    using (Pen pen = new Pen(Color.Black, (float)dpi.GetX(3)))
                    {
                    // A circle section stores its center in StartPoint; for radius 5 at (20, 30)
                    // the bounding box is (15, 25, 10, 10), drawn as a full 360-degree arc.
                    if (item.Radius > 0)
                        g.DrawArc(pen, new RectangleF((float)(item.StartPoint.X - item.Radius), (float)(item.StartPoint.Y - item.Radius), (float)(2 * item.Radius), (float)(2 * item.Radius)), 0, 360);
                    else
                        g.DrawLine(pen, item.StartPoint,
                           item.EndPoint);
                    }
                }

                foreach (Section item in _Sections)
                {
                    using (Pen pen = new Pen(item.Color, (float)dpi.GetX(item.LineSize)))
                    {
                    if (item.Radius > 0)
                        g.DrawArc(pen, new RectangleF((float)(item.StartPoint.X - item.Radius), (float)(item.StartPoint.Y - item.Radius), (float)(2 * item.Radius), (float)(2 * item.Radius)), 0, 360);
                    else
                        g.DrawLine(pen, item.StartPoint,
                                   item.EndPoint);
                    }
                }
            }
        }

        /// <summary>
        /// Sections are added in curve order, which keeps list positions aligned with the line
        /// indexes of the options. Each one is also added as a child control, so it has a Location
        /// and can serve as a flyout target.
        /// </summary>
        private void _AddSectionToList(Path2D path, List<Section> sections)
        {

            foreach (ICurve2D item in path.Curves)
            {
                if (item.CurveType == CurveType.Circle)
                {
                    // Circles use the curve midpoint as their center and keep the circle radius;
                    // every other curve type becomes a straight segment from start to end.
                    Section f = new Section(new PointF((float)item.MidPoint.X, (float)item.MidPoint.Y), item.CircleRadius);
                    Controls.Add(f);
                    sections.Add(f);
                }
                else
                {
                    Section s = new Section(new PointF((float)item.StartPoint.X, (float)item.StartPoint.Y),
                        new PointF((float)item.EndPoint.X, (float)item.EndPoint.Y));

                    sections.Add(s);
                    Controls.Add(s);
                }
            }
        }

        /// <summary>
        /// Each section under the cursor advances its state and raises one notification, so
        /// overlapping sections all change on a single click.
        /// </summary>
        private void _SelectLine(MouseEventArgs e)
        {
            int index;

            for (index = 0; index < _Sections.Count; index++)
            {
                if (_Sections[index].TestHit(e.Location))
                {
                    _ProfileScribingOptions.NextState(_selectedCategory, index);
                    OnPropertyChanged("ProfilesOptions");
                }
            }
        }


        /// <summary>
        /// The flyout opens only if the remembered hovered section is actually under the click.
        /// </summary>
        private void _DisplayCheckBoxScribingPanel(MouseEventArgs e)
        {
            if (_sectionDisponible.TestHit(e.Location))
            {
                _DisplayCheckBoxScribingPanel(_sectionDisponible);
            }
        }

        /// <summary>
        /// Afficher un CheckBoxScribingPanel en fonction de l'orientation
        /// </summary>
        private void _DisplayCheckBoxScribingPanel(Section section)
        {
            // Only active lines get the editing flyout; clicking any other line closes it.
            if (section.ScribingLine.State == ScribingLineState.Active)
            {
                // The difference is rounded to an int, so segments whose end heights differ by
                // less than half a pixel count as horizontal. The pointer then faces away from the
                // parent's nearer vertical edge.
                if (Convert.ToInt32(Math.Abs(section.StartPoint.Y - section.EndPoint.Y)) == 0)
                {
                   Point point = section.Location;
                    if (point.Y > Parent.Height / 2)
                    {
                        _Flyout.PointerSide = ePointerSide.Bottom;
                    }
                    else
                    {
                        _Flyout.PointerSide = ePointerSide.Top;
                    }
                }
                else
                {
                    // Vertical segments get the pointer on the side facing the parent's center;
                    // oblique segments always use Left.
                    if (Convert.ToInt32(Math.Abs(section.StartPoint.X - section.EndPoint.X)) == 0)
                    {
                        Point point = _sectionDisponible.Location;
                        if (point.X >= Parent.Width / 2)
                        {
                            _Flyout.PointerSide = ePointerSide.Left;
                        }
                        else
                        {
                            _Flyout.PointerSide = ePointerSide.Right;
                        }

                    }
                    else _Flyout.PointerSide = ePointerSide.Left;
                }
                _Flyout.TargetControl = _sectionDisponible;

                _CheckBoxScribingPanel.ScribingLine = section.ScribingLine;
                _Flyout.Content = _CheckBoxScribingPanel;
                _Flyout.Show();
            }
            else _Flyout.Close();
        }

        /// <summary>
        /// Any edit in the panel copies the hovered section's line into the options at _LastIndex,
        /// which OnMouseMove sets together with _sectionDisponible.
        /// </summary>
        private void _CheckBoxScribingPanel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            _ProfileScribingOptions.SetLine(_selectedCategory,_LastIndex,_sectionDisponible.ScribingLine);
            OnPropertyChanged("ProfilesOptions");
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            e.Graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
            e.Graphics.CompositingQuality = CompositingQuality.HighQuality;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            _DrawDrawing(e.Graphics);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Clicks do nothing until some section has been hovered at least once.
            if (_sectionDisponible!=null)
            {
                switch (e.Button)
                {
                    case MouseButtons.Left:
                        _SelectLine(e);
                        break;
                    case MouseButtons.Right:
                        _DisplayCheckBoxScribingPanel(e);
                        break;
                    default:
                        break;
                }
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            // Every section's highlight is updated. If several are hit, the last one in list order
            // becomes the hovered section.
            for (int index = 0; index < _Sections.Count; index++)
            {
                Section item = _Sections[index];
                if (item.TestHit(e.Location))
                {
                    item.SelectLine(true);
                    _LastIndex = index;
                    _sectionDisponible = item;
                }
                else
                {
                    item.SelectLine(false);
                }

                Refresh();
            }
        }

        /// <summary>
        /// The Section children are disposed through the base control; the flyout and the panel are
        /// not children, so they are disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _CheckBoxScribingPanel.PropertyChanged -= _CheckBoxScribingPanel_PropertyChanged;
                _Flyout.Dispose();
                _CheckBoxScribingPanel.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sections are child controls, so each is removed from Controls and disposed before the
        /// list is emptied.
        /// </summary>
        private void _ClearSections(List<Section> sections)
        {
            foreach (Section item in sections)
            {
                Controls.Remove(item);
                item.Dispose();
            }
            sections.Clear();
        }

        /// <summary>
        /// Requires ProfilesOptions to be set. It rebuilds both layers from scratch, disposing the
        /// previous sections.
        /// </summary>
        public void RefreshDrawing()
        {
            
            DpiManager dpiManager = DpiManager.GetDefault();

            Path2D selectedCat = _ProfileScribingOptions.GetFullPath(_selectedCategory);

            _ClearSections(_Sections);

            // Path coordinates are multiplied by the default DPI factors before centering.
            selectedCat.Scale(new Scale2D(dpiManager.XFactor, dpiManager.YFactor));

            // The path origin moves to the control center; with Width 300 and Height 490 the
            // offset is (150, 245).
            selectedCat.Translate(new Vector2D(Width / 2, Height / 2));

            if (selectedCat.Curves.Count > 0)
                _AddSectionToList(selectedCat, _Sections);

            // Lines are assigned by position, which relies on GetFullPath returning curves in the
            // same order as the option's line indexes.
            for (int index = 0; index < _Sections.Count; index++)
            {
                _Sections[index].ScribingLine = _ProfileScribingOptions.GetLine(_selectedCategory, index);

            }
            // A hovered section is replaced by the new section at the same index.
            if (_sectionDisponible != null)
                _sectionDisponible = _LastIndex < _Sections.Count ? _Sections[_LastIndex] : null;

            // The optimized paths only feed the background layer and are shifted the same way as
            // the full path.
            List<Path2D> p = _ProfileScribingOptions.GetOptimizedPath(_selectedCategory, null, false, 10);
            _ClearSections(_DrawingSections);

            foreach (Path2D curve in p)
            {
                curve.Scale(new Scale2D(dpiManager.XFactor, dpiManager.YFactor));

                curve.Translate(new Vector2D(Width / 2, Height / 2));

                if (curve.Curves.Count > 0)
                    _AddSectionToList(curve, _DrawingSections);

            }
        }

        /// <summary>
        /// Raises PropertyChanged with the given name; with no subscribers nothing happens.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

    }
}
