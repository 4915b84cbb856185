/*
 * Fixed table of story-dialog speakers, each with a display name, the resource path of its static
 * sprite, and the side it stands on by default.
 */
using UnityEngine;

public class StoryDialogCharacterData {

	public enum CHARACTER {
		ALEX,
		DORAT_OLDMAN
	}

	public CHARACTER		character;
	public string			name;
	public string			sSprite;
	public bool				defPositionIsLeft;


	public StoryDialogCharacterData(CHARACTER character, string name, string sSprite, bool defPositionIsLeft) {
		this.character=character;
		this.name=name;
		this.sSprite=sSprite;
		this.defPositionIsLeft=defPositionIsLeft;
	}

	/// <summary>
	/// Entries are listed in CHARACTER order, so DATA[(int)c] is the entry for c.
	/// </summary>
	public static StoryDialogCharacterData[] DATA={
		new StoryDialogCharacterData(CHARACTER.ALEX,"(You)","Prefabs/Character/Static/Alex", true),
		new StoryDialogCharacterData(CHARACTER.DORAT_OLDMAN,"Dorat Oldman","Prefabs/Character/Static/Dorat", false)
	};

}
