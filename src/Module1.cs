/*
 * Builds a string by XOR-ing each character with an integer key; calls from any other assembly get
 * null instead.
 */
using System.Reflection;
using System.Text;

internal class Module1
{
	public static string SERT(string e, int n)
	{
		if (Assembly.GetExecutingAssembly().FullName != Assembly.GetCallingAssembly().FullName)
		{
			return null;
		}
		StringBuilder stringBuilder = new StringBuilder();
		string text = e;
		for (int num = 0; num < text.Length; num++)
		{
			// The cast to char keeps only the low 16 bits of each XOR result.
			stringBuilder.Append((char)(text[num] ^ n));
		}
		return stringBuilder.ToString();
	}
}
