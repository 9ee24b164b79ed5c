// Stand-in for the server that checks the code of the DVD offer (a purchase made elsewhere). The check
// stays in force: this stand-in refuses every code ("0"), and no key is made for it.
using System.Collections.Generic;

public static class DVDCodeServer
{
	public static readonly List<string> codesAsked = new List<string>();

	public static string Redeem(string code)
	{
		codesAsked.Add(code);
		return "0";
	}
}
