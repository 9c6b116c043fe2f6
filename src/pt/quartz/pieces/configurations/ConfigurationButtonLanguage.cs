/*
 * Awake caches the sibling ConfigurationButton. Start then feeds it the list of language button
 * states and makes it show the stored language.
 */
using pt.quartz.pieces.language;
using pt.quartz.pieces.motor;
using pt.quartz.pieces.users;
using UnityEngine;
using System.Collections.Generic;
namespace pt.quartz.pieces.configurations
{
    [RequireComponent(typeof (ConfigurationButton))]
    public class ConfigurationButtonLanguage : MonoBehaviour
    {
        private ConfigurationButton configurationButton;
        public List<ButtonConfigStateLanguage> buttonsStates;
        void Awake()
        {
            configurationButton = GetComponent<ConfigurationButton>();
        }

        void Start()
        {
            ConfigureConfigurationButton();
        }

        private void ConfigureConfigurationButton()
        {
            // The states are copied one by one because List<ButtonConfigStateLanguage> does not
            // convert to IList<IButtonConfigState>, which is invariant.
            IList<IButtonConfigState> states = new List<IButtonConfigState>();
            foreach (ButtonConfigStateLanguage buttonState in buttonsStates)
            {
                states.Add(buttonState);
            }
            configurationButton.Configure(states);
            configurationButton.LoadAndApplyConfiguration();
        }
    }
}
