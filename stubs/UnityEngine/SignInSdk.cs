// Stand-in for the phone's sign-in SDK (FaceBook / GameCenter): it signs in the user that the
// environment variable SIGNIN_USER names, and answers an empty id when none is set.
using System;

public static class SignInSdk
{
	public static string SignIn()
	{
		return Environment.GetEnvironmentVariable("SIGNIN_USER") ?? string.Empty;
	}
}
