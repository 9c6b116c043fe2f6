/*
 * Awake caches the sibling ConfigurationButton. Start then feeds it the list of boolean button
 * states and makes it show the current setting.
 */
using System.Collections.Generic;
using UnityEngine;

namespace pt.quartz.pieces.configurations
{
    [RequireComponent(typeof (ConfigurationButton))]
    public class ConfigurationButtonBool : MonoBehaviour
    {
        private ConfigurationButton configurationButton;
        public List<ButtonConfigStateBool> buttonsStates;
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
            // The states are copied one by one because List<ButtonConfigStateBool> does not
            // convert to IList<IButtonConfigState>.
            IList<IButtonConfigState> states = new List<IButtonConfigState>();
            foreach (ButtonConfigStateBool buttonState in buttonsStates)
            {
                states.Add(buttonState);
            }
            configurationButton.Configure(states);
            configurationButton.LoadAndApplyConfiguration();
        }
    }
}
