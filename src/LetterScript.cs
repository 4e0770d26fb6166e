using UnityEngine;

namespace ALSAFEN
{
    /// <summary>
    /// A letter tile on the board. The player touches a tile to start a pick and drags over the
    /// next ones; a tile used by a found word leaves the board until an undo brings it back.
    /// </summary>
    public class LetterScript : MonoBehaviour
    {
        public string Alphabet;
        public bool IsSelected;
        public bool IsPicking;
        public bool Undo;

        public Vector3 Destination;
        public float OffsetDistanceOnAxis_X;

        /// <summary>
        /// Gives the tile its letter and sprite for a new level, unused and not picked.
        /// </summary>
        public void Set(Letter letter)
        {
            Alphabet = letter.Alphabet;
            GetComponent<SpriteRenderer>().sprite = letter.sprite;
            IsSelected = false;
            IsPicking = false;
            Undo = false;
        }

        /// <summary>
        /// The tile slides in by OffsetDistanceOnAxis_X to its Destination. No frames are drawn
        /// here, so it stands at the end of that slide at once.
        /// </summary>
        public void Appear()
        {
            transform.localPosition = Destination;
        }

        /// <summary>
        /// A tile used by a found word leaves the board.
        /// </summary>
        public void Bound()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Enabled by an undo, the tile is back on the board as an unused tile.
        /// </summary>
        private void OnEnable()
        {
            if (Undo)
            {
                Undo = false;
                IsSelected = false;
                IsPicking = false;
            }
        }

        private void OnMouseDown()
        {
            GameManager.Instance.PickLetter(this, true);
        }

        private void OnMouseEnter()
        {
            GameManager.Instance.PickLetter(this, false);
        }

        private void OnMouseUp()
        {
            GameManager.Instance.ReleaseLetters();
        }
    }
}
