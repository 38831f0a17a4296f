// Stand-in for the Jun multi-language plug-in, which no registry serves: keeps the game's current
// language and prints it when it changes.
using System;
using UnityEngine;

public static class Jun_MultiLanguage
{
    static SystemLanguage? langue;

    public static void SetSystemLanguage(SystemLanguage language)
    {
        if (langue != language)
        {
            langue = language;
            Console.WriteLine("[language] " + language);
        }
    }
}
