/*
 * Row for a ranking list. Init writes the rank number, ID and value text into three labels, and
 * Clear empties all three.
 */
using UnityEngine;

public class RankInfo : MonoBehaviour {
	public SpriteText Lbl_Rank;
	public SpriteText Lbl_ID;
	public SpriteText Lbl_Values;
	
	public void Init (int TmpRank, string TmpID, string TmpValue)
	{
		Lbl_Rank.Text = TmpRank.ToString();
		Lbl_ID.Text = TmpID;
		Lbl_Values.Text = TmpValue;
	}
	public void Clear ()
	{
		Lbl_Rank.Text = string.Empty;
		Lbl_ID.Text = string.Empty;
		Lbl_Values.Text = string.Empty;
	}
}
