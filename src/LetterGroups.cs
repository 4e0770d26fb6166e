using System.Collections.Generic;
using UnityEngine;

namespace ALSAFEN
{
    /// <summary>
    /// The group of a level is the number of letters of its word, spaces left out.
    /// </summary>
    public enum CURRENTGROUP
    {
        G_3 = 3, G_4, G_5, G_6, G_7, G_8, G_9, G_10, G_11, G_12, G_13, G_14, G_15
    }

    /// <summary>
    /// One board of the scene: its tiles go under mainSectionTransform, its slots under
    /// miniSectionTransform, and both sections share the parent that is switched on with the group.
    /// </summary>
    [System.Serializable]
    public class LetterGroups
    {
        public Transform mainSectionTransform;
        public Transform miniSectionTransform;
        public WordsNumberInLevel wordsNumberInLevel;
    }

    [System.Serializable]
    public class WordsNumberInLevel
    {
        public LetterOrder[] orderOfLetters;
        public float horizontalAxisDistance;
        public float verticalAxisDistance;

        public GameObject emptyBlockLetterPrefab;
        public GameObject letterBlockPrefab;
        public GameObject miniEmptyBlockPrefab;

        public Sprite miniOutsideSprite;
        public Sprite miniInsideSprite;
        public float miniEmptyBlockDistance;

        public List<WordLetters> listOfWords;
    }

    [System.Serializable]
    public class LetterOrder
    {
        public float coordinate_X;
        public float coordinate_Y;
    }

    /// <summary>
    /// A word of the levels with its letters, spaces left out, in order.
    /// </summary>
    [System.Serializable]
    public class WordLetters
    {
        public string content;
        public Letter[] letters;
    }

    [System.Serializable]
    public class Letter
    {
        public string Alphabet;
        public Sprite sprite;
    }
}
