using UnityEngine;

/// <summary>
/// The game's joint to Facebook's login; "facebooklogin" is 1 while logged in.
/// </summary>
public static class FacebookService {

	public static void ConnectWithFacebook()
	{
		Facebook.LogIn (loggedIn => {
			if (loggedIn) {
				PlayerPrefs.SetInt ("facebooklogin", 1);
			}
		});
	}

	public static void DisConnectWithFacebook()
	{
		Facebook.LogOut ();
	}
}
