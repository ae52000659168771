/*
 * Constrains a text box to a character mask: each square-bracketed region such as [0-9] or [abc]
 * becomes one editable slot accepting the listed characters, and every other mask character
 * becomes a fixed literal slot. Setting Mask checks the brackets, parses the mask into the slot
 * array and fills the box with a template of literals plus prompt characters. Value reads back the
 * filled editable slots. The key and mouse overrides move _NextPosition, the caret slot, between
 * editable slots, overwrite one slot per accepted keystroke and put literals and prompts back when
 * a selection is cleared. The editing code relies on the slot array and _Length left by the last
 * successful mask parse.
 */
using System.ComponentModel;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base.Extensions;
namespace Jalvavel.WorkshopAssistant
{
	public class SpMaskedTextBox : SPTextBox
	{
		/// <summary>
		/// Upper bound on slots; the array has this fixed size and the parser fills it from index
		/// 0.
		/// </summary>
		private const int MAX_CHARS = 256;

		/// <summary>
		/// Entries 0 to _Length-1 line up with character positions in Text, and entries beyond
		/// _Length are null after a parse. Literal slots have staticChar true and their valids is
		/// the character displayed; editable slots list their accepted characters in valids.
		/// </summary>
		private MaskedTextBoxChar[] maskedchars = new MaskedTextBoxChar[MAX_CHARS];

		private string _Mask = string.Empty;

		public string Mask
		{
			get
			{
				return _Mask;
			}
			// Reparses only when the mask text changes, and _Mask is stored only if Set_Mask
			// succeeds. After a rejected mask the getter still returns the previous mask while the
			// box shows an error and is disabled.
			set
			{
				if (_Mask != value.ToString())
				{
					if (Set_Mask(value.ToString(), ""))
					{
						_Mask = value.ToString();
					}
				}
			}
		}
		
		/// <summary>
		/// Prompt character shown in unfilled editable slots and skipped by getValue.
		/// </summary>
		private string _SpecialChar;
		
		public string Prompt
		{
			get
			{
				return _SpecialChar;
			}
			// Only a non-null, one-character string that differs from the current prompt replaces
			// it. Empty or longer strings are ignored, and null resets the prompt to "_".
			set
			{
				if ((value != null))
				{
					if (value.ToString().Length == 1)
					{
						if (value.ToString() != _SpecialChar)
						{
							Set_SpecialChar(value.ToString());
						}
					}
				}
				else
				{
					_SpecialChar = "_";
				}
			}
		}

		/// <summary>
		/// Slot count from the last parse, also applied as MaxLength.
		/// </summary>
		private int _Length;

		/// <summary>
		/// Caret index of the slot the next accepted key writes to. It can be one past the last
		/// editable slot, meaning nothing is left to fill.
		/// </summary>
		private int _NextPosition;

		/// <summary>
		/// True between the Shift key's KeyDown and KeyUp; Home and End use it to extend the
		/// selection instead of moving the caret.
		/// </summary>
		private bool _Shift;

		public string Value
		{
			get
			{
				return getValue();
			}
			// A null value is treated as empty, which makes SetValue draw the blank template.
			set
			{
				if ((value != null))
				{
					SetValue(value.ToString());
					return;
				}
				SetValue("");
			}
		}
		#region "Contructeur"
		
		/// <summary>
		/// Starts with the "_" prompt and no slots; nothing is masked until Mask is assigned.
		/// </summary>
		public SpMaskedTextBox()
		{
			_SpecialChar = "_";
			_Length = 0;
			_NextPosition = 0;
			_Shift = false;
			for (int i = 0; i <= MAX_CHARS - 1; i++)
				maskedchars[i] = null;

		}
		#endregion

