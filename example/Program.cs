// The example's start: stands in for Unity opening the game, then reads a person's actions from
// standard input. The save file goes to the folder given as first argument, else the current one.
using System;
using System.IO;
using UnityEngine;

Application.persistentDataPath = args.Length > 0 ? args[0] : Directory.GetCurrentDirectory();
Scenes.Enregistrer();
Joueur joueur = new Joueur();
Console.WriteLine(Joueur.Usage);
while (Console.ReadLine() is string ligne && joueur.Executer(ligne))
{
}
