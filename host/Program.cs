// The start: builds the scene, then reads one command a line from standard input.
using System;

public static class Program
{
	public static void Main()
	{
		Scene scene = new Scene();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			scene.run(line);
		}
	}
}
