using UnityEngine;

/// <summary>
/// Base of the eight vegetable skills that SpriteManage adds to its own object, one for each kind
/// on the board. A released line of 5 or more of an unlocked kind plays that kind's line skill
/// instead of the plain clear: PlaySkill clears the line but its last tile, which plays the skill
/// animation, and ReadyLinksSkill then times RemoveLast, LinksSkill and StartDown by name. The
/// tiers are 5–7, 8–9 and 10 or more links; a ten-link skill sets SpriteManage.isTenSkill, and
/// EndMove then calls PlaySkillSecondAttack once the board has refilled. The same component also
/// draws and plays the kind's hero skill.
/// </summary>
public class VSkillBase : MonoBehaviour
{
	public LevelMapType type;

	/// <summary>
	/// Line length after ReSetLinkedNumByGrade, so it picks the tier the hero's grade allows.
	/// </summary>
	public int linkedNum;

	/// <summary>
	/// Cell of the line's last tile, where the skill is centred.
	/// </summary>
	public int endRow;
	public int endCol;

	public void Init()
	{
		InitType();
	}

	public virtual void InitType()
	{
	}

	/// <summary>
	/// The hero's grade caps the tier: grade 1 has only the 5-link skill, grade 2 adds the 8-link
	/// skill and grade 3 or more the 10-link one. For example a 9-link line of a grade-1 hero counts
	/// as 7, and a 12-link line of a grade-2 hero as 9.
	/// </summary>
	public int ReSetLinkedNumByGrade(int num)
	{
		int grade = GameDate.GetOnePcLv((int)type);
		if (grade <= 1 && num >= 8)
		{
			return 7;
		}
		if (grade == 2 && num >= 10)
		{
			return 9;
		}
		return num;
	}

	/// <summary>
	/// Preview while the line is drawn; lines under 5 show nothing.
	/// </summary>
	public virtual void DisplayLinkSkillSelectedBoard(int row, int col, int num)
	{
		int i = ReSetLinkedNumByGrade(num);
		if (i >= 5 && i < 8)
		{
			FiveLinksSelectedBoard(row, col);
		}
		if (i >= 8 && i < 10)
		{
			EightLinksSelectedBoard(row, col);
		}
		if (i >= 10)
		{
			TenLinksSelectedBoard(row, col);
		}
	}

	public virtual void FiveLinksSelectedBoard(int row, int col)
	{
	}

	public virtual void EightLinksSelectedBoard(int row, int col)
	{
	}

	/// <summary>
	/// A ten-link line clears what an eight-link one does, so it shows the same cells unless the
	/// skill draws its own.
	/// </summary>
	public virtual void TenLinksSelectedBoard(int row, int col)
	{
		EightLinksSelectedBoard(row, col);
	}

	/// <summary>
	/// Called by SpriteManage.PlaySkillByLine with the released line still in touchList. Every
	/// tile of the line but the last is cleared now, as a line clear; the last one stays to play
	/// the skill until RemoveLast.
	/// </summary>
	public void PlaySkill(int num)
	{
		linkedNum = ReSetLinkedNumByGrade(num);
		GameObject last = SpriteManage.Instance.touchList[SpriteManage.Instance.touchList.Count - 1];
		endRow = last.GetComponent<VTSprite>().Row;
		endCol = last.GetComponent<VTSprite>().Col;

		for (int i = 0; i < SpriteManage.Instance.touchList.Count - 1; i++)
		{
			SpriteManage.Instance.RemoveSprite(SpriteManage.Instance.touchList[i].GetComponent<VTSprite>(), true, VTSprite.KilledType.ByLine);
		}

		if (linkedNum >= 8)
		{
			HeroManage.Instance.PlaySkill02(type);
		}
		else
		{
			HeroManage.Instance.PlaySkill01(type);
		}
		ReadyLinksSkill();
	}

	public virtual void ReadyLinksSkill()
	{
	}

	public virtual void LinksSkill()
	{
	}

	public virtual void PlaySkillSecondAttack()
	{
	}

	public virtual void ReadyHeroSkill(int row, int col, bool isScoreToSkill = false)
	{
	}

