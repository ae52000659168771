/// <summary>
/// Each Clip member equals its non-clip counterpart plus four; for example, StrokeClip is five.
/// </summary>
internal enum PaintOperator : int
{
	Fill = 0,
	Stroke = 1,
	FillThenStroke = 2,
	Neither = 3,
	FillClip = 4,
	StrokeClip = 5,
	FillThenStrokeClip = 6,
	NeitherClip = 7,
}
