using System;

// Reads a command a line and prints what a player would see and hear after it.
Host host = new Host();
Console.WriteLine(host.Describe());
string line;
while ((line = Console.ReadLine()) != null)
{
	Console.WriteLine(host.Run(line));
}
