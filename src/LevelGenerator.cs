/*
 * Builds and runs a word-puzzle board for one content string: letter tiles placed on a grid, and a
 * row of small slots that take the string's non-space characters in order. InitLevel must follow
 * InitEssentialArrays. It picks the level group's arrays, instantiates prefabs on the group's
 * first use, deals the word's letters to tiles in a shuffled or alternating order, lays out the
 * slots and restores saved hints from PlayerPrefs. While the level runs, GameManager events drive
 * ShowResults, ShowHint and Undo, which share the current group's arrays, the hint entry and the
 * undo stack.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ALSAFEN
{
    /// <summary>
    /// Each group size has its own tile, block and slot-letter arrays plus a built flag, so a
    /// group's board is built once and afterwards reused by switching which group object is active.
    /// </summary>
    public class LevelGenerator : MonoBehaviour
    {
        /// <summary>
        /// Each entry holds one group's scene objects and layout data; a group is found by the tag
        /// on its mainSectionTransform, such as "3 Words", not by its position in this array.
        /// </summary>
        [SerializeField] private LetterGroups[] letterGroups;

        /// <summary>
        /// Holds the last JSON read from or written to PlayerPrefs under DictionaryJson; each save
        /// rebuilds it from the whole dictionary.
        /// </summary>
        private string hintDataJson = string.Empty;
        /// <summary>
        /// The level's text: its non-space characters map in order to mini slots, and it is the key
        /// that matches both a dictionary entry and a word in listOfWords.
        /// </summary>
        private string currentContent;
        /// <summary>
        /// Pieces of the content whose lengths, summed, size the hint list; ShowHint uses each
        /// piece's length to find where its characters start in that list.
        /// </summary>
        private string[] contentParagraphs;
        /// <summary>
        /// Set by InitLevel and read later by ShowResults and ShowHint to pick which arrays the
        /// events act on.
        /// </summary>
        private CURRENTGROUP currentGroup;

        /// <summary>
        /// Parent object of the group now on screen; GenerateLevel hides it before showing the next
        /// group, and CloseLevel hides it.
        /// </summary>
        private GameObject lastWordsGroup;

        /// <summary>
        /// Main tiles per group. InitEssentialArrays makes each array as long as its group number,
        /// but the suffixes do not follow that number: G_7 uses smallSizeLetter, G_5 uses
        /// smallSizeLetter2, G_6 uses smallSizeLetter3, and G_8 to G_15 use smallSizeLetter4 to
        /// smallSizeLetter11.
        /// </summary>
        private LetterScript[] bigSizeLetter;
        private LetterScript[] normalSizeLetter;
        private LetterScript[] smallSizeLetter;
        private LetterScript[] smallSizeLetter2;
        private LetterScript[] smallSizeLetter3;
        private LetterScript[] smallSizeLetter4;
        private LetterScript[] smallSizeLetter5;
        private LetterScript[] smallSizeLetter6;
        private LetterScript[] smallSizeLetter7;
        private LetterScript[] smallSizeLetter8;
        private LetterScript[] smallSizeLetter9;
        private LetterScript[] smallSizeLetter10;
        private LetterScript[] smallSizeLetter11;

        /// <summary>
        /// Background blocks of the mini slots, grouped and sized like the tile arrays; block n of
        /// a group holds the child MiniLetterScript stored at index n of that group's mini letter
        /// array.
        /// </summary>
        private SpriteRenderer[] bigSizeMiniEmptyLetterBlock;
        private SpriteRenderer[] normalSizeMiniEmptyLetterBlock;
        private SpriteRenderer[] smallSizeMiniEmptyLetterBlock;
        private SpriteRenderer[] smallSizeMiniEmptyLetterBlock2;
        private SpriteRenderer[] smallSizeMiniEmptyLetterBlock3;
        private SpriteRenderer[] smallSizeMiniEmptyLetterBlock4;
        private SpriteRenderer[] smallSizeMiniEmptyLetterBlock5;
        private SpriteRenderer[] smallSizeMiniEmptyLetterBlock6;
        private SpriteRenderer[] smallSizeMiniEmptyLetterBlock7;
        private SpriteRenderer[] smallSizeMiniEmptyLetterBlock8;
        private SpriteRenderer[] smallSizeMiniEmptyLetterBlock9;
        private SpriteRenderer[] smallSizeMiniEmptyLetterBlock10;
        private SpriteRenderer[] smallSizeMiniEmptyLetterBlock11;

        /// <summary>
        /// Letter shown inside each mini slot; each starts hidden and is shown by a hint, a found
        /// word or restored hint data.
        /// </summary>
        private MiniLetterScript[] bigSizeMiniLetter;
        private MiniLetterScript[] normalSizeMiniLetter;
        private MiniLetterScript[] smallSizeMiniLetter;
        private MiniLetterScript[] smallSizeMiniLetter2;
        private MiniLetterScript[] smallSizeMiniLetter3;
        private MiniLetterScript[] smallSizeMiniLetter4;
        private MiniLetterScript[] smallSizeMiniLetter5;
        private MiniLetterScript[] smallSizeMiniLetter6;
        private MiniLetterScript[] smallSizeMiniLetter7;
        private MiniLetterScript[] smallSizeMiniLetter8;
        private MiniLetterScript[] smallSizeMiniLetter9;
        private MiniLetterScript[] smallSizeMiniLetter10;
        private MiniLetterScript[] smallSizeMiniLetter11;

        /// <summary>
        /// True once a group's prefabs have been instantiated; GenerateLevel then only switches the
        /// active group and re-deals letters, which is why each flag is passed to it by ref.
        /// </summary>
        private bool group_3_lettersHaveAlreadyExisted;
        private bool group_4_lettersHaveAlreadyExisted;
        private bool group_5_lettersHaveAlreadyExisted;
        private bool group_6_lettersHaveAlreadyExisted;
        private bool group_7_lettersHaveAlreadyExisted;
        private bool group_8_lettersHaveAlreadyExisted;
        private bool group_9_lettersHaveAlreadyExisted;
        private bool group_10_lettersHaveAlreadyExisted;
        private bool group_11_lettersHaveAlreadyExisted;
        private bool group_12_lettersHaveAlreadyExisted;
        private bool group_13_lettersHaveAlreadyExisted;
        private bool group_14_lettersHaveAlreadyExisted;
        private bool group_15_lettersHaveAlreadyExisted;

        /// <summary>
        /// Hint records for every content string seen so far; LoadHintData loads them from
        /// PlayerPrefs and ShowHint writes the whole list back.
        /// </summary>
        List<WordInDictionary> dictionary;
        /// <summary>
        /// Entry for currentContent; its hintList holds 1 for each slot position revealed as a hint
        /// and 0 otherwise.
        /// </summary>
        WordInDictionary thisWord;

        /// <summary>
        /// Found-word actions in order; Undo takes from the end, so the most recent result is
        /// reversed first.
        /// </summary>
        private List<UndoAction> undoActions;

        private List<LevelContent_Json> levelContentsNew;

        /// <summary>
        /// Has to run before InitLevel, because every group's arrays start null and
        /// GenerateMainSection and GenerateMiniSection write into them by index. Each group gets
        /// arrays as long as its group number, so G_9 gets nine tiles, nine blocks and nine mini
        /// letters.
        /// </summary>
        public void InitEssentialArrays()
        {
            bigSizeLetter = new LetterScript[3];
            bigSizeMiniEmptyLetterBlock = new SpriteRenderer[3];
            bigSizeMiniLetter = new MiniLetterScript[3];

            normalSizeLetter = new LetterScript[4];
            normalSizeMiniEmptyLetterBlock = new SpriteRenderer[4];
            normalSizeMiniLetter = new MiniLetterScript[4];

            smallSizeLetter = new LetterScript[7];
            smallSizeMiniEmptyLetterBlock = new SpriteRenderer[7];
            smallSizeMiniLetter = new MiniLetterScript[7];

            smallSizeLetter2 = new LetterScript[5];
            smallSizeMiniEmptyLetterBlock2 = new SpriteRenderer[5];
            smallSizeMiniLetter2 = new MiniLetterScript[5];

            smallSizeLetter3 = new LetterScript[6];
            smallSizeMiniEmptyLetterBlock3 = new SpriteRenderer[6];
            smallSizeMiniLetter3 = new MiniLetterScript[6];

            smallSizeLetter4 = new LetterScript[8];
            smallSizeMiniEmptyLetterBlock4 = new SpriteRenderer[8];
            smallSizeMiniLetter4 = new MiniLetterScript[8];

            smallSizeLetter5 = new LetterScript[9];
            smallSizeMiniEmptyLetterBlock5 = new SpriteRenderer[9];
            smallSizeMiniLetter5 = new MiniLetterScript[9];

            smallSizeLetter6 = new LetterScript[10];
            smallSizeMiniEmptyLetterBlock6 = new SpriteRenderer[10];
            smallSizeMiniLetter6 = new MiniLetterScript[10];

            smallSizeLetter7 = new LetterScript[11];
            smallSizeMiniEmptyLetterBlock7 = new SpriteRenderer[11];
            smallSizeMiniLetter7 = new MiniLetterScript[11];

            smallSizeLetter8 = new LetterScript[12];
            smallSizeMiniEmptyLetterBlock8 = new SpriteRenderer[12];
            smallSizeMiniLetter8 = new MiniLetterScript[12];

            smallSizeLetter9 = new LetterScript[13];
            smallSizeMiniEmptyLetterBlock9 = new SpriteRenderer[13];
            smallSizeMiniLetter9 = new MiniLetterScript[13];

            smallSizeLetter10 = new LetterScript[14];
            smallSizeMiniEmptyLetterBlock10 = new SpriteRenderer[14];
            smallSizeMiniLetter10 = new MiniLetterScript[14];

            smallSizeLetter11 = new LetterScript[15];
            smallSizeMiniEmptyLetterBlock11 = new SpriteRenderer[15];
            smallSizeMiniLetter11 = new MiniLetterScript[15];

            // Starts the undo history empty; ShowResults adds to it, and Undo and
            // RemoveUndoActions take from it.
            undoActions = new List<UndoAction>();
        }

        /// <summary>
        /// Seeds the Turn key with 1 when it is 0, because SelectAlphabetForLetter only flips it
        /// between 1 and 2 and picks the long-word tile order from it.
        /// </summary>
        public void Start()
        {
            // PlayerPrefs.GetInt returns 0 for a missing key, so this also covers the first run.
            if (PlayerPrefs.GetInt("Turn") == 0)
            {
                PlayerPrefs.SetInt("Turn", 1);
            }
        }

        /// <summary>
        /// Entry point for a level. For every group the steps run in this order: GenerateLevel
        /// builds or reuses the board and deals the letters, ShowLetters makes every tile visible,
        /// and LoadHintData hides all slot letters before showing the saved hints again, so no
        /// letter from the previous content stays on screen. A group value outside G_3 to G_15 only
        /// stores the arguments.
        /// </summary>
        public void InitLevel(CURRENTGROUP group, string content, string[] contentParagraphs)
        {
            // Stored before generation because SelectAlphabetForLetter, ArrangeMiniSection and the
            // hint code read these fields rather than parameters.
            currentGroup = group;
            currentContent = content;
            this.contentParagraphs = contentParagraphs;

            switch (currentGroup)
            {
                case CURRENTGROUP.G_3:
                    GenerateLevel(CURRENTGROUP.G_3, ref group_3_lettersHaveAlreadyExisted, "3 Words", bigSizeMiniEmptyLetterBlock, bigSizeMiniLetter);
                    ShowLetters(bigSizeLetter);
                    LoadHintData(bigSizeMiniLetter);
                    break;

                case CURRENTGROUP.G_4:
                    GenerateLevel(CURRENTGROUP.G_4, ref group_4_lettersHaveAlreadyExisted, "4 Words", normalSizeMiniEmptyLetterBlock, normalSizeMiniLetter);
                    ShowLetters(normalSizeLetter);
                    LoadHintData(normalSizeMiniLetter);
                    break;

                case CURRENTGROUP.G_5:
                    GenerateLevel(CURRENTGROUP.G_5, ref group_5_lettersHaveAlreadyExisted, "5 Words", smallSizeMiniEmptyLetterBlock2, smallSizeMiniLetter2);
                    ShowLetters(smallSizeLetter2);
                    LoadHintData(smallSizeMiniLetter2);
                    break;

                case CURRENTGROUP.G_6:
                    GenerateLevel(CURRENTGROUP.G_6, ref group_6_lettersHaveAlreadyExisted, "6 Words", smallSizeMiniEmptyLetterBlock3, smallSizeMiniLetter3);
                    ShowLetters(smallSizeLetter3);
                    LoadHintData(smallSizeMiniLetter3);
                    break;

                case CURRENTGROUP.G_7:
                    GenerateLevel(CURRENTGROUP.G_7, ref group_7_lettersHaveAlreadyExisted, "7 Words", smallSizeMiniEmptyLetterBlock, smallSizeMiniLetter);
                    ShowLetters(smallSizeLetter);
                    LoadHintData(smallSizeMiniLetter);
                    break;

                case CURRENTGROUP.G_8:
                    GenerateLevel(CURRENTGROUP.G_8, ref group_8_lettersHaveAlreadyExisted, "8 Words", smallSizeMiniEmptyLetterBlock4, smallSizeMiniLetter4);
                    ShowLetters(smallSizeLetter4);
                    LoadHintData(smallSizeMiniLetter4);
                    break;

                case CURRENTGROUP.G_9:
                    GenerateLevel(CURRENTGROUP.G_9, ref group_9_lettersHaveAlreadyExisted, "9 Words", smallSizeMiniEmptyLetterBlock5, smallSizeMiniLetter5);
                    ShowLetters(smallSizeLetter5);
                    LoadHintData(smallSizeMiniLetter5);
                    break;

                case CURRENTGROUP.G_10:
                    GenerateLevel(CURRENTGROUP.G_10, ref group_10_lettersHaveAlreadyExisted, "10 Words", smallSizeMiniEmptyLetterBlock6, smallSizeMiniLetter6);
                    ShowLetters(smallSizeLetter6);
                    LoadHintData(smallSizeMiniLetter6);
                    break;

                case CURRENTGROUP.G_11:
                    GenerateLevel(CURRENTGROUP.G_11, ref group_11_lettersHaveAlreadyExisted, "11 Words", smallSizeMiniEmptyLetterBlock7, smallSizeMiniLetter7);
                    ShowLetters(smallSizeLetter7);
                    LoadHintData(smallSizeMiniLetter7);
                    break;

                case CURRENTGROUP.G_12:
                    GenerateLevel(CURRENTGROUP.G_12, ref group_12_lettersHaveAlreadyExisted, "12 Words", smallSizeMiniEmptyLetterBlock8, smallSizeMiniLetter8);
                    ShowLetters(smallSizeLetter8);
                    LoadHintData(smallSizeMiniLetter8);
                    break;

                case CURRENTGROUP.G_13:
                    GenerateLevel(CURRENTGROUP.G_13, ref group_13_lettersHaveAlreadyExisted, "13 Words", smallSizeMiniEmptyLetterBlock9, smallSizeMiniLetter9);
                    ShowLetters(smallSizeLetter9);
                    LoadHintData(smallSizeMiniLetter9);
                    break;

                case CURRENTGROUP.G_14:
                    GenerateLevel(CURRENTGROUP.G_14, ref group_14_lettersHaveAlreadyExisted, "14 Words", smallSizeMiniEmptyLetterBlock10, smallSizeMiniLetter10);
                    ShowLetters(smallSizeLetter10);
                    LoadHintData(smallSizeMiniLetter10);
                    break;

                case CURRENTGROUP.G_15:
                    GenerateLevel(CURRENTGROUP.G_15, ref group_15_lettersHaveAlreadyExisted, "15 Words", smallSizeMiniEmptyLetterBlock11, smallSizeMiniLetter11);
                    ShowLetters(smallSizeLetter11);
                    LoadHintData(smallSizeMiniLetter11);
                    break;
            }
        }

        /// <summary>
        /// Restores hint state for currentContent. After hiding every slot letter, it parses the
        /// saved list, searches it from the last entry back for one whose content equals
        /// currentContent, and shows each slot whose hint byte is 1. If nothing is saved or no
        /// entry matches, a fresh all-zero entry is added to the in-memory dictionary; it reaches
        /// PlayerPrefs only when ShowHint next saves.
        /// </summary>
        private void LoadHintData(MiniLetterScript[] miniLetters)
        {
            int count = miniLetters.Length;
            for (int i = 0; i < count; i++)
            {
                // Hidden first so that a slot revealed for the previous content does not stay
                // visible when this content has no hint there.
                if (miniLetters[i].gameObject.activeInHierarchy)
                {
                    miniLetters[i].gameObject.SetActive(false);
                }
            }

            hintDataJson = PlayerPrefs.GetString("DictionaryJson", string.Empty);

            // An empty result means no hint data was ever saved, so the list starts new.
            if (hintDataJson == string.Empty)
            {
                dictionary = new List<WordInDictionary>();
                CreateNewWordInDictionary();
            }
            else
            {
                WordInDictionary[] words = JsonHelper.FromJson<WordInDictionary>(hintDataJson);
                // OfType drops null entries from the parsed array, so every item searched below is
                // a real entry.
                dictionary = words.OfType<WordInDictionary>().ToList();
                int lenWord = dictionary.Count;
                int a = lenWord - 1;
                while (a >= 0)
                {
                    // Exact string match; content differing in any character, including case or
                    // spacing, gets its own entry.
                    if (dictionary[a].content == currentContent)
                    {
                        thisWord = dictionary[a];
                        int lenHint = thisWord.hintList.Length;
                        // Hint position i is used directly as slot index i, so hintList must not
                        // be longer than the group's mini letter array.
                        for (int i = lenHint - 1; i >= 0; i--)
                        {
                            if (thisWord.hintList[i] == 1)
                            {
                                // IsHint lets ShowResults start a word on this shown slot and
                                // keeps it visible when an undo runs.
                                miniLetters[i].gameObject.SetActive(true);
                                miniLetters[i].IsHint = true;
                                miniLetters[i].PlayHintAnimation();
                            }
                        }
                        // Returning here skips the fallback below, which runs only when no entry
                        // matches.
                        return;
                    }
                    a--;
                }
                CreateNewWordInDictionary();
            }
        }

        /// <summary>
        /// Builds the entry for currentContent with one hint byte per character of
        /// contentParagraphs, all 0. With paragraphs "ab" and "cde" the total is 2 + 3, so hintList
        /// gets five zeros. The entry becomes thisWord and is appended to the dictionary without
        /// being saved.
        /// </summary>
        private void CreateNewWordInDictionary()
        {
            thisWord = new WordInDictionary
            {
                content = currentContent,
            };

            int totalCharacterInContent = 0;
            int lenPhaseInContent = contentParagraphs.Length;
            for (int j = lenPhaseInContent - 1; j >= 0; j--)
            {
                totalCharacterInContent += contentParagraphs[j].Length;
            }
            thisWord.hintList = new byte[totalCharacterInContent];
            for (int k = totalCharacterInContent - 1; k >= 0; k--)
            {
                thisWord.hintList[k] = 0;
            }
            dictionary.Add(thisWord);
        }

        /// <summary>
        /// Turns on every tile of the group, so tiles left hidden after a previous level are shown
        /// again before play.
        /// </summary>
        private void ShowLetters(LetterScript[] letters)
        {
            int lenLetter = letters.Length;
            for (int j = lenLetter - 1; j >= 0; j--)
            {
                if (!letters[j].gameObject.activeInHierarchy)
                {
                    letters[j].gameObject.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Shows the group whose main section carries _tag and deals the current word onto it. On
        /// the group's first use it instantiates one tile and one mini slot per entry in
        /// orderOfLetters and sets the ref flag; later calls only swap which group object is
        /// active. Either way the letters are dealt again and the slots re-laid for currentContent,
        /// since one group serves many contents.
        /// </summary>
        private void GenerateLevel(CURRENTGROUP group, ref bool groupHaveAlreadyExisted, string _tag, SpriteRenderer[] miniEmptyLetterBlockList, MiniLetterScript[] miniLetterList)
        {
            // Stays 0 if no group carries the tag, and group 0's data is then used in the switch
            // below.
            int i = 0;
            if (!groupHaveAlreadyExisted)
            {
                int lenLetterGroup = letterGroups.Length;
                // Searched from the last group back; the first tag match ends the loop.
                for (int j = lenLetterGroup - 1; j >= 0; j--)
                {
                    Debug.Log("GenerateLevel *** famy **** _tag : " + _tag);

                    if (letterGroups[j].mainSectionTransform.CompareTag(_tag))
                    {
                        i = j;
                        // Null only before any group has been shown.
                        if (lastWordsGroup != null)
                        {
                            lastWordsGroup.SetActive(false);
                        }
                        lastWordsGroup = letterGroups[i].mainSectionTransform.parent.gameObject;
                        lastWordsGroup.SetActive(true);

                        int lenLetterOrder = letterGroups[i].wordsNumberInLevel.orderOfLetters.Length;
                        float offsetDistanceOnAxis_X = 0f;
                        
                        // Tile z and slot z are made together, so a group gets as many mini slots
                        // as it has tiles. The last index and 0 are passed so that the two end
                        // slots get the outside sprite.
                        for (int z = 0; z < lenLetterOrder; z++)
                        {
                            Debug.Log("index " + i);
                            Debug.Log("group " + group);
                            Debug.Log("j " + z);

                            ///Generate main section
                            GenerateMainSection(i, group, z, ref offsetDistanceOnAxis_X);

                            ///Generate mini section
                            GenerateMiniSection(miniEmptyLetterBlockList, miniLetterList, z, lenLetterOrder - 1, 0, i);
                        }

                        groupHaveAlreadyExisted = true;
                        break;
                    }
                }
            }
            else
            {
                int lenLetterGroup = letterGroups.Length;
                for (int j = lenLetterGroup - 1; j >= 0; j--)
                {
                    if (letterGroups[j].mainSectionTransform.CompareTag(_tag))
                    {
                        i = j;
                        // This group's first use already set lastWordsGroup, so it is not null
                        // here.
                        lastWordsGroup.SetActive(false);
                        lastWordsGroup = letterGroups[i].mainSectionTransform.parent.gameObject;
                        lastWordsGroup.SetActive(true);
                        break;
                    }
                }
            }

            /// Big section
            switch (group)
            {
                // Each case deals the word onto that group's tiles and then uses the returned
                // letters to give each mini slot its sprite. The returned array is null when no
                // word in the group matches currentContent, and the slots are then laid out
                // without letter sprites.
                case CURRENTGROUP.G_3:
                    Letter[] ltr1 = SelectAlphabetForLetter(i, ref bigSizeLetter, CURRENTGROUP.G_3);
                    ArrangeMiniSection(
                        ltr1,
                        miniEmptyLetterBlockList,
                        bigSizeMiniLetter,
                        letterGroups[i].wordsNumberInLevel.miniOutsideSprite,
                        letterGroups[i].wordsNumberInLevel.miniInsideSprite,
                        letterGroups[i].wordsNumberInLevel.miniEmptyBlockDistance,
                        letterGroups[i].miniSectionTransform);
                    break;
                case CURRENTGROUP.G_4:
                    Letter[] ltr2 = SelectAlphabetForLetter(i, ref normalSizeLetter, CURRENTGROUP.G_4);
                    ArrangeMiniSection(
                        ltr2,
                        miniEmptyLetterBlockList,
                        normalSizeMiniLetter,
                        letterGroups[i].wordsNumberInLevel.miniOutsideSprite,
                        letterGroups[i].wordsNumberInLevel.miniInsideSprite,
                        letterGroups[i].wordsNumberInLevel.miniEmptyBlockDistance,
                        letterGroups[i].miniSectionTransform);
                    break;
                case CURRENTGROUP.G_5:
                    Letter[] ltr3 = SelectAlphabetForLetter(i, ref smallSizeLetter2, CURRENTGROUP.G_5);
                    ArrangeMiniSection(
                        ltr3,
                        miniEmptyLetterBlockList,
                        smallSizeMiniLetter2,
                        letterGroups[i].wordsNumberInLevel.miniOutsideSprite,
                        letterGroups[i].wordsNumberInLevel.miniInsideSprite,
                        letterGroups[i].wordsNumberInLevel.miniEmptyBlockDistance,
                        letterGroups[i].miniSectionTransform);
                    break;
                case CURRENTGROUP.G_6:
                    Letter[] ltr4 = SelectAlphabetForLetter(i, ref smallSizeLetter3, CURRENTGROUP.G_6);
                    ArrangeMiniSection(
                        ltr4,
                        miniEmptyLetterBlockList,
                        smallSizeMiniLetter3,
                        letterGroups[i].wordsNumberInLevel.miniOutsideSprite,
                        letterGroups[i].wordsNumberInLevel.miniInsideSprite,
                        letterGroups[i].wordsNumberInLevel.miniEmptyBlockDistance,
                        letterGroups[i].miniSectionTransform);
                    break;
                case CURRENTGROUP.G_7:
                    Letter[] ltr5 = SelectAlphabetForLetter(i, ref smallSizeLetter, CURRENTGROUP.G_7);
                    ArrangeMiniSection(
                        ltr5,
                        miniEmptyLetterBlockList,
                        smallSizeMiniLetter,
                        letterGroups[i].wordsNumberInLevel.miniOutsideSprite,
                        letterGroups[i].wordsNumberInLevel.miniInsideSprite,
                        letterGroups[i].wordsNumberInLevel.miniEmptyBlockDistance,
                        letterGroups[i].miniSectionTransform);
                    break;
                case CURRENTGROUP.G_8:
                    Letter[] ltr6 = SelectAlphabetForLetter(i, ref smallSizeLetter4, CURRENTGROUP.G_8);
                    ArrangeMiniSection(
                        ltr6,
                        miniEmptyLetterBlockList,
                        smallSizeMiniLetter4,
                        letterGroups[i].wordsNumberInLevel.miniOutsideSprite,
                        letterGroups[i].wordsNumberInLevel.miniInsideSprite,
                        letterGroups[i].wordsNumberInLevel.miniEmptyBlockDistance,
                        letterGroups[i].miniSectionTransform);
                    break;
                case CURRENTGROUP.G_9:
                    Letter[] ltr7 = SelectAlphabetForLetter(i, ref smallSizeLetter5, CURRENTGROUP.G_9);
                    ArrangeMiniSection(
                        ltr7,
                        miniEmptyLetterBlockList,
                        smallSizeMiniLetter5,
                        letterGroups[i].wordsNumberInLevel.miniOutsideSprite,
                        letterGroups[i].wordsNumberInLevel.miniInsideSprite,
                        letterGroups[i].wordsNumberInLevel.miniEmptyBlockDistance,
                        letterGroups[i].miniSectionTransform);
                    break;
                case CURRENTGROUP.G_10:
                    Letter[] ltr8 = SelectAlphabetForLetter(i, ref smallSizeLetter6, CURRENTGROUP.G_10);
                    ArrangeMiniSection(
                        ltr8,
                        miniEmptyLetterBlockList,
                        smallSizeMiniLetter6,
                        letterGroups[i].wordsNumberInLevel.miniOutsideSprite,
                        letterGroups[i].wordsNumberInLevel.miniInsideSprite,
                        letterGroups[i].wordsNumberInLevel.miniEmptyBlockDistance,
                        letterGroups[i].miniSectionTransform);
                    break;
                case CURRENTGROUP.G_11:
                    Letter[] ltr9 = SelectAlphabetForLetter(i, ref smallSizeLetter7, CURRENTGROUP.G_11);
                    ArrangeMiniSection(
                        ltr9,
                        miniEmptyLetterBlockList,
                        smallSizeMiniLetter7,
                        letterGroups[i].wordsNumberInLevel.miniOutsideSprite,
                        letterGroups[i].wordsNumberInLevel.miniInsideSprite,
                        letterGroups[i].wordsNumberInLevel.miniEmptyBlockDistance,
                        letterGroups[i].miniSectionTransform);
                    break;
                case CURRENTGROUP.G_12:
                    Letter[] ltr10 = SelectAlphabetForLetter(i, ref smallSizeLetter8, CURRENTGROUP.G_12);
                    ArrangeMiniSection(
                        ltr10,
                        miniEmptyLetterBlockList,
                        smallSizeMiniLetter8,
                        letterGroups[i].wordsNumberInLevel.miniOutsideSprite,
                        letterGroups[i].wordsNumberInLevel.miniInsideSprite,
                        letterGroups[i].wordsNumberInLevel.miniEmptyBlockDistance,
                        letterGroups[i].miniSectionTransform);
                    break;
                case CURRENTGROUP.G_13:
                    Letter[] ltr11 = SelectAlphabetForLetter(i, ref smallSizeLetter9, CURRENTGROUP.G_13);
                    ArrangeMiniSection(
                        ltr11,
                        miniEmptyLetterBlockList,
                        smallSizeMiniLetter9,
                        letterGroups[i].wordsNumberInLevel.miniOutsideSprite,
                        letterGroups[i].wordsNumberInLevel.miniInsideSprite,
                        letterGroups[i].wordsNumberInLevel.miniEmptyBlockDistance,
                        letterGroups[i].miniSectionTransform);
                    break;
                case CURRENTGROUP.G_14:
                    Letter[] ltr12 = SelectAlphabetForLetter(i, ref smallSizeLetter10, CURRENTGROUP.G_14);
                    ArrangeMiniSection(
                        ltr12,
                        miniEmptyLetterBlockList,
                        smallSizeMiniLetter10,
                        letterGroups[i].wordsNumberInLevel.miniOutsideSprite,
                        letterGroups[i].wordsNumberInLevel.miniInsideSprite,
                        letterGroups[i].wordsNumberInLevel.miniEmptyBlockDistance,
                        letterGroups[i].miniSectionTransform);
                    break;
                case CURRENTGROUP.G_15:
                    Letter[] ltr13 = SelectAlphabetForLetter(i, ref smallSizeLetter11, CURRENTGROUP.G_15);
                    ArrangeMiniSection(
                        ltr13,
                        miniEmptyLetterBlockList,
                        smallSizeMiniLetter11,
                        letterGroups[i].wordsNumberInLevel.miniOutsideSprite,
                        letterGroups[i].wordsNumberInLevel.miniInsideSprite,
                        letterGroups[i].wordsNumberInLevel.miniEmptyBlockDistance,
                        letterGroups[i].miniSectionTransform);
                    break;
            }
        }

        /// <summary>
        /// Instantiates one background block and one letter tile for tile index2 of group index.
        /// The block sits at its grid cell from orderOfLetters scaled by the group's axis
        /// distances; with coordinate_X 2 and horizontalAxisDistance 0.8 it lands at x 1.6. The
        /// tile gets the block's position raised by 0.05 as Destination, plus the running offset,
        /// and then Appear is called. The offset grows by 1.5 per tile, so tiles 0, 1 and 2 get 0,
        /// 1.5 and 3.0.
        /// </summary>
        private void GenerateMainSection(int index, CURRENTGROUP group, int index2, ref float offsetDistanceOnAxis_X)
        {
            GameObject letterBlock = Instantiate(letterGroups[index].wordsNumberInLevel.emptyBlockLetterPrefab, letterGroups[index].mainSectionTransform);
            letterBlock.transform.localPosition = new Vector3(
                letterGroups[index].wordsNumberInLevel.orderOfLetters[index2].coordinate_X * letterGroups[index].wordsNumberInLevel.horizontalAxisDistance,
                letterGroups[index].wordsNumberInLevel.orderOfLetters[index2].coordinate_Y * letterGroups[index].wordsNumberInLevel.verticalAxisDistance,
                0);

            LetterScript letterSprite = Instantiate(letterGroups[index].wordsNumberInLevel.letterBlockPrefab, letterGroups[index].mainSectionTransform).GetComponent<LetterScript>();
            {
                letterSprite.Destination = new Vector3(letterBlock.transform.localPosition.x, letterBlock.transform.localPosition.y + 0.05f, letterBlock.transform.localPosition.z);
                letterSprite.OffsetDistanceOnAxis_X = offsetDistanceOnAxis_X;
                letterSprite.Appear();
            }

            // Stored by index2 so that SelectAlphabetForLetter and ShowResults can reach the tile
            // later; the arrays must already exist from InitEssentialArrays.
            switch (group)
            {
                case CURRENTGROUP.G_3:
                    bigSizeLetter[index2] = letterSprite;
                    break;
                case CURRENTGROUP.G_4:
                    normalSizeLetter[index2] = letterSprite;
                    break;
                case CURRENTGROUP.G_5:
                    smallSizeLetter2[index2] = letterSprite;
                    break;
                case CURRENTGROUP.G_6:
                    smallSizeLetter3[index2] = letterSprite;
                    break;
                case CURRENTGROUP.G_7:
                    smallSizeLetter[index2] = letterSprite;
                    break;
                case CURRENTGROUP.G_8:
                    smallSizeLetter4[index2] = letterSprite;
                    break;
                case CURRENTGROUP.G_9:
                    smallSizeLetter5[index2] = letterSprite;
                    break;
                case CURRENTGROUP.G_10:
                    smallSizeLetter6[index2] = letterSprite;
                    break;
                case CURRENTGROUP.G_11:
                    smallSizeLetter7[index2] = letterSprite;
                    break;
                case CURRENTGROUP.G_12:
                    smallSizeLetter8[index2] = letterSprite;
                    break;
                case CURRENTGROUP.G_13:
                    smallSizeLetter9[index2] = letterSprite;
                    break;
                case CURRENTGROUP.G_14:
                    smallSizeLetter10[index2] = letterSprite;
                    break;
                case CURRENTGROUP.G_15:
                    smallSizeLetter11[index2] = letterSprite;
                    break;
            }

            offsetDistanceOnAxis_X += 1.5f;
        }

        /// <summary>
        /// Finds the group's word whose content equals currentContent, gives each tile one of its
        /// letters and returns the word's letters, or null if no word matches. Letter j goes to
        /// tile k. With fewer than eight tiles, k comes from one random permutation pattern; with
        /// pattern "120", letters 0, 1 and 2 go to tiles 1, 2 and 0. With eight or more, Turn 1
        /// keeps k = j and Turn 2 reverses it, so with nine tiles letter 0 goes to tile 8.
        /// </summary>
        private Letter[] SelectAlphabetForLetter(int index, ref LetterScript[] letterArray, CURRENTGROUP group)
        {
            int lenWordsInLevel = letterGroups[index].wordsNumberInLevel.listOfWords.Count;
            for (int i = lenWordsInLevel - 1; i >= 0; i--)
            {

                if (letterGroups[index].wordsNumberInLevel.listOfWords[i].content == currentContent)
                {
                    int lenLetterArray = letterArray.Length;
                    // Picked once per deal so every letter of this word follows the same pattern.
                    int PatternIndex = getPatternIndex(lenLetterArray);
                    // Loops over the tile count, so the word needs at least as many letters as the
                    // group has tiles.
                    for (int j = 0; j <= lenLetterArray - 1; j++)
                    {
                        int k = 0;
                        Debug.Log("(PlayerPrefs.GetInt(Turn) " + PlayerPrefs.GetInt("Turn"));

                        // Patterns use one digit per position and exist only for lengths 3 to 7,
                        // so longer words use the Turn-based order instead.
                        if (lenLetterArray < 8)
                        {

                            Debug.Log("PatternIndex " + PatternIndex);
                            k = GetkValue(PatternIndex, j, lenLetterArray);

                        }
                        else if (PlayerPrefs.GetInt("Turn") == 1)
                        {
                            k = j;
                        }
                        else if (PlayerPrefs.GetInt("Turn") == 2)
                        {
                            k = lenLetterArray - j - 1;

                        }

                        letterArray[k].Set(letterGroups[index].wordsNumberInLevel.listOfWords[i].letters[j]);
                    }

                    // Turn flips after every deal, including pattern-based ones, so successive
                    // long words alternate between forward and reversed order.
                    if (PlayerPrefs.GetInt("Turn") == 1)
                    {
                        PlayerPrefs.SetInt("Turn", 2);
                    }
                    else if (PlayerPrefs.GetInt("Turn") == 2)
                    {
                        PlayerPrefs.SetInt("Turn", 1);
                    }
                    return letterGroups[index].wordsNumberInLevel.listOfWords[i].letters;
                }
            }
            return null;
        }
        /// <summary>
        /// Random.Range with integers excludes the upper bound, so for three tiles it returns 0 to
        /// 5, one of the six patterns.
        /// </summary>
        public int getPatternIndex(int length)
        {

            return Random.Range(0, spliting(length).Length);
        }
        /// <summary>
        /// Returns the tile index that letter j goes to under the chosen pattern. The pattern list
        /// is split again on each call, the chosen entry is turned into digits, and digit j is
        /// returned; for pattern "0321", j = 1 gives 3.
        /// </summary>
        public int GetkValue(int PatternIndex, int j, int length)
        {
            string[] patterntList = spliting(length);
            char[] indexChars = patterntList[PatternIndex].ToCharArray();
            int[] indexInt = new int[indexChars.Length];
            for (int a = 0; a < indexChars.Length; a++)
            {

                // GetNumericValue turns each digit character into its value; the patterns hold
                // single digits only.
                indexInt[a] = (int)char.GetNumericValue(indexChars[a]);
                Debug.Log("index " + indexInt[a]);
            }
            int k = indexInt[j];
            Debug.Log("PatternIndex " + PatternIndex);
            return k;
        }
        /// <summary>
        /// Comma-separated orders for each length. Each entry is a permutation of 0 to length-1, so
        /// every tile receives exactly one letter; the lists hold 6, 8, 10, 12 and 12 entries.
        /// </summary>
        private string _3WordsPattern = "021,012,102,120,210,201";
        private string _4WordsPattern = "0123,0321,1032,1230,2301,2103,3210,3012";
        private string _5WordsPattern = "01234,04321,12340,10432,23401,21043,34012,32104,40123,43201";
        private string _6WordsPattern = "012345,054321,123450,105432,234501,210543,345012,321054,450123,432105,501234,543210";
        private string _7WordsPattern = "0123456,0654321,1234560,1065432,2345601,2106543,3456012,3210654,4560123,4321065,5601234,6543210";

        /// <summary>
        /// Returns the pattern list for lengths 3 to 7; for any other length it returns a new array
        /// of length * 2 null entries.
        /// </summary>
        public string[] spliting(int length)
        {

            string[] ptlist = new string[length * 2];
            if (length == 3)
            {
                ptlist = _3WordsPattern.Split(',');
            }
            else if (length == 4)
            {
                ptlist = _4WordsPattern.Split(',');
            }
            else if (length == 5)
            {
                ptlist = _5WordsPattern.Split(',');
            }
            else if (length == 6)
            {
                ptlist = _6WordsPattern.Split(',');
            }
            else if (length == 7)
            {
                ptlist = _7WordsPattern.Split(',');
            }
            return ptlist;
        }

        /// <summary>
        /// Creates mini slot n of a group: a block from miniEmptyBlockPrefab under
        /// miniSectionTransform, stored at index n, and its child mini letter, which starts hidden.
        /// Slots at value1 and value2 (the last index and 0 as called) get the outside sprite, and
        /// slot 0 is flipped vertically; all others get the inside sprite. ArrangeMiniSection later
        /// repositions every slot and may change these sprites.
        /// </summary>
        private void GenerateMiniSection(SpriteRenderer[] emptyLetterBlockList, MiniLetterScript[] letterList, int n, int value1, int value2, int index)
        {
            if (n == value1 || n == value2)
            {
                SpriteRenderer emptyLetterBlockGO = Instantiate(letterGroups[index].wordsNumberInLevel.miniEmptyBlockPrefab, letterGroups[index].miniSectionTransform).GetComponent<SpriteRenderer>();
                {
                    emptyLetterBlockList[n] = emptyLetterBlockGO;
                    emptyLetterBlockList[n].sprite = letterGroups[index].wordsNumberInLevel.miniOutsideSprite;
                    // Passing true also searches inactive children, so the letter is found even
                    // while hidden.
                    letterList[n] = emptyLetterBlockGO.GetComponentInChildren<MiniLetterScript>(true);
                    letterList[n].gameObject.SetActive(false);
                    if (n == value2)
                    {
                        emptyLetterBlockGO.flipY = true;
                    }
                }
            }
            else
            {
                SpriteRenderer emptyLetterBlockGO = Instantiate(letterGroups[index].wordsNumberInLevel.miniEmptyBlockPrefab, letterGroups[index].miniSectionTransform).GetComponent<SpriteRenderer>();
                {
                    emptyLetterBlockList[n] = emptyLetterBlockGO;
                    emptyLetterBlockList[n].sprite = letterGroups[index].wordsNumberInLevel.miniInsideSprite;
                    letterList[n] = emptyLetterBlockGO.GetComponentInChildren<MiniLetterScript>(true);
                    letterList[n].gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Positions the mini slots along x for currentContent and assigns their sprites and
        /// letters. Each non-space character takes the next slot a, slots are width apart, and a
        /// space only adds a 0.15 gap. With content "AB CD" and width 0.5, the slots land at 0,
        /// 0.5, 1.15 and 1.65, and the parent then moves to minus half the last slot's x, -0.825,
        /// to centre the row. The content needs at least one non-space character so that a indexes
        /// a slot at the end.
        /// </summary>
        private void ArrangeMiniSection(Letter[] lettersList, SpriteRenderer[] emptyLetterBlockList, MiniLetterScript[] letterSprites, Sprite outside, Sprite inside, float width, Transform parent)
        {
            float offsetDistanceOnAxis_X = 0f;
            int a = -1;
            int lenContentTemp = currentContent.Length;
            for (int i = 0; i < lenContentTemp; i++)
            {
                if (currentContent[i] == ' ')
                {
                    offsetDistanceOnAxis_X += 0.15f;
                }
                else
                {
                    // a counts only non-space characters, so slot indices skip spaces and the
                    // group needs as many slots as the content has letters.
                    a++;
                    //Background
                    emptyLetterBlockList[a].transform.localPosition = new Vector3(offsetDistanceOnAxis_X, 0, 0);
                    // The width is added after the slot is placed, so a slot's x is the sum of all
                    // earlier widths and gaps.
                    offsetDistanceOnAxis_X += width;
                    // The last character skips sprite selection and keeps the sprite set when its
                    // slot was made; only its letter is raised.
                    if (i + 1 < lenContentTemp)
                    {
                        // A letter followed by a space gets the outside sprite unflipped and its
                        // letter raised by 0.013. The very first character also gets the outside
                        // sprite, but it keeps its current flip and its letter is lowered by
                        // 0.013.
                        if (i == 0 || currentContent[i + 1] == ' ')
                        {
                            emptyLetterBlockList[a].sprite = outside;
                            if (i == 0)
                            {
                                letterSprites[a].transform.localPosition = new Vector3(0, -0.013f, 0);
                            }
                            else
                            {
                                emptyLetterBlockList[a].flipY = false;
                                letterSprites[a].transform.localPosition = new Vector3(0, 0.013f, 0);
                            }
                        }
                        else if (currentContent[i - 1] == ' ')
                        {
                            // The first letter of a later word gets the outside sprite flipped
                            // vertically with its letter lowered, matching how slot 0 was made.
                            emptyLetterBlockList[a].sprite = outside;
                            emptyLetterBlockList[a].flipY = true;
                            letterSprites[a].transform.localPosition = new Vector3(0, -0.013f, 0);
                        }
                        else
                        {
                            // Letters inside a word get the inside sprite and lose any flip left
                            // on the reused slot from an earlier content.
                            emptyLetterBlockList[a].sprite = inside;
                            emptyLetterBlockList[a].flipY = false;
                        }
                    }
                    else
                    {
                        letterSprites[a].transform.localPosition = new Vector3(0, 0.013f, 0);
                    }
                    //Letters
                    if (lettersList != null)
                    {

                        int lenLettersList = lettersList.Length;
                        for (int j = lenLettersList - 1; j >= 0; j--)
                        {
                            if (lettersList[j].Alphabet == currentContent[i] + string.Empty)
                            {
                                letterSprites[a].SetLetterSprite(lettersList[j].sprite);
                                letterSprites[a].Alphabet = currentContent[i];
                                break;
                            }
                        }
                    }
                }
            }
            parent.localPosition = new Vector3((emptyLetterBlockList[a].transform.localPosition.x) / -2, parent.localPosition.y, parent.localPosition.z);

        }

        /// <summary>
        /// Subscribes to GameManager events while enabled. OnDisable removes the same three
        /// handlers, so a disabled generator gets no result, hint or undo calls.
        /// GameManager.Instance must exist whenever this component is enabled or disabled.
        /// </summary>
        private void OnEnable()
        {
            GameManager.Instance.OnShowResults += ShowResults;
            GameManager.Instance.OnHint += ShowHint;
            GameManager.Instance.OnUndo += Undo;
        }

        private void OnDisable()
        {
            GameManager.Instance.OnShowResults -= ShowResults;
            GameManager.Instance.OnHint -= ShowHint;
            GameManager.Instance.OnUndo -= Undo;
        }

        /// <summary>
        /// Reveals a found word in the slots and marks its tiles as used, then records both as one
        /// undo step. The first hidden or hint slot whose letter equals result[0] is taken as the
        /// start, and the next result.Length slots are revealed from there. The word's letters must
        /// therefore be contiguous in slot order, and the start slot must have at least
        /// result.Length - 1 slots after it. Delays grow by 0.1, so the fifth letter starts at 0.4.
        /// </summary>
        private void ShowResults(string result)
        {
            // Same group-to-array mapping as InitLevel, so the event acts on the board currently
            // shown.
            LetterScript[] letterList = null;
            MiniLetterScript[] miniLetterList = null;
            switch (currentGroup)
            {
                case CURRENTGROUP.G_3:
                    letterList = bigSizeLetter;
                    miniLetterList = bigSizeMiniLetter;
                    break;
                case CURRENTGROUP.G_4:
                    letterList = normalSizeLetter;
                    miniLetterList = normalSizeMiniLetter;
                    break;
                case CURRENTGROUP.G_5:
                    letterList = smallSizeLetter2;
                    miniLetterList = smallSizeMiniLetter2;
                    break;
                case CURRENTGROUP.G_6:
                    letterList = smallSizeLetter3;
                    miniLetterList = smallSizeMiniLetter3;
                    break;
                case CURRENTGROUP.G_7:
                    letterList = smallSizeLetter;
                    miniLetterList = smallSizeMiniLetter;
                    break;
                case CURRENTGROUP.G_8:
                    letterList = smallSizeLetter4;
                    miniLetterList = smallSizeMiniLetter4;
                    break;
                case CURRENTGROUP.G_9:
                    letterList = smallSizeLetter5;
                    miniLetterList = smallSizeMiniLetter5;
                    break;
                case CURRENTGROUP.G_10:
                    letterList = smallSizeLetter6;
                    miniLetterList = smallSizeMiniLetter6;
                    break;
                case CURRENTGROUP.G_11:
                    letterList = smallSizeLetter7;
                    miniLetterList = smallSizeMiniLetter7;
                    break;
                case CURRENTGROUP.G_12:
                    letterList = smallSizeLetter8;
                    miniLetterList = smallSizeMiniLetter8;
                    break;
                case CURRENTGROUP.G_13:
                    letterList = smallSizeLetter9;
                    miniLetterList = smallSizeMiniLetter9;
                    break;
                case CURRENTGROUP.G_14:
                    letterList = smallSizeLetter10;
                    miniLetterList = smallSizeMiniLetter10;
                    break;
                case CURRENTGROUP.G_15:
                    letterList = smallSizeLetter11;
                    miniLetterList = smallSizeMiniLetter11;
                    break;
            }

            var undoAction = new UndoAction();

            undoAction.miniLetters = new List<MiniLetterScript>();
            undoAction.letters = new List<LetterScript>();

            float offsetDelayTime = 0f;

            int resultLength = result.Length;

            int miniLetterCount = miniLetterList.Length;



            // Only a slot that is still hidden or shown as a hint can start the word, so an
            // already revealed non-hint slot is not used as a start again.
            for (int i = 0; i < miniLetterCount; i++)
            {
                if (miniLetterList[i].Alphabet == result[0] && (miniLetterList[i].IsHint || !miniLetterList[i].gameObject.activeInHierarchy))
                {
                    // Hint slots inside the range are recorded too, and Undo leaves them visible
                    // because of IsHint.
                    for (int z = i; z < i + resultLength; z++)
                    {
                        miniLetterList[z].gameObject.SetActive(true);
                        miniLetterList[z].PlayResultAnimation(offsetDelayTime);
                        offsetDelayTime += 0.1f;
                        undoAction.miniLetters.Add(miniLetterList[z]);
                    }
                    break;
                }
            }

            // For each letter of the word, marks one matching tile that is being picked and not
            // yet selected, searching from the last tile. A tile cannot match again once selected,
            // so repeated letters take different tiles.
            for (int i = 0; i < resultLength; i++)
            {
                int lenList = letterList.Length;
                for (int z = lenList - 1; z >= 0; z--)
                {

                    if (letterList[z].Alphabet == result[i] + string.Empty && (!letterList[z].IsSelected && letterList[z].IsPicking))
                    {
                        letterList[z].IsSelected = true;
                        letterList[z].Bound();
                        undoAction.letters.Add(letterList[z]);
                        break;
                    }
                }
            }



            // Pushed even when nothing matched; undoing such an empty step changes nothing on
            // screen.
            undoActions.Add(undoAction);
        }

        /// <summary>
        /// Reveals one more slot as a hint and saves the whole dictionary to PlayerPrefs. Slot 0 is
        /// taken first if its hint byte is 0. Otherwise positions are walked column by column,
        /// first letters of each paragraph, then second letters and so on, and the first one with
        /// byte 0 and a hidden slot is taken. With paragraphs "ab" and "cde" the order is positions
        /// 0, 2, 1, 3, 4. If none qualifies, nothing changes.
        /// </summary>
        private void ShowHint()
        {
            MiniLetterScript[] miniLetters = null;
            switch (currentGroup)
            {
                case CURRENTGROUP.G_3:
                    miniLetters = bigSizeMiniLetter;
                    break;
                case CURRENTGROUP.G_4:
                    miniLetters = normalSizeMiniLetter;
                    break;
                case CURRENTGROUP.G_5:
                    miniLetters = smallSizeMiniLetter2;
                    break;
                case CURRENTGROUP.G_6:
                    miniLetters = smallSizeMiniLetter3;
                    break;
                case CURRENTGROUP.G_7:
                    miniLetters = smallSizeMiniLetter;
                    break;
                case CURRENTGROUP.G_8:
                    miniLetters = smallSizeMiniLetter4;
                    break;
                case CURRENTGROUP.G_9:
                    miniLetters = smallSizeMiniLetter5;
                    break;
                case CURRENTGROUP.G_10:
                    miniLetters = smallSizeMiniLetter6;
                    break;
                case CURRENTGROUP.G_11:
                    miniLetters = smallSizeMiniLetter7;
                    break;
                case CURRENTGROUP.G_12:
                    miniLetters = smallSizeMiniLetter8;
                    break;
                case CURRENTGROUP.G_13:
                    miniLetters = smallSizeMiniLetter9;
                    break;
                case CURRENTGROUP.G_14:
                    miniLetters = smallSizeMiniLetter10;
                    break;
                case CURRENTGROUP.G_15:
                    miniLetters = smallSizeMiniLetter11;
                    break;
            }

            // Only slot 0's hint byte decides this branch; the slot is shown even if a found word
            // already revealed it.
            if (thisWord.hintList[0] == 0)
            {
                thisWord.hintList[0] = 1;
                miniLetters[0].gameObject.SetActive(true);
                miniLetters[0].IsHint = true;
                miniLetters[0].PlayHintAnimation();
                hintDataJson = JsonHelper.ToJson(dictionary.ToArray());
                PlayerPrefs.SetString("DictionaryJson", hintDataJson);
            }
            else
            {
                int z = 0;
                int i = z;
                int totalLenParagaph = contentParagraphs.Length;
                while (true)
                {
                    for (int j = 0; j < totalLenParagaph; j++)
                    {
                        // z is tested first so that a paragraph shorter than z is skipped before
                        // hintList[i] is read. With paragraphs "abc" and "d" at z = 2, i reaches 5
                        // in a four-byte list and is never read.
                        if (z < contentParagraphs[j].Length && thisWord.hintList[i] == 0 && !miniLetters[i].gameObject.activeInHierarchy)
                        {
                            thisWord.hintList[i] = 1;
                            miniLetters[i].gameObject.SetActive(true);
                            miniLetters[i].IsHint = true;
                            miniLetters[i].PlayHintAnimation();
                            hintDataJson = JsonHelper.ToJson(dictionary.ToArray());
                            PlayerPrefs.SetString("DictionaryJson", hintDataJson);
                            return;
                        }

                        // Position z of the next paragraph lies past all the paragraphs before it.
                        i += contentParagraphs[j].Length;
                    }
                    z++;
                    i = z;
                    // Stops after trying every start offset up to the list length, which covers
                    // every position, since no paragraph is longer than the whole list.
                    if (i == thisWord.hintList.Length)
                    {
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Reverses the most recent ShowResults and returns true, or returns false when the history
        /// is empty. Each recorded tile gets Undo set and is cycled off and on, so it goes through
        /// Unity's disable and enable steps with the flag already set. Recorded slots that are
        /// hints replay their hint animation and stay visible; the other recorded slots are hidden
        /// again.
        /// </summary>
        private bool Undo()
        {
            if (undoActions.Count > 0)
            {
                var undoAction = undoActions[undoActions.Count - 1];

                int lenUndoActionLetters = undoAction.letters.Count;

                for (int i = lenUndoActionLetters - 1; i >= 0; i--)
                {
                    // Turned off only when active, so the SetActive(true) below is always a change
                    // from inactive to active.
                    if (undoAction.letters[i].gameObject.activeInHierarchy)
                    {
                        undoAction.letters[i].gameObject.SetActive(false);
                    }
                    undoAction.letters[i].Undo = true;
                    undoAction.letters[i].gameObject.SetActive(true);
                }

                int lenUndoActionMiniLetters = undoAction.miniLetters.Count;

                for (int i = lenUndoActionMiniLetters - 1; i >= 0; i--)
                {
                    if (undoAction.miniLetters[i].IsHint)
                    {
                        undoAction.miniLetters[i].PlayHintAnimation();
                    }
                    else
                    {
                        undoAction.miniLetters[i].gameObject.SetActive(false);
                    }
                }
                undoActions.Remove(undoAction);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Empties the history; Undo then returns false until ShowResults records a new step.
        /// </summary>
        public void RemoveUndoActions()
        {
            undoActions.Clear();
        }

        /// <summary>
        /// Hides the group now on screen; an earlier InitLevel must have set lastWordsGroup.
        /// </summary>
        public void CloseLevel()
        {
            lastWordsGroup.SetActive(false);
        }

    }
}
