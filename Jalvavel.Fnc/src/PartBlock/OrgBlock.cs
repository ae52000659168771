/*
 * Holds an origin block made of a face tag and X/Y coordinates. Read fills it by scanning the
 * tokens of a space-separated text line. Write turns it back into text, converting the coordinates
 * with the given unit. ToString writes it in millimetres, and Copy duplicates it through the copy
 * constructor.
 */
namespace Jalvavel.Fnc.PartBlock
{
	public class OrgBlock : PartBlockBase, IPartBlock
	{
		public string Face { get; set; }

		public double X { get; set; }

		public double Y { get; set; }

		public OrgBlock()
		{
			Face = "";
			X = 0;
			Y = 0;
		}

		/// <summary>
		/// コピーコンストラクタ
		/// </summary>
		/// <param name="orgBlock"></param>
		public OrgBlock(OrgBlock orgBlock)
		{
			if (orgBlock == null)
			{
				throw new System.ArgumentNullException("orgBlock");
			}
			this.Face = orgBlock.Face;
			this.X = orgBlock.X;
			this.Y = orgBlock.Y;
		}

		/// <summary>
		/// バッファから原点
		/// </summary>
		/// <param name="buffer"></param>
		public void Read(string buffer)
		{
			int offset = 0;
			string str = "";

			// バッファをスペースで区切る
			var split = buffer.Split(' ');
			for (; offset < split.Length; offset++)
			{
				str = split[offset];

				// +H XXXXXXXX.XXXXX座標 （X+ 左手系）
				// +V XXXXXXXX.XXXXX座標 （Y+ 左手系）
				// +D XXXXXXXX.XXXXX座標 （Z+ 左手系）
				if (str.Length >= 2)
				{
					// A token starting with "#;", "+H", "+V" or "+D" sets Face to those two
					// characters, and a later such token overwrites an earlier one.
					if ((str.Substring(0, 2) == "#;") || (str.Substring(0, 2) == "+H") || (str.Substring(0, 2) == "+V") || (str.Substring(0, 2) == "+D"))
					{
						this.Face = str.Substring(0, 2);
						continue;
					}
				}

				// X########.#####
				if (1 < str.Length)
				{
					if ((str.Substring(0, 1) == "X"))
					{
						double number;
						// 数値に変換
						if (double.TryParse(str.Substring(1), out number))
						{
							X = number;
						}
						else
						{
							// A malformed number such as "Xabc" resets X to 0 rather than keeping
							// any earlier value.
							X = 0;
						}
						continue;
					}
				}

				// Y########.#####
				if (1 < str.Length)
				{
					if ((str.Substring(0, 1) == "Y"))
					{
						double number;
						// 数値に変換
						if (double.TryParse(str.Substring(1), out number))
						{
							Y = number;
						}
						else
						{
							Y = 0;
						}
					}
				}
			}
		}

		/// <summary>
		/// StringBuilder へ原点を追加
		/// </summary>
		public void Write(System.Text.StringBuilder sb, FncUnit unit)
		{
			// An origin at 0,0 writes nothing at all; otherwise the output is the "#;" marker
			// line, then the nonzero coordinates, then a newline.
			if ((0 != X || 0 != Y))
			{
				sb.AppendFormat("#; \r\n");
			}
			if (0 != X)
			{
				// X and Y are appended with no separator, so both land on one line as "X…Y…".
				sb.AppendFormat("X{0}", FncHelper.ToUnit(X, unit));
			}
			if (0 != Y)
			{
				sb.AppendFormat("Y{0}", FncHelper.ToUnit(Y, unit));
			}
			if ((0 != X || 0 != Y))
			{
				sb.AppendFormat(System.Environment.NewLine);
			}
		}

		public override string ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			this.Write(sb, FncUnit.Millimeter);
			return sb.ToString();
		}

		public OrgBlock Copy()
		{
			return new OrgBlock(this);
		}
	}
}
