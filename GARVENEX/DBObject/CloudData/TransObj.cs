/*
 * Carries a sync envelope of typed records plus status, user and sync time, and rewrites field
 * names in a text by chained string replacements. The envelope map is always looked up under the
 * TransObj<FHDBObjectBase> key whatever T is, then the UserInfo map, then the map for T.
 */
namespace GARVENEX.DBObject.CloudData
{
    using System;
    using System.Collections.Generic;

    public class TransObj<T> where T: FHDBObjectBase
    {
        public T[] DataInfo;
        public string DataType;
        public string ErrMsg;
        public bool IsSuccess;
        public DateTime LastSyncTime;
        public int OpType;
        public UserInfo User;

        /// <summary>
        /// Applies every cloud-to-local pair as a plain substring replace, so a name inside a
        /// longer word is rewritten too. A type missing from Config.DicTypeAndFieldRelation makes
        /// the dictionary indexer throw KeyNotFoundException.
        /// </summary>
        public static string ReplaceFieldCloudToLocal(string info)
        {
            Dictionary<string, string> dictionary = Config.DicTypeAndFieldRelation[typeof(TransObj<FHDBObjectBase>)];
            foreach (string cloudName in dictionary.Keys)
            {
                info = info.Replace(cloudName, dictionary[cloudName]);
            }
            dictionary = Config.DicTypeAndFieldRelation[typeof(UserInfo)];
            foreach (string cloudName in dictionary.Keys)
            {
                info = info.Replace(cloudName, dictionary[cloudName]);
            }
            // T must have its own entry in the map.
            dictionary = Config.DicTypeAndFieldRelation[typeof(T)];
            foreach (string cloudName in dictionary.Keys)
            {
                info = info.Replace(cloudName, dictionary[cloudName]);
            }
            return info;
        }
    }
}
