// Stand-in for the card game's own assembly: only what the plugin uses, with the state it reads.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace DiskCardGame
{
    public class CardInfo
    {
        public string name;
    }

    public class StarterDeckInfo
    {
        public string title;
        public List<CardInfo> cards;
    }

    public static class ScriptableObjectLoader<T>
    {
        public static List<T> AllData = new List<T>();
    }

    public static class CardLoader
    {
        public static CardInfo GetCardByName(string name)
        {
            return ScriptableObjectLoader<CardInfo>.AllData.Find(card => card.name == name);
        }
    }

    public class GbcData
    {
        public int tentacleIndex;
        public int packsOpened;
    }

    public class SaveFile
    {
        public static bool IsAscension;
        public GbcData gbcData = new GbcData();
    }

    public static class SaveManager
    {
        public static SaveFile SaveFile = new SaveFile();

        public static void SaveToFile(bool saveActiveScene)
        {
            File.WriteAllText("SaveFile.json", JsonSerializer.Serialize(SaveFile, new JsonSerializerOptions { IncludeFields = true }));
        }
    }

    public enum AscensionChallenge
    {
        ExpensivePelts
    }

    public class AscensionSaveData
    {
        public static AscensionSaveData Data = new AscensionSaveData();
        public List<AscensionChallenge> activeChallenges = new List<AscensionChallenge>();

        public bool ChallengeIsActive(AscensionChallenge challenge)
        {
            return activeChallenges.Contains(challenge);
        }

        public void Initialize()
        {
        }
    }

    public class AscensionMenuScreens
    {
        public void Awake()
        {
        }

        public void TransitionToGame(bool newRun)
        {
        }

        public void ExitAscension()
        {
        }
    }
}
