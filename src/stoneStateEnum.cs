/// <summary>
/// Per-stone enum values, saved by name in the StoneStates table.
/// </summary>
public class stoneState {
	public enum STONESTATE {
		none,
		me,
		prince,
	}
}
