/*
 * Stores a code page and passes it to the static Tools.Encoding ToUnicode and ToASCII helpers.
 * Each subclass limits which page may be stored. InternalEncoder is tied to Param.CodePage,
 * ImportEncoder refuses Undefined, and ExportEncoder starts at Undefined. With Undefined,
 * Tools.Encoding.ToASCII picks the target encoding from the text itself.
 */
#region using

using ValvoNia.Base.Enums;

#endregion

namespace ValvoNia.Base.Tools
{
	public abstract class Encoder
	{
		protected CodePage codePage;

		public CodePage CodePage
		{
			get { return codePage; }
		}

		protected Encoder()
		{
			this.codePage = CodePage.Default;
		}

		public Encoder(CodePage codePage)
			: this()
		{
			this.codePage = codePage;
		}

		public virtual void SetCodePage(CodePage codePage)
		{
			this.codePage = codePage;
		}

		public virtual string ToUnicode(string value)
		{
			return Tools.Encoding.ToUnicode(value, codePage);
		}

		public virtual string ToASCII(string value)
		{
			return Tools.Encoding.ToASCII(value, codePage);
		}
	}

	/// <summary>
	/// End user script encoder.
	/// </summary>
	public class InternalEncoder : Encoder
	{
		public InternalEncoder()
			: base(Param.CodePage)
		{
		}

		public override void SetCodePage(CodePage codePage)
		{
			// Only the configured Param.CodePage is accepted, so the page can be set again but
			// never changed. Any other value throws.
			if (codePage != Param.CodePage)
			{
				throw new System.InvalidOperationException();
			}
			base.SetCodePage(codePage);
		}
	}

	/// <summary>
	/// Encoder to read/write external parameters.
	/// </summary>
	public class ImportEncoder : Encoder
	{
		public ImportEncoder(CodePage codePage)
			: base(codePage)
		{
			// The base constructor has already stored the page, but throwing here means no
			// instance with Undefined is ever handed out.
			if (codePage == CodePage.Undefined)
			{
				throw new System.InvalidOperationException();
			}
		}

		public override void SetCodePage(CodePage codePage)
		{
			if (codePage == CodePage.Undefined)
			{
				throw new System.InvalidOperationException();
			}
			base.SetCodePage(codePage);
		}
	}

	/// <summary>
	/// Encoder for export in file with "dynamic" codepage.
	/// </summary>
	public class ExportEncoder : Encoder
	{
		public ExportEncoder()
			: base(CodePage.Undefined)
		{
		}
	}
}
