// The start: builds the escape-game scene (or, given MinigameManager, the vegetable scene) and
// plays it by one typed command a line until quit, the end of input or a scene change.
using System;

public static class Program
{
    public static void Main(string[] args)
    {
        Stage stage = Stage.Build(args.Length > 0 ? args[0] : "GameManager");
        Console.WriteLine(stage.Screen());
        string line;
        while (!stage.SceneChanged && (line = Console.ReadLine()) != null && line.Trim() != "quit") {
            Console.WriteLine("> " + line);
            Console.WriteLine(stage.Do(line));
        }
        stage.Close();
    }
}
