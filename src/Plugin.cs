/*
 * Sets up a BepInEx plugin that applies its Harmony patches, rewrites several starter decks by
 * title, and keeps two save fields, gbcData.tentacleIndex and gbcData.packsOpened, at either 69 or
 * 1. At load, tentacleIndex is chosen from SaveFile.IsAscension. The nested patch classes then run
 * before the ascension save and menu methods: entering the ascension menu, starting or
 * initializing a run sets tentacleIndex to 69, and exiting sets it back to 1. packsOpened follows
 * the ExpensivePelts challenge when a run starts and is reset on exit.
 */
using BepInEx;
using DiskCardGame;
using HarmonyLib;
using System.Collections.Generic;
using UnityEngine;

namespace magstarterdecks
{
    public static class PluginInfo
    {
        public const string PLUGIN_GUID = "MagKayceeHandler";
        public const string PLUGIN_NAME = "MagKayceeHandler";
        public const string PLUGIN_VERSION = "1.0.0";
    }
}

namespace MagnificusModStarterDecks
{
    /// <summary>
    /// The dependency attribute makes BepInEx load the API plugin before this one, and refuse to
    /// load this plugin if the API is absent.
    /// </summary>
    [BepInPlugin(PluginGuid, PluginName, PluginVersion)]
    [BepInDependency("cyantist.inscryption.api")]
    public class Plugin : BaseUnityPlugin
    {
        private const string PluginGuid = "dallemex.inscryption.magnificusmodstarterdecks";
        private const string PluginName = "MagnificusModstarterdecks";
        private const string PluginVersion = "1.0.0";

        private void Awake()
        {
            Harmony harmony = new Harmony(PluginGuid);
            // PatchAll scans this assembly for HarmonyPatch attributes, so each nested class below
            // becomes a prefix on its target method without further registration.
            harmony.PatchAll();
			
			if (SaveFile.IsAscension == true){
				SaveManager.SaveFile.gbcData.tentacleIndex = 69;}
			else{
				SaveManager.SaveFile.gbcData.tentacleIndex = 1;}
			
			// Decks are matched by exact title, so a deck whose title differs by case or spacing
			// keeps its original cards. Each matched deck gets a new three-card list, and a card
			// may appear twice, as Cuckoo and RingWorm do.
			foreach (StarterDeckInfo starterDeckInfo in ScriptableObjectLoader<StarterDeckInfo>.AllData)
            {
                
                if (starterDeckInfo.title == "Moose Blood")
                {
                    starterDeckInfo.cards = new List<CardInfo>() {
                        CardLoader.GetCardByName("Goat"),
                        CardLoader.GetCardByName("Urayuli"),
                        CardLoader.GetCardByName("RingWorm")};
                }
                else if (starterDeckInfo.title == "Ants")
                {
                    starterDeckInfo.cards = new List<CardInfo>() {
                        CardLoader.GetCardByName("AntQueen"),
                        CardLoader.GetCardByName("AntFlying"),
                        CardLoader.GetCardByName("Ant")};
                }
                else if (starterDeckInfo.title == "Submersibles")
                {
                    starterDeckInfo.cards = new List<CardInfo>() {
                        CardLoader.GetCardByName("Cuckoo"),
                        CardLoader.GetCardByName("Cuckoo"),
						CardLoader.GetCardByName("mag_masterkraken")};
                }
                else if (starterDeckInfo.title == "Bones")
                {
                    starterDeckInfo.cards = new List<CardInfo>() {
                        CardLoader.GetCardByName("Raccoon"),
                        CardLoader.GetCardByName("mag_skelemage"),
						CardLoader.GetCardByName("mag_gemabsorber")};
				}
				else if (starterDeckInfo.title == "One True God")
                {
                    starterDeckInfo.cards = new List<CardInfo>() {
                        CardLoader.GetCardByName("DireWolf"),
                        CardLoader.GetCardByName("RingWorm"),
						CardLoader.GetCardByName("RingWorm")};
                }				
            }
        }
		
		[HarmonyPatch(typeof(AscensionSaveData), "Initialize")]
        public class AscensionSaveData_Initialize
        {
            public static void Prefix()
            {
				// Saved straight away so the value is on disk before Initialize runs.
				SaveManager.SaveFile.gbcData.tentacleIndex = 69;
				SaveManager.SaveToFile(false);
            }
        }
		
		[HarmonyPatch(typeof(AscensionMenuScreens), "Awake")]
        public class AscensionMenuScreens_Awake
        {
            public static void Prefix()
            {
				SaveManager.SaveFile.gbcData.tentacleIndex = 69;
            }
        }
		
		[HarmonyPatch(typeof(AscensionMenuScreens), "TransitionToGame")]
		public class AscensionMenuScreens_TransitionToGame
		{
			/// <summary>
			/// With newRun false, tentacleIndex is left as it is, but packsOpened is still
			/// recalculated below.
			/// </summary>
			public static void Prefix(bool newRun = true)
			{
				if (newRun){
					SaveManager.SaveFile.gbcData.tentacleIndex = 69;}
				
				// For example, starting a run with ExpensivePelts active gives packsOpened 69, and
				// without it gives 1, overwriting any earlier value.
				if (AscensionSaveData.Data.ChallengeIsActive(AscensionChallenge.ExpensivePelts))
				{
					SaveManager.SaveFile.gbcData.packsOpened = 69;
				}
				else
				{
					SaveManager.SaveFile.gbcData.packsOpened = 1;		
				}
			}
		}

		[HarmonyPatch(typeof(AscensionMenuScreens), "ExitAscension")]
		public class AscensionMenuScreens_ExitAscension
		{
			/// <summary>
			/// Leaving challenge mode puts tentacleIndex back to 1 unconditionally. packsOpened is
			/// reset when ExpensivePelts is active or it still holds 69, so the value is cleared
			/// even if the challenge was switched off before exiting.
			/// </summary>
			public static void Prefix()
			{
				SaveManager.SaveFile.gbcData.tentacleIndex = 1;
				if (AscensionSaveData.Data.ChallengeIsActive(AscensionChallenge.ExpensivePelts) || SaveManager.SaveFile.gbcData.packsOpened == 69)
				{
					SaveManager.SaveFile.gbcData.packsOpened = 1;		
				}
			}
		}
    }
}
