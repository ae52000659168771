using ValvoNia.Cad.Cam3D.Graphics;
using System.Collections.Generic;

namespace ValvoNia.Cad.Cam3D.Optimizing;

/// <summary>
/// Nesting 과 관련된 정보 클래스
/// </summary>
public class Nestings : Cam3DList<Nesting>
{
	/// <summary>
	/// Returns a snapshot copy, so changes to the returned list do not affect this collection.
	/// </summary>
	public override List<Nesting> Items => new(this);
	/// <summary>
	/// 생성자
	/// </summary>
	public Nestings() : base(ItemType.Nesting)
    {

    }
	/// <summary>
	/// 복사 생성자
	/// </summary>
	/// <param name="clone">복사할 원본</param>
	public Nestings(Nestings clone) : base(clone)
	{
		// Each entry is cloned, so the copy shares no nesting instances with the source.
		for (int i = 0; i < clone.Count; ++i)
			this.Add((Nesting)clone[i].Clone());
	}
	/// <summary>
	/// 복사본을 반환한다.
	/// </summary>
	/// <returns>복사본</returns>
	public override object Clone() => new Nestings(this);

	public Nesting? FindItem(Nesting nesting)
    {
		foreach(Nesting n in this)
        {
			// Uses the == operator declared for Nesting rather than reference identity; returns
			// the first match, or null if none.
			if (n == nesting) return n;
        }
		return null; 
    }
}
