// Starts the game: one step of input a line on standard input, one line of what the player sees after it.
using System;

public static class Program
{
    public static void Main()
    {
        Game game = new Game();
        string line;
        // ReadLine gives null at the end of input, which ends the run. One Game serves every line.
        while ((line = Console.ReadLine()) != null)
            Console.WriteLine(game.Play(line));
    }
}