		#region "Méthodes"
		/// <summary>
		/// Initialise le masque
		/// </summary>
		private bool Set_Mask(string Mask, string Value = "")
		{
			//Vérificaion du paramêtrage du masque
			if (VerifierParenthèse(Mask) == false)
			{
				// Bracket errors are reported in the text itself and the control is disabled; the
				// slot array still holds the previous mask.
				Text = "ERROR: Mask is broken";

				this.Enabled = false;
				return false;
			}

			bool maskDefined;
			// A FormatException comes from int.Parse in getAllowChars when a range end is not a
			// digit, e.g. [a-z]. It is treated like any other rejected mask.
			try
			{
				maskDefined = DefMaskedChar(Mask);
			}
			catch (System.FormatException)
			{
				maskDefined = false;
			}

			if (maskDefined == false)
			{
				Text = "ERREUR: Invalid character in the mask !";
				this.Enabled = false;
				return false;
			}

			//On un valeur par défaut si besoin
			SetValue(Value);

			//On controle le control
			this.Enabled = true;
			this.Focus();
			// After the template is drawn, the caret slot becomes the first editable slot, e.g. 1
			// for mask "+[0-9]".
			_NextPosition = GetPosition(0, false, true);
			return true;
		}

		/// <summary>
		/// Permet de changer le charactére spécial(_)
		/// </summary>
		private bool Set_SpecialChar(string CharToReplace)
		{
			// A prompt must be exactly one character because every slot occupies one character of
			// Text.
			if ((CharToReplace.Length != 1))
			{
				return false;
			}
			_SpecialChar = CharToReplace;
			return true;
		}

		/// <summary>
		/// Permet de mettre une valeur dans la textbox
		/// </summary>
		private void SetValue(string strValue)
		{
			string strTextToDisplay = "";
			string tmpStr = "";
			// A null or empty value makes the loop draw the blank template, one literal or prompt
			// character per slot; e.g. mask "[0-9][0-9]/[0-9]" gives "__/_". A non-empty value is
			// written to Text unchanged.
			if (string.IsNullOrEmpty(strValue))
			{
				int j = 0;
				for (int index = 0; index < _Length; index++)
				{
					// A literal slot always shows its own character.
					if (maskedchars[index].staticChar == true)
					{
						strTextToDisplay += maskedchars[index].valids;
						continue;
					}

					if ((j < strValue.Length))
					{
						tmpStr = strValue[j++].ToString();
						if (maskedchars[index].valids.IndexOf(tmpStr[0]) < 0)
						{
							tmpStr = _SpecialChar;
						}
					}
					else
					{
						tmpStr = _SpecialChar;
					}

					strTextToDisplay += tmpStr[0];
				}
			}
			else
			{
				strTextToDisplay = strValue;
			}

			Text = strTextToDisplay;
		}

		/// <summary>
		/// permet de récuperer la valeur
		/// </summary>
		private string getValue()
		{
			string strTextToDisplay = "";
			int vi = 0;

			string strValue = Text;

			// Walks the slots by index, so it expects Text to hold one character per slot.
			// Literals and prompt characters are dropped, so "1_/5" yields "15", while an editable
			// slot past the end of Text contributes a prompt character.
			for (vi = 0; vi < _Length; vi++)
			{

				if (!maskedchars[vi].staticChar )
				{

					if (strValue.Length > vi)
					{
						char tmpS2 = strValue[vi];
						if ((tmpS2.ToString() != _SpecialChar))
						{
							char tmpS3 = strValue[vi];
							strTextToDisplay += tmpS3;
						}
					}
					else
					{
						strTextToDisplay += _SpecialChar;
					}
				}
			}
			return strTextToDisplay;
		}

		/// <summary>
		/// Vérifie les crochets du masque
		/// </summary>
		private bool VerifierParenthèse(string Mask)
		{
			bool isValid = true;
			int counter = 0;
			char currentChar;
			
			for (int i = 0; i < Mask.Length; i++)
			{
				currentChar = Mask[i];
				switch (currentChar)
				{
					case '[':
						counter += 1;
						break;
					case ']':
						counter -= 1;
						break;
				}

				// Depth must stay at 0 or 1. Nested brackets like "[[0]]" and a close before an
				// open like "]0[" fail, and the check after the loop also rejects an unclosed
				// "[0".
				if (counter < 0 || counter > 1)
				{
					isValid = false;
				}
			}

			if (counter != 0 || !isValid)
			{
				return false;
			}

			return true;
		}

