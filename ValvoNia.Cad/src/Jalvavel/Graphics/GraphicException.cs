/*
 * An exception for failures in getting a graphic resource, carrying an EntityErrorType and a
 * details string next to a fixed message; either constructor sets both, and details defaults to
 * empty.
 */
using System;

namespace Jalvavel.Graphics;

public sealed class GraphicException : ApplicationException {

	public EntityErrorType ErrorType {
		get {
			return errorType;
		}
	}

	public String Details {
		get {
			return details;
		}
	}

	public GraphicException(EntityErrorType errorType, String details = "")
		: base("Can't get graphic resource") {
		this.errorType = errorType;
		this.details = details;
	}

	/// <summary>
	/// Passes the causing exception to the base class as InnerException, while the message stays
	/// the same fixed text.
	/// </summary>
	public GraphicException(EntityErrorType errorType, Exception ex, String details = "")
		: base("Can't get graphic resource", ex) {
		this.errorType = errorType;
		this.details = details;
	}
	private EntityErrorType errorType;
	private String details;
}
