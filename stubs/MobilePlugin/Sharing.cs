// Stand-in for the third-party mobile plugin's sharing, not a social network: it prints what would be shared.
using UnityEngine;

public static class UM_ShareUtility
{
	public static void FacebookShare(string text) => Engine.Print("share: " + text);
}
