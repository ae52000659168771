/*
 * Edits a NibblingOptions object. A check box toggles ActivateConversion, which enables or
 * disables both the roughness field and a tool grid bound to the options' Tools list. The
 * constructor binds a fresh NibblingOptions, builds the grid's three measure columns and hooks
 * cell validation. Assigning Options rebinds the same binding source, so every designer binding
 * follows the new object. After each cell edit the row is checked, and problems are only marked
 * with error text, not rejected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Nibbling;
using ValvoNia.UI.Cad.Properties;
using ValvoNia.Base;

namespace ValvoNia.UI.Cad.Controls;

using Traduction = ValvoNia.Base.Traduction;

public partial class NibblingOptionControl : SpUserControl
{
	private NibblingOptions _options;

	/// <summary>
	/// Backing delegate for PropertyChanged, changed only through the accessors' compare-exchange
	/// loops.
	/// </summary>
	private PropertyChangedEventHandler _propertyChanged;

	private IContainer components;

	public BindingSource bsNibblingOpt;

	private DevComponents.DotNetBar.PanelEx panelEx2;

	private ElnoRa.TexteBoxMesure spTextBoxMesure1;

	private DevComponents.DotNetBar.LabelX lblRoughness;

	internal DevComponents.DotNetBar.Controls.CheckBoxX chkNibbling;

	internal ElnoRa.SP_DataGridView dgvNibblingTools;

	/// <summary>
	/// Bound to the Tools member of bsNibblingOpt, so the grid always shows the tool list of
	/// whichever options object is currently bound.
	/// </summary>
	private BindingSource bindingSource1;

	[Browsable(false)]
	[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	public NibblingOptions Options
	{
		get
		{
			return _options;
		}
		set
		{
			// Assigning the same object again causes no rebinding and no notification.
			if (_options != value)
			{
				_options = value;
				if (value != null)
				{
					bsNibblingOpt.DataSource = value;
				}
				else
				{
					// Binding to the type keeps the property schema, so the designer's bindings
					// stay valid with no object behind them.
					bsNibblingOpt.DataSource = typeof(NibblingOptions);
				}
				OnPropertyChanged("Options");
			}
		}
	}

	public NibblingOptionControl()
	{
		InitializeComponent();
		spTextBoxMesure1.SP_Unite = Param.Unite;
		// The control starts with a default object, so Options is non-null until a caller assigns
		// null.
		_options = new NibblingOptions();
		bsNibblingOpt.DataSource = _options;
		InitGrid();
		dgvNibblingTools.CellValidated += dgvNibblingTools_CellValidated;
	}

	private void InitGrid()
	{
		SPTextBoxMesureColumn columnDiametre = new SPTextBoxMesureColumn();
		SPTextBoxMesureColumn columnNbCoup = new SPTextBoxMesureColumn();
		SPTextBoxMesureColumn columnLongueur = new SPTextBoxMesureColumn();
		dgvNibblingTools.Columns.Clear();
		columnDiametre.Unite = Param.Unite;
		columnLongueur.Unite = Param.Unite;
		columnNbCoup.Unite = Param.Unite;
		// Integer division: at a grid width of 413 each column gets 137 pixels.
		columnDiametre.Width = dgvNibblingTools.Width / 3;
		columnNbCoup.Width = dgvNibblingTools.Width / 3;
		columnLongueur.Width = dgvNibblingTools.Width / 3;

		columnDiametre.DataPropertyName = "Diameter";
		columnNbCoup.DataPropertyName = "NbCoup";
		columnLongueur.DataPropertyName = "Length";

		columnDiametre.Name = "Diametre";
		columnNbCoup.Name = "NbCoup";
		columnLongueur.Name = "Longueur";

		columnDiametre.HeaderText = Traduction.TradWord("Diamètre");
		columnNbCoup.HeaderText = Traduction.TradWord("Nb coup");
		columnLongueur.HeaderText = Traduction.TradWord("Longueur");
		// Columns are added as Diameter, Length, NbCoup, so the validator's cell indexes 0, 1 and
		// 2 mean diameter, length and count, not the creation order.
		dgvNibblingTools.Columns.Add(columnDiametre);
		dgvNibblingTools.Columns.Add(columnLongueur);
		dgvNibblingTools.Columns.Add(columnNbCoup);
		dgvNibblingTools.RowTemplateHeight = 31;
	}

	private void dgvNibblingTools_CellValidated(object sender, DataGridViewCellEventArgs e)
	{
		DataGridViewRow DataGridViewRow = dgvNibblingTools.Rows[e.RowIndex];
		// Errors are cleared first so each validation recomputes them, and later checks overwrite
		// earlier text on the same cell.
		DataGridViewRow.Cells[0].ErrorText = null;
		DataGridViewRow.Cells[1].ErrorText = null;
		DataGridViewRow.Cells[2].ErrorText = null;
		// A row with no diameter (magnitude under 0.01) and a count under 0.01 has neither. For
		// example, diameter 0 with count 0 flags the diameter.
		if ((DataGridViewRow.Cells[0].FormattedValue == null || Math.Abs(DataGridViewRow.Cells[0].FormattedValue.ToDouble()) < 0.01) && DataGridViewRow.Cells[2].FormattedValue != null && DataGridViewRow.Cells[2].FormattedValue.ToDouble() < 0.01)
		{
			DataGridViewRow.Cells[0].ErrorText = Traduction.TradWord("Diamètre");
		}
		if (DataGridViewRow.Cells[1].FormattedValue != null && DataGridViewRow.Cells[1].FormattedValue.ToDouble() < 0.0)
		{
			DataGridViewRow.Cells[1].ErrorText = Traduction.TradWord("Longueur");
		}
		// A negative count is flagged, and a positive count needs a length. For example, count 3
		// with length 0 flags the length.
		if (DataGridViewRow.Cells[2].FormattedValue != null)
		{
			double num2 = DataGridViewRow.Cells[1].FormattedValue.ToDouble();
			double num3 = DataGridViewRow.Cells[2].FormattedValue.ToDouble();
			if (num3 < 0.0)
			{
				DataGridViewRow.Cells[2].ErrorText = Traduction.TradWord("Nb coup");
			}
			else if (num3 > 0.0 && DataGridViewRow.Cells[1].FormattedValue != null && Math.Abs(num2) < 0.01)
			{
				DataGridViewRow.Cells[1].ErrorText = Traduction.TradWord("Longueur");
			}
		}
		// Diameter and count exclude each other: diameter 5 with count 3 flags both cells.
		if (DataGridViewRow.Cells[0].FormattedValue != null && DataGridViewRow.Cells[0].FormattedValue.ToDouble() > 0.0 && DataGridViewRow.Cells[2].FormattedValue.ToDouble() > 0.0)
		{
			DataGridViewRow.Cells[0].ErrorText = Traduction.TradWord("Diamètre");
			DataGridViewRow.Cells[2].ErrorText = Traduction.TradWord("Nb coup");
		}
	}

	public event PropertyChangedEventHandler PropertyChanged
	{
		add
		{
			// Retries the swap until no other thread changed the field between the read and the
			// exchange, so concurrent subscriptions are not lost.
			PropertyChangedEventHandler propertyChangedEventHandler = _propertyChanged;
			PropertyChangedEventHandler propertyChangedEventHandler2;
			do
			{
				propertyChangedEventHandler2 = propertyChangedEventHandler;
				PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Combine(propertyChangedEventHandler2, value);
				propertyChangedEventHandler = Interlocked.CompareExchange(ref _propertyChanged, value2, propertyChangedEventHandler2);
			}
			while (propertyChangedEventHandler != propertyChangedEventHandler2);
		}
		remove
		{
			PropertyChangedEventHandler propertyChangedEventHandler = _propertyChanged;
			PropertyChangedEventHandler propertyChangedEventHandler2;
			do
			{
				propertyChangedEventHandler2 = propertyChangedEventHandler;
				PropertyChangedEventHandler value2 = (PropertyChangedEventHandler)Delegate.Remove(propertyChangedEventHandler2, value);
				propertyChangedEventHandler = Interlocked.CompareExchange(ref _propertyChanged, value2, propertyChangedEventHandler2);
			}
			while (propertyChangedEventHandler != propertyChangedEventHandler2);
		}
	}

	/// <summary>
	/// Raises PropertyChanged with the given property name when there is at least one subscriber.
	/// </summary>
	private void OnPropertyChanged(string info)
	{
		if (_propertyChanged != null)
		{
			_propertyChanged(this, new PropertyChangedEventArgs(info));
		}
	}
}