		private bool DefMaskedChar(string Mask)
		{
			string currentRegion = "";
			string allowedChars;
			bool lookingForDash = false;
			bool takeNextCharAsIs = false;
			bool inRegion = false;
			int _maskPosition = 0;

			// Clears every slot left by a previous mask before parsing the new one.
			for (int i = 0; i < MAX_CHARS; i++)
			{
				if (maskedchars[i] != null)
				{
					maskedchars[i] = null;
				}
			}

			allowedChars = "";

			// Characters inside brackets build allowedChars for one editable slot, and a backslash
			// marks the next character for literal use. Outside brackets each character,
			// separators and backslashes included, becomes one literal slot.
			for (int i = 0; i < Mask.Length; i++)
			{
                switch (Mask[i])
                {
                    case '[':
                        inRegion = true;
                        break;
                    case ']':
                        inRegion = false;
                        // The closing bracket turns the accumulated characters into one editable
                        // slot (constructed with false). An empty pair "[]" produces a slot no key
                        // can fill.
                        maskedchars[_maskPosition++] = new MaskedTextBoxChar(allowedChars, false);
                        allowedChars = "";
                        break;
                    case '-':
                    case ':':
                        // Inside a region both '-' and ':' act as range separators unless escaped.
                        // With nothing before the separator the whole mask is rejected.
                        if (inRegion)
                        {
                            if (takeNextCharAsIs)
                            {
                                allowedChars += Mask[i];
                                takeNextCharAsIs = false;
                                break;
                            }

                            if (allowedChars.Length == 0)
                            {
                                return false;
                            }

                            // The Right/Left pair moves the start character out of allowedChars
                            // into currentRegion, so getAllowChars can add the full range in its
                            // place once the end character arrives.
                            lookingForDash = true;
                            // Right and Left come from ValvoNia.Base.Extensions.
                            currentRegion = allowedChars.Right(1);
                            allowedChars = allowedChars.Left(allowedChars.Length - 1);
                            break;
                        }
                        // Outside brackets a separator is an ordinary literal slot.
                        maskedchars[_maskPosition++] = new MaskedTextBoxChar(Mask[i].ToString(), true);
                        break;
                    case '\\':
                        if (inRegion)
                        {
                            // A first backslash only arms takeNextCharAsIs. A second one either
                            // ends a pending range or is added as a literal backslash.
                            if (takeNextCharAsIs == false)
                            {
                                takeNextCharAsIs = true;
                                break;
                            }

                            if (lookingForDash)
                            {
                                allowedChars += getAllowChars(currentRegion, Mask[i].ToString());
                                currentRegion = "";
                                lookingForDash = false;
                                break;
                            }

                            allowedChars += Mask[i];
                            takeNextCharAsIs = false;
                            break;
                        }
                        maskedchars[_maskPosition++] = new MaskedTextBoxChar(Mask[i].ToString(), true);
                        break;
                    default:
                        if (inRegion)
                        {
                            if (takeNextCharAsIs)
                            {
                                // An escape before an ordinary character only clears the flag; the
                                // character is then handled as usual.
                                takeNextCharAsIs = false;
                            }

                            if (lookingForDash)
                            {
                                // The character after a separator closes the range, so "[2-5]"
                                // adds "2345".
                                allowedChars += getAllowChars(currentRegion, Mask[i].ToString());
                                currentRegion = "";
                                lookingForDash = false;
                                break;
                            }

                            allowedChars += Mask[i];
                            break;
                        }

                        maskedchars[_maskPosition++] = new MaskedTextBoxChar(Mask[i].ToString(), true);
                        break;
                }
            }

            _Length = _maskPosition;

            // MaxLength matches the slot count, so the box text cannot grow past one character per
            // slot.
            MaxLength = _Length;

            return true;
        }

