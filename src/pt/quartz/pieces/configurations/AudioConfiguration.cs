/*
 * Keeps a scene-wide registry of AudioSource components grouped by configuration type, and mutes
 * or unmutes them from the stored MUSIC and SOUND settings. Awake publishes the component as the
 * static instance. Start reads both booleans through LUserLogic and subscribes
 * LoadAndApplyConfiguration to changes of either type on GlobalConfiguration. AddAudioSource
 * applies the current setting to each source as it joins, and each later change re-reads both
 * settings and reapplies them to every registered source. A stored true mutes the sources.
 */
using System.Collections.Generic;
using pt.quartz.pieces.users;
using UnityEngine;

namespace pt.quartz.pieces.configurations
{
    public class AudioConfiguration : MonoBehaviour
    {
        private Dictionary<GlobalConfiguration.ConfigurationType, List<AudioSource>> audios;
        /// <summary>
        /// Cached MUSIC and SOUND flags. Only these two keys are ever filled, so a lookup with any
        /// other type throws KeyNotFoundException.
        /// </summary>
        private Dictionary<GlobalConfiguration.ConfigurationType, bool> configurations;
        public Dictionary<GlobalConfiguration.ConfigurationType, List<AudioSource>> audiosConfigureMe;
        static AudioConfiguration audioConfiguration;

        private void Start()
        {
            LoadConfiguration();
            GlobalConfiguration globalConfiguration = GlobalConfiguration.Instance();
            // Without a GlobalConfiguration instance, the cached flags are applied but never
            // refreshed when a setting changes.
            if (globalConfiguration != null)
            {
                globalConfiguration.AddListener(GlobalConfiguration.ConfigurationType.MUSIC,
                    LoadAndApplyConfiguration);
                globalConfiguration.AddListener(GlobalConfiguration.ConfigurationType.SOUND,
                    LoadAndApplyConfiguration);
            }
        }

        private void LoadConfiguration()
        {
            if (configurations == null)
            {
                configurations = new Dictionary<GlobalConfiguration.ConfigurationType, bool>();
            }

            configurations[GlobalConfiguration.ConfigurationType.MUSIC] =
                LUserLogic.GetBoolConfiguration(GlobalConfiguration.ConfigurationType.MUSIC);
            configurations[GlobalConfiguration.ConfigurationType.SOUND] =
                LUserLogic.GetBoolConfiguration(GlobalConfiguration.ConfigurationType.SOUND);
        }


        private void ApplyConfiguration()
        {
            if (audios == null)
            {
                return;
            }
            foreach (KeyValuePair<GlobalConfiguration.ConfigurationType, List<AudioSource>> entry in audios)
            {
                foreach (AudioSource audio in entry.Value)
                {
                    audio.mute = configurations[entry.Key];
                }
            }
        }

        public void LoadAndApplyConfiguration()
        {
            LoadConfiguration();
            ApplyConfiguration();
        }

        public void AddAudioSource(GlobalConfiguration.ConfigurationType configType, AudioSource[] audioSources)
        {
            if (audios == null)
            {
                audios = new Dictionary<GlobalConfiguration.ConfigurationType, List<AudioSource>>();
            }

            if (!audios.ContainsKey(configType))
            {
                audios[configType] = new List<AudioSource>();
            }

            // AddAudioSource can run from another component's Start before this Start has loaded
            // the flags, so they are loaded here on first need.
            if (this.configurations == null)
            {
                LoadConfiguration();
            }

            audios[configType].AddRange(audioSources);

            foreach (AudioSource audio in audioSources)
            {
                audio.mute = configurations[configType];
            }
        }

        public void RemoveAudioSource(GlobalConfiguration.ConfigurationType configType, AudioSource[] audioSources)
        {
            if (audios == null)
            {
                return;
            }
            if (!audios.ContainsKey(configType))
            {
                return;
            }
            foreach (AudioSource audio in audioSources)
            {
                // List.Remove drops only the first match, so a source added twice stays registered
                // once. An unknown type or an empty registry is ignored.
                audios[configType].Remove(audio);
            }
        }

        public static AudioConfiguration Instance()
        {
            return audioConfiguration;
        }

        private void Awake()
        {
            audioConfiguration = this;
        }
    }
}
