using System;

// Does the engine's part: builds the scene, then runs the typed commands until the input ends.
Scene.Build();
Console.WriteLine(Commands.Help);
string line;
while ((line = Console.ReadLine()) != null)
{
    Commands.Run(line);
}
