using System;

[AttributeUsage(AttributeTargets.Assembly)]
[global::System.Runtime.InteropServices.ComVisible(false)]
public sealed class DotfuscatorAttribute : Attribute
{
	private string text;

	private int number;

	public string A
	{
		get
		{
			return text;
		}
	}

	public int C
	{
		get
		{
			return number;
		}
	}

	public DotfuscatorAttribute(string a, int c)
	{
		text = a;
		number = c;
	}
}
