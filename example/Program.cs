/*
 * Runs the plugin against the stub game data and prints what it changes. It seeds the cards and
 * six starter decks, invokes the plugin's private Awake by reflection and lists each deck's cards.
 * It then drives the ascension menu calls in a fixed order and prints the save counters after each
 * one.
 */
using DiskCardGame;
using MagnificusModStarterDecks;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

// The deck cards on the next lines are looked up by name in this list, so it must be filled first.
ScriptableObjectLoader<CardInfo>.AllData = "Squirrel Stoat Goat Urayuli RingWorm AntQueen AntFlying Ant Cuckoo mag_masterkraken Raccoon mag_skelemage mag_gemabsorber DireWolf"
    .Split(' ').Select(name => new CardInfo() { name = name }).ToList();
foreach (string title in new[] { "Moose Blood", "Ants", "Submersibles", "Bones", "One True God", "Vanilla" })
{
    ScriptableObjectLoader<StarterDeckInfo>.AllData.Add(new StarterDeckInfo() { title = title, cards = new List<CardInfo>() { CardLoader.GetCardByName("Squirrel"), CardLoader.GetCardByName("Stoat") } });
}

// Awake is non-public, so it is found with the NonPublic and Instance flags and invoked on a fresh
// Plugin with no arguments.
typeof(Plugin).GetMethod("Awake", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new Plugin(), null);
foreach (StarterDeckInfo deck in ScriptableObjectLoader<StarterDeckInfo>.AllData)
{
    Console.WriteLine($"{deck.title}: {string.Join(", ", deck.cards.Select(card => card.name))}");
}
Console.WriteLine($"tentacleIndex after load: {SaveManager.SaveFile.gbcData.tentacleIndex}");

AscensionMenuScreens menu = new AscensionMenuScreens();
// Runs one call, then prints both counters, so each output line shows the state that call left
// behind.
void Step(string name, Action action)
{
    action();
    Console.WriteLine($"{name}: tentacleIndex {SaveManager.SaveFile.gbcData.tentacleIndex}, packsOpened {SaveManager.SaveFile.gbcData.packsOpened}");
}
Step("menu Awake", menu.Awake);
Step("ExitAscension", menu.ExitAscension);
Step("AscensionSaveData.Initialize", AscensionSaveData.Data.Initialize);
// ReadAllText throws if no SaveFile.json exists by this point.
Console.WriteLine($"SaveFile.json: {File.ReadAllText("SaveFile.json")}");
Step("TransitionToGame(newRun: false), ExpensivePelts off", () => menu.TransitionToGame(false));
Step("TransitionToGame(newRun: true), ExpensivePelts off", () => menu.TransitionToGame(true));
// The challenge stays in the list for every later step, including the final ExitAscension.
AscensionSaveData.Data.activeChallenges.Add(AscensionChallenge.ExpensivePelts);
Step("TransitionToGame(newRun: false), ExpensivePelts on", () => menu.TransitionToGame(false));
Step("TransitionToGame(newRun: true), ExpensivePelts on", () => menu.TransitionToGame(true));
Step("ExitAscension", menu.ExitAscension);
