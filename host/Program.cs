// The host: plays Unity's part. Loads a scene, then reads the player's commands from standard input.
using System;
using UnityEngine;

static class Program {
    static int Main(string[] args) {
        string prefsFile = "prefs.txt", scene = "start";
        for (int i = 0; i < args.Length; i++) {
            if (args[i] == "--prefs" && i + 1 < args.Length) prefsFile = args[++i];
            else scene = args[i];
        }
        Player.Start(prefsFile, scene);
        string line;
        while ((line = Console.ReadLine()) != null) {
            string error = Player.Command(line);
            if (error != null) Console.WriteLine(error);
        }
        PlayerPrefs.SaveTo(prefsFile);
        return 0;
    }
}
