/*
 * Reads one stored configuration value at Start and fires one of two inspector events, depending
 * on whether its string form equals compareTo. LoadAndApplyConfiguration can be called again to
 * repeat the check.
 */
using pt.quartz.pieces.configurations;
using pt.quartz.pieces.users;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace pt.quartz.pieces.configurations
{
    public class ConfigurationToAction : MonoBehaviour
    {
        public GlobalConfiguration.ConfigurationType type;
        public string compareTo;
        public UnityEvent actionOnTrue;
        public UnityEvent actionOnFalse;
        private object atualConfig;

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
            // The comparison is ordinal and case-sensitive. A stored bool true becomes "True", so
            // compareTo must be "True", not "true".
            if(this.atualConfig.ToString().Equals(this.compareTo))
            {
                actionOnTrue.Invoke();
            }
            else
            {
                actionOnFalse.Invoke();
            }

        }
        public void LoadAndApplyConfiguration()
        {
            LoadConfiguration();
            ApplyConfiguration();
        }
    }
}
