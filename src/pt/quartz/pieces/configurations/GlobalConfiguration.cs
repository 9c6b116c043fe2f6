/*
 * Holds the scene's configuration hub: the list of setting types, their default values and the
 * per-type change listeners. Awake publishes the component as the static instance.
 * SetConfiguration stores a value through LUserLogic and then runs only the listeners registered
 * for that type. IntObject pairs an int key with an arbitrary value and is declared in the global
 * namespace.
 */
using System.Collections.Generic;
using pt.quartz.pieces.control;
using pt.quartz.pieces.language;
using pt.quartz.pieces.users;
using System;
using UnityEngine;

[Serializable]
public class IntObject
{
    public int key;
    public System.Object value;
    public IntObject(int integer, System.Object obj)
    {
        this.key = integer;
        this.value = obj;
    }
}

namespace pt.quartz.pieces.configurations
{
    public class GlobalConfiguration : MonoBehaviour
    {
        /// <summary>
        /// Members take the values 0 to 9 in declaration order, and DefaultConfiguration uses these
        /// as keys. Reordering the members changes those keys.
        /// </summary>
        public enum ConfigurationType
        {
            SOUND,
            MUSIC,
            LANGUAGE,
            HINTS_LEFT,
            APP_RATED,
            SHARED_FACEBOOK,
            SHARED_TWITTER,
            REWAREDED_ADS_VIEWED_ON_DATE,
            REWAREDED_ADS_DATE,
            ADS_ENABLED
        }

        public SystemLanguage UserLanguage {
            // Passes Application.systemLanguage to MultiLanguageSupport.GetValidLanguage, and the
            // result becomes the LANGUAGE default.
            get { return MultiLanguageSupport.Instance().GetValidLanguage(Application.systemLanguage); }
        }
        
        public int InitialHints {
            get { return GlobalConfigurations.INITIAL_HINTS;}
        }

        private static GlobalConfiguration globalConfiguration;
        private List<IntObject> defaultConfigurations;

        public List<IntObject> DefaultConfiguration
        {
            get
            {
                // The list is built once on first read and then cached, so later changes to
                // UserLanguage or InitialHints are not reflected. It holds one entry per enum
                // member, ten in all.
                if(defaultConfigurations==null)
                {
                    defaultConfigurations = new List<IntObject>();
                    defaultConfigurations.Add(new IntObject((int)ConfigurationType.SOUND,false));
                    defaultConfigurations.Add(new IntObject((int)ConfigurationType.MUSIC, false));
                    defaultConfigurations.Add(new IntObject((int)ConfigurationType.LANGUAGE, UserLanguage));
                    defaultConfigurations.Add(new IntObject((int)ConfigurationType.HINTS_LEFT, InitialHints));
                    defaultConfigurations.Add(new IntObject((int)ConfigurationType.APP_RATED, false));
                    defaultConfigurations.Add(new IntObject((int)ConfigurationType.SHARED_FACEBOOK, false));
                    defaultConfigurations.Add(new IntObject((int)ConfigurationType.SHARED_TWITTER, false));
                    defaultConfigurations.Add(new IntObject((int)ConfigurationType.REWAREDED_ADS_VIEWED_ON_DATE, 0));
                    defaultConfigurations.Add(new IntObject((int)ConfigurationType.REWAREDED_ADS_DATE, DateTime.MinValue));
                    defaultConfigurations.Add(new IntObject((int)ConfigurationType.ADS_ENABLED, true));
                }
                return defaultConfigurations;
            }
        }

        

        public void SetConfiguration(ConfigurationType type, System.Object arg)
        {
            LUserLogic.SetConfiguration(type, arg);
            // The trigger follows the store call, so listeners that reload the value through
            // LUserLogic run after it.
            TriggerListeners(type);
        }

        public ListenersGroupsTrigger<ConfigurationType> OnConfigurationChangeListeners;

        public void AddListener(ConfigurationType configType, Action listener)
        {
            // The listener group is created on the first AddListener call. RemoveListener and both
            // trigger methods do nothing until then.
            if (OnConfigurationChangeListeners == null)
            {
                OnConfigurationChangeListeners = new ListenersGroupsTrigger<ConfigurationType>();
            }
            OnConfigurationChangeListeners.AddListener(configType, listener);
        }

        public void RemoveListener(ConfigurationType configType, Action listener)
        {
            if (OnConfigurationChangeListeners != null)
            {
                OnConfigurationChangeListeners.RemoveListener(configType, listener);
            }
        }

        public void TriggerListeners(ConfigurationType configType)
        {
            if (OnConfigurationChangeListeners != null)
            {
                OnConfigurationChangeListeners.TriggerListeners(configType);
            }
        }

        public void TriggerAllListeners()
        {
            if (OnConfigurationChangeListeners != null)
            {
                OnConfigurationChangeListeners.TriggerAllListeners();
            }
        }

        public static GlobalConfiguration Instance()
        {
            return globalConfiguration;
        }

        void Awake()
        {
            // Instance() returns null until this runs, and the last GlobalConfiguration to wake
            // replaces any earlier one.
            globalConfiguration = this;
        }
    }
}
