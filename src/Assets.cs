/*
 * Loads the mod's embedded asset bundle into a shared static field, then reads an embedded sound
 * bank into a byte array and registers it with R2API's sound API.
 */
using R2API;
using System.Reflection;
using UnityEngine;

namespace Cell
{
    internal class Assets
    {
        public static AssetBundle MainAssetBundle;

        public static void PopulateAssets()
        {
            // The null check keeps repeat calls from loading the bundle a second time.
            if (MainAssetBundle == null)
            {
                using (var assetStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Cell.cellassets"))
                {
                    MainAssetBundle = AssetBundle.LoadFromStream(assetStream);
                }
            }
            using (var soundBank = Assembly.GetExecutingAssembly().GetManifestResourceStream("Cell.Cell.bnk"))
            {
                byte[] bytes = new byte[soundBank.Length];
                soundBank.Read(bytes, 0, bytes.Length);
                SoundAPI.SoundBanks.Add(bytes);
            }
        }
    }
}
