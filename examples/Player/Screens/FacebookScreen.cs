using UnityEngine;

/// <summary>
/// The Facebook sign-in: FacebookManager with the "LogInButton" and "LogOutButton" wired to LogIn and LogOut.
/// </summary>
[Screen("facebook")]
public static class FacebookScreen
{
	public static void Build()
	{
		GameObject fb = Scene.Make("facebook");
		fb.AddComponent<FacebookManager>();
		Button("LogInButton", fb, "Log in", "LogIn");
		Button("LogOutButton", fb, "Log out", "LogOut");
	}

	static void Button(string name, GameObject target, string label, string function)
	{
		UIButtonMessage button = Scene.Make<UIButtonMessage>(name, target);
		button.target = target;
		button.functionName = function;
		Scene.Make<UILabel>("Label", button.gameObject).text = label;
	}
}
