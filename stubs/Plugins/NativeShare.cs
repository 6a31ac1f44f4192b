// Stand-in for the NativeShare plug-in: collects the share request and prints it; no other apps are on this device.
using System.Collections.Generic;
using UnityEngine;

public class NativeShare
{
	List<string> files = new List<string>();
	string subject = "";
	string text = "";
	string target = "";

	public NativeShare AddFile(string filePath)
	{
		files.Add(filePath);
		return this;
	}

	public NativeShare SetSubject(string subject)
	{
		this.subject = subject;
		return this;
	}

	public NativeShare SetText(string text)
	{
		this.text = text;
		return this;
	}

	public NativeShare SetTarget(string androidPackageName)
	{
		target = androidPackageName;
		return this;
	}

	public void Share()
	{
		Debug.Log("NativeShare files=" + string.Join(",", files) + " subject=" + subject + " text=" + text + " target=" + target);
	}

	public static bool TargetExists(string androidPackageName)
	{
		return false;
	}
}
