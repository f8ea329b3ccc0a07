// The start: plays the engine's part. It builds the scenes, loads the first one and runs the
// typed lines from standard input until the input ends.
using System;

public static class Program
{
    public static void Main()
    {
        // Saved values outlive the program, as they do on a device.
        Host.Boot("PlayerPrefs.txt");
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            Host.Execute(line);
        }
    }
}
