/*
 * Maps a numeric level id to a short hint string shown as guiding text, filling the text once when
 * the object is built from the id it is given. Only levels 1, 2, 3 and 21 get a non-empty hint.
 */
using UnityEngine;

public class GuidingTextScript {
	private int selectedLevelId;
	private string guidingText;
	/// <summary>
	/// If the id is outside 1 to 40, no case matches and GuidingText stays null rather than empty.
	/// </summary>
	public GuidingTextScript(int selectedLevelId)
	{
		this.selectedLevelId = selectedLevelId;
		setGuidingText(SelectedLevelId);
	}
	public int SelectedLevelId {
		get {
			return selectedLevelId;
		}
		// Changing the id here does not recompute GuidingText; call setGuidingText afterwards to
		// refresh it.
		set {
			selectedLevelId = value;
		}
	}
	public string GuidingText {
		get {
			return guidingText;
		}
		set {
			guidingText = value;
		}
	}
	/// <summary>
	/// Uses the levelId argument, not the stored SelectedLevelId, and never updates that field, so
	/// the two can disagree after a direct call.
	/// </summary>
	public void setGuidingText(int levelId)
	{

		switch(levelId)
		{
		case 1:
			GuidingText="Clear all woods by Making words having woods in them";
			break;
		case 2:
			GuidingText="Try to make words with Letters having high points";
			break;
		case 3:
			GuidingText="Try to make words with Letters having high points";
			break;
		case 4:
			// Levels 4 to 40, except 21, get an empty string, which callers can tell apart from
			// the null left by an unknown id.
			GuidingText=string.Empty;
			break;
		case 5:
			GuidingText=string.Empty;
			break;
		case 6:
			GuidingText=string.Empty;
			break;
		case 7:
			GuidingText=string.Empty;
			break;
		case 8:
			GuidingText=string.Empty;
			break;
		case 9:
			GuidingText=string.Empty;
			break;
		case 10:
			GuidingText=string.Empty;
			break;
		case 11:
			GuidingText=string.Empty;
			break;
		case 12:
			GuidingText=string.Empty;
			break;
		case 13:
			GuidingText=string.Empty;
			break;
		case 14:
			GuidingText=string.Empty;
			break;
		case 15:
			GuidingText=string.Empty;
			break;
		case 16:
			GuidingText=string.Empty;
			break;
		case 17:
			GuidingText=string.Empty;
			break;
		case 18:
			GuidingText=string.Empty;
			break;
		case 19:
			GuidingText=string.Empty;
			break;
		case 20:
			GuidingText=string.Empty;
			break;
		case 21:
			GuidingText="Try to make words with Letters having high points";
			break;
		case 22:
			GuidingText=string.Empty;
			break;
		case 23:
			GuidingText=string.Empty;
			break;
		case 24:
			GuidingText=string.Empty;
			break;
		case 25:
			GuidingText=string.Empty;
			break;
		case 26:
			GuidingText=string.Empty;
			break;
		case 27:
			GuidingText=string.Empty;
			break;
		case 28:
			GuidingText=string.Empty;
			break;
		case 29:
			GuidingText=string.Empty;
			break;
		case 30:
			GuidingText=string.Empty;
			break;
		case 31:
			GuidingText=string.Empty;
			break;
		case 32:
			GuidingText=string.Empty;
			break;
		case 33:
			GuidingText=string.Empty;
			break;
		case 34:
			GuidingText=string.Empty;
			break;
		case 35:
			GuidingText=string.Empty;
			break;
		case 36:
			GuidingText=string.Empty;
			break;
		case 37:
			GuidingText=string.Empty;
			break;
		case 38:
			GuidingText=string.Empty;
			break;
		case 39:
			GuidingText=string.Empty;
			break;
		// There is no default case, so an id above 40 or below 1 keeps whatever text was set
		// before.
		case 40:
			GuidingText=string.Empty;
			break;
		}
	}
}
