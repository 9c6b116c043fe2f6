/*
 * Serializable record pairing a StateLevel with a Sprite. Its lookup passes the level and the
 * field name stateLevel to IEnumerableSearch to pick the matching record.
 */
using System;
using System.Collections.Generic;
using pt.quartz.pieces.language;
using pt.quartz.pieces.users;
using UnityEngine;

namespace pt.quartz.pieces.unityparams
{
    [Serializable]
    public class StateLevelSprite
    {
        public StateLevel stateLevel;
        public Sprite sprite;

        public static StateLevelSprite GetStateLevelSpriteByStateLevel(StateLevel stateLevel, IEnumerable<StateLevelSprite> sprites)
        {
            return IEnumerableSearch.GetObjectByFieldValue(stateLevel, sprites, "stateLevel");
        }
    }
}
