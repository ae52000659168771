/*
 * Wraps a date-time input control as a filter criterion whose nullable Value is two-way bound to
 * the control. Construction calls InitializeControl, which styles the control, binds it to this
 * object through a BindingSource, and seeds Value through SetDefaultValue. Value raises
 * PropertyChanged only on a real change, and the binding relies on that event to refresh the
 * control. The event uses a compare-exchange accessor pair, so subscribers can be added or removed
 * without a lock.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Schedule;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using DevComponents.Editors;
using DevComponents.Editors.DateTimeAdv;
using DlhSoft.Windows.Controls;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using ValvoNia.UI;
using ValvoNia.Base;
using NormeLin;
using NormeLin.Plm;
using Jalvavel.Forms.Plm.Nesting;
using Jalvavel.Forms.Plm.Stock;
using Jalvavel.Hmi;
using ZalneBex;
using ZalneBex.Enums;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm.Ship;
using Jalvavel.RabbitMQ;
using TeldaRia;
using Variables = ValvoNia.Base.Variables;

namespace Jalvavel.Forms.Plm.Stock;

public class CriteriaSpDateTimeInputType : IFilterCriteriaType, INotifyPropertyChanged
{
	/// <summary>
	/// Created here so InitializeControl can configure it during construction.
	/// </summary>
	private SpDateTimeInput _control = new SpDateTimeInput();

	/// <summary>
	/// Stays null unless the second constructor sets it, and then SetDefaultValue falls back to the
	/// current time.
	/// </summary>
	private DateTime? _defaultValue;

	private DateTime? _value;

	public DateTime? Value
	{
		get
		{
			return _value;
		}
		set
		{
			DateTime? dateTime = _value;
			DateTime? obj = value;
			// A change counts only if exactly one side is null, or both have values that differ:
			// 10:00 to 10:00 and null to null raise nothing, while null to 10:00 raises the event.
			if (!(dateTime.HasValue == obj.HasValue && (!dateTime.HasValue || dateTime.GetValueOrDefault() == obj.GetValueOrDefault())))
			{
				_value = value;
				OnPropertyChanged(aps.aicm(189629));
			}
		}
	}

	/// <summary>
	/// Replacing the control here does not move the binding or styling made in InitializeControl to
	/// the new instance.
	/// </summary>
	public SpDateTimeInput CriteriaControl
	{
		get
		{
			return _control;
		}
		set
		{
			_control = value;
		}
	}

	public event PropertyChangedEventHandler PropertyChanged
	{
		add
		{
			PropertyChangedEventHandler propertyChangedEventHandler = _propertyChanged;
			PropertyChangedEventHandler propertyChangedEventHandler2;
			// Combines the handler into a snapshot and publishes it only if the field still holds
			// that snapshot, retrying when another thread changed it in between.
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

	private event PropertyChangedEventHandler _propertyChanged;

	protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
	{
		// Raises the event only when at least one handler is attached.
		if (this._propertyChanged != null)
		{
			this._propertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}
	}

	public CriteriaSpDateTimeInputType()
	{
		InitializeControl();
	}

	/// <summary>
	/// The chained constructor has already set Value to the current time, because _defaultValue was
	/// still null then, so this second call may raise PropertyChanged again.
	/// </summary>
	public CriteriaSpDateTimeInputType(DateTime? defaultValue)
		: this()
	{
		_defaultValue = defaultValue;
		SetDefaultValue();
	}

	public void SetControlName(string name)
	{
		((Control)_control).Name = name;
	}

	public void InitializeControl()
	{
		BindingSource bindingSource = new BindingSource();
		((DateTimeInput)_control).DisabledBackColor = Color.White;
		((Control)_control).Height = 22;
		((DateTimeInput)_control).FocusHighlightEnabled = true;
		// The same key names both the control property and the source member, so user edits flow
		// back into this object as soon as the control's property changes.
		bindingSource.DataSource = this;
		((Control)_control).DataBindings.Add(new Binding(aps.aicm(189571), bindingSource, aps.aicm(189571), formattingEnabled: true, DataSourceUpdateMode.OnPropertyChanged));
		((DateTimeInput)_control).CustomFormat = string.Format(aps.aicm(189577), Variables.Culture.DateTimeFormat.ShortDatePattern, Variables.Culture.DateTimeFormat.ShortTimePattern);
		// Runs after the binding is added, so the seeded value reaches the control through the
		// PropertyChanged notification.
		SetDefaultValue();
		((Control)_control).Font = new Font(aps.aicm(189585), 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
		((DateTimeInput)_control).BackgroundStyle.CornerType = eCornerType.Square;
		((DateTimeInput)_control).ButtonDropDown.Visible = true;
		((Control)_control).BackColor = Color.Transparent;
		((DateTimeInput)_control).IsPopupCalendarOpen = false;
		((DateTimeInput)_control).DateTimeSelectorVisibility = eDateTimeSelectorVisibility.Both;
		((DateTimeInput)_control).BackgroundStyle.Class = aps.aicm(189670);
		((DateTimeInput)_control).FocusHighlightColor = SystemColors.Window;
		((DateTimeInput)_control).Format = eDateTimePickerFormat.Short;
	}

	public void SetDefaultValue()
	{
		if (_defaultValue.HasValue)
		{
			Value = _defaultValue;
		}
		else
		{
			// Uses local time taken at the moment of the call, not at construction of the type.
			Value = DateTime.Now;
		}
	}

	public string GetControlTypeName()
	{
		// Reports the runtime type of the current control, which can differ from the declared
		// type.
		return ((object)_control).GetType().FullName;
	}

	public Control GetControl()
	{
		// Returns whatever the property currently holds, including a control assigned after
		// construction.
		return CriteriaControl;
	}
}
