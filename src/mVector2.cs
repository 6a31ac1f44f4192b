/*
 * Keeps two integers XORed with a fixed key inside a Vector2. The setter truncates each component
 * to an int, so 2.7 comes back as 2.
 */
using UnityEngine;
public class mVector2{
	private Vector2 Value;
	private int encodeKey = 64155;
	
	public mVector2(int x, int y){
		Value = new Vector2(x ^ encodeKey, y ^ encodeKey);
	}
	public Vector2 value{
		get{return new Vector2((int)Value.x ^ encodeKey, (int)Value.y ^ encodeKey);}
		set{Value = new Vector2((int)value.x ^ encodeKey, (int)value.y ^ encodeKey);}
	}
}