        private string getAllowChars(string myRegion, string newChars)
        {
            string currentAllowChar = "";

            // Returns an empty string unless both ends are single characters. Each end must also
            // be a digit, or int.Parse throws the FormatException that Set_Mask catches.
            if (myRegion.Length != 1)
            {
                return currentAllowChar;
            }

            if (newChars.Length != 1)
            {
                return currentAllowChar;
            }

            char mR = myRegion[0];
            int mR2 = int.Parse(mR.ToString());
            char nC1 = newChars[0];
            int nC2 = int.Parse(nC1.ToString());

            // Concatenates every integer from start to end, so "3" and "6" give "3456", and a
            // reversed range such as 6 to 3 adds nothing.
            for (int i2 = mR2; i2 <= nC2; i2++)
            {
                currentAllowChar += i2.ToString();
            }

            return currentAllowChar;
        }

        private int GetPosition(int FromPosition, bool LookForEmptyChar, bool Forward)
		{
			// Scans forward to the last slot or backward to slot 0 and returns the first index
			// whose staticChar equals LookForEmptyChar, or -1. Every call here passes false, so it
			// finds editable slots. A backward start of -1, or a forward start of _Length or more,
			// returns -1 without scanning.
			int returnPosition = -1;

			if (Forward == true)
			{
				for (int kIndex = FromPosition; kIndex < _Length; kIndex++)
				{
					if (maskedchars[kIndex].staticChar == LookForEmptyChar)
					{
						returnPosition = kIndex;
						break;
					}
				}
			}
			else
			{
				for (int kIndex = FromPosition; kIndex >= 0; kIndex--)
                {
					if (maskedchars[kIndex].staticChar == LookForEmptyChar)
                    {
						returnPosition = kIndex;
						break;
					}
				}
			}
			return returnPosition;
		}

		private void GetMouseSelection(ref int From, ref int To)
		{
			string txt = SelectedText;

			// With no selected text both ends equal the caret. Otherwise To is one past the last
			// selected index, giving the half-open range that the clearing loops walk.
			if (string.IsNullOrEmpty(SelectedText))
			{
				To = From = base.SelectionStart;
			}
			else
			{
				try
				{
					From = base.SelectionStart;
					To = From + base.SelectionLength;
				}
				catch (System.IndexOutOfRangeException)
				{
				}
			}
		}
		#endregion
		#region "Event"

		/// <summary>
		/// Event changement prop
		/// </summary>
		[Category("Contoso")]
		[Browsable(true)]
		[Description("Indique que la valeur d'une propriété à changé.")]
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Event double clique
		/// </summary>
		protected override void OnDoubleClick(System.EventArgs e)
		{
			// Double-clicking selects the whole text.
			base.SelectAll();
			base.OnDoubleClick(e);
		}


		/// <summary>
		/// Event mouse up
		/// </summary>
		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			int to = -1;
			int from = -1;

			GetMouseSelection(ref from, ref to);
			// A plain click sets the caret slot to the clicked position as is, without moving it
			// to an editable slot. A drag selection leaves _NextPosition unchanged.
			if ((from == to))
			{
				_NextPosition = from;
				this.SelectionStart = _NextPosition;
			}

