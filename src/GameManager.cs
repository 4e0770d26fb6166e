using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ALSAFEN
{
    /// <summary>
    /// Runs the play. It keeps the package that a package button hands on, starts that package's
    /// levels on the board, follows the player's pick of tiles, and passes found words, hints and
    /// undos to the LevelGenerator through its events.
    /// </summary>
    public class GameManager : MonoBehaviour
    {
        public static GameManager Instance;

        public bool ShowInterstitialAds;

        public event System.Action<string> OnShowResults;
        public event System.Action OnHint;
        public event System.Func<bool> OnUndo;

        [Header("Scene")]
        public LevelGenerator levelGenerator;
        public UnityEngine.UI.Text translationTxt;

        //PACKAGE
        private string levelsLabel;
        private LevelStatus_Json[] levelStatus;
        private List<LevelContent_Json> levelContents;
        private List<LevelTranslation_Json> levelTranslations;

        //LEVEL
        private int currentLevel;
        private string[] levelWords;
        private List<string> foundWords = new List<string>();
        private List<LetterScript> pickedLetters = new List<LetterScript>();

        void Awake()
        {
            Instance = this;
            levelGenerator.InitEssentialArrays();
        }

        public void OnPackageButtonClicked(string packageLabel, string levelsLabel, string inGameLabel, LevelStatus_Json[] levelStatus, List<LevelContent_Json> levelContents, List<LevelTranslation_Json> levelTranslations)
        {
            this.levelsLabel = levelsLabel;
            this.levelStatus = levelStatus;
            this.levelContents = levelContents;
            this.levelTranslations = levelTranslations;
        }

        /// <summary>
        /// Level i is the word at index i of the package. A level whose status is locked does not
        /// start.
        /// </summary>
        public void OnLevelButtonClicked(int level)
        {
            if (levelStatus[level].unlock == 0)
            {
                return;
            }

            currentLevel = level;
            string content = levelContents[level].content;
            levelWords = content.Split(' ');
            foundWords.Clear();

            levelGenerator.RemoveUndoActions();
            levelGenerator.InitLevel((CURRENTGROUP)levelContents[level].length, content, levelWords);
            translationTxt.text = levelTranslations[level].content;
        }

        /// <summary>
        /// A touched tile starts a pick, and a tile dragged over joins the pick that goes on.
        /// </summary>
        public void PickLetter(LetterScript letter, bool startsPick)
        {
            if ((startsPick || pickedLetters.Count > 0) && !letter.IsPicking)
            {
                letter.IsPicking = true;
                pickedLetters.Add(letter);
            }
        }

        /// <summary>
        /// Letting go ends the pick. Picked in order, the letters form a word; a word of the level
        /// that is not found yet is shown, and the level is done once all of its words are.
        /// </summary>
        public void ReleaseLetters()
        {
            string word = string.Concat(pickedLetters.Select(letter => letter.Alphabet));
            if (levelWords.Contains(word) && !foundWords.Contains(word))
            {
                foundWords.Add(word);
                OnShowResults?.Invoke(word);

                if (foundWords.Count == levelWords.Length)
                {
                    UnlockNextLevel();
                }
            }

            foreach (LetterScript letter in pickedLetters)
            {
                letter.IsPicking = false;
            }
            pickedLetters.Clear();
        }

        /// <summary>
        /// The statuses are saved under the levels label, where the package button reads them.
        /// </summary>
        private void UnlockNextLevel()
        {
            levelStatus[currentLevel + 1].unlock = 1;
            PlayerPrefs.SetString(levelsLabel, JsonHelper.ToJson(levelStatus));
        }

        public void OnHintButtonClicked()
        {
            OnHint?.Invoke();
        }

        /// <summary>
        /// An undo takes back the last found word, which can then be found again.
        /// </summary>
        public void OnUndoButtonClicked()
        {
            if (OnUndo != null && OnUndo())
            {
                foundWords.RemoveAt(foundWords.Count - 1);
            }
        }

        public void OnBackButtonClicked()
        {
            levelGenerator.RemoveUndoActions();
            levelGenerator.CloseLevel();
        }
    }
}
