namespace ElnoRa
{
	using DevComponents.DotNetBar.Controls;
	using ValvoNia.UI;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;
	using System.Runtime.CompilerServices;

	/// <summary>
	/// Wrapper around token editor to enable binding support, and customizing DeserializeToken
	/// </summary>
	public class BindableTokenEditor : SpTokenEditor, INotifyPropertyChanged
	{
		/// <summary>
		/// Holds the raw comma-separated text; tokens whose Tag string matches a piece of it are
		/// the selected ones.
		/// </summary>
		private string _value;
		/// <summary>
		/// Set while the selection is rebuilt from the value, so the resulting change events do not
		/// write the value back.
		/// </summary>
		private bool _isSetting;

		/// <summary>
		/// Event raised when a property value changes
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Value of the editor, comma delimited list of values
		/// </summary>
		public string Value
		{
			get => _value;
			set
			{
				// Only a changed value rebuilds the selection and notifies, which ends the loop of
				// selection change and value change.
				if (_value != value)
				{
					_value = value;

					UpdateSelectedValue();

					OnPropertyChanged("Value");
				}
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public BindableTokenEditor()
		{
			SelectedTokensChanged += BindableTokenEditor_SelectedTokensChanged;
			ValidateToken += BindableTokenEditor_ValidateToken;
		}

		/// <summary>
		/// Sets the selected value, given a comma separated list of values
		/// </summary>
		/// <param name="valuesList"></param>
		public void SetSelectedValues(string valuesList)
		{
			try
			{
				_isSetting = true;

				// Pieces are compared whole, with no trimming, so "a, b" matches "a" but not "b";
				// pieces with no matching token are dropped.
				var values = valuesList == null ? new List<string>() : new List<string>(valuesList.Split(','));

				SelectedTokens.Clear();

				// Selection follows the order of Tokens, not the order in the text.
				foreach (var token in Tokens)
				{
					if (values.Contains(token.Tag.ToString()))
					{
						SelectedTokens.Add(token);
					}
				}
			}
			finally
			{
				_isSetting = false;
			}
		}


		/// <summary>
		/// Updates the selected tokens, given the set value.
		/// </summary>
		public void UpdateSelectedValue()
		{
		    SetSelectedValues(_value);
		}

		private void BindableTokenEditor_ValidateToken(object sender, ValidateTokenEventArgs e)
		{
			// Only tokens already in Tokens can be selected; typed text that names no token is
			// rejected.
			if (e.IsNewToken)
			{
				e.IsValid = false;
			}
		}

		private void BindableTokenEditor_SelectedTokensChanged(object sender, System.EventArgs e)
		{
			if (!_isSetting)
			{
				if (SelectedTokens != null)
				{
					// Tags are joined without spaces, the form SetSelectedValues splits on.
					Value = string.Join(",", SelectedTokens.Select(i => i.Tag));
				}
			}
		}

		/// <summary>
		/// Called to notify of property changed
		/// </summary>
		/// <param name="propertyName"></param>
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
