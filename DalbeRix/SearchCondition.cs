/*
 * Pairs a comparison type with a value already turned into text. GetWhereSql later quotes or
 * validates that text according to the target property's type. Each constructor overload fixes the
 * text form for its argument type, so the builder can parse the value back.
 */
using System;
using System.Globalization;

namespace DalbeRix
{
    public class SearchCondition
    {
        private DbSearchTypeEnum searchType;
        public DbSearchTypeEnum SearchType { get { return searchType; } }

        private string searchValue;
        public string SearchValue { get { return searchValue; } }

        public SearchCondition(DbSearchTypeEnum searchType, bool searchValue) 
        {
            this.searchType = searchType; 
            // Booleans become "1" or "0", matching the 1/0 that the insert and update builders
            // write.
            this.searchValue = searchValue ? "1" : "0";
        }

        public SearchCondition(DbSearchTypeEnum searchType, DateTime searchValue) 
        {
            this.searchType = searchType; 
            // Uses a 24-hour pattern that GetWhereSql reparses with Convert.ToDateTime. A value at
            // midnight keeps its full date there.
            this.searchValue = searchValue.ToString("yyyy-MM-dd HH:mm:ss");
        }

        public SearchCondition(DbSearchTypeEnum searchType, double searchValue) 
        { 
            this.searchType = searchType; 
            // Invariant culture keeps '.' as the decimal point, so IsNumericValue accepts the
            // result.
            this.searchValue = searchValue.ToString(CultureInfo.InvariantCulture); 
        }

        public SearchCondition(DbSearchTypeEnum searchType, Enum searchValue) 
        {
            this.searchType = searchType; 
            // Enums are stored as their integer value, so a member declared as 2 becomes "2".
            this.searchValue = Convert.ToInt32(searchValue).ToString(); 
        }

        public SearchCondition(DbSearchTypeEnum searchType, int searchValue) 
        {
            this.searchType = searchType; 
            this.searchValue = searchValue.ToString(); 
        }

        public SearchCondition(DbSearchTypeEnum searchType, long searchValue) 
        {
            this.searchType = searchType; 
            this.searchValue = searchValue.ToString(); 
        }

        public SearchCondition(DbSearchTypeEnum searchType, string searchValue) 
        { 
            this.searchType = searchType; 
            // Strings are kept as given; for In and NotIn they are read as comma-separated items.
            this.searchValue = searchValue; 
        }
    }
}
