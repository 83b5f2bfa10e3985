/*
 * Holds one callback; Login ignores its arguments and hands the callback a one-element array with
 * SignInSdk.SignIn's result.
 */
using System;

public class SdkManager : MonoSingleton<SdkManager>
{
	private Action<string[]> callback;

	public void SetCallBack(Action<string[]> callback)
	{
		this.callback = callback;
	}

	public void Login(string[] p_params)
	{
		this.callback(new string[]
		{
			SignInSdk.SignIn()
		});
	}
}
