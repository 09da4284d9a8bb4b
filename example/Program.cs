using System;

// Plays the menu and gameplay scenes once, from level select to the next level's mission.
// Usage: dotnet run --project example -- N   (N: the level to pick, 1 when left out)
public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.PlayThrough(args.Length > 0 ? int.Parse(args[0]) : 1, Console.WriteLine);
	}
}