	public virtual void PlayHeroSkill()
	{
	}

	/// <summary>
	/// The line's last tile plays its skill animation in front of the board.
	/// </summary>
	public void PlaySkillAnimation()
	{
		GameObject obj = SpriteManage.Instance.appearBuffer.IsHave(endRow, endCol);
		if (obj != null)
		{
			obj.GetComponent<VTSprite>().PlaySkillAnimation();
		}
	}

	/// <summary>
	/// The kind's second sound, the one its line skill plays.
	/// </summary>
	public void PlaySkillAnimationSound()
	{
		switch (type)
		{
			case LevelMapType.Fanqie:
				SoundManage.Instance.PlaySound("V_tomatoS2");
				break;
			case LevelMapType.Tudou:
				SoundManage.Instance.PlaySound("V_potatoS2");
				break;
			case LevelMapType.Luobo:
				SoundManage.Instance.PlaySound("V_radishS2");
				break;
			case LevelMapType.Yangcong:
				SoundManage.Instance.PlaySound("V_onionS2");
				break;
			case LevelMapType.Mogu:
				SoundManage.Instance.PlaySound("V_mushroomS2");
				break;
			case LevelMapType.Wandou:
				SoundManage.Instance.PlaySound("V_peaS2");
				break;
			case LevelMapType.Qiezi:
				SoundManage.Instance.PlaySound("V_eggplantS2");
				break;
			case LevelMapType.Lajiao:
				SoundManage.Instance.PlaySound("V_pepperS2");
				break;
		}
	}

	/// <summary>
	/// Clears the line's last tile, still counted as part of the line, and ends the line.
	/// </summary>
	public virtual void RemoveLast()
	{
		GameObject obj = SpriteManage.Instance.appearBuffer.IsHave(endRow, endCol);
		if (obj != null)
		{
			SpriteManage.Instance.RemoveSprite(obj.GetComponent<VTSprite>(), true, VTSprite.KilledType.ByLine);
		}
		SpriteManage.Instance.touchList.Clear();
	}

	public void StartDown()
	{
		SpriteManage.Instance.StartDownSprites();
	}

	public bool IsIndexRight(int row, int col)
	{
		return SpriteManage.Instance.IsInLevelData(row, col);
	}

	/// <summary>
	/// Clears one cell as the skills do: the box seal first, then a Normal tile goes to the pool
	/// and a frozen, gassed or stone tile only loses that state; an empty cell loses its stone, or
	/// its mud when it had no stone.
	/// </summary>
	public static void RemoveCell(int row, int col)
	{
		BoxManage.Instance.RemoveSeal(GridsManage.Instance.GetMapPos(row, col), row, col, true);
		GameObject obj = SpriteManage.Instance.appearBuffer.IsHave(row, col);
		if (obj != null)
		{
			VTSprite vSprite = obj.GetComponent<VTSprite>();
			if (vSprite.CurrentState == VTSprite.VTState.Normal)
			{
				SpriteManage.Instance.RemoveSprite(vSprite, true, VTSprite.KilledType.BySkill);
			}
			else
			{
				vSprite.Eliminate(VTSprite.KilledType.BySkill);
			}
		}
		else if (!StoneManage.Instance.RemoveStone(row, col))
		{
			MudManage.Instance.RemoveMud(row, col);
		}
	}

	/// <summary>
	/// For the effects that sweep the board (the potato and radish hero skills, the eggplant line):
	/// clears the board cell under pos once when the effect enters it. lastCell holds the cell
	/// cleared last as row * 100 + col, and -1 off the board.
	/// </summary>
	public static void SweepCell(Vector3 pos, ref int lastCell)
	{
		if (!GridsManage.Instance.IsPosInLeveDatalGrid(pos))
		{
			lastCell = -1;
			return;
		}
		GridsManage.RowAnCol cell = GridsManage.Instance.GetRowAnColByPos(pos);
		if (cell.row * 100 + cell.col != lastCell)
		{
			lastCell = cell.row * 100 + cell.col;
			RemoveCell(cell.row, cell.col);
		}
	}
}
