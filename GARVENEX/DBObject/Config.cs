/*
 * Holds the static table that TransObj.ReplaceFieldCloudToLocal reads to rename fields. Each type
 * key maps cloud field names to local ones.
 */
namespace GARVENEX.DBObject
{
    using GARVENEX.DBObject.CloudData;
    using System;
    using System.Collections.Generic;

    internal class Config
    {
        /// <summary>
        /// Every pair shown maps a name to itself, so replacing with these entries leaves the text
        /// unchanged. The UserInfo map lists ClientUserAccount but not UserPwd, so the password
        /// field is never rewritten.
        /// </summary>
        public static Dictionary<Type, Dictionary<string, string>> DicTypeAndFieldRelation = new Dictionary<Type, Dictionary<string, string>>
        {
            { 
                typeof(TransObj<FHDBObjectBase>),
                new Dictionary<string, string>
                {
                    { "DataInfo", "DataInfo" },
                    { "DataType", "DataType" },
                    { "ErrMsg", "ErrMsg" },
                    { "IsSuccess", "IsSuccess" },
                    { "LastSyncTime", "LastSyncTime" },
                    { "OpType", "OpType" },
                    { "User", "User" }
                }
            },
            { 
                typeof(UserInfo),
                new Dictionary<string, string>
                {
                    { "ClientUserAccount", "ClientUserAccount" }
                }
            }
        };
    }
}
