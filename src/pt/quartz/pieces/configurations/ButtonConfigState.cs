/*
 * Defines serializable button states that pair a sprite with a configuration value, either a
 * boolean or a SystemLanguage. Each state exposes its value boxed as ObjectValue, so non-generic
 * code can compare states. The static lookup hands a value and a list of states to
 * IEnumerableSearch, together with the property name ObjectValue.
 */
using pt.quartz.pieces.language;
using pt.quartz.pieces.motor;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace pt.quartz.pieces.configurations
{
    [Serializable]
    public abstract class ButtonConfigState<T> : IButtonConfigState
    {
        public Sprite sprite;

        public virtual Sprite Sprite
        {
            get { return sprite; }
        }

        public abstract T Value { get;}

        public virtual object ObjectValue
        {
            get { return Value; }
        }

        public static IButtonConfigState GetButtonConfigStateLanguageByLanguage(object objectValue,
            IEnumerable<IButtonConfigState> sprites)
        {
            return IEnumerableSearch.GetObjectByPorpertieValue(objectValue, sprites, "ObjectValue");
        }
    }

    [Serializable]
    public class ButtonConfigStateBool : ButtonConfigState<bool>
    {
        public bool boolean;
        public override bool Value
        {
            get { return boolean; }
        }
    }

    [Serializable]
    public class ButtonConfigStateLanguage : ButtonConfigState<SystemLanguage>
    {
        public SystemLanguage langauge;

        public override SystemLanguage Value
        {
            get { return langauge; }
        }
    }
}
