/*
 * Wraps one parameter definition as an editable property row that reports its changes. Most
 * display members read from the definition or return fixed values, while Val holds a local edit
 * over the definition's value. ParamEnum builds a list of choices from the owning table's enum
 * definitions, matched by type name. ToProperty and FromProperty convert between the row and a
 * serializable name/value record, turning enum indexes into item text and mapping bool flags.
 * After SetParentParameter, a child row's Enabled follows whether the parent's value equals the
 * child's expected parent value.
 */
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.MetaDataParamView.Model;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace NormeLin.Plm.MetaDataParamView
{
	public class MetaDataParamView_Row : INotifyPropertyChanged, SOLVEVAN_PropertyRow<MetaDataParamView_Row>
	{
		public string Cat => this.parameter.Category;

		public int Ord => this.parameter.Order;

		public bool Visible => true;

		public string Des => this.parameter.Description;

		public string Nam => this.parameter.Name;

		public string Cmt => string.Empty;

		public bool IsLocalValue => false;

		public object LinkedNode { get; set; }

		/// <summary>
		/// The list is built on the first read that finds a type name and at least one enum
		/// definition, with items copied in definition order. Otherwise it stays null and the check
		/// repeats on every read.
		/// </summary>
		public NormeLin.ParamEnum ParamEnum
		{
			get
			{
				if (this.paramEnum == null)
				{
					if (!string.IsNullOrEmpty(this.parameter.Type.Name) && this.metaDataParamView.additionalInfos.ParamEnums.Count > 0)
					{
						List<NormeLin.Plm.MetaDataParamView.Model.ParamEnum> paramEnumList = this.metaDataParamView.additionalInfos.ParamEnums;
						NormeLin.Plm.MetaDataParamView.Model.ParamEnum paramEnum = paramEnumList.FirstOrDefault((NormeLin.Plm.MetaDataParamView.Model.ParamEnum p) => p.Name.Equals(this.parameter.Type.Name));
						this.paramEnum = new NormeLin.ParamEnum();
						foreach (NormeLin.Plm.MetaDataParamView.Model.ParamEnumItem paramEnumItem in paramEnum.ParamEnumItems)
						{
							this.paramEnum.Add(new ParamEnumItem(paramEnumItem.Value, paramEnumItem.Name));
						}
					}
				}
				return this.paramEnum;
			}
		}

		public object Dim => null;

		public double MinValue => 0.0;

		public double MaxValue => 0.0;

		public bool AllowNegatif => true;

		public string ChpAff => null;

		/// <summary>
		/// Case-insensitive mapping to four names: float becomes double, enum becomes int, and any
		/// unrecognised type becomes string; for example "Float" gives "double".
		/// </summary>
		public string Typ
		{
			get
			{
				string text = "string";
				string a = this.parameter.Type.Type.ToLower();
				if (a == "bool")
				{
					text = "bool";
				}
				else if (a == "double")
				{
					text = "double";
				}
				else if (a == "float")
				{
					text = "double";
				}
				else if (a == "int")
				{
					text = "int";
				}
				else if (a == "enum")
				{
					text = "int";
				}
				else if (a == "string")
				{
					text = "string";
				}
				return text;
			}
		}

		/// <summary>
		/// With no local value set, a read falls back to the definition's value, parsed to a bool
		/// when Typ is bool.
		/// </summary>
		public object Val
		{
			get
			{
				if (this.value == null)
				{
					if (this.Typ == "bool")
					{
						return bool.Parse(this.parameter.Value);
					}
					return this.parameter.Value;
				}
				return this.value;
			}
			// For bool rows the incoming value is a flag: only the string "X" stores true and
			// anything else stores false, which is the form FromProperty passes.
			set
			{
				if (this.value != value)
				{
					if (this.Typ == "bool")
					{
						this.value = value.Equals("X");
					}
					else
					{
						this.value = value;
					}
					this.OnPropertyChanged("Val");
				}
			}
		}

		public string ValidationRequest => null;

		public SortableBindingList<MetaDataParamView_Row> SubParameter => this.subParameter;

		public bool Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{
				if (this.enabled != value)
				{
					this.enabled = value;
					this.OnPropertyChanged("Enabled");
				}
			}
		}

		public string Tbl => null;

		public string Chp => null;

		public string TableRequest => null;

		public int CpyId => -1;

		public bool AutoSelectProfileAuto => false;

		public bool Trad => false;

		public event PropertyChangedEventHandler PropertyChanged;

		internal MetaDataParamView_Row(MetaDataParamView_Table metaDataParamView, NormeLin.Plm.MetaDataParamView.Model.Parameter parameter)
		{
			this.metaDataParamView = metaDataParamView;
			this.parameter = parameter;
		}

		/// <summary>
		/// Value is filled only when the row holds a local value: enum rows take the text of the
		/// item at that numeric position, leaving Value null when out of range, and other rows take
		/// the value's string form. Default always carries the definition's value.
		/// </summary>
		internal NormeLin.Plm.MetaDataParamView.Model.Property ToProperty()
		{
            NormeLin.Plm.MetaDataParamView.Model.Property parameter = new NormeLin.Plm.MetaDataParamView.Model.Property
            {
                Name = this.Nam,
                Description = this.Des,
                Value = null,
                Default = null
            };
			if (this.value != null)
			{
				if (this.ParamEnum != null)
				{
					int num = this.Val.ToInt32(0);
					if (num >= 0 && num < this.ParamEnum.Count)
					{
						parameter.Value = this.ParamEnum[num].Text;
					}
				}
				else
				{
					parameter.Value = this.Val.ToString();
				}
				parameter.Default = this.parameter.Value;
			}
			else
			{
				parameter.Default = this.parameter.Value;
			}
			return parameter;
		}

		/// <summary>
		/// Does nothing unless the names match. Enum rows pick the item whose text equals the value
		/// and keep Val unchanged when none matches; bool rows turn "true" in any case into "X".
		/// </summary>
		internal void FromProperty(NormeLin.Plm.MetaDataParamView.Model.Property property)
		{
			if (this.Nam.Equals(property.Name))
			{
				if (this.ParamEnum != null)
				{
					ParamEnumItem paramEnumItem = this.ParamEnum.FirstOrDefault((ParamEnumItem itm) => itm.Text == property.Value);
					if (paramEnumItem != null)
					{
						this.Val = paramEnumItem.Index;
						return;
					}
				}
				else if (this.Typ == "bool")
				{
					this.Val = ((property.Value != null && property.Value.Equals("true", StringComparison.InvariantCultureIgnoreCase)) ? "X" : string.Empty);
				}
				else
				{
					this.Val = property.Value;
				}
			}
		}

		/// <summary>
		/// Subscribes before registering as a sub-parameter, then computes Enabled at once so the
		/// first state reflects the parent's current value.
		/// </summary>
		internal void SetParentParameter(MetaDataParamView_Row parentRow)
		{
			parentRow.PropertyChanged += this.ParentRow_PropertyChanged;
			this.parentRow = parentRow;
			parentRow.SubParameter.Add(this);
			this.Parent_Changed();
		}

		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		private void ParentRow_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName != "Enabled" && e.PropertyName != "Val")
			{
				return;
			}
			this.Parent_Changed();
		}

		/// <summary>
		/// Enabled when there is no parent or no expected value; otherwise only when the parent's
		/// value as text equals the expected value ignoring case, so parent "True" against expected
		/// "true" enables. Notifies only on a real change, which lets this row's own children
		/// re-evaluate in turn.
		/// </summary>
		private void Parent_Changed()
		{
			bool flag = this.enabled;
			if (this.parentRow != null && this.parameter.ParentValue != null)
			{
				this.enabled = this.parentRow.Val.ToString().Equals(this.parameter.ParentValue.ToString(), StringComparison.InvariantCultureIgnoreCase);
			}
			else
			{
				this.enabled = true;
			}
			if (flag != this.enabled)
			{
				this.OnPropertyChanged("Enabled");
			}
		}

		private MetaDataParamView_Row parentRow;

		private MetaDataParamView_Table metaDataParamView;

		private SortableBindingList<MetaDataParamView_Row> subParameter = new SortableBindingList<MetaDataParamView_Row>();

		/// <summary>
		/// Null means no local edit, so Val falls back to the definition's value.
		/// </summary>
		private object value;

		private NormeLin.ParamEnum paramEnum;

		private bool enabled = true;

		private NormeLin.Plm.MetaDataParamView.Model.Parameter parameter;
	}
}
