// Stand-in for the host that Unity plays: it puts ClientLuancher in the scene and runs frames;
// each input line clicks the active object it names ("ItemMail 2": the second of them).
using System;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;

public static class Player
{
	public static void Main()
	{
		new GameObject("ClientLuancher").AddComponent<ClientLuancher>();
		Task<string> input = Task.Run(Console.ReadLine);
		while (!input.IsCompleted || input.Result != null)
		{
			Engine.Frame();
			if (input.IsCompleted)
			{
				Engine.Click(input.Result);
				input = Task.Run(Console.ReadLine);
			}
			Thread.Sleep(30);
		}
	}
}
