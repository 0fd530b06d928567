// The start: plays Unity's part for the game's scripts. It registers the scenes, loads the first
// one and runs frames on the commands typed on standard input, one a line (see README).
using System;

namespace Example
{
    public static class Program
    {
        public static void Main()
        {
            Commands.Start();
            string line;
            while (!UnityEngine.Application.quitCalled && (line = Console.ReadLine()) != null)
            {
                Commands.Execute(line);
            }
        }
    }
}