			base.OnMouseUp(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			int from = -1;
			int to = -1;

			switch (e.KeyCode)
			{
                case System.Windows.Forms.Keys.Tab:
                    {
                        // Tab and Shift are left unhandled so default processing still sees them.
                        e.Handled = false;
                        break;
                    }

                case System.Windows.Forms.Keys.ShiftKey:
                    {
                        _Shift = true;
                        e.Handled = false;
                        break;
                    }

                case System.Windows.Forms.Keys.Left:
                    {
                        // Moves to the nearest editable slot before the caret; from the first
                        // editable slot GetPosition returns -1 and the caret stays.
                        int vj = GetPosition(_NextPosition - 1, false, false);
                        if ((vj >= 0))
                        {
                            _NextPosition = vj;
                            SelectionStart = _NextPosition;
                        }
                        e.Handled = true;
                        break;
                    }

                case System.Windows.Forms.Keys.Right:
                    {
                        // With mask "[0-9][0-9]/[0-9]", a caret at 1 jumps to 3 over the '/', and
                        // from 3 it goes to 4, one past the last editable slot.
                        int vj = GetPosition(_NextPosition + 1, false, true);
                        if ((vj >= 0))
                        {
                            _NextPosition = vj;
                        }
                        else
                        {
                            _NextPosition = GetPosition(_Length - 1, false, false) + 1;
                        }
                        SelectionStart = _NextPosition;
                        e.Handled = true;
                        break;
                    }

                case System.Windows.Forms.Keys.Home:
                    {
                        // Shift+Home selects from the start up to the caret without changing
                        // _NextPosition.
                        if ((_Shift == true))
                        {
                            Select(0, _NextPosition);
                        }
                        else
                        {
                            _NextPosition = GetPosition(0, false, true);
                            SelectionStart = _NextPosition;
                        }
                        e.Handled = true;

                        break;
                    }

                case System.Windows.Forms.Keys.End:
                    {
                        if ((_Shift == true))
                        {
                            // The end of the selection is one past the last editable slot, so
                            // trailing literals stay unselected.
                            int gp_ = GetPosition(_Length - 1, false, false) + 1;
                            Select(_NextPosition, gp_ - _NextPosition);
                        }
                        else
                        {
                            _NextPosition = GetPosition(_Length - 1, false, false) + 1;
                            SelectionStart = _NextPosition;
                        }
                        e.Handled = true;

                        break;
                    }

                case System.Windows.Forms.Keys.Delete:
                    {
                        GetMouseSelection(ref from, ref to);
                        int from2 = from;
                        int to2 = to;

                        if ((from2 == to2))
                        {
                            // Without a selection, the character at the caret is replaced by the
                            // prompt and the caret stays. At or past one beyond the last editable
                            // slot nothing happens.
                            if ((_NextPosition <= GetPosition(_Length - 1, false, false)))
                            {
                                string text = Text.Remove(_NextPosition, 1).Insert(_NextPosition, _SpecialChar);
                                Text = text;
                                SelectionStart = _NextPosition;
                            }
                        }
                        else
                        {
                            string text = "";
                            // A selection is rebuilt slot by slot, restoring literals and blanking
                            // editable slots, so the text length and literal positions do not
                            // change.
                            for (int index = from2; index < to2; index++)
                            {
                                if (maskedchars[index].staticChar)
                                {
                                    text += maskedchars[index].valids;
                                }
                                else
                                {
                                    text += _SpecialChar;
                                }
                            }
                            Text = Text.Remove(from2, to2 - from2).Insert(from2, text);
                            _NextPosition = GetPosition(from2, false, true);
                            if (_NextPosition < 0)
                            {
                                // If no editable slot follows the selection start, the caret goes
                                // one past the last editable slot.
                                _NextPosition = GetPosition(_Length - 1, false, false) + 1;
                            }

                            SelectionStart = _NextPosition;
                        }

                        // Marking these keys handled keeps the text box's default handling from
                        // moving the caret or deleting text on its own.
                        e.Handled = true;
                        break;
                    }

                case System.Windows.Forms.Keys.Up:
                    {
						break;
                    }
			}

			// KeyDown subscribers are still raised for every key, handled or not.
			base.OnKeyDown(e);
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.ShiftKey)
			{
				_Shift = false;
			}
			base.OnKeyUp(e);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			int to = -1;
			int from = -1;

			string tmpStr = "";

			GetMouseSelection(ref from, ref to);
			// A selection is first replaced with its template span, the same way Delete does,
			// before the typed character is considered.
			if ((from != to))
			{
				for (int jj = from; jj < to; jj++)
				{
					if (maskedchars[jj].staticChar == true)
					{
						tmpStr += maskedchars[jj].valids;
					}
					else
					{
						tmpStr += _SpecialChar;
					}
				}

				base.Text = base.Text.Remove(from, (to - from));

				Text = Text.Insert(from, tmpStr);

				_NextPosition = GetPosition(from, false, true);
				if (_NextPosition < 0)
				{
					_NextPosition = GetPosition(_Length - 1, false, false) + 1;
				}
				SelectionStart = _NextPosition;

			}

