/*
 * Drives one word-package button on a level-select screen: when its object is enabled it parses
 * the "words" JSON resource, builds paired find/translation word lists for the level its tag
 * selects, picks labels for the chosen language, and shows either a locked state or a star score
 * read from saved progress. Control runs OnEnable, ReadJsonData, SetData (ClearAllLists,
 * GetLevelsInfo, ConstructWordsDatabase, LoadLevelData), SetLanguageForLevelVariables, then
 * LoadData when the package is open. The integer preference "LannguageSelected" is read at each
 * step: 1 makes English the word to find and French the translation, 2 swaps them, and any other
 * value, including the unset default 0, adds no words and leaves the labels as serialized.
 * Clicking the button passes the labels, the level statuses and both word lists to GameManager.
 * The plain record types declared after the component hold a level's saved state and one
 * English/French word pair.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

namespace ALSAFEN {
    public class LoadDataFromJson : MonoBehaviour
    {
        /// <summary>
        /// Static, so every instance shares the reference that the last Start to run assigns.
        /// </summary>
        private static SetUpSameCategoryWords setUpSameCategory;

        /// <summary>
        /// When true, OnEnable skips the saved unlock check and always shows the package open with
        /// its score.
        /// </summary>
        public bool packageIsUnlocked;

        [Header("UI")]
        public UnityEngine.UI.Button button;
        public GameObject scoreBg;
        public GameObject lockIcon;
        public UnityEngine.UI.Text scoreTxt;
        /// <summary>
        /// Serves as the PlayerPrefs integer key checked in OnEnable to decide whether the package
        /// is locked, and is passed first to GameManager on click.
        /// </summary>
        public string packageLabel;

        //PACKAGE INFOMATION
        public string levelsLabel;
        /// <summary>
        /// Set together with levelsLabel by SetLanguageForLevelVariables, always to the same
        /// string.
        /// </summary>
        public string InGameLabel;

        //LEVEL GENERATOR
        public GameObject levelGenerator;

        //List of contents per level
        [Header("Setup Level")]
        public List<LevelContent_Json> levelContentsNew = new List<LevelContent_Json>();

        /// <summary>
        /// Kept index-aligned with levelContentsNew: LoadLevelData adds to both in the same step,
        /// so entry j of each comes from the same JSON record.
        /// </summary>
        public List<LevelTranslation_Json> levelTranslationNew = new List<LevelTranslation_Json>();

        //List of Levels Unlocked
        private LevelStatus_Json[] levelStatusNew;

        /// <summary>
        /// Root of the parsed words file, filled by ReadJsonData; every later loading step reads
        /// from it, so it must be set before SetData runs.
        /// </summary>
        private JsonData DataFromJsonFile;
        private string readDataFromJsonFile;

        /// <summary>
        /// Flat list of word pairs across all levels, appended by ConstructWordsDatabase in file
        /// order.
        /// </summary>
        private List<WordsInfo> wordsData = new List<WordsInfo>();

        public List<string> Levels = new List<string>();
        public List<string> JsonFilePath = new List<string>();
        public List<LevelDataJson> Level_Data = new List<LevelDataJson>();

        /// <summary>
        /// Scratch values that LoadLevelData overwrites for each JSON record before copying them
        /// into the two lists.
        /// </summary>
        private string content_Find;
        private int contentLength_Find;
        private string content_Translation;
        private int contentLength_Translation;

        public static bool initScript;
        void Start()
        {
            // Fills the static gameManager field that OnLevelButtonClicked uses; Start runs after
            // the first OnEnable, so nothing in OnEnable can rely on these two fields.
            gameManager = GameManager.Instance;
            setUpSameCategory = SetUpSameCategoryWords.Instance;
        }

        /// <summary>
        /// Rebuilds this package's level data from DataFromJsonFile; the order matters because
        /// LoadLevelData indexes Levels, which GetLevelsInfo fills after ClearAllLists empties it.
        /// </summary>
        public void SetData()
        {
            // Clearing first keeps Levels and the two word lists from growing with duplicates each
            // time OnEnable runs again.
            ClearAllLists ();
            GetLevelsInfo ();
            ConstructWordsDatabase ();
            LoadLevelData();
        }

        public void ClearAllLists()
        {
            Levels.Clear();
            levelContentsNew.Clear();
            levelTranslationNew.Clear();
        }

        /// <summary>
        /// Needs a TextAsset named "words" under a Resources folder; TextAsset.ToString returns its
        /// text, which LitJson parses into a JsonData tree.
        /// </summary>
        void ReadJsonData()
        {
            TextAsset wordsJSON = Resources.Load("words") as TextAsset;

            string stringWordsJSON = wordsJSON.ToString();

            DataFromJsonFile = JsonMapper.ToObject(stringWordsJSON);
        }

        /// <summary>
        /// Appends each top-level key of the words file to Levels in file order, so Levels[k] is
        /// the k-th key.
        /// </summary>
        public void GetLevelsInfo()
        {
            foreach (var item in DataFromJsonFile.Keys)
            {
                Levels.Add(item);
                // Logs each key as it is added.
                Debug.Log("Pino" + item);
            }
        }

        /// <summary>
        /// Walks every level by position i, which follows the same key order as Levels, and every
        /// record j in that level, adding one WordsInfo per record.
        /// </summary>
        public void ConstructWordsDatabase()
        {
            // Language 1 keeps the English word in the first slot; the language 2 branch below
            // passes the French word there instead, so WordsInfo's first pair always holds the
            // word to find.
            if (PlayerPrefs.GetInt("LannguageSelected") == 1)
            {
                for (int i = 0; i < Levels.Count; i++)
                {
                    // Each level's value must be an array of objects carrying the four word keys;
                    // the int cast expects the length fields to hold JSON integers.
                    for (int j = 0; j < DataFromJsonFile[i].Count; j++)
                    {
                        wordsData.Add(new WordsInfo(
                            DataFromJsonFile[i][j]["EnglishWord_ToFind"].ToString(),
                            (int)DataFromJsonFile[i][j]["EnglishWord_Length"],
                            DataFromJsonFile[i][j]["FrenchWord_ToTranslate"].ToString(),
                            (int)DataFromJsonFile[i][j]["FrenchWord_Length"]
                        ));
                    }
                }
            }
            else if (PlayerPrefs.GetInt("LannguageSelected") == 2)
            {
                // Same walk as above with the two languages swapped in each WordsInfo.
                for (int i = 0; i < Levels.Count; i++)
                {
                    for (int j = 0; j < DataFromJsonFile[i].Count; j++)
                    {
                        wordsData.Add(new WordsInfo(
                                DataFromJsonFile[i][j]["FrenchWord_ToTranslate"].ToString(),
                                (int)DataFromJsonFile[i][j]["FrenchWord_Length"],
                                DataFromJsonFile[i][j]["EnglishWord_ToFind"].ToString(),
                                (int)DataFromJsonFile[i][j]["EnglishWord_Length"]
                            ));
                    }
                }
            }
        }

        /// <summary>
        /// Picks the level to load by matching this object's tag against Levels[0] through
        /// Levels[6]; the k-th match reads the fixed key "Level" followed by k+1. For example, a
        /// tag equal to Levels[2] loads the records under "Level3". Only the first matching branch
        /// runs, and a tag that matches none of the seven leaves both lists empty.
        /// </summary>
        private void LoadLevelData()
        {
            // Indexes Levels by position, so this and the later comparisons need the file to have
            // as many top-level keys as the branches reached.
            if (this.transform.gameObject.tag == Levels [0]) {
                Debug.Log ("Gtag is " + this.transform.gameObject.tag);
                // The language test sits inside the loop, so with a language value other than 1 or
                // 2 the loop still runs but adds nothing.
                for (int j = 0; j < DataFromJsonFile ["Level1"].Count; j++) {
                    if (PlayerPrefs.GetInt ("LannguageSelected") == 1) {
                        content_Find = DataFromJsonFile ["Level1"] [j] ["EnglishWord_ToFind"].ToString ();
                        contentLength_Find = (int)DataFromJsonFile ["Level1"] [j] ["EnglishWord_Length"];
                        content_Translation = DataFromJsonFile ["Level1"] [j] ["FrenchWord_ToTranslate"].ToString ();
                        contentLength_Translation = (int)DataFromJsonFile ["Level1"] [j] ["FrenchWord_Length"];

                        // Language 1: the English word becomes the content to find and the French
                        // word its translation.
                        levelContentsNew.Add (new LevelContent_Json (content_Find, contentLength_Find));
                        levelTranslationNew.Add (new LevelTranslation_Json (content_Translation, contentLength_Translation));
                    } else if (PlayerPrefs.GetInt ("LannguageSelected") == 2) {
                        // Language 2 reverses the roles, so the French word is the one to find.
                        content_Find = DataFromJsonFile ["Level1"] [j] ["FrenchWord_ToTranslate"].ToString ();
                        contentLength_Find = (int)DataFromJsonFile ["Level1"] [j] ["FrenchWord_Length"];
                        content_Translation = DataFromJsonFile ["Level1"] [j] ["EnglishWord_ToFind"].ToString ();
                        contentLength_Translation = (int)DataFromJsonFile ["Level1"] [j] ["EnglishWord_Length"];

                        levelContentsNew.Add (new LevelContent_Json (content_Find, contentLength_Find));
                        levelTranslationNew.Add (new LevelTranslation_Json (content_Translation, contentLength_Translation));
                    }
                }
            } else if (this.transform.gameObject.tag == Levels [1]) {
                // Same as the Level1 branch, reading the "Level2" array.
                for (int j = 0; j < DataFromJsonFile["Level2"].Count; j++)
                {
                    if (PlayerPrefs.GetInt("LannguageSelected") == 1)
                    {
                        content_Find = DataFromJsonFile["Level2"][j]["EnglishWord_ToFind"].ToString();
                        contentLength_Find = (int)DataFromJsonFile["Level2"][j]["EnglishWord_Length"];
                        content_Translation = DataFromJsonFile["Level2"][j]["FrenchWord_ToTranslate"].ToString();
                        contentLength_Translation = (int)DataFromJsonFile["Level2"][j]["FrenchWord_Length"];

                        levelContentsNew.Add(new LevelContent_Json(content_Find, contentLength_Find));
                        levelTranslationNew.Add(new LevelTranslation_Json(content_Translation, contentLength_Translation));
                    }
                    else if (PlayerPrefs.GetInt("LannguageSelected") == 2)
                    {
                        content_Find = DataFromJsonFile["Level2"][j]["FrenchWord_ToTranslate"].ToString();
                        contentLength_Find = (int)DataFromJsonFile["Level2"][j]["FrenchWord_Length"];
                        content_Translation = DataFromJsonFile["Level2"][j]["EnglishWord_ToFind"].ToString();
                        contentLength_Translation = (int)DataFromJsonFile["Level2"][j]["EnglishWord_Length"];

                        levelContentsNew.Add(new LevelContent_Json(content_Find, contentLength_Find));
                        levelTranslationNew.Add(new LevelTranslation_Json(content_Translation, contentLength_Translation));
                    }
                }
            } else if (this.transform.gameObject.tag == Levels [2]) {
                // Same as the Level1 branch, reading the "Level3" array.
                for (int j = 0; j < DataFromJsonFile["Level3"].Count; j++)
                {
                    if (PlayerPrefs.GetInt("LannguageSelected") == 1)
                    {
                        content_Find = DataFromJsonFile["Level3"][j]["EnglishWord_ToFind"].ToString();
                        contentLength_Find = (int)DataFromJsonFile["Level3"][j]["EnglishWord_Length"];
                        content_Translation = DataFromJsonFile["Level3"][j]["FrenchWord_ToTranslate"].ToString();
                        contentLength_Translation = (int)DataFromJsonFile["Level3"][j]["FrenchWord_Length"];

                        levelContentsNew.Add(new LevelContent_Json(content_Find, contentLength_Find));
                        levelTranslationNew.Add(new LevelTranslation_Json(content_Translation, contentLength_Translation));
                    }
                    else if (PlayerPrefs.GetInt("LannguageSelected") == 2)
                    {
                        content_Find = DataFromJsonFile["Level3"][j]["FrenchWord_ToTranslate"].ToString();
                        contentLength_Find = (int)DataFromJsonFile["Level3"][j]["FrenchWord_Length"];
                        content_Translation = DataFromJsonFile["Level3"][j]["EnglishWord_ToFind"].ToString();
                        contentLength_Translation = (int)DataFromJsonFile["Level3"][j]["EnglishWord_Length"];

                        levelContentsNew.Add(new LevelContent_Json(content_Find, contentLength_Find));
                        levelTranslationNew.Add(new LevelTranslation_Json(content_Translation, contentLength_Translation));
                    }
                }
            } else if (this.transform.gameObject.tag == Levels [3]) {
                // Same as the Level1 branch, reading the "Level4" array.
                for (int j = 0; j < DataFromJsonFile["Level4"].Count; j++)
                {
                    if (PlayerPrefs.GetInt("LannguageSelected") == 1)
                    {
                        content_Find = DataFromJsonFile["Level4"][j]["EnglishWord_ToFind"].ToString();
                        contentLength_Find = (int)DataFromJsonFile["Level4"][j]["EnglishWord_Length"];
                        content_Translation = DataFromJsonFile["Level4"][j]["FrenchWord_ToTranslate"].ToString();
                        contentLength_Translation = (int)DataFromJsonFile["Level4"][j]["FrenchWord_Length"];

                        levelContentsNew.Add(new LevelContent_Json(content_Find, contentLength_Find));
                        levelTranslationNew.Add(new LevelTranslation_Json(content_Translation, contentLength_Translation));
                    }
                    else if (PlayerPrefs.GetInt("LannguageSelected") == 2)
                    {
                        content_Find = DataFromJsonFile["Level4"][j]["FrenchWord_ToTranslate"].ToString();
                        contentLength_Find = (int)DataFromJsonFile["Level4"][j]["FrenchWord_Length"];
                        content_Translation = DataFromJsonFile["Level4"][j]["EnglishWord_ToFind"].ToString();
                        contentLength_Translation = (int)DataFromJsonFile["Level4"][j]["EnglishWord_Length"];

                        levelContentsNew.Add(new LevelContent_Json(content_Find, contentLength_Find));
                        levelTranslationNew.Add(new LevelTranslation_Json(content_Translation, contentLength_Translation));
                    }
                }
            } else if (this.transform.gameObject.tag == Levels [4]) {
                // Same as the Level1 branch, reading the "Level5" array.
                for (int j = 0; j < DataFromJsonFile["Level5"].Count; j++)
                {
                    if (PlayerPrefs.GetInt("LannguageSelected") == 1)
                    {
                        content_Find = DataFromJsonFile["Level5"][j]["EnglishWord_ToFind"].ToString();
                        contentLength_Find = (int)DataFromJsonFile["Level5"][j]["EnglishWord_Length"];
                        content_Translation = DataFromJsonFile["Level5"][j]["FrenchWord_ToTranslate"].ToString();
                        contentLength_Translation = (int)DataFromJsonFile["Level5"][j]["FrenchWord_Length"];

                        levelContentsNew.Add(new LevelContent_Json(content_Find, contentLength_Find));
                        levelTranslationNew.Add(new LevelTranslation_Json(content_Translation, contentLength_Translation));
                    }
                    else if (PlayerPrefs.GetInt("LannguageSelected") == 2)
                    {
                        content_Find = DataFromJsonFile["Level5"][j]["FrenchWord_ToTranslate"].ToString();
                        contentLength_Find = (int)DataFromJsonFile["Level5"][j]["FrenchWord_Length"];
                        content_Translation = DataFromJsonFile["Level5"][j]["EnglishWord_ToFind"].ToString();
                        contentLength_Translation = (int)DataFromJsonFile["Level5"][j]["EnglishWord_Length"];

                        levelContentsNew.Add(new LevelContent_Json(content_Find, contentLength_Find));
                        levelTranslationNew.Add(new LevelTranslation_Json(content_Translation, contentLength_Translation));
                    }
                }
            } else if (this.transform.gameObject.tag == Levels [5]) {
                // Same as the Level1 branch, reading the "Level6" array.
                for (int j = 0; j < DataFromJsonFile["Level6"].Count; j++)
                {
                    if (PlayerPrefs.GetInt("LannguageSelected") == 1)
                    {
                        content_Find = DataFromJsonFile["Level6"][j]["EnglishWord_ToFind"].ToString();
                        contentLength_Find = (int)DataFromJsonFile["Level6"][j]["EnglishWord_Length"];
                        content_Translation = DataFromJsonFile["Level6"][j]["FrenchWord_ToTranslate"].ToString();
                        contentLength_Translation = (int)DataFromJsonFile["Level6"][j]["FrenchWord_Length"];

                        levelContentsNew.Add(new LevelContent_Json(content_Find, contentLength_Find));
                        levelTranslationNew.Add(new LevelTranslation_Json(content_Translation, contentLength_Translation));
                    }
                    else if (PlayerPrefs.GetInt("LannguageSelected") == 2)
                    {
                        content_Find = DataFromJsonFile["Level6"][j]["FrenchWord_ToTranslate"].ToString();
                        contentLength_Find = (int)DataFromJsonFile["Level6"][j]["FrenchWord_Length"];
                        content_Translation = DataFromJsonFile["Level6"][j]["EnglishWord_ToFind"].ToString();
                        contentLength_Translation = (int)DataFromJsonFile["Level6"][j]["EnglishWord_Length"];

                        levelContentsNew.Add(new LevelContent_Json(content_Find, contentLength_Find));
                        levelTranslationNew.Add(new LevelTranslation_Json(content_Translation, contentLength_Translation));
                    }
                }
            } else if (this.transform.gameObject.tag == Levels [6]) {
                // Same as the Level1 branch, reading the "Level7" array.
                for (int j = 0; j < DataFromJsonFile["Level7"].Count; j++)
                {
                    if (PlayerPrefs.GetInt("LannguageSelected") == 1)
                    {
                        content_Find = DataFromJsonFile["Level7"][j]["EnglishWord_ToFind"].ToString();
                        contentLength_Find = (int)DataFromJsonFile["Level7"][j]["EnglishWord_Length"];
                        content_Translation = DataFromJsonFile["Level7"][j]["FrenchWord_ToTranslate"].ToString();
                        contentLength_Translation = (int)DataFromJsonFile["Level7"][j]["FrenchWord_Length"];

                        levelContentsNew.Add(new LevelContent_Json(content_Find, contentLength_Find));
                        levelTranslationNew.Add(new LevelTranslation_Json(content_Translation, contentLength_Translation));
                    }
                    else if (PlayerPrefs.GetInt("LannguageSelected") == 2)
                    {
                        content_Find = DataFromJsonFile["Level7"][j]["FrenchWord_ToTranslate"].ToString();
                        contentLength_Find = (int)DataFromJsonFile["Level7"][j]["FrenchWord_Length"];
                        content_Translation = DataFromJsonFile["Level7"][j]["EnglishWord_ToFind"].ToString();
                        contentLength_Translation = (int)DataFromJsonFile["Level7"][j]["EnglishWord_Length"];

                        levelContentsNew.Add(new LevelContent_Json(content_Find, contentLength_Find));
                        levelTranslationNew.Add(new LevelTranslation_Json(content_Translation, contentLength_Translation));
                    }
                }
            }
        }

        /// <summary>
        /// Hooked to the package button; the button is only interactable when OnEnable left the
        /// package unlocked, so levelStatusNew has been set by LoadData on that path.
        /// </summary>
        public void OnLevelButtonClicked()
        {
            // Set on the singleton before the handoff so GameManager sees the flag when it handles
            // the click.
            GameManager.Instance.ShowInterstitialAds = true;
            // Passes levelsLabel in both label slots, together with the statuses and the two
            // index-aligned word lists built during OnEnable.
            gameManager.OnPackageButtonClicked(packageLabel, levelsLabel, levelsLabel, levelStatusNew, levelContentsNew, levelTranslationNew);
        }

        /// <summary>
        /// Static and first assigned in Start, so it is null until some instance's Start has run.
        /// </summary>
        private static GameManager gameManager = null;

        /// <summary>
        /// The order here matters. The JSON must be read before SetData, because GetLevelsInfo and
        /// the later steps index DataFromJsonFile and would throw on null. The labels are set
        /// before the lock state and score are decided, because LoadData reads the levels label.
        /// </summary>
        private void OnEnable()
        {
            // Parses the resource again on every enable, replacing any earlier tree.
            ReadJsonData();

            SetData ();

            // Must come after SetData and before LoadData, as the summary above explains; with a
            // language value other than 1 or 2 the labels stay as set in the Inspector.
            SetLanguageForLevelVariables();
			
            // Locked path: only a nonzero integer saved under packageLabel opens the package; a
            // missing key reads as 0 and keeps it locked.
            if (!packageIsUnlocked)
            {
                if (PlayerPrefs.GetInt(packageLabel, 0) == 0)
                {
                    //Chỉ người chơi mới vào sẽ thấy như này
                    button.interactable = false;
                    scoreBg.SetActive(false);
                    lockIcon.SetActive(true);
                }
                else
                {
                    // Saved unlock flag is set, so this path matches the always-unlocked branch
                    // below.
                    button.interactable = true;
                    scoreBg.SetActive(true);
                    lockIcon.SetActive(false);
                    LoadData();
                }
            }
            else
            {
                // Packages flagged unlocked in the Inspector skip the PlayerPrefs check entirely.
                button.interactable = true;
                scoreBg.SetActive(true);
                lockIcon.SetActive(false);
                LoadData();
            }
        }

        /// <summary>
        /// Maps this object's name, not its tag, to a display label for the selected language,
        /// assigning levelsLabel and InGameLabel the same string. Each name is tested with its own
        /// if, so at most one block matches; an unlisted name or a language value other than 1 or 2
        /// leaves both fields unchanged. The name must match exactly, including case and spaces.
        /// </summary>
        private void SetLanguageForLevelVariables()
        {
            if (this.transform.name == "ANIMALS")
            {
                // Logs when the ANIMALS block is entered.
                Debug.Log("YES in 1");
                if (PlayerPrefs.GetInt("LannguageSelected") == 1)
                {
                    levelsLabel = "ANIMALS";
                    InGameLabel = "ANIMALS";
                }
                else if (PlayerPrefs.GetInt("LannguageSelected") == 2)
                {
                    levelsLabel = "ANIMAUX";
                    InGameLabel = "ANIMAUX";
                }
            }

            if (this.transform.name == "FRUITS AND VEGETABLES")
            {
                if (PlayerPrefs.GetInt("LannguageSelected") == 1)
                {
                    levelsLabel = "FRUITS AND VEGETABLES";
                    InGameLabel = "FRUITS AND VEGETABLES";
                }
                else if (PlayerPrefs.GetInt("LannguageSelected") == 2)
                {
                    levelsLabel = "FRUITS ET LÉGUMES";
                    InGameLabel = "FRUITS ET LÉGUMES";
                }
            }

            if (this.transform.name == "BODY PARTS")
            {
                Debug.Log("YES in 3");
                if (PlayerPrefs.GetInt("LannguageSelected") == 1)
                {
                    levelsLabel = "BODY PARTS";
                    InGameLabel = "BODY PARTS";
                }
                else if (PlayerPrefs.GetInt("LannguageSelected") == 2)
                {
                    levelsLabel = "CORPS";
                    InGameLabel = "CORPS";
                }
            }

            if (this.transform.name == "COLORS")
            {
                if (PlayerPrefs.GetInt("LannguageSelected") == 1)
                {
                    levelsLabel = "COLORS";
                    InGameLabel = "COLORS";
                }
                else if (PlayerPrefs.GetInt("LannguageSelected") == 2)
                {
                    levelsLabel = "VISAGE";
                    InGameLabel = "VISAGE";
                }
            }

            if (this.transform.name == "COUNTRIES")
            {
                if (PlayerPrefs.GetInt("LannguageSelected") == 1)
                {
                    levelsLabel = "COUNTRIES";
                    InGameLabel = "COUNTRIES";
                }
                else if (PlayerPrefs.GetInt("LannguageSelected") == 2)
                {
                    levelsLabel = "ORGANES";
                    InGameLabel = "ORGANES";
                }
            }

            if (this.transform.name == "CAPITAL CITIES")
            {
                if (PlayerPrefs.GetInt("LannguageSelected") == 1)
                {
                    // For this name the language 1 label differs from the object name, so progress
                    // is saved under "CAPITAL CITY", not "CAPITAL CITIES".
                    levelsLabel = "CAPITAL CITY";
                    InGameLabel = "CAPITAL CITY";
                }
                else if (PlayerPrefs.GetInt("LannguageSelected") == 2)
                {
                    levelsLabel = "COULEURS";
                    InGameLabel = "COULEURS";
                }
            }

            if (this.transform.name == "KITCHEN")
            {
                if (PlayerPrefs.GetInt("LannguageSelected") == 1)
                {
                    levelsLabel = "KITCHEN";
                    InGameLabel = "KITCHEN";
                }
                else if (PlayerPrefs.GetInt("LannguageSelected") == 2)
                {
                    levelsLabel = "CUISINE";
                    InGameLabel = "CUISINE";
                }
            }

            if (this.transform.name == "Water")
            {
                if (PlayerPrefs.GetInt("LannguageSelected") == 1)
                {
                    levelsLabel = "Water";
                    InGameLabel = "Water";
                }
                else if (PlayerPrefs.GetInt("LannguageSelected") == 2)
                {
                    levelsLabel = "Eau";
                    InGameLabel = "Eau";
                }
            }
        }

        /// <summary>
        /// Fills levelStatusNew and the score text, either with a fresh default set when nothing is
        /// saved under levelsLabel or from the saved JSON array.
        /// </summary>
        private void LoadData()
        {
            // Saved progress is keyed by levelsLabel. LoadData is called from OnEnable after
            // SetLanguageForLevelVariables runs, so it reads the key of the selected language,
            // the one under which GameManager saves the statuses.
            string textFromFile = PlayerPrefs.GetString(levelsLabel, string.Empty);

            // No saved progress: start with 50 levels where only the first is unlocked.
            if (textFromFile == string.Empty)
            {
                levelStatusNew = new LevelStatus_Json[50];

                for (int i = 0; i < 50; i++)
                {
                    if (i == 0)
                    {
                        // Unlock value 1 marks level 0 as playable; every other level gets 0, and
                        // the constructor leaves starNumber and moveRecord at 0.
                        levelStatusNew[i] = new LevelStatus_Json(1);
                    }
                    else
                    {
                        levelStatusNew[i] = new LevelStatus_Json(0);
                    }
                }

                Debug.Log("run 121 " + levelStatusNew.Length);

                // With no saved data every starNumber is 0, so the score is 0 out of the 150
                // maximum, which is 50 levels times 3 stars.
                scoreTxt.text = "0/150";
            }
            else
            {
                // JsonHelper is a project helper not defined here; the score below reads indices 0
                // to 49, so the saved array must hold at least 50 entries or indexing throws.
                levelStatusNew = JsonHelper.FromJson<LevelStatus_Json>(textFromFile);

                // Sums stars over the 50 levels, counting a starNumber of 4 as 3 so no level adds
                // more than 3 and the total stays within 150. For example, stars of 3, 4 and 2 on
                // the first three levels and 0 elsewhere give 3 + 3 + 2 = 8, shown as "8/150".
                int score =
                    (levelStatusNew[0].starNumber == 4 ? 3 : levelStatusNew[0].starNumber) +
                    (levelStatusNew[1].starNumber == 4 ? 3 : levelStatusNew[1].starNumber) +
                    (levelStatusNew[2].starNumber == 4 ? 3 : levelStatusNew[2].starNumber) +
                    (levelStatusNew[3].starNumber == 4 ? 3 : levelStatusNew[3].starNumber) +
                    (levelStatusNew[4].starNumber == 4 ? 3 : levelStatusNew[4].starNumber) +
                    (levelStatusNew[5].starNumber == 4 ? 3 : levelStatusNew[5].starNumber) +
                    (levelStatusNew[6].starNumber == 4 ? 3 : levelStatusNew[6].starNumber) +
                    (levelStatusNew[7].starNumber == 4 ? 3 : levelStatusNew[7].starNumber) +
                    (levelStatusNew[8].starNumber == 4 ? 3 : levelStatusNew[8].starNumber) +
                    (levelStatusNew[9].starNumber == 4 ? 3 : levelStatusNew[9].starNumber) +
                    (levelStatusNew[10].starNumber == 4 ? 3 : levelStatusNew[10].starNumber) +
                    (levelStatusNew[11].starNumber == 4 ? 3 : levelStatusNew[11].starNumber) +
                    (levelStatusNew[12].starNumber == 4 ? 3 : levelStatusNew[12].starNumber) +
                    (levelStatusNew[13].starNumber == 4 ? 3 : levelStatusNew[13].starNumber) +
                    (levelStatusNew[14].starNumber == 4 ? 3 : levelStatusNew[14].starNumber) +
                    (levelStatusNew[15].starNumber == 4 ? 3 : levelStatusNew[15].starNumber) +
                    (levelStatusNew[16].starNumber == 4 ? 3 : levelStatusNew[16].starNumber) +
                    (levelStatusNew[17].starNumber == 4 ? 3 : levelStatusNew[17].starNumber) +
                    (levelStatusNew[18].starNumber == 4 ? 3 : levelStatusNew[18].starNumber) +
                    (levelStatusNew[19].starNumber == 4 ? 3 : levelStatusNew[19].starNumber) +
                    (levelStatusNew[20].starNumber == 4 ? 3 : levelStatusNew[20].starNumber) +
                    (levelStatusNew[21].starNumber == 4 ? 3 : levelStatusNew[21].starNumber) +
                    (levelStatusNew[22].starNumber == 4 ? 3 : levelStatusNew[22].starNumber) +
                    (levelStatusNew[23].starNumber == 4 ? 3 : levelStatusNew[23].starNumber) +
                    (levelStatusNew[24].starNumber == 4 ? 3 : levelStatusNew[24].starNumber) +
                    (levelStatusNew[25].starNumber == 4 ? 3 : levelStatusNew[25].starNumber) +
                    (levelStatusNew[26].starNumber == 4 ? 3 : levelStatusNew[26].starNumber) +
                    (levelStatusNew[27].starNumber == 4 ? 3 : levelStatusNew[27].starNumber) +
                    (levelStatusNew[28].starNumber == 4 ? 3 : levelStatusNew[28].starNumber) +
                    (levelStatusNew[29].starNumber == 4 ? 3 : levelStatusNew[29].starNumber) +
                    (levelStatusNew[30].starNumber == 4 ? 3 : levelStatusNew[30].starNumber) +
                    (levelStatusNew[31].starNumber == 4 ? 3 : levelStatusNew[31].starNumber) +
                    (levelStatusNew[32].starNumber == 4 ? 3 : levelStatusNew[32].starNumber) +
                    (levelStatusNew[33].starNumber == 4 ? 3 : levelStatusNew[33].starNumber) +
                    (levelStatusNew[34].starNumber == 4 ? 3 : levelStatusNew[34].starNumber) +
                    (levelStatusNew[35].starNumber == 4 ? 3 : levelStatusNew[35].starNumber) +
                    (levelStatusNew[36].starNumber == 4 ? 3 : levelStatusNew[36].starNumber) +
                    (levelStatusNew[37].starNumber == 4 ? 3 : levelStatusNew[37].starNumber) +
                    (levelStatusNew[38].starNumber == 4 ? 3 : levelStatusNew[38].starNumber) +
                    (levelStatusNew[39].starNumber == 4 ? 3 : levelStatusNew[39].starNumber) +
                    (levelStatusNew[40].starNumber == 4 ? 3 : levelStatusNew[40].starNumber) +
                    (levelStatusNew[41].starNumber == 4 ? 3 : levelStatusNew[41].starNumber) +
                    (levelStatusNew[42].starNumber == 4 ? 3 : levelStatusNew[42].starNumber) +
                    (levelStatusNew[43].starNumber == 4 ? 3 : levelStatusNew[43].starNumber) +
                    (levelStatusNew[44].starNumber == 4 ? 3 : levelStatusNew[44].starNumber) +
                    (levelStatusNew[45].starNumber == 4 ? 3 : levelStatusNew[45].starNumber) +
                    (levelStatusNew[46].starNumber == 4 ? 3 : levelStatusNew[46].starNumber) +
                    (levelStatusNew[47].starNumber == 4 ? 3 : levelStatusNew[47].starNumber) +
                    (levelStatusNew[48].starNumber == 4 ? 3 : levelStatusNew[48].starNumber) +
                    (levelStatusNew[49].starNumber == 4 ? 3 : levelStatusNew[49].starNumber);

                // Logs the computed score and the length of the loaded array.
                Debug.Log("run 111" + score);
                Debug.Log("levelStatusNew" + levelStatusNew.Length);

                // Shown as the score over the fixed maximum of 150.
                scoreTxt.text = score + "/150";
            }
        }
    }

    /// <summary>
    /// Level status json.
    /// </summary>
    [System.Serializable]
    public class LevelStatus_Json
    {
        /// <summary>
        /// 1 marks a level as unlocked, as LoadData sets for level 0, and 0 as locked.
        /// </summary>
        public int unlock;
        /// <summary>
        /// Stars earned on the level; LoadData's score treats a value of 4 as 3.
        /// </summary>
        public int starNumber;
        public int moveRecord;

        /// <summary>
        /// Sets only the unlock state; starNumber and moveRecord keep their default 0.
        /// </summary>
        public LevelStatus_Json(int unlock)
        {
            this.unlock = unlock;
        }
    }

    /// <summary>
    /// Its field names match the keys of each record in the words JSON, one English/French word
    /// pair with their lengths.
    /// </summary>
    [System.Serializable]
    public class LevelDataJson
    {
        public string EnglishWord_ToFind;
        public int EnglishWord_Length;

        public string FrenchWord_ToTranslate;
        public int FrenchWord_Length;

        public LevelDataJson(string _EnglishWordToFind, int _EnglishWordLength, string _FrenchWordToTranslate, int _FrenchWordLength)
        {
            EnglishWord_ToFind = _EnglishWordToFind;
            EnglishWord_Length = _EnglishWordLength;

            FrenchWord_ToTranslate = _FrenchWordToTranslate;
            FrenchWord_Length = _FrenchWordLength;
        }
    }

    /// <summary>
    /// One word pair held in wordsData; in language 2 ConstructWordsDatabase stores the French word
    /// in the English-named slot, so the first pair is the word to find whatever the names say.
    /// </summary>
    public class WordsInfo
    {
        public string EnglishWord_ToFind { get; set; }
        public int EnglishWord_Length { get; set; }

        public string FrenchWord_ToTranslate { get; set; }
        public int FrenchWord_Length { get; set; }

        /// <summary>
        /// Copies the four values as given, with no checks on whether a length matches its word.
        /// </summary>
        public WordsInfo(string _EnglishWordToFind, int _EnglishWordLength, string _FrenchWordToTranslate, int _FrenchWordLength)
        {
            EnglishWord_ToFind = _EnglishWordToFind;
            EnglishWord_Length = _EnglishWordLength;

            FrenchWord_ToTranslate = _FrenchWordToTranslate;
            FrenchWord_Length = _FrenchWordLength;
        }
    }
}
