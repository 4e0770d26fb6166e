using System.Collections.Generic;

namespace ALSAFEN
{
    /// <summary>
    /// The word of one level, in the language to find, and the count of its letters.
    /// </summary>
    [System.Serializable]
    public class LevelContent_Json
    {
        public string content;
        public int length;

        public LevelContent_Json(string content, int length)
        {
            this.content = content;
            this.length = length;
        }
    }

    /// <summary>
    /// The translation shown for the level's word.
    /// </summary>
    [System.Serializable]
    public class LevelTranslation_Json
    {
        public string content;
        public int length;

        public LevelTranslation_Json(string content, int length)
        {
            this.content = content;
            this.length = length;
        }
    }

    /// <summary>
    /// The hints shown for one word: a byte per letter, spaces left out, 1 for a hint.
    /// </summary>
    [System.Serializable]
    public class WordInDictionary
    {
        public string content;
        public byte[] hintList;
    }

    /// <summary>
    /// The tiles and slots of one found word, for an undo.
    /// </summary>
    public class UndoAction
    {
        public List<LetterScript> letters;
        public List<MiniLetterScript> miniLetters;
    }
}
