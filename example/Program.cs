// The start: the host's part that Unity plays. It builds the scene, reads what the player does,
// one command a line, passes it to the game as Unity would pass touches and clicks, and prints
// what the screen would show.
using System;
using System.Linq;
using UnityEngine;

namespace ALSAFEN.Example
{
    public static class Program
    {
        private const string Help = "commands: list | open N | play N | pick WORD | hint | undo | back | quit";

        public static void Main(string[] args)
        {
            int language = args.Length > 0 && args[0] == "2" ? 2 : 1;
            Scene scene = Scene.Load(language);
            Console.WriteLine(Help);

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                // Splitting at the first space only keeps the rest whole, so "pick ice cream"
                // gives the command "pick" and the argument "ice cream".
                string[] words = line.Trim().Split(' ', 2);
                string command = words[0].ToLowerInvariant();
                string argument = words.Length > 1 ? words[1].Trim() : string.Empty;
                // Quit is checked before the echo, so it ends the loop without being printed; end
                // of input ends it too.
                if (command == "quit")
                {
                    break;
                }
                Console.WriteLine("> " + line.Trim());
                // A bad number from int.Parse or an index out of range is only logged, and the
                // loop goes on to show the board and read the next line.
                try
                {
                    Run(scene, command, argument);
                }
                catch (Exception e)
                {
                    // Unity logs an exception in a script and goes on with the next frame.
                    UnityEngine.Debug.Log(e);
                }
                Show(scene);
            }
        }

        private static void Run(Scene scene, string command, string argument)
        {
            switch (command)
            {
                case "list":
                    for (int i = 0; i < scene.Packages.Count; i++)
                    {
                        LoadDataFromJson package = scene.Packages[i];
                        // A package whose button can be clicked shows its score text; any other
                        // shows as locked.
                        string state = package.button.interactable ? "open   " + package.scoreTxt.text : "locked";
                        Console.WriteLine($"{i + 1}. {package.name,-22} {package.InGameLabel,-22} {state}");
                    }
                    break;
                case "open":
                    // N counts from 1, so "open 1" clicks the button of Packages[0], which hands
                    // that package on to the GameManager.
                    scene.Packages[int.Parse(argument) - 1].button.OnPointerClick();
                    break;
                case "play":
                    // The level number also counts from 1, so "play 1" starts level index 0.
                    scene.GameManager.OnLevelButtonClicked(int.Parse(argument) - 1);
                    break;
                case "pick":
                    // Pick compares tile letters exactly, so the word is upper-cased first.
                    scene.Pick(argument.ToUpperInvariant());
                    break;
                case "hint":
                    scene.GameManager.OnHintButtonClicked();
                    break;
                case "undo":
                    scene.GameManager.OnUndoButtonClicked();
                    break;
                case "back":
                    scene.GameManager.OnBackButtonClicked();
                    break;
                default:
                    Console.WriteLine(Help);
                    break;
            }
        }

        private static void Show(Scene scene)
        {
            // With no board active, no level is open and nothing more is printed.
            if (scene.Board == null)
            {
                return;
            }
            Console.WriteLine("clue:  " + scene.Translation.text);
            Console.WriteLine("tiles: " + string.Join(" ", scene.Tiles.Select(t => t.Alphabet)));
            Console.WriteLine("slots: " + scene.SlotRow());
        }
    }
}
