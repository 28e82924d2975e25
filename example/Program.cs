// The start: one action a line on standard input, one line of what the screen shows after each.
using System;

Game game = new Game();
Console.WriteLine(game.Screen());
string line;
while (!UnityEngine.Engine.quit && (line = Console.ReadLine()) != null)
{
	if (Console.IsInputRedirected) Console.WriteLine("> " + line);        // so a piped run reads as a transcript.
	Console.WriteLine(game.Do(line));
}
