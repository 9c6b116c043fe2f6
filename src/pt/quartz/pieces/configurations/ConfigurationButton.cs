/*
 * Shows the sprite of the button state that matches a stored configuration value and, on click,
 * stores the next state's value. Configure must supply the states before LoadAndApplyConfiguration
 * runs, because that method reads the value through LUserLogic and picks the matching state from
 * them.
 */
using System.Collections.Generic;
using pt.quartz.pieces.users;
using UnityEngine;
using UnityEngine.UI;

namespace pt.quartz.pieces.configurations
{
    public class ConfigurationButton : MonoBehaviour
    {
        public Image buttonImage;
        public GlobalConfiguration.ConfigurationType type;
        public IList<IButtonConfigState> buttonStates;

        public object atualConfig;
        private IButtonConfigState bt;

        public void Configure(IList<IButtonConfigState> buttonStates)
        {
            this.buttonStates = buttonStates;
        }

        private void LoadConfiguration()
        {
            atualConfig = LUserLogic.GetObjectConfiguration(type);
        }

        private void ApplyConfiguration()
        {
            if (buttonStates == null)
            {
                return;
            }
            bt = ButtonConfigState<object>.GetButtonConfigStateLanguageByLanguage(atualConfig, buttonStates);
            if (buttonImage != null && bt != null)
            {
                buttonImage.sprite = bt.Sprite;
            }
        }

        public void LoadAndApplyConfiguration()
        {
            LoadConfiguration();
            ApplyConfiguration();
        }

        public void OnClick()
        {
            int index = buttonStates.IndexOf(bt);
            // IndexOf gives -1 when no state matched, so the click selects the first state. With
            // two states, index 1 wraps to (1+1)%2 = 0. An empty list throws
            // DivideByZeroException.
            IButtonConfigState nextButtonConfigState = buttonStates[(index + 1)%buttonStates.Count];
            GlobalConfiguration.Instance()
                .SetConfiguration(type, nextButtonConfigState.ObjectValue);
        }
    }
}
