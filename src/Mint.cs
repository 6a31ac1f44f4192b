/*
 * Holds a ulong in memory only as its XOR with a fixed key. Every read decodes through the value
 * property and every write re-encodes. The operators decode both sides, compute on plain ulong
 * values and wrap the result in a new mint. For example, new mint(5) stores 5 XOR key, and value
 * returns key XOR (5 XOR key), which is 5.
 */
using System;
using UnityEngine;
[Serializable]
public class mint
{
	
	private ulong Value;
	
	/// <summary>
	/// This instance field has an initializer, so it is set before the constructor body encodes the
	/// value with it.
	/// </summary>
	private ulong encodeKey = 64155;
	
	public mint(ulong value)
	{
		this.Value = (value ^ this.encodeKey);
	}
	
	public ulong value
	{
		get
		{
			return this.encodeKey ^ this.Value;
		}
		set
		{
			this.Value = (this.encodeKey ^ value);
		}
	}
	
	public override string ToString()
	{
		return this.value.ToString();
	}
	
	/// <summary>
	/// The arithmetic operators build a new mint and leave their operands unchanged. A null mint
	/// operand throws NullReferenceException when its value is read. Dividing, or taking modulo, by
	/// a zero value throws DivideByZeroException.
	/// </summary>
	public static mint operator +(mint v1, mint v2)
	{
		return new mint(v1.value + v2.value);
	}
	
	public static mint operator +(ulong v1, mint v2)
	{
		return new mint(v1 + v2.value);
	}
	
	public static mint operator +(mint v1, ulong v2)
	{
		return new mint(v1.value + v2);
	}
	
	public static mint operator -(mint v1, mint v2)
	{
		return new mint(v1.value - v2.value);
	}
	
	public static mint operator -(ulong v1, mint v2)
	{
		return new mint(v1 - v2.value);
	}
	
	public static mint operator -(mint v1, ulong v2)
	{
		return new mint(v1.value - v2);
	}
	
	public static mint operator *(mint v1, mint v2)
	{
		return new mint(v1.value * v2.value);
	}
	
	public static mint operator *(ulong v1, mint v2)
	{
		return new mint(v1 * v2.value);
	}
	
	public static mint operator *(mint v1, ulong v2)
	{
		return new mint(v1.value * v2);
	}
	
	public static mint operator /(mint v1, mint v2)
	{
		return new mint(v1.value / v2.value);
	}
	
	public static mint operator /(ulong v1, mint v2)
	{
		return new mint(v1 / v2.value);
	}
	
	public static mint operator /(mint v1, ulong v2)
	{
		return new mint(v1.value / v2);
	}
	
	public static mint operator %(mint v1, mint v2)
	{
		return new mint(v1.value % v2.value);
	}
	
	public static mint operator %(ulong v1, mint v2)
	{
		return new mint(v1 % v2.value);
	}
	
	public static mint operator %(mint v1, ulong v2)
	{
		return new mint(v1.value % v2);
	}
	
	/// <summary>
	/// Unlike the binary operators, ++ and -- change the operand in place and return that same
	/// instance. Every reference to it therefore sees the new value.
	/// </summary>
	public static mint operator ++(mint v1)
	{
		v1.value += 1LU;
		return v1;
	}
	
	public static mint operator --(mint v1)
	{
		v1.value -= 1LU;
		return v1;
	}
	
	/// <summary>
	/// Equality compares decoded values, so two separate mints holding the same number compare
	/// equal.
	/// </summary>
	public static bool operator ==(mint v1, mint v2)
	{
		return v1.value == v2.value;
	}
	
	public static bool operator ==(ulong v1, mint v2)
	{
		return v1 == v2.value;
	}
	
	public static bool operator ==(mint v1, ulong v2)
	{
		return v1.value == v2;
	}
	
	public static bool operator !=(mint v1, mint v2)
	{
		return !(v1.value == v2.value);
	}
	
	public static bool operator !=(ulong v1, mint v2)
	{
		return !(v1 == v2.value);
	}
	
	public static bool operator !=(mint v1, ulong v2)
	{
		return !(v1.value == v2);
	}
	
	public static bool operator <(mint v1, mint v2)
	{
		return v1.value < v2.value;
	}
	
	public static bool operator <(ulong v1, mint v2)
	{
		return v1 < v2.value;
	}
	
	public static bool operator <(mint v1, ulong v2)
	{
		return v1.value < v2;
	}
	
	public static bool operator >(mint v1, mint v2)
	{
		return v1.value > v2.value;
	}
	
	public static bool operator >(ulong v1, mint v2)
	{
		return v1 > v2.value;
	}
	
	public static bool operator >(mint v1, ulong v2)
	{
		return v1.value > v2;
	}
	
	public static bool operator <=(mint v1, mint v2)
	{
		return v1.value <= v2.value;
	}
	
	public static bool operator <=(ulong v1, mint v2)
	{
		return v1 <= v2.value;
	}
	
	public static bool operator <=(mint v1, ulong v2)
	{
		return v1.value <= v2;
	}
	
	public static bool operator >=(mint v1, mint v2)
	{
		return v1.value >= v2.value;
	}
	
	public static bool operator >=(ulong v1, mint v2)
	{
		return v1 >= v2.value;
	}
	
	public static bool operator >=(mint v1, ulong v2)
	{
		return v1.value >= v2;
	}
}