			// Only a character listed in the caret slot's valids is written; anything else is
			// dropped without changing the text.
			if (_NextPosition < _Length)
			{
				if (maskedchars[_NextPosition].valids.IndexOf(e.KeyChar) >= 0)
				{

					// The next editable slot is found before the overwrite. With
					// "[0-9][0-9]/[0-9]", typing '7' at caret 1 turns "1_/_" into "17/_" and moves
					// the caret to 3, skipping the '/'.
					int tmpIndex = GetPosition(_NextPosition + 1, false, true);
					string t = base.Text;

					t = t.Remove(_NextPosition, 1);
					t = t.Insert(_NextPosition, e.KeyChar.ToString());
					Text = t;

					if ((tmpIndex >= 0))
					{
						_NextPosition = tmpIndex;
					}
					else
					{
						// After the last editable slot the caret simply moves one position on,
						// reaching the end marker.
						_NextPosition += 1;
					}

					SelectionStart = _NextPosition;

				}
			}
			// Handled is always set, so the text box never inserts the key itself; every change
			// goes through the slot logic above.
			e.Handled = true;
			base.OnKeyPress(e);
		}

		/// <summary>
		/// Evenement pour deffinir les limites et restrictions de la SPMaskedtextbox
		/// </summary>
		private void WndProc(ref Message m)
		{
			int to = -1;
			int from = -1;
			string t = "";
			string tmpStr = "";

			// Reads WParam as a key code. Backspace blanks the nearest editable slot before the
			// caret, Tab is ignored, and any other value is treated as a typed character, as in
			// OnKeyPress.
			switch (m.WParam.ToInt32())
			{
				case (int)System.Windows.Forms.Keys.Back:
				{
					if (_NextPosition > 0)
					{
						// Backspace skips back over literals, so with the caret at 3 in "17/_" it
						// blanks index 1 and moves the caret there.
						int jj = GetPosition(_NextPosition - 1, false, false);
						if ((jj >= 0))
						{
							t = Text.Remove(jj, 1);
							Text = t.Insert(jj, _SpecialChar);
							_NextPosition = jj;
							SelectionStart = _NextPosition;
						}
					}

					break;
				}
				case (int)System.Windows.Forms.Keys.Tab:
				{
					break;
				}
				default:
				{
					GetMouseSelection(ref from, ref to);
					if ((from != to))
					{
						tmpStr = "";
						for (int index = from; index < to; index++)
						{
							if (maskedchars[index].staticChar == true)
							{
								tmpStr += maskedchars[index].valids;
							}
							else
							{
								tmpStr += _SpecialChar;
							}
						}

						Text = Text.Remove(from, (to - from)).Insert(from, tmpStr);

						_NextPosition = GetPosition(from, false, true);
						SelectionStart = _NextPosition;
					}

					// The key value is reused as the character to test against the caret slot's
					// valids.
					char keyChar = (char)m.WParam.ToInt32();
					if ((_NextPosition < _Length))
					{
						if ((maskedchars[_NextPosition].valids.IndexOf(keyChar) >= 0))
						{
							int tmpIndex = GetPosition(_NextPosition + 1, false, true);

							t = Text.Remove(_NextPosition, 1);
							t = t.Insert(_NextPosition, keyChar.ToString());
							Text = t;

							if ((tmpIndex >= 0))
							{
								_NextPosition = tmpIndex;
							}
							else
							{
								_NextPosition += 1;
							}

							SelectionStart = _NextPosition;

						}
					}

					break;
				}
			}
			// WParam is overwritten with -1 once the key has been applied to the slots.
			m.WParam = (System.IntPtr)(-1);

		}

		protected virtual void OnPropertyChanged(string propertyName)
		{
			// The event is raised only when something has subscribed.
			if ((PropertyChanged != null))
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		#endregion
	}
}
