/*
 * Serializable record of a level group's number, level count and paid flag. Its lookup passes the
 * number and the field name groupNumber to IEnumerableSearch to pick the matching group.
 */
using System.Collections;
using System.Collections.Generic;
using pt.quartz.pieces.language;
using System;

namespace pt.quartz.pieces.unityparams
{
    [Serializable]
    public class GroupUnlockment
    {
        public int groupNumber;
        public int quantityOfLevels;
        public bool paid;

        public static GroupUnlockment GetGroupUnlockmentByGroupNumber(int groupNumber, IEnumerable<GroupUnlockment> groups)
        {
            return IEnumerableSearch.GetObjectByFieldValue(groupNumber, groups, "groupNumber");
        }
    }
}
