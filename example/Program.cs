// The terminal host: plays the game with the commands read from standard input, until the game
// quits or the input ends.
using System;
using UnityEngine;

Host host = new Host();
Console.Write(host.Report());
string line;
while (!PlayerLoop.quit && (line = Console.ReadLine()) != null)
{
    if (Console.IsInputRedirected)
    {
        Console.WriteLine("> " + line);
    }
    Console.Write(host.Command(line));
}
