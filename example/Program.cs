// The start: does the player's part and no more. It registers the four scenes, opens scene 0 and
// runs the typed commands that README.md lists from standard input, one a line, until quit or the
// end of input.
using System;
using UnityEngine;

Scenes.Register();
Player.Load(0);
string line;
while (!Player.Quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
    Commands.Run(line);
