// Stand-in for the game's Android activity and the ad, billing and sign-in services behind it,
// which are not rebuilt here. Every call is printed; a payment is always answered unpaid (payFailed
// to the object named "SDKManager", as the activity's own reply would be); Quit ends the run like
// Application.Quit; nothing else answers. See README.md.
using System.Text.Json;
using UnityEngine;

public class UnityPlayerActivity : AndroidJavaObject
{
	public static readonly UnityPlayerActivity current = new UnityPlayerActivity();

	public override void Call(string methodName, params object[] args)
	{
		string[] shown = new string[args.Length];
		for (int i = 0; i < args.Length; i++)
			shown[i] = args[i] is string[] ? "[" + string.Join(", ", (string[])args[i]) + "]" : args[i].ToString();
		Host.Out.WriteLine("[activity] " + methodName + "(" + string.Join(", ", shown) + ")");

		if (methodName == "pay")
		{
			string reply = JsonSerializer.Serialize(new { param = args[3].ToString(), msg = "no payment service on this machine" });
			GameObject sdk = GameObject.Find("SDKManager");
			if (sdk != null) sdk.SendMessage("payFailed", reply);
		}
		else if (methodName == "Quit")
		{
			Application.Quit();
		}
	}
}
