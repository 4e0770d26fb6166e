/*
 * Plays levels end to end through the package buttons and the GameManager handlers, and reads the
 * board back through Scene's translation text, tile letters and slot row. In the slot row an
 * underscore marks an empty slot and a space separates words. Play from Game starts a test from
 * cleared PlayerPrefs with a chosen number of unlocked levels. The tests then check that found
 * words, hints and unlocks survive undo, leaving the board and loading a new scene.
 */
using ALSAFEN.Example;
using UnityEngine;
using Xunit;
using static ALSAFEN.Tests.Game;

namespace ALSAFEN.Tests
{
    public class PlayTests
    {
        [Fact]
        public void A_click_on_an_open_package_hands_it_on_and_its_first_level_starts()
        {
            PlayerPrefs.DeleteAll();
            Scene scene = Scene.Load(1);
            scene.Packages[0].button.OnPointerClick();
            // ShowInterstitialAds turning true is what shows that the click reached the
            // GameManager.
            Assert.True(scene.GameManager.ShowInterstitialAds);

            scene.GameManager.OnLevelButtonClicked(0);
            Assert.Equal("CHIEN", scene.Translation.text);
            Assert.Equal(Sorted("DOG"), TileLetters(scene));
            // The row has one underscore per letter of DOG, with no letter filled yet.
            Assert.Equal("___", scene.SlotRow());
        }

        [Fact]
        public void A_locked_package_or_level_does_not_start()
        {
            PlayerPrefs.DeleteAll();
            Scene scene = Scene.Load(1);
            scene.Packages[1].button.OnPointerClick();
            Assert.False(scene.GameManager.ShowInterstitialAds);

            scene.Packages[0].button.OnPointerClick();
            // Level 0 opened above with no save at all, but level 1 stays locked, so no board is
            // made.
            scene.GameManager.OnLevelButtonClicked(1);
            Assert.Null(scene.Board);
        }

        [Fact]
        public void A_picked_word_of_the_level_is_shown_and_uses_its_tiles_and_a_wrong_one_changes_nothing()
        {
            Scene scene = Play(1, 2, unlockedLevels: 3);
            Assert.Equal("OURS BLANC", scene.Translation.text);

            // REAB holds the letters of BEAR in the wrong order, so the slots and tiles stay as
            // they were.
            scene.Pick("REAB");
            Assert.Equal("_____ ____", scene.SlotRow());
            Assert.Equal(Sorted("POLARBEAR"), TileLetters(scene));

            scene.Pick("BEAR");
            Assert.Equal("_____ BEAR", scene.SlotRow());
            Assert.Equal(Sorted("POLAR"), TileLetters(scene));

            scene.Pick("POLAR");
            Assert.Equal("POLAR BEAR", scene.SlotRow());
            Assert.Empty(scene.Tiles);
        }

        [Fact]
        public void Hints_follow_the_words_of_a_three_word_level_are_saved_and_come_back()
        {
            Scene scene = Play(2, 3, unlockedLevels: 4);
            Assert.Equal("SEA LION", scene.Translation.text);

            scene.GameManager.OnHintButtonClicked();
            // Hints go word by word: first the first letter of each of the three words, then back
            // to the second letter of the first word.
            Assert.Equal("L___ __ ___", scene.SlotRow());
            scene.GameManager.OnHintButtonClicked();
            Assert.Equal("L___ D_ ___", scene.SlotRow());
            scene.GameManager.OnHintButtonClicked();
            Assert.Equal("L___ D_ M__", scene.SlotRow());
            scene.GameManager.OnHintButtonClicked();
            Assert.Equal("LI__ D_ M__", scene.SlotRow());

            // Leaving and reopening the same level brings the hinted letters back from the save.
            scene.GameManager.OnBackButtonClicked();
            scene.GameManager.OnLevelButtonClicked(3);
            Assert.Equal("LI__ D_ M__", scene.SlotRow());
        }

        [Fact]
        public void Words_found_after_hints_on_their_first_letters_are_shown_whole_and_their_undo_keeps_the_hints()
        {
            Scene scene = Play(1, 2, unlockedLevels: 3);
            scene.GameManager.OnHintButtonClicked();
            scene.GameManager.OnHintButtonClicked();
            Assert.Equal("P____ B___", scene.SlotRow());

            scene.Pick("POLAR");
            scene.Pick("BEAR");
            Assert.Equal("POLAR BEAR", scene.SlotRow());

            scene.GameManager.OnUndoButtonClicked();
            scene.GameManager.OnUndoButtonClicked();
            Assert.Equal("P____ B___", scene.SlotRow());
            // Hinted letters take no tiles: all nine POLARBEAR tiles are back after the two undos,
            // while P and B stay shown.
            Assert.Equal(Sorted("POLARBEAR"), TileLetters(scene));
        }

        [Fact]
        public void Undo_takes_back_the_last_found_word_and_with_nothing_to_undo_does_nothing()
        {
            Scene scene = Play(1, 0);
            // Undo with no found word changes neither the row nor the tiles.
            scene.GameManager.OnUndoButtonClicked();
            Assert.Equal("___", scene.SlotRow());
            Assert.Equal(Sorted("DOG"), TileLetters(scene));

            scene.Pick("DOG");
            Assert.Equal("DOG", scene.SlotRow());
            scene.GameManager.OnUndoButtonClicked();
            Assert.Equal("___", scene.SlotRow());
            Assert.Equal(Sorted("DOG"), TileLetters(scene));

            scene.Pick("DOG");
            Assert.Equal("DOG", scene.SlotRow());
        }

        [Fact]
        public void A_finished_level_unlocks_the_next_under_the_levels_label_and_back_closes_the_board()
        {
            Scene scene = Play(1, 0);
            scene.Pick("DOG");
            // Finishing level 0 marks slot 1 of the ANIMALS save as unlocked.
            Assert.Equal(1, JsonHelper.FromJson<LevelStatus_Json>(PlayerPrefs.GetString("ANIMALS"))[1].unlock);

            scene.GameManager.OnBackButtonClicked();
            Assert.Null(scene.Board);

            // The new scene is loaded without clearing PlayerPrefs, so this shows that the unlock
            // survives a reload.
            Scene next = Scene.Load(1);
            next.Packages[0].button.OnPointerClick();
            next.GameManager.OnLevelButtonClicked(1);
            Assert.Equal("PAPILLON", next.Translation.text);
        }
    }
}
