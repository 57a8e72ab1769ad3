using System;

/// <summary>
/// Starts the game and runs the commands typed on standard input; the end of the input quits.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Host.Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            if (!Host.Execute(line))
            {
                return;
            }
        }
        Host.Execute("quit");
    }
}
