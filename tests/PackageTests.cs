/*
 * Checks how each package of a freshly loaded Scene takes its words, lock state, score and labels
 * from PlayerPrefs and the chosen language. Each test clears PlayerPrefs first. Later steps change
 * saved values and then switch the package object off and on so it reads them again.
 */
using System.Linq;
using ALSAFEN.Example;
using UnityEngine;
using Xunit;

namespace ALSAFEN.Tests
{
    public class PackageTests
    {
        [Fact]
        public void A_package_loads_the_words_of_its_tag_in_the_chosen_language()
        {
            PlayerPrefs.DeleteAll();
            Scene english = Scene.Load(1);
            // Each index holds the same word in both lists, with the translation list giving the
            // other language's form.
            Assert.Equal(new[] { "DOG", "BUTTERFLY", "POLAR BEAR", "SEA LION" }, english.Packages[0].levelContentsNew.Select(w => w.content));
            Assert.Equal(new[] { "CHIEN", "PAPILLON", "OURS BLANC", "LION DE MER" }, english.Packages[0].levelTranslationNew.Select(w => w.content));
            Assert.Equal("FRYING PAN", english.Packages[6].levelContentsNew[3].content);
            Assert.Equal(9, english.Packages[0].levelContentsNew[2].length);

            Scene french = Scene.Load(2);
            Assert.Equal(new[] { "CHIEN", "PAPILLON", "OURS BLANC", "LION DE MER" }, french.Packages[0].levelContentsNew.Select(w => w.content));
            Assert.Equal(new[] { "DOG", "BUTTERFLY", "POLAR BEAR", "SEA LION" }, french.Packages[0].levelTranslationNew.Select(w => w.content));
            Assert.Equal(5, french.Packages[6].levelContentsNew[3].length);
        }

        [Fact]
        public void A_package_shows_locked_or_open_with_the_score_of_its_saved_progress()
        {
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetInt("COLORS", 1);
            Scene scene = Scene.Load(1);

            // Packages[3] has COLORS as its English label, so the key saved above opens it
            // although nothing in it has been played.
            LoadDataFromJson open = scene.Packages[0], locked = scene.Packages[1], unlockedByKey = scene.Packages[3];
            Assert.True(open.button.interactable);
            Assert.True(open.scoreBg.activeSelf);
            Assert.False(open.lockIcon.activeSelf);
            // With no ANIMALS save, the score reads 0 out of 150, which matches 50 level slots
            // times three.
            Assert.Equal("0/150", open.scoreTxt.text);
            Assert.False(locked.button.interactable);
            Assert.False(locked.scoreBg.activeSelf);
            Assert.True(locked.lockIcon.activeSelf);
            Assert.True(unlockedByKey.button.interactable);

            LevelStatus_Json[] statuses = Game.Unlock("ANIMALS", 3);
            statuses[0].starNumber = 3;
            statuses[1].starNumber = 4;
            statuses[2].starNumber = 2;
            PlayerPrefs.SetString("ANIMALS", JsonHelper.ToJson(statuses));
            // The test relies on this off-and-on switch to make the package re-read its saved
            // progress and refresh the score text.
            open.gameObject.SetActive(false);
            open.gameObject.SetActive(true);
            // Stars 3, 4 and 2 give 8 rather than 9, which is consistent with each level counting
            // at most three: 3 + 3 + 2.
            Assert.Equal("8/150", open.scoreTxt.text);

            statuses[2].starNumber = 0;
            PlayerPrefs.SetString("ANIMAUX", JsonHelper.ToJson(statuses));
            // With the language key set to 2, the re-enabled package reads the French save, where
            // the third level has no stars: 3 + 3 + 0 = 6.
            PlayerPrefs.SetInt("LannguageSelected", 2);
            open.gameObject.SetActive(false);
            open.gameObject.SetActive(true);
            Assert.Equal("6/150", open.scoreTxt.text);
        }

        [Fact]
        public void A_package_takes_the_labels_of_its_name_in_the_chosen_language()
        {
            PlayerPrefs.DeleteAll();
            Assert.Equal("COLORS", Scene.Load(1).Packages[3].levelsLabel);
            LoadDataFromJson french = Scene.Load(2).Packages[3];
            Assert.Equal("VISAGE", french.levelsLabel);
            Assert.Equal("VISAGE", french.InGameLabel);
        }
    }
}
