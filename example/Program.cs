// The start: loads scene 1 (the game), or scene 2 (the screen stack) with the argument "stack",
// then runs one command a line from standard input until "quit" or the end of the input.
using System;

if (args.Length > 0 && args[0] == "stack")
	Scenes.Stack();
else
	Scenes.Game();
string line;
while ((line = Console.ReadLine()) != null)
{
	Console.WriteLine("> " + line);
	if (!Scenes.Command(line))
		break;
}
