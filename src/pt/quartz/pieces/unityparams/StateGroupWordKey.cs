/*
 * Serializable record pairing a StateGroup with a WordKey. Its lookup passes the group and the
 * field name stateGroup to IEnumerableSearch to pick the matching record.
 */
using pt.quartz.pieces.language;
using pt.quartz.pieces.users;
using System;
using System.Collections.Generic;

namespace pt.quartz.pieces.unityparams
{
    [Serializable]
    public class StateGroupWordKey
    {
        public StateGroup stateGroup;
        public WordKey wordKey;

        public static StateGroupWordKey GetStateGroupWordKeyByStateGroup(StateGroup stateGroup, IEnumerable<StateGroupWordKey> wordsKeys)
        {
            return IEnumerableSearch.GetObjectByFieldValue(stateGroup, wordsKeys, "stateGroup");
        }
    }
}
