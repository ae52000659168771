/*
 * A Windows Forms user control that shows the picture of a profile category and, for the custom
 * category, lets the user load a DXF outline and draws it. Setting Category, CategoryChar or
 * CategoryObj keeps the enum and character in step, swaps the stock image and raises
 * CategorySelected. For the custom category, a loaded DXF goes through contour analysis into
 * SetGeometries. SetGeometries stores the paths, scales copies into the picture area, turns those
 * copies into sections, renders a bitmap and raises GeometryUpdated. While the category is Custom,
 * OnPaint draws the stored sections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.TradCombos;
using ValvoNia.Cad.Autocad;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Import;
using ValvoNia.UI;
using ElnoRa;

namespace ElnoRa;

[DefaultBindingProperty("CategoryObj")]
public class ProfileCatWatcher : SpUserControl
{
	private ProfileTypeCollection _profileTypes = ProfileTypeCollection.GetAll();

	private Profile_Category _category = Profile_Category.POUTRELLE;

	private char _categoryChar = ' ';

	private List<Section> _sections;

	private Path3DList _geometries;

	private Bitmap _image;

	private IContainer components;

	private PictureBox pictureBoxProfil;

	private GroupPanel groupPanel1;

	private ButtonX buttonX1;

	[Browsable(true)]
	[Category("Custom Properties")]
	[Description("Catégorie de profil.")]
	[DefaultValue(Profile_Category.POUTRELLE)]
	[Bindable(false)]
	public Profile_Category Category
	{
		get
		{
			return _category;
		}
		set
		{
			_category = value;
			// The enum's underlying values are character codes, so this cast and the reverse cast
			// in CategoryChar convert between the two forms.
			_categoryChar = (char)_category;
			UpdateImage();
			UpdateCustomMode();
		}
	}

	[Browsable(true)]
	[Category("Custom Properties")]
	[Description("Catégorie de profil (Char).")]
	[DefaultValue(' ')]
	[Bindable(false)]
	public char CategoryChar
	{
		get
		{
			return _categoryChar;
		}
		set
		{
			// Only uppercase letters and digits are accepted; anything else, such as a lowercase
			// letter or a space, is ignored without error.
			if ((!char.IsLetter(value) || !char.IsUpper(value)) && !char.IsDigit(value))
			{
				return;
			}
			if (_categoryChar != value)
			{
				bool wasSet = true;
				// A space means no category has been set yet. The first assignment from that state
				// keeps any loaded geometry and only toggles the button. Later changes also clear
				// sections and geometries through UpdateCustomMode.
				if (_categoryChar == ' ')
				{
					wasSet = false;
				}
				_categoryChar = value;
				_category = (Profile_Category)_categoryChar;
				UpdateImage();
				if (wasSet)
				{
					UpdateCustomMode();
				}
				else
				{
					buttonX1.Visible = _category == Profile_Category.Custom;
				}
			}
		}
	}

	[Browsable(true)]
	[Category("Custom Properties")]
	[Description("Catégorie de profil (Object)(Bindable).")]
	[DefaultValue(' ')]
	[Bindable(true)]
	public object CategoryObj
	{
		get
		{
			return _categoryChar;
		}
		set
		{
			// Null or DBNull resets the control to the space value with POUTRELLE. Otherwise only
			// the first character is used, so "P21" becomes 'P'. An empty string changes nothing.
			if (value != null && value != DBNull.Value)
			{
				if (value.ToString().Length > 0)
				{
					CategoryChar = value.ToString()[0];
				}
			}
			else if (_categoryChar != ' ')
			{
				_categoryChar = ' ';
				_category = Profile_Category.POUTRELLE;
				UpdateImage();
				UpdateCustomMode();
			}
		}
	}

	[Browsable(false)]
	public Path3DList Geometries => _geometries;

	[Browsable(false)]
	public Bitmap Image => _image;

	[Browsable(true)]
	[Category("Custom Properties")]
	[Description("Indique le changement des géométries du profil sélectionné.")]
	public event EventHandler GeometryUpdated;

	[Browsable(true)]
	[Category("Custom Properties")]
	[Description("Indique le changement de l'élément affiché.")]
	public event CategorySelectedEventHandler CategorySelected;

	public ProfileCatWatcher()
	{
		InitializeComponent();
		_sections = new List<Section>();
		_geometries = new Path3DList();
		_image = null;
	}

	public void SetGeometries(List<Path3D> geometries, bool updateOrigin = false)
	{
		// Null or empty input is ignored, and the previous geometry stays in place.
		if (geometries != null && geometries.Count > 0)
		{
			_geometries.Clear();
			_geometries.AddRange(geometries);
			_geometries.UpdateBoundingBox();
			_sections.Clear();
			if (_geometries.Length > 0.0 && _geometries.Width > 0.0)
			{
				// Length and width are read before the loop, so they are the extents before the
				// quarter-turn rotation. Each path is rotated about the old origin, moved so that
				// origin lands on zero, then shifted left by half the width and up by half the
				// length.
				if (updateOrigin)
				{
					Point3D origin = (Point3D)_geometries.Origin.Clone();
					double length = _geometries.Length;
					double width = _geometries.Width;
					foreach (Path3D path in _geometries)
					{
						((Path<ICurve3D>)path).Polygonize(0.01);
						path.Rotate(new Rotation3D(Vector3D.AxisZ, -Math.PI / 2.0, origin));
						path.Translate(new Vector3D(0.0 - origin.X, 0.0 - origin.Y, 0.0));
						path.Translate(new Vector3D((0.0 - width) / 2.0, length / 2.0, 0.0));
					}
					_geometries.UpdateBoundingBox();
				}
				// Scaling and offsets are applied to clones, so _geometries keeps its model
				// coordinates.
				List<Path3D> copies = new List<Path3D>();
				foreach (Path3D source in _geometries)
				{
					copies.Add((Path3D)((Path<ICurve3D>)source).Clone());
				}
				if (copies != null && copies.Count > 0)
				{
					double margin = 5.0;
					double drawHeight = pictureBoxProfil.Height - margin * 2.0;
					double drawWidth;
					// Before the picture box is created, its size may not yet reflect docking, so
					// the drawing area is estimated from the control's own size minus location and
					// margins.
					if (!pictureBoxProfil.Created)
					{
						drawWidth = base.Width - pictureBoxProfil.Location.X * 2 - pictureBoxProfil.Margin.Left * 2 - margin * 2.0;
						drawHeight = base.Height - pictureBoxProfil.Location.Y * 2 - pictureBoxProfil.Margin.Top * 2 - margin * 2.0;
					}
					else
					{
						double pictureWidth = pictureBoxProfil.Width;
						double pictureHeight = pictureBoxProfil.Height;
						drawWidth = pictureWidth - margin * 2.0;
						drawHeight = pictureHeight - margin * 2.0;
					}
					double ratioX = _geometries.Length / drawWidth;
					double ratioY = _geometries.Width / drawHeight;
					// The axis with the larger ratio sets the scale so the shape fits both ways.
					// Example: a 300 by 100 shape in a 140 by 254 area gives ratioX ≈ 2.14 and
					// ratioY ≈ 0.39, so scale ≈ 0.467. The centring offsets then use picture
					// location (5,5): offsetX = 10 and offsetY ≈ 113.7.
					double scale = 1.0 / ((ratioX > ratioY) ? ratioX : ratioY);
					double geometryWidth = _geometries.Width;
					double geometryLength = _geometries.Length;
					double offsetX = (drawWidth - _geometries.Length * scale) / 2.0 + margin + (double)pictureBoxProfil.Location.X;
					double offsetY = (drawHeight - _geometries.Width * scale) / 2.0 + margin + (double)pictureBoxProfil.Location.Y;
					foreach (Path3D copy in copies)
					{
						if (copy.ContainArcs())
						{
							((Path<ICurve3D>)copy).Polygonize(0.01);
						}
						// The shift by half the extents moves a shape centred on zero so that it
						// starts at zero, before the scale and offset are applied.
						copy.Translate(new Vector3D(geometryLength / 2.0, geometryWidth / 2.0));
						copy.Scale(new Scale3D(scale));
						copy.Translate(new Vector3D(offsetX, offsetY));
					}
					BuildSections(copies, _sections);
					pictureBoxProfil.Image = null;
					Bitmap bitmap = null;
					// Rendering errors are swallowed, so _image becomes null but GeometryUpdated
					// is still raised.
					try
					{
						bitmap = EyeshotHelper.GetBitmap(copies, new Size(500, 500));
					}
					catch
					{
					}
					finally
					{
						_image = bitmap;
					}
					RaiseGeometryUpdated();
				}
			}
		}
	}

	private void UpdateImage()
	{
		if (_profileTypes != null)
		{
			// A category with no matching profile type clears the picture. CategorySelected is
			// still raised either way.
			ProfileType profileType = _profileTypes[_category];
			if (profileType != null)
			{
				pictureBoxProfil.Image = profileType.Image235x280;
			}
			else
			{
				pictureBoxProfil.Image = null;
			}
		}
		else
		{
			pictureBoxProfil.Image = null;
		}
		OnCategorySelected();
	}

	/// <summary>
	/// Every category change discards loaded geometry and sections, so no outline carries over to
	/// another category.
	/// </summary>
	private void UpdateCustomMode()
	{
		buttonX1.Visible = _category == Profile_Category.Custom;
		_sections.Clear();
		_geometries.Clear();
	}

	private void buttonX1_Click(object sender, EventArgs e)
	{
		using OpenFileDialog openFileDialog = new OpenFileDialog();
		openFileDialog.Filter = "dxf(*.dxf)|*.dxf;|All Files (*.*)|*.*";
		// Cancelling the dialog, or choosing a file that no longer exists, returns before any
		// state changes.
		if (openFileDialog.ShowDialog(this) != DialogResult.OK || string.IsNullOrEmpty(openFileDialog.FileName) || !File.Exists(openFileDialog.FileName))
		{
			return;
		}
		try
		{
			_sections.Clear();
			DxfFile dxfFile = new DxfFile(openFileDialog.FileName);
			if (dxfFile != null)
			{
				dxfFile.Read();
				// Files with error-level import problems are dropped silently; sections were
				// already cleared above.
				if (!((CadImportFile)dxfFile).HasError(CadImportErrorLevel.Error))
				{
					DxfPart dxfPart = new DxfPart(dxfFile, 0.1);
					Custom_Profile custom_Profile = new Custom_Profile();
					((Profile)custom_Profile).Name = "P21";
					List<Path3D> list = dxfPart.RunContourAnalysis(custom_Profile);
					if (list != null && list.Count > 0)
					{
						// updateOrigin re-orients and re-centres the imported outline before it is
						// scaled for display.
						SetGeometries(list, updateOrigin: true);
					}
				}
			}
		}
		catch (Exception exception)
		{
			_sections.Clear();
			MessageBox.Show(exception);
		}
	}

	/// <summary>
	/// Works in two passes. The first finds the overall Y range from the path bounding boxes. The
	/// second adds a circle section for each arc and a line section for each other curve. Line
	/// endpoints are mirrored inside that range with y' = maxY − y + minY; for example, minY 10,
	/// maxY 110 and y 30 give 90.
	/// </summary>
	private void BuildSections(List<Path3D> paths, List<Section> sections)
	{
		if (paths != null && paths.Count > 0)
		{
			DpiManager.GetDefault();
			double minY = double.MaxValue;
			double maxY = double.MinValue;
			foreach (Path3D path in paths)
			{
				if (path.Curves != null && path.Curves.Count > 0)
				{
					Point3D min = (Point3D)path.BoundingBox.Min.Clone();
					Point3D max = (Point3D)path.BoundingBox.Max.Clone();
					if (((Point2D)min).Y < minY)
					{
						minY = ((Point2D)min).Y;
					}
					if (((Point2D)max).Y > maxY)
					{
						maxY = ((Point2D)max).Y;
					}
				}
			}
			// If no path has curves, the bounds stay at their start values and no sections are
			// added.
			if (minY < double.MaxValue && maxY > double.MinValue)
			{
				foreach (Path3D path in paths)
				{
					if (path.Curves != null && path.Curves.Count > 0)
					{
						foreach (ICurve3D curve in path.Curves)
						{
							if (curve.CurveType == CurveType.Arc)
							{
								Section section = new Section(new PointF((float)((Point2D)curve.MidPoint).X, (float)((Point2D)curve.MidPoint).Y), curve.CircleRadius);
								sections.Add(section);
							}
							else
							{
								Section section2 = new Section(new PointF((float)((Point2D)curve.StartPoint).X, (float)(maxY - ((Point2D)curve.StartPoint).Y + minY)), new PointF((float)((Point2D)curve.EndPoint).X, (float)(maxY - ((Point2D)curve.EndPoint).Y + minY)));
								sections.Add(section2);
							}
						}
					}
				}
			}
		}
	}

	private void DrawSections(Graphics graphics)
	{
		if (_sections == null || _sections.Count <= 0)
		{
			return;
		}
		// The stock picture is removed so only the drawn outline is shown.
		if (pictureBoxProfil.Image != null)
		{
			pictureBoxProfil.Image = null;
		}
		graphics.SmoothingMode = SmoothingMode.AntiAlias;
		graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
		graphics.CompositingQuality = CompositingQuality.HighQuality;
		DpiManager dpi = DpiManager.GetFrom(graphics);
		using Pen pen = new Pen(Color.Blue, (float)dpi.GetX(2));
		foreach (Section item in _sections)
		{
			if (item.Radius > 0.0)
			{
				// A section with a radius is drawn as a full 360° circle in the square centred on
				// its start point.
				graphics.DrawArc(pen, new RectangleF((float)(item.StartPoint.X - item.Radius), (float)(item.StartPoint.Y - item.Radius), (float)(2.0 * item.Radius), (float)(2.0 * item.Radius)), 0f, 360f);
			}
			else
			{
				graphics.DrawLine(pen, item.StartPoint, item.EndPoint);
			}
		}
	}

	private void RaiseGeometryUpdated()
	{
		if (GeometryUpdated != null)
		{
			GeometryUpdated(this, new EventArgs());
		}
	}

	protected virtual void OnCategorySelected()
	{
		if (CategorySelected != null)
		{
			CategorySelected(this, new CategorySelectedEventArg(_category, _categoryChar));
		}
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		base.OnPaint(e);
		// Sections are painted only in the custom category, even if other categories left sections
		// behind.
		if (_category == Profile_Category.Custom)
		{
			DrawSections(e.Graphics);
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(ProfileCatWatcher));
		groupPanel1 = new GroupPanel();
		buttonX1 = new ButtonX();
		pictureBoxProfil = new PictureBox();
		groupPanel1.SuspendLayout();
		((ISupportInitialize)pictureBoxProfil).BeginInit();
		SuspendLayout();
		groupPanel1.BackColor = Color.Transparent;
		groupPanel1.CanvasColor = SystemColors.ControlDark;
		groupPanel1.ColorSchemeStyle = eDotNetBarStyle.StyleManagerControlled;
		groupPanel1.Controls.Add(buttonX1);
		groupPanel1.Controls.Add(pictureBoxProfil);
		groupPanel1.DisabledBackColor = Color.Empty;
		groupPanel1.Dock = DockStyle.Fill;
		groupPanel1.Location = new Point(0, 0);
		groupPanel1.Margin = new Padding(0);
		groupPanel1.Name = "groupPanel1";
		groupPanel1.Padding = new Padding(5);
		groupPanel1.Size = new Size(166, 280);
		groupPanel1.Style.BackColor = Color.Transparent;
		groupPanel1.Style.BackColor2 = Color.Transparent;
		groupPanel1.Style.BackColorGradientAngle = 90;
		groupPanel1.Style.BorderBottom = eStyleBorderType.Solid;
		groupPanel1.Style.BorderBottomWidth = 1;
		groupPanel1.Style.BorderColorSchemePart = eColorSchemePart.PanelBorder;
		groupPanel1.Style.BorderLeft = eStyleBorderType.Solid;
		groupPanel1.Style.BorderLeftWidth = 1;
		groupPanel1.Style.BorderRight = eStyleBorderType.Solid;
		groupPanel1.Style.BorderRightWidth = 1;
		groupPanel1.Style.BorderTop = eStyleBorderType.Solid;
		groupPanel1.Style.BorderTopWidth = 1;
		groupPanel1.Style.CornerDiameter = 4;
		groupPanel1.Style.CornerType = eCornerType.Rounded;
		groupPanel1.Style.TextAlignment = eStyleTextAlignment.Center;
		groupPanel1.Style.TextColorSchemePart = eColorSchemePart.PanelText;
		groupPanel1.Style.TextLineAlignment = eStyleTextAlignment.Near;
		groupPanel1.StyleMouseDown.CornerType = eCornerType.Square;
		groupPanel1.StyleMouseOver.CornerType = eCornerType.Square;
		groupPanel1.TabIndex = 1;
		buttonX1.AccessibleRole = AccessibleRole.PushButton;
		buttonX1.Anchor = AnchorStyles.Top | AnchorStyles.Right;
		buttonX1.ColorTable = eButtonColor.OrangeWithBackground;
		buttonX1.Tooltip = "Charger un profil spécifique";
		buttonX1.Image = (Image)componentResourceManager.GetObject("buttonX1.Image");
		buttonX1.Location = new Point(107, 5);
		buttonX1.Margin = new Padding(0);
		buttonX1.Name = "buttonX1";
		buttonX1.Size = new Size(48, 48);
		buttonX1.Style = eDotNetBarStyle.StyleManagerControlled;
		buttonX1.TabIndex = 1;
		buttonX1.Visible = false;
		buttonX1.Click += buttonX1_Click;
		pictureBoxProfil.BackColor = Color.Transparent;
		pictureBoxProfil.Dock = DockStyle.Fill;
		pictureBoxProfil.Location = new Point(5, 5);
		pictureBoxProfil.Name = "pictureBoxProfil";
		pictureBoxProfil.Size = new Size(150, 264);
		pictureBoxProfil.SizeMode = PictureBoxSizeMode.Zoom;
		pictureBoxProfil.TabIndex = 0;
		pictureBoxProfil.TabStop = false;
		Controls.Add(groupPanel1);
		Margin = new Padding(0);
		MaximumSize = new Size(300, 350);
		MinimumSize = new Size(20, 25);
		Name = "ProfilCatWatcher";
		Size = new Size(166, 280);
		groupPanel1.ResumeLayout(false);
		((ISupportInitialize)pictureBoxProfil).EndInit();
		ResumeLayout(false);
	}
}
