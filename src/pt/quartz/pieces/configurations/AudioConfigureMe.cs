/*
 * Registers every AudioSource on its GameObject with the AudioConfiguration instance under the
 * chosen type at Start, and unregisters the same components on destroy. The registry's Awake must
 * have run before this Start.
 */
using UnityEngine;

namespace pt.quartz.pieces.configurations
{
    public class AudioConfigureMe : MonoBehaviour
    {
        public GlobalConfiguration.ConfigurationType type;

        void Start()
        {
            AudioConfiguration.Instance()
                .AddAudioSource(type, GetComponents<AudioSource>());
        }

        void OnDestroy()
        {
            AudioConfiguration.Instance()
                .RemoveAudioSource(type, GetComponents<AudioSource>());
        }
    }
}
