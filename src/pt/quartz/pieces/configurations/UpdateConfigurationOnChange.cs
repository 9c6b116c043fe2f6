/*
 * Forwards changes of each listed configuration type to an inspector UnityEvent. It subscribes in
 * Start and unsubscribes in OnDestroy, and both steps need GlobalConfiguration.Instance() to be
 * set.
 */
using System.Collections.Generic;
using pt.quartz.pieces.users;
using UnityEngine;
using UnityEngine.Events;

namespace pt.quartz.pieces.configurations
{
    public class UpdateConfigurationOnChange : MonoBehaviour
    {
        public List<GlobalConfiguration.ConfigurationType> types;
        public UnityEvent updateMethod;
        void Start()
        {
            foreach (GlobalConfiguration.ConfigurationType type in types)
            {
                GlobalConfiguration.Instance()
                    .AddListener(type, OnConfigurationChange);
            }
        }

        void OnDestroy()
        {
            foreach (GlobalConfiguration.ConfigurationType type in types)
            {
                // Each method-group conversion makes a new delegate, but delegates with the same
                // target and method compare equal, so this removal matches the one added in Start.
                GlobalConfiguration.Instance()
                    .RemoveListener(type, OnConfigurationChange);
            }
        }

        public void OnConfigurationChange()
        {
            updateMethod.Invoke();
        }
    }
}
