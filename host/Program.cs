using System;
using System.Linq;
using UnityEngine;

// The start: builds the scenes, starts MainMenuScene and reads the host's commands, one a line.
// At the end of input the game quits as on a device.
Game.Boot(args.Contains("android"));
string line;
while (!Engine.HasQuit && (line = Console.ReadLine()) != null) Game.Run(line);
if (!Engine.HasQuit) Application.Quit();
