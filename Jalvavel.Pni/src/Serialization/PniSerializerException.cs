/*
 * Carries a serializer failure kind together with a translated error text, optional details for
 * display and a message icon. Each constructor that takes a type first runs another constructor,
 * then stores the type and any XML node arguments or log text, and only then calls SetMessages,
 * which reads those fields to fill Error and Details. Depending on the type, Details come from the
 * inner exception chain, the log, or the failing node's name and position.
 */
using System;
using System.Xml.Serialization;
using ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
#nullable enable

namespace Jalvavel.Pni.Serialization;

public class PniSerializerException : ApplicationException
{
	private PniSerializerExceptionType type;

	private string error;

	private string details;

	private SP_Message_Image icon;

	private XmlNodeEventArgs? args;

	private string? log;

	private object? _item;

	public PniSerializerExceptionType Type => type;

	public SP_Message_Image Icon => icon;

	public string Error => error;

	public string? Details => details;

	public object? Item => _item;

	/// <summary>
	/// Sets a default message and the Unknown type, with Error and Details starting empty.
	/// </summary>
	public PniSerializerException()
		: base(Traduction.TradWord("77", "57"))
	{
		error = string.Empty;
		details = string.Empty;
		_item = null;
		icon = SP_Message_Image.Error;
		type = PniSerializerExceptionType.Unknown;
	}

	public PniSerializerException(Exception innerException)
		: base(Traduction.TradWord("79", "56"), innerException)
	{
		error = string.Empty;
		details = string.Empty;
		type = PniSerializerExceptionType.Unknown;
		_item = null;
		icon = SP_Message_Image.Error;
	}

	public PniSerializerException(PniSerializerExceptionType type)
		: this()
	{
		_item = null;
		this.type = type;
		SetMessages();
	}

	public PniSerializerException(PniSerializerExceptionType type, XmlNodeEventArgs args)
		: this()
	{
		_item = null;
		this.type = type;
		this.args = args;
		SetMessages();
	}

	/// <summary>
	/// The log text also becomes the inner exception's message; for Deserialize it takes precedence
	/// over the inner chain when filling Details.
	/// </summary>
	public PniSerializerException(PniSerializerExceptionType type, string log)
		: this(new Exception(log))
	{
		_item = null;
		this.type = type;
		this.log = log;
		SetMessages();
	}

	public PniSerializerException(PniSerializerExceptionType type, Exception innerException)
		: this(innerException)
	{
		this.type = type;
		SetMessages();
	}

	/// <summary>
	/// Builds the message as the type's translated text plus the extra text in parentheses, so "x"
	/// gives "&lt;text&gt; (x)", and blank extra text adds nothing. This constructor skips the
	/// parameterless one, so only SetMessages fills the text fields.
	/// </summary>
	public PniSerializerException(string additionnalMsg, PniSerializerExceptionType type)
		: base(type.GetTrad() + (string.IsNullOrWhiteSpace(additionnalMsg) ? string.Empty : $" ({additionnalMsg})"))
	{
		this.type = type;
		SetMessages();
	}

	private void SetMessages()
	{
		switch (type)
		{
		case PniSerializerExceptionType.Unknown:
			error = Traduction.TradWord("-369", "-343");
			break;
		case PniSerializerExceptionType.NullArgument:
			error = Traduction.TradWord("-345", "-320");
			break;
		case PniSerializerExceptionType.Serialize:
			error = Traduction.TradWord("-373", "-388");
			// Joins every message down the inner-exception chain, outermost first, one per line:
			// outer A wrapping B wrapping C gives A, B and C on three lines, with the innermost
			// appended after the loop.
			if (InnerException != null)
			{
				Exception innerException = InnerException;
				for (; innerException.InnerException != null; innerException = innerException.InnerException)
				{
					details += innerException.Message;
					if (innerException.InnerException != null)
					{
						details += Environment.NewLine;
					}
				}
				details += innerException.Message;
			}
			break;
		case PniSerializerExceptionType.Deserialize:
			error = Traduction.TradWord("-283", "-312");
			if (!string.IsNullOrEmpty(log))
			{
				details = log;
			}
			else if (InnerException != null)
			{
				Exception innerException = InnerException;
				for (; innerException.InnerException != null; innerException = innerException.InnerException)
				{
					details += innerException.Message;
					if (innerException.InnerException != null)
					{
						details += Environment.NewLine;
					}
				}
				details += innerException.Message;
			}
			break;
		case PniSerializerExceptionType.WriteFile:
		case PniSerializerExceptionType.ReadFile:
			// One translated text per direction; no details are added for file errors.
			error = Traduction.TradWord((type == PniSerializerExceptionType.WriteFile) ? "405" : "255", (type == PniSerializerExceptionType.WriteFile) ? "358" : "322");
			break;
		case PniSerializerExceptionType.DeserializeUnknownElement:
			error = Traduction.TradWord("-327", "-303");
			if (args != null)
			{
				// Produces details such as "Name (Line: 12, Position: 5)" from the node arguments.
				details = string.Empty;
				details += args.Name;
				details = details + " (Line: " + args.LineNumber + ", Position: ";
				details = details + args.LinePosition + ")";
			}
			break;
		case PniSerializerExceptionType.DeserializeUnknownNode:
			error = Traduction.TradWord("-350", "-323");
			if (args != null)
			{
				details = string.Empty;
				details += args.Name;
				details = details + " (Line: " + args.LineNumber + ", Position: ";
				details = details + args.LinePosition + ")";
			}
			break;
		case PniSerializerExceptionType.DeserializeUnknownProperty:
			error = Traduction.TradWord("-356", "-389");
			if (args != null)
			{
				details = string.Empty;
				details += args.Name;
				details = details + " (Line: " + args.LineNumber + ", Position: ";
				details = details + args.LinePosition + ")";
			}
			break;
		case PniSerializerExceptionType.UnknownVersion:
			error = Traduction.TradWord("-389");
			// Log text, when present, is appended after the existing details.
			if (!string.IsNullOrEmpty(log))
			{
				details = details + Environment.NewLine + $"\n{log}";
			}
			break;
		}
	}
}
