using System;
using UnityEngine;

// Loads scene 0, then reads one command a line until quit or the end of the input.
Host.Start();
string line;
while (!Engine.quit && (line = Console.ReadLine()) != null)
{
    try
    {
        Host.Do(line);
    }
    catch (Exception e)
    {
        Console.WriteLine("Error: " + e.Message);
    }
}
