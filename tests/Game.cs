using System.Linq;
using ALSAFEN.Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ALSAFEN.Tests
{
    /// <summary>The tests share the engine's static state, so each starts from empty PlayerPrefs.</summary>
    public static class Game
    {
        /// <summary>Saves the first levels of a package as unlocked, as finished levels leave them.</summary>
        public static LevelStatus_Json[] Unlock(string levelsLabel, int levels)
        {
            LevelStatus_Json[] statuses = Enumerable.Range(0, 50).Select(i => new LevelStatus_Json(i < levels ? 1 : 0)).ToArray();
            PlayerPrefs.SetString(levelsLabel, JsonHelper.ToJson(statuses));
            return statuses;
        }

        /// <summary>A fresh scene in a language, with ANIMALS opened and level N played.</summary>
        public static Scene Play(int language, int level, int unlockedLevels = 1)
        {
            PlayerPrefs.DeleteAll();
            Unlock(language == 1 ? "ANIMALS" : "ANIMAUX", unlockedLevels);
            Scene scene = Scene.Load(language);
            scene.Packages[0].button.OnPointerClick();
            scene.GameManager.OnLevelButtonClicked(level);
            return scene;
        }

        public static string Sorted(string letters) => string.Concat(letters.Where(c => c != ' ').OrderBy(c => c));

        public static string TileLetters(Scene scene) => Sorted(string.Concat(scene.Tiles.Select(t => t.Alphabet)));
    }
}
