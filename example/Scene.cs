// The host's part: Unity loads the game's scripts from a scene, and no registry serves Unity, so
// this builds that scene on the engine stand-in, runs its lifecycle, and passes a player's touches
// on to it. It holds no game logic of its own.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

namespace ALSAFEN.Example
{
    public class Scene
    {
        /// <summary>The packages of the keys of words.json, in order, by the names the game knows.</summary>
        public static readonly string[] PackageNames = { "ANIMALS", "FRUITS AND VEGETABLES", "BODY PARTS", "COLORS", "COUNTRIES", "CAPITAL CITIES", "KITCHEN" };

        /// <summary>The distance between two slots; a space in a word adds 0.15 to it.</summary>
        public const float SlotWidth = 1f;

        public GameObject Root;
        public GameManager GameManager;
        public LevelGenerator LevelGenerator;
        public Text Translation;
        public List<LoadDataFromJson> Packages = new List<LoadDataFromJson>();
        public List<LetterGroups> Groups = new List<LetterGroups>();

        /// <summary>
        /// Stores the language as the game's language setting does, then builds the scene and
        /// makes it active.
        /// </summary>
        public static Scene Load(int language)
        {
            PlayerPrefs.SetInt("LannguageSelected", language);

            var scene = new Scene { Root = new GameObject("Scene") };
            scene.Root.SetActive(false);

            scene.GameManager = scene.Add("GameManager").AddComponent<GameManager>();
            scene.Translation = scene.Add("Translation").AddComponent<Text>();
            scene.GameManager.translationTxt = scene.Translation;
            scene.LevelGenerator = scene.Add("LevelGenerator").AddComponent<LevelGenerator>();
            scene.GameManager.levelGenerator = scene.LevelGenerator;
            scene.Add("SetUpSameCategoryWords").AddComponent<SetUpSameCategoryWords>();

            string[] keys = JsonMapper.ToObject(Resources.Load("words").ToString()).Keys.ToArray();
            for (int i = 0; i < keys.Length; i++)
            {
                scene.AddPackage(PackageNames[i], keys[i], i == 0);
            }

            scene.Root.SetActive(true);
            scene.AddLetterGroups();
            return scene;
        }

        private GameObject Add(string name, Transform parent = null)
        {
            var gameObject = new GameObject(name);
            gameObject.transform.parent = parent ?? Root.transform;
            return gameObject;
        }

        private void AddPackage(string name, string key, bool unlocked)
        {
            GameObject gameObject = Add(name);
            gameObject.tag = key;
            var package = gameObject.AddComponent<LoadDataFromJson>();
            package.button = gameObject.AddComponent<Button>();
            package.button.onClick += package.OnLevelButtonClicked;
            package.scoreBg = Add("ScoreBg", gameObject.transform);
            package.scoreTxt = package.scoreBg.AddComponent<Text>();
            package.lockIcon = Add("Lock", gameObject.transform);
            package.packageIsUnlocked = unlocked;
            package.packageLabel = name;
            package.levelsLabel = name;
            Packages.Add(package);
        }

        /// <summary>
        /// A board for each length of the words that the packages loaded: tiles in a row, slots,
        /// and the words with their letters. The prefabs stay under an inactive holder, and the
        /// groups reach the LevelGenerator as Unity's serializer fills a [SerializeField].
        /// </summary>
        private void AddLetterGroups()
        {
            var blank = new Sprite();
            GameObject prefabs = Add("Prefabs");
            prefabs.SetActive(false);
            GameObject emptyBlock = Add("EmptyBlock", prefabs.transform);
            emptyBlock.AddComponent<SpriteRenderer>();
            GameObject letterBlock = Add("LetterBlock", prefabs.transform);
            letterBlock.AddComponent<SpriteRenderer>();
            letterBlock.AddComponent<LetterScript>();
            GameObject miniEmptyBlock = Add("MiniEmptyBlock", prefabs.transform);
            miniEmptyBlock.AddComponent<SpriteRenderer>();
            GameObject miniLetter = Add("MiniLetter", miniEmptyBlock.transform);
            miniLetter.AddComponent<SpriteRenderer>();
            miniLetter.AddComponent<Animator>();
            miniLetter.AddComponent<MiniLetterScript>();

            List<LevelContent_Json> words = Packages.SelectMany(p => p.levelContentsNew).ToList();
            foreach (int length in words.Select(w => w.length).Distinct().OrderBy(l => l))
            {
                GameObject board = Add(length + " letters");
                board.SetActive(false);
                GameObject main = Add("Main", board.transform);
                main.tag = length + " Words";
                Groups.Add(new LetterGroups
                {
                    mainSectionTransform = main.transform,
                    miniSectionTransform = Add("Mini", board.transform).transform,
                    wordsNumberInLevel = new WordsNumberInLevel
                    {
                        orderOfLetters = Enumerable.Range(0, length).Select(x => new LetterOrder { coordinate_X = x }).ToArray(),
                        horizontalAxisDistance = 1f,
                        verticalAxisDistance = 1f,
                        emptyBlockLetterPrefab = emptyBlock,
                        letterBlockPrefab = letterBlock,
                        miniEmptyBlockPrefab = miniEmptyBlock,
                        miniOutsideSprite = blank,
                        miniInsideSprite = blank,
                        miniEmptyBlockDistance = SlotWidth,
                        listOfWords = words.Where(w => w.length == length).Select(w => new WordLetters
                        {
                            content = w.content,
                            letters = w.content.Where(c => c != ' ').Select(c => new Letter { Alphabet = c.ToString(), sprite = blank }).ToArray()
                        }).ToList()
                    }
                });
            }
            typeof(LevelGenerator).GetField("letterGroups", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(LevelGenerator, Groups.ToArray());
        }

        /// <summary>The board of the level that is open, or null.</summary>
        public LetterGroups Board => Groups.FirstOrDefault(g => g.mainSectionTransform.gameObject.activeInHierarchy);

        /// <summary>The tiles still on the board, in their order.</summary>
        public LetterScript[] Tiles => Board?.mainSectionTransform.gameObject.GetComponentsInChildren<LetterScript>(false) ?? new LetterScript[0];

        /// <summary>The slots of the board in order, each with its letter, shown or not.</summary>
        public MiniLetterScript[] Slots => Board?.miniSectionTransform.gameObject.GetComponentsInChildren<MiniLetterScript>(true) ?? new MiniLetterScript[0];

        /// <summary>The slot row as the screen shows it: hidden letters as _, a gap as a space.</summary>
        public string SlotRow()
        {
            string row = string.Empty;
            float lastX = float.NaN;
            foreach (MiniLetterScript slot in Slots)
            {
                float x = slot.transform.parent.localPosition.x;
                row += (x - lastX > SlotWidth + 0.01f ? " " : string.Empty) + (slot.gameObject.activeInHierarchy ? slot.Alphabet : '_');
                lastX = x;
            }
            return row;
        }

        /// <summary>
        /// A player's pick: touch the first unused tile with the word's first letter, drag over a
        /// tile for each next letter, and let go. It stops where no tile has the next letter.
        /// </summary>
        public void Pick(string word)
        {
            var touched = new List<LetterScript>();
            foreach (char letter in word)
            {
                LetterScript tile = Tiles.FirstOrDefault(t => t.Alphabet == letter.ToString() && !touched.Contains(t));
                if (tile == null)
                {
                    break;
                }
                tile.gameObject.SendMessage(touched.Count == 0 ? "OnMouseDown" : "OnMouseEnter");
                touched.Add(tile);
            }
            touched.FirstOrDefault()?.gameObject.SendMessage("OnMouseUp");
        }
    }
}
