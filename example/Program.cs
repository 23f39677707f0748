// The start: does the engine's part. It opens the title screen and plays one typed command a line
// (see Player) until the input ends or the game quits.
using System;
using UnityEngine;

Scenes.Begin();
string line;
while ((!Application.quit)&&((line=Console.ReadLine())!=null))
	Player.Run(line);
