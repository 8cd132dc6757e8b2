// Stand-in for the BepInEx mod loader: only what the plugin uses.
using System;
using UnityEngine;

namespace BepInEx
{
    public class BepInPlugin : Attribute
    {
        public BepInPlugin(string guid, string name, string version)
        {
        }
    }

    public class BepInDependency : Attribute
    {
        public BepInDependency(string guid)
        {
        }
    }

    public class BaseUnityPlugin : MonoBehaviour
    {
    }
}
