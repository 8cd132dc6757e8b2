/*
 * Tests the plugin's Awake and its effect on the stub menu and save calls, with each test
 * rebuilding the shared static game state through Load first. Results are read back from
 * SaveManager's static save file and, in one test, from SaveFile.json in the working directory.
 */
using DiskCardGame;
using MagnificusModStarterDecks;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

public class PluginTests
{
    /// <summary>
    /// Replaces the card list, the ascension flag, the save file (zeroed counters) and the
    /// ascension data before invoking the private Awake, so these carry nothing over from another
    /// test. The pelts argument adds ExpensivePelts before Awake runs.
    /// </summary>
    private static void Load(bool ascension, bool pelts = false)
    {
        ScriptableObjectLoader<CardInfo>.AllData = "Goat Urayuli RingWorm AntQueen AntFlying Ant Cuckoo mag_masterkraken Raccoon mag_skelemage mag_gemabsorber DireWolf"
            .Split(' ').Select(name => new CardInfo() { name = name }).ToList();
        SaveFile.IsAscension = ascension;
        SaveManager.SaveFile = new SaveFile();
        AscensionSaveData.Data = new AscensionSaveData();
        if (pelts)
        {
            AscensionSaveData.Data.activeChallenges.Add(AscensionChallenge.ExpensivePelts);
        }
        typeof(Plugin).GetMethod("Awake", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(new Plugin(), null);
    }

    [Fact]
    public void LoadRewritesStarterDecksByExactTitle()
    {
        // The lowercase "ants" deck keeps its single Squirrel, so title matching is
        // case-sensitive. The assert reads the decks through this local list, so the rewrite must
        // change these deck objects in place.
        List<StarterDeckInfo> decks = new[] { "Moose Blood", "Ants", "Submersibles", "Bones", "One True God", "ants" }
            .Select(title => new StarterDeckInfo() { title = title, cards = new List<CardInfo>() { new CardInfo() { name = "Squirrel" } } }).ToList();
        ScriptableObjectLoader<StarterDeckInfo>.AllData = decks;
        Load(false);
        Assert.Equal(new[]
        {
            "Goat Urayuli RingWorm", "AntQueen AntFlying Ant", "Cuckoo Cuckoo mag_masterkraken",
            "Raccoon mag_skelemage mag_gemabsorber", "DireWolf RingWorm RingWorm", "Squirrel"
        }, decks.Select(deck => string.Join(" ", deck.cards.Select(card => card.name))));
    }

    [Theory]
    [InlineData(true, 69)]
    [InlineData(false, 1)]
    public void LoadSetsTentacleIndexByAscension(bool ascension, int expected)
    {
        Load(ascension);
        Assert.Equal(expected, SaveManager.SaveFile.gbcData.tentacleIndex);
    }

    [Fact]
    public void AscensionInitializeSetsTentacleIndexAndWritesSave()
    {
        Load(false);
        // Deleting the file first makes the later read prove that Initialize wrote it. The compact
        // default JSON has no spaces, so the exact substring matches.
        File.Delete("SaveFile.json");
        AscensionSaveData.Data.Initialize();
        Assert.Equal(69, SaveManager.SaveFile.gbcData.tentacleIndex);
        Assert.Contains("\"tentacleIndex\":69", File.ReadAllText("SaveFile.json"));
    }

    [Fact]
    public void MenuAwakeSetsTentacleIndex()
    {
        // Load(false) leaves the index at 1, so the 69 must come from Awake.
        Load(false);
        new AscensionMenuScreens().Awake();
        Assert.Equal(69, SaveManager.SaveFile.gbcData.tentacleIndex);
    }

    [Theory]
    [InlineData(true, true, 69, 69)]
    [InlineData(false, false, 1, 1)]
    public void TransitionToGameSetsTentacleIndexOnNewRunAndPacksByExpensivePelts(bool newRun, bool pelts, int tentacleIndex, int packsOpened)
    {
        // Each case sets newRun and pelts together, so neither is checked alone.
        Load(false, pelts);
        new AscensionMenuScreens().TransitionToGame(newRun);
        Assert.Equal(tentacleIndex, SaveManager.SaveFile.gbcData.tentacleIndex);
        Assert.Equal(packsOpened, SaveManager.SaveFile.gbcData.packsOpened);
    }

    [Theory]
    [InlineData(true, 5, 1)]
    [InlineData(false, 69, 1)]
    [InlineData(false, 5, 5)]
    public void ExitAscensionResetsTentacleIndexAndPacksWithExpensivePeltsOrItsFlag(bool pelts, int packsBefore, int packsOpened)
    {
        // Load(true) starts the index at 69. Without ExpensivePelts, only a pack count of 69 is
        // reset to 1, while 5 is kept.
        Load(true, pelts);
        SaveManager.SaveFile.gbcData.packsOpened = packsBefore;
        new AscensionMenuScreens().ExitAscension();
        Assert.Equal(1, SaveManager.SaveFile.gbcData.tentacleIndex);
        Assert.Equal(packsOpened, SaveManager.SaveFile.gbcData.packsOpened);
    }
}
