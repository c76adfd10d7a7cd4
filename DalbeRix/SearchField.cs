/*
 * Holds a list of search entries, each pairing one column name with one SearchCondition. The outer
 * instance is the container that TELSANODbObject.SearchCondition refers to, and GetWhereSql reads
 * its items in order. Every Add overload rejects a null or empty key, wraps the value in a new
 * child entry and appends it. Conditions therefore keep insertion order, and one key may appear
 * several times, with the conditions ANDed together.
 */
using System;
using System.Collections.Generic;
using DalbeRix.Exception;

namespace DalbeRix
{
    /// <summary>
    /// Deriving from List&lt;SearchField&gt; lets one type act as both the container and its
    /// entries; only entries created by Add have Key and Value set.
    /// </summary>
    public class SearchField : List<SearchField>
    {
        /// <summary>
        /// Each condition becomes its own entry under the same key, so Age with &gt;= 18 and &lt;
        /// 65 yields "Age &gt;= 18 and Age &lt; 65". An empty array adds nothing, but the key is
        /// still checked.
        /// </summary>
        public void Add(string key, params SearchCondition[] value)
        {
            if (string.IsNullOrEmpty(key))
                throw new DBException("字段名称不能为空");
            for (int i = 0; i < value.Length; i++)
            {
                SearchField s = new SearchField();
                s.key = key;
                s.value = value[i];
                // With a single SearchField argument, this call resolves to the inherited
                // List<SearchField>.Add rather than to these overloads.
                this.Add(s);
            }
        }

        /// <summary>
        /// A null value is accepted here and fails only when GetWhereSql reads its SearchType.
        /// </summary>
        public void Add(string key, SearchCondition value)
        {
            if (string.IsNullOrEmpty(key))
                throw new DBException("字段名称不能为空");
            SearchField s = new SearchField();
            s.key = key;
            s.value = value;
            this.Add(s);
        }

        /// <summary>
        /// The typed overloads build the SearchCondition themselves, so the matching
        /// SearchCondition constructor fixes the value's text form.
        /// </summary>
        public void Add(string key,DbSearchTypeEnum searchType,bool searchValue)
        {
            if (string.IsNullOrEmpty(key))
                throw new DBException("字段名称不能为空");
            SearchField s = new SearchField();
            s.key = key;
            s.value = new SearchCondition(searchType, searchValue);
            this.Add(s);
        }

        public void Add(string key, DbSearchTypeEnum searchType, DateTime searchValue)
        {
            if (string.IsNullOrEmpty(key))
                throw new DBException("字段名称不能为空");
            SearchField s = new SearchField();
            s.key = key;
            s.value = new SearchCondition(searchType, searchValue);
            this.Add(s);
        }

        public void Add(string key, DbSearchTypeEnum searchType, double searchValue)
        {
            if (string.IsNullOrEmpty(key))
                throw new DBException("字段名称不能为空");
            SearchField s = new SearchField();
            s.key = key;
            s.value = new SearchCondition(searchType, searchValue);
            this.Add(s);
        }

        public void Add(string key, DbSearchTypeEnum searchType, Enum searchValue)
        {
            if (string.IsNullOrEmpty(key))
                throw new DBException("字段名称不能为空");
            SearchField s = new SearchField();
            s.key = key;
            s.value = new SearchCondition(searchType, searchValue);
            this.Add(s);
        }

        public void Add(string key, DbSearchTypeEnum searchType, int searchValue)
        {
            if (string.IsNullOrEmpty(key))
                throw new DBException("字段名称不能为空");
            SearchField s = new SearchField();
            s.key = key;
            s.value = new SearchCondition(searchType, searchValue);
            this.Add(s);
        }

        public void Add(string key, DbSearchTypeEnum searchType, long searchValue)
        {
            if (string.IsNullOrEmpty(key))
                throw new DBException("字段名称不能为空");
            SearchField s = new SearchField();
            s.key = key;
            s.value = new SearchCondition(searchType, searchValue);
            this.Add(s);
        }

        public void Add(string key, DbSearchTypeEnum searchType, string searchValue)
        {
            if (string.IsNullOrEmpty(key))
                throw new DBException("字段名称不能为空");
            SearchField s = new SearchField();
            s.key = key;
            s.value = new SearchCondition(searchType, searchValue);
            this.Add(s);
        }

        /// <summary>
        /// Set only on child entries created by the Add overloads; the container's own key stays
        /// null.
        /// </summary>
        private string key;
        public string Key { get { return key; } }

        private SearchCondition value;
        public SearchCondition Value { get { return value; } }
    }
}
