/*
 * Pairs a string with a float and round-trips them as "text|number": ToString of ("a", 1.5f) gives
 * "a|1.5", and parse splits it back.
 */
using UnityEngine;
using System;

public class struct_string_float
{
	public string str;
	public float f;

	public struct_string_float(string str,float ff)
	{
		this.str = str;
		f = ff;
	}
	public struct_string_float()
	{}
	public override string ToString()
	{
		return str + "|" + f;
	}
	public static struct_string_float parse(string val)
	{
		struct_string_float a = new struct_string_float();
		// Only the first two parts are used; input without '|' throws at s[1], and the float is
		// read in the current culture.
		string[] s = val.Split("|"[0]);
		a.str = s[0];
		a.f = Convert.ToSingle(s[1]);
		
		return a;
	}
}
