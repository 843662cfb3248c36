using System.IO;
using UnityEngine;

/// <summary>
/// The start: does Unity's part. It registers the scenes and prefabs, starts the scene Loading
/// (or the one after --scene), runs frames, and plays the player's commands, one a line, from
/// standard input or from the file given as argument.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        string scene = "Loading";
        string file = null;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--scene") scene = args[++i];
            else file = args[i];
        }

        SceneFile.RegisterAll();
        Engine.Start(scene);
        Engine.Run(1);

        TextReader input = file != null ? File.OpenText(file) : System.Console.In;
        string line;
        while ((line = input.ReadLine()) != null && Commands.Run(line, System.Console.Out))
        {
        }
        return 0;
    }
}
