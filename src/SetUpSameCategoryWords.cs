using UnityEngine;

namespace ALSAFEN
{
    /// <summary>
    /// The scene's one instance, which the package buttons take in their Start.
    /// </summary>
    public class SetUpSameCategoryWords : MonoBehaviour
    {
        public static SetUpSameCategoryWords Instance;

        void Awake()
        {
            Instance = this;
        }
    }
}
