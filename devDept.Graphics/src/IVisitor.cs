/// <summary>
/// A single-method visitor interface that accepts a ContentVisitorTarget.
/// </summary>
internal interface IVisitor
{
	void Accept(ContentVisitorTarget target);
}
