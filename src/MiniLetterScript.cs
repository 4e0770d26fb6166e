using UnityEngine;

namespace ALSAFEN
{
    /// <summary>
    /// The letter of one slot in the row of found words. It is shown when its word is found or as
    /// a hint, and hidden otherwise.
    /// </summary>
    public class MiniLetterScript : MonoBehaviour
    {
        public char Alphabet;
        public bool IsHint;

        public void SetLetterSprite(Sprite sprite)
        {
            GetComponent<SpriteRenderer>().sprite = sprite;
        }

        public void PlayHintAnimation()
        {
            GetComponent<Animator>().Play("Hint");
        }

        /// <summary>
        /// The letters of a found word start one after another, each after its delay.
        /// </summary>
        public void PlayResultAnimation(float delay)
        {
            Invoke(nameof(PlayResult), delay);
        }

        private void PlayResult()
        {
            GetComponent<Animator>().Play("Result");
        }

        /// <summary>
        /// A hidden letter shows no hint, so a slot that is used again starts clean.
        /// </summary>
        private void OnDisable()
        {
            IsHint = false;
        }
    }
}
