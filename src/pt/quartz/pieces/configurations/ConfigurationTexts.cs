/*
 * Writes the string form of one stored configuration value into the sibling Texts component at
 * Start, and again whenever LoadAndApplyConfiguration is called. AtualConfig exposes the last
 * value read.
 */
using pt.quartz.pieces.language;
using pt.quartz.pieces.users;
using UnityEngine;

namespace pt.quartz.pieces.configurations
{
    [RequireComponent(typeof (ConfigurationButton))]
    public class ConfigurationTexts : MonoBehaviour
    {
        public GlobalConfiguration.ConfigurationType type;
        private object atualConfig;

        public object AtualConfig
        {
            get { return atualConfig; }
        }

        private Texts texts;

        private void Awake()
        {
            texts = GetComponent<Texts>();
        }

        private void Start()
        {
            LoadAndApplyConfiguration();
        }

        private void LoadConfiguration()
        {
            atualConfig = LUserLogic.GetObjectConfiguration(type);
        }

        private void ApplyConfiguration()
        {
            // A SystemLanguage value shows as its enum name, such as English. A null stored value
            // throws NullReferenceException.
            texts.Text = atualConfig.ToString();
        }

        public void LoadAndApplyConfiguration()
        {
            LoadConfiguration();
            ApplyConfiguration();
        }
    }
}
