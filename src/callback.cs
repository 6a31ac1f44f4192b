/// <summary>
/// Delegate types for listener lists; callbackStirngInt gets a planet id and its new level.
/// </summary>
public class callback {
	public delegate void callbackVoid();
	public delegate void callbackInt(int value);
	public delegate void callbackBool(bool result);
	public delegate void callbackStirng(string value);
	public delegate void callbackStirngBool(string value, bool result);
	public delegate void callbackStirngInt(string id, int level);
}
