/// <summary>
/// Per-bird enum values, saved by name in the BirdStates table.
/// </summary>
public class birdState {
	public enum BIRDSTATE {
		None,
		Me,
		BirdExpert,
	}
}
