/*
 * Makes sure two SQLite tables exist. For each one it asks sqlite_master whether the name is
 * present, and only when the count is zero does it send CREATE statements through DbManagerSQL.
 * checkAll is the single entry point and runs the account-table check before the city-table check.
 * The city table is created in one call, then filled by a second call whose text holds every
 * INSERT, built in a reused StringBuilder. Neither check returns a result to its caller: the
 * account check catches only its CREATE, while the city check catches everything. A table that
 * already exists is never altered, emptied or filled again.
 */
using Carrier.DB;
using System.Text;

namespace Carrier.Base
{
    /// <summary>
    ///  基础数据检查类
    /// </summary>
    public class CheckData
    {
        /// <summary>
        ///  检查各个基础数据表
        /// </summary>
        static public void  checkAll()
        {
            // Runs first, so the city check only happens after this returns. The existence query
            // inside checktable_usr sits outside that method's try block. If the query or the
            // int.Parse of its result throws, the exception leaves checkAll at once and
            // checkMUCity is skipped for this call. Both checks can be repeated: once both tables
            // exist, a later call only runs the two COUNT queries and changes nothing.
            checktable_usr();
            // Runs second and never lets an exception out, because its whole body is inside a
            // catch-all. checkAll therefore returns normally whether the city table was just
            // created and filled, already existed, or failed to be created. The caller cannot tell
            // these cases apart from the return.
            checkMUCity();
        }
        /// <summary>
        ///  检查 tsollelinusr 表
        /// </summary>
        private static void checktable_usr()
        {
            // Holds the query text. This method only creates the table when it is absent. It never
            // compares or changes the columns of a table that already has this name. A
            // tsollelinusr table with other columns is left exactly as found.
            string sql;

            // COUNT(*) over sqlite_master restricted to type 'table' returns 0 when no such table
            // exists and 1 when it does, because a table name can appear only once in the schema.
            // The name test is a plain text comparison against the name stored when the table was
            // created. Indexes and views are excluded by the type filter, so an index that happens
            // to share the name would not count as the table.
            sql = "SELECT COUNT(*)  as CNT FROM sqlite_master   where type='table' and name='tsollelinusr'";

            // The single value returned by GetSingle is turned into text and parsed back to an
            // int. Only the value 0 leads to creation. Any other count skips the block, so this
            // method does nothing on every run after the first successful one. The query and the
            // parse are not inside the try below, so a failure here propagates to checkAll.
            if (int.Parse(DbManagerSQL.GetSingle(sql).ToString()) == 0)
            {
                // Collects the DDL for the account table and its index into one string, which is
                // handed to ExecuteSql in a single call.
                StringBuilder sb = new StringBuilder();
                // The square brackets quote the identifiers in SQLite syntax. The declared types
                // char(2), varchar(50) and varchar(20) give these columns text affinity. SQLite
                // does not enforce the declared lengths, so a longer carrier code, user name or
                // password would be stored in full rather than cut off or rejected.
                sb.Append("CREATE TABLE [tsollelinusr] (");
                sb.Append("  [carrier] char(2), ");
                sb.Append("  [usr] varchar(50),   ");
                sb.Append("  [pwd] varchar(20));");
                // The unique index on carrier allows at most one row per carrier code. A second
                // plain INSERT with the same carrier fails with a constraint error, so code that
                // writes here must update the existing row or replace it. SQLite treats NULLs as
                // distinct in a unique index, so several rows with a NULL carrier would still be
                // accepted. The index text follows the CREATE TABLE in the same string.
                sb.Append("CREATE UNIQUE INDEX [ixsollelinusr] ON [tsollelinusr] ([carrier]);");
                // Any error from creating the table or its index is swallowed, and the method
                // returns as if it had succeeded. If the table still does not exist afterwards,
                // the next call to checkAll finds a count of 0 again and makes another attempt.
                // The check therefore retries on each startup until the table is present.
                try
                {
                    Carrier.DB.DbManagerSQL.ExecuteSql(sb.ToString());
                }
                catch
                {
                   
                }
            }
            
        }

        /// <summary>
        ///  检查 tmucity 表
        /// </summary>
        private static void checkMUCity()
        {
            // Unlike checktable_usr, this try block encloses the existence query as well. A
            // failure at any stage, whether checking, creating or inserting, is caught by the
            // empty handler below, and nothing reaches the caller.
            try
            {
                string sql;

                // The same sqlite_master test as for the account table, here against the name
                // tmucity. It yields 0 when the table is absent and 1 when it is present.
                sql = "SELECT COUNT(*)  as CNT FROM sqlite_master   where type='table' and name='tmucity'";

                // Creation and seeding happen only when the table is missing. Existence alone
                // decides this, not the row count. For example, a tmucity table that exists but
                // holds 0 rows gives a count of 1 here, so the block is skipped and the table
                // stays empty.
                if (int.Parse(DbManagerSQL.GetSingle(sql).ToString()) == 0)
                {
                    // This builder is used twice: first for the CREATE TABLE text, then, after
                    // being cleared, for the batch of INSERT statements.
                    StringBuilder sb = new StringBuilder();
                    sb.Append("CREATE TABLE [tmucity] (");
                    // id is an AUTOINCREMENT integer primary key. In a newly created table the
                    // first inserted row gets 1 and each later row gets the next number. Values
                    // are never reused, even after deletes. The seed INSERTs below list the other
                    // eight columns by name and leave id out, so SQLite assigns it.
                    sb.Append("  [id] integer NOT NULL PRIMARY KEY AUTOINCREMENT, ");
                    // cd is declared char(4). Every seeded value is three letters followed by '#',
                    // for example 'ADL#', which is exactly four characters. As with all columns
                    // here, SQLite does not enforce the length.
                    sb.Append("  [cd] char(4), ");
                    // cdtxt holds the Chinese display name of each entry, for example '阿德雷德' for
                    // the first seeded row.
                    sb.Append("  [cdtxt] varchar(50), ");
                    // nation holds a two-letter country code such as CN, US, JP or DE. Several
                    // different values can map to the same region below.
                    sb.Append("  [nation] char(2), ");
                    // region holds a two-letter group code. The seeded values are CN, EU, AM, AU,
                    // EA, JP, KO, TH and LA. For example, every row with nation CN has region CN,
                    // and every KR row has region KO.
                    sb.Append("  [region] char(2), ");
                    // CityCode is declared char(3) and holds a three-letter code. It usually
                    // matches the letters of cd before the '#', but not always, as noted at the
                    // rows where the two differ.
                    sb.Append("  [CityCode] char(3), ");
                    // enname holds the romanised name with each syllable capitalised, for example
                    // 'ADeLeiDe' or 'ChangBaiShan'. The last three seeded rows use all-lowercase
                    // values instead.
                    sb.Append("  [enname] VARCHAR(50), ");
                    // jp holds the capital letters of enname taken in order. For example,
                    // 'ADeLeiDe' gives A, D, L, D, so 'ADLD', and 'AMuSiTeDan' gives 'AMSTD'. The
                    // longest seeded value is 'SLYSABSB' at 8 characters, well within varchar(20).
                    sb.Append("  [jp] VARCHAR(20), ");
                    // qp holds a mostly upper-case name, for example 'ADELAIDE' or 'SAN
                    // FRANCISCO'. Some rows store mixed-case text instead, such as 'AnShun' or
                    // 'Harbin'. The semicolon after the closing bracket ends the CREATE statement.
                    sb.Append("  [qp] VARCHAR(50));");

                    // The CREATE runs on its own, before any INSERT, because the inserts need the
                    // table to exist. If this call throws, control jumps to the catch block, so no
                    // rows are inserted. The table is still missing in that case, so the next
                    // startup sees a count of 0 and tries again from the start.
                    Carrier.DB.DbManagerSQL.ExecuteSql(sb.ToString());


                    // Setting Length to 0 empties the builder so it can be reused. Without this,
                    // the CREATE TABLE text would stay at the front of the insert batch and run a
                    // second time against the table just created.
                    sb.Length = 0;
                    // Every seed row has the same shape: cd, cdtxt, nation, region, CityCode,
                    // enname, jp and qp as quoted SQL string literals. Each statement ends with a
                    // semicolon so the next append starts a new statement. In a newly created
                    // table this first row receives id 1.
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'ADL#','阿德雷德','AW','AU','ADL','ADeLeiDe','ADLD','ADELAIDE');");
                    // A mainland example: nation CN and region CN. 'AKU#' and CityCode 'AKU' share
                    // the same three letters, which is the usual pattern in this table.
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'AKU#','阿克苏','CN','CN','AKU','AKeSu','AKS','AKESU');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'ACV#','阿克塔','US','AM','ACV','AKeTa','AKT','ARCATA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'ALC#','阿利钦塔','ES','EU','ALC','ALiQinTa','ALQT','ALICANTE');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'AMS#','阿姆斯特丹','NL','EU','AMS','AMuSiTeDan','AMSTD','AMSTERDAM');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'AAQ#','阿纳帕','RU','EU','AAQ','ANaPa','ANP','ANAPA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'ASF#','阿斯特拉罕','RU','EU','ASF','ASiTeLaHan','ASTLH','ASTRAKHAN');");
                    // In this row the three letters of cd and CityCode differ: 'YEG#' against
                    // 'YEA'. Code that derives one from the other by adding or removing '#' would
                    // not find this row. Lookups should use the column that actually holds the
                    // code being searched.
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'YEG#','埃德蒙顿','CA','AM','YEA','AiDeMengDun','ADMD','EDMONTON');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'ELP#','埃尔帕索','US','AM','ELP','AiErPaSuo','AEPS','EI PASO');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'AOI#','安科纳','IT','EU','AOI','AnKeNa','AKN','ANCONA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'AQG#','安庆','CN','CN','AQG','AnQing','AQ','ANQING');");
                    // Both this row and the next have jp 'AS' ('AnShan' and 'AnShun' both start
                    // with A and S). A lookup by jp can therefore return more than one row.
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'AOG#','鞍山','CN','CN','AOG','AnShan','AS','ANSHAN');");
                    // qp here is 'AnShun' in mixed case rather than upper case. SQLite's '='
                    // comparison on text is case-sensitive by default, so a search for 'ANSHUN'
                    // with '=' would miss this row. LIKE ignores case for ASCII letters and would
                    // find it.
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'AVA#','安顺','CN','CN','AVA','AnShun','AS','AnShun');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'ALB#','奥尔巴尼','US','AM','ALB','AoErBaNi','AEBN','ALBANY');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'AKL#','奥克兰','NZ','AU','AKL','AoKeLan','AKL','AUCKLAND');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'MCO#','奥兰多','US','AM','ORL','AoLanDuo','ALD','ORLANDO INTL');");
                    // nation MO is grouped under region TH, the same region used by the TW and HK
                    // rows further down.
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'MFM#','澳门','MO','TH','MFM','AoMen','AM','MACAU');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'AUS#','奥斯丁','US','AM','AUS','AoSiDing','ASD','AUSTIN');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'BWI#','巴尔的摩','US','AM','BWI','BaErDiMo','BEDM','BALTIMORE');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'PMI#','巴尔马','ES','EU','PMI','BaErMa','BEM','PALMA DE MALLORCA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'PMO#','巴勒莫','IT','EU','PMO','BaLeMo','BLM','PALERMO');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'BRI#','巴里','IT','EU','BRI','BaLi','BL','BARI');");
                    // cd 'CDG#' is paired with CityCode 'PAR'. enname 'BaLi' and jp 'BL' are
                    // identical to the previous row ('巴里'). Only cd, cdtxt, CityCode and qp tell
                    // the two rows apart.
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'CDG#','巴黎','FR','EU','PAR','BaLi','BL','PARIS');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'DPS#','巴厘岛','ID','EA','DPS','BaLiDao','BLD','DENPASAR');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'VLC#','巴伦西亚','ES','EU','VLC','BaLunXiYa','BLXY','VALENCIA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'BCN#','巴塞罗那','ES','EU','BCN','BaSaiLuoNa','BSLN','BARCELONA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'BSD#','保山','CN','CN','BSD','BaoShan','BS','BAOSHAN');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'BAV#','包头','CN','CN','BAV','BaoTou','BT','BAOTOU');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'BHY#','北海','CN','CN','BHY','BeiHai','BH','BEIHAI');");
                    // cd 'NAY#' is paired with CityCode 'BJS'. enname 'BeiJingShi' has three
                    // syllables, so jp is 'BJS', which here happens to equal CityCode.
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'NAY#','北京','CN','CN','BJS','BeiJingShi','BJS','BEIJING');");
                    // jp 'BEM' is the same as the value in the '巴尔马' row above, another case where
                    // jp is not unique.
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'PEE#','彼尔姆','RU','EU','PEE','BiErMu','BEM','PERM');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'BFJ#','毕节','CN','CN','BFJ','BiJie','BJ','BiJie');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'PSA#','比萨','IT','EU','PSA','BiSa','BS','PISA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'BOD#','波尔多','FR','EU','BOD','BoErDuo','BED','BORDEAUX');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'TXL#','柏林','DE','EU','BER','BoLin','BL','BERLIN');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'BLQ#','波伦那','IT','EU','BLQ','BoLunNa','BLN','BOLOGNA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'BHX#','伯明汉','UK','EU','BHX','BoMingHan','BMH','BIRMINGHAM');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'BOS#','波士顿','US','AM','BOS','BoShiDun','BSD','BOSTON');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'PDX#','波特兰','US','AM','PDX','BoTeLan','BTL','PORTLAND');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'BUD#','布达佩斯','HU','EU','BUD','BuDaPeiSi','BDPS','BUDAPEST');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'BDS#','布尔的西','IT','EU','BDS','BuErDiXi','BEDX','BRINDISI');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'BUF#','布法罗','US','AM','BUF','BuFaLuo','BFL','BUFFALO');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'OTP#','布加勒斯特','RO','EU','BUH','BuJiaLeSiTe','BJLST','BUCHAREST');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'PRG#','布拉格','CZ','EU','PRG','BuLaGe','BLG','PRAGUE');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'BES#','布勒斯特','FR','EU','BES','BuLeSiTe','BLST','BREST');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'BNE#','布里斯班','AU','AU','BNE','BuLiSiBan','BLSB','BRISBANE');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'BRU#','布鲁塞尔','BE','EU','BRU','BuLuSaiEr','BLSE','BRUSSELS');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'NBS#','长白山','CN','CN','NBS','ChangBaiShan','CBS','ChangBaiShan');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'CGQ#','长春','CN','CN','CGQ','ChangChun','CC','CHANGCHUN');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'NGS#','长崎','JP','JP','NGS','ChangQi','CQ','NAGASAKI');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'CSX#','长沙','CN','CN','CSX','ChangSha','CS','CHANGSHA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'CIH#','长治','CN','CN','CIH','ChangZhi','CZ','CHANGZHI');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'CZX#','常州','CN','CN','CZX','ChangZhou','CZ','CHANGZHOU');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'CHG#','朝阳','CN','CN','CHG','ChaoYang','CY','CHAOYANG');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'CTU#','成都','CN','CN','CTU','ChengDu','CD','CHENGDU');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'CIF#','赤峰','CN','CN','CIF','ChiFeng','CF','CHIFENG');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'CKG#','重庆','CN','CN','CKG','ChongQing','CQ','CHONGQING');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'OKA#','冲绳','JP','JP','OKA','ChongSheng','CS','OKINAWA');");
                    // cd 'KIX#' is paired with CityCode 'OSA'.
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'KIX#','大阪','JP','JP','OSA','DaBan','DB','OSAKA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'DRW#','达尔文','AU','AU','DRW','DaErWen','DEW','DARWIN');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'DAC#','达卡','BD','EA','DAC','DaKa','DK','DHAKA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'DFW#','达拉斯','US','AM','DFW','DaLaSi','DLS','DALLAS');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'DLU#','大理','CN','CN','DLU','DaLi','DL','DALI');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'DLC#','大连','CN','CN','DLC','DaLian','DL','DALIAN');");
                    // nation KR uses region KO, as do the other KR rows.
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'TAE#','大邱','KR','KO','TAE','DaQiu','DQ','TAEGU');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'DAT#','大同','CN','CN','DAT','DaTong','DT','DATONG');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'DAX#','达州','CN','CN','DAX','DaZhou','DZ','DAXIAN');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'DDG#','丹东','CN','CN','DDG','DanDong','DD','DANDONG');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'DEN#','丹佛','US','AM','DEN','DanFo','DF','DENVER');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'DYN#','丹阳','CN','CN','DYN','DanYang','DY','DANYANG');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'DCY#','稻城','CN','CN','DCY','DaoCheng','DC','DaoCheng');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'DXB#','迪拜','AE','EA','DXB','DiBai','DB','DUBAI');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'TRS#','的里瓦斯特','IT','EU','TRS','DiLiWaSiTe','DLWST','TRIESTE');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'DTW#','底特律','US','AM','DTT','DiTeLv','DTL','DETROIT');");
                    // cd 'HND#' is paired with CityCode 'TYO'.
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'HND#','东京','JP','JP','TYO','DongJing','DJ','TOKYO');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'DOY#','东营','CN','CN','DOY','DongYing','DY','DONGYING');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'TRN#','都灵','IT','EU','TRN','DuLing','DL','TURIN');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'DUS#','杜塞尔多夫','DE','EU','DUS','DuSaiErDuoFu','DSEDF','DUSSELDORF');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'DNH#','敦煌','CN','CN','DNH','DunHuang','DH','DUNHUANG');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'YHM#','多伦多','CA','AM','YTO','DuoLunDuo','DLD','TORONTO');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'DSN#','鄂尔多斯','CN','CN','DSN','EErDuoSi','EEDS','EERDUOSI');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'OKC#','俄克拉何马','US','AM','OKC','EKeLaHeMa','EKLHM','OKLAHOMA CITY');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'ENH#','恩施','CN','CN','ENH','EnShi','ES','ENSHI');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'FRA#','法兰克福','DE','EU','FRA','FaLanKeFu','FLKF','FRANKFURT');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'PHL#','费城','US','AM','PHL','FeiCheng','FC','PHILADELPHIA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'PHX#','凤凰城','US','AM','PHX','FengHuangCheng','FHC','PHOENIX');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'FLR#','佛罗伦斯','IT','EU','FLR','FoLuoLunSi','FLLS','FLORENCE');");
                    // jp 'FS' is shared by this row and the two rows at '釜山' and '富山'. Those two
                    // rows also share enname 'FuShan', so neither enname nor jp identifies one row
                    // on its own.
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'FUO#','佛山','CN','CN','FUO','FoShan','FS','FOSHAN');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'FKS#','福岛','JP','JP','FKS','FuDao','FD','FUKUSHIMA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'VOG#','伏尔加格勒','RU','EU','VOG','FuErJiaGeLe','FEJGL','VOLGOGRAD');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'FUK#','福冈','JP','JP','FUK','FuGang','FG','FUKUOKA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'FAT#','弗雷斯诺','US','AM','FAT','FuLeiSiNuo','FLSN','FRESNO');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'YMM#','福麦木瑞','CA','AM','YMM','FuMaiMuRui','FMMR','FORT MCMURRAY');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'PUS#','釜山','KR','KO','PUS','FuShan','FS','PUSAN');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'TOY#','富山','JP','JP','TOY','FuShan','FS','TOYAMA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'FUG#','阜阳','CN','CN','FUG','FuYang','FY','FUYANG');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'FOC#','福州','CN','CN','FOC','FuZhou','FZ','FUZHOU');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'YKA#','甘露市','CA','AM','YKA','GanLuShi','GLS','KAMLOOPS');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'KOW#','赣州','CN','CN','KOW','GanZhou','GZ','GANZHOU');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'OKJ#','冈山','JP','JP','OKJ','GangShan','GS','OKAYAMA');");
                    // nation TW is grouped under region TH.
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'KHH#','高雄','TW','TH','KHH','GaoXiong','GX','KAOHSIUNG');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'CPH#','哥本哈根','DK','EU','CPH','GeBenHaGen','GBHG','COPENHANGEN');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'GOT#','哥德堡','SE','EU','GOT','GeDeBao','GDB','GOTHENBURG');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'GOQ#','格尔木','CN','CN','GOQ','GeErMu','GEM','GEERMU');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'YQU#','格兰裴瑞尔','CA','AM','YQU','GeLanPeiRuiEr','GLPRE','GRANDE PRAIRIE');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'CMH#','哥伦布','US','AM','CMH','GeLunBu','GLB','COLUMBUS');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'HIJ#','广岛','JP','JP','HIJ','GuangDao','GD','HIROSHIMA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'CAN#','广州','CN','CN','CAN','GuangZhou','GZ','GUANGZHOU');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'KWL#','桂林','CN','CN','KWL','GuiLin','GL','GUILIN');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'KWE#','贵阳','CN','CN','KWE','GuiYang','GY','GUIYANG');");
                    // qp is stored as 'Harbin' rather than in capitals. The same case-sensitivity
                    // rule applies as for 'AnShun' above.
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'HRB#','哈尔滨','CN','CN','HRB','HaErBin','HEB','Harbin');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'YHZ#','哈利法克斯','CA','AM','YHZ','HaLiFaKeSi','HLFKS','HALIFAX');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'HMI#','哈密','CN','CN','HMI','HaMi','HM','HAMI');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'BDL#','哈特福德','US','AM','HFD','HaTeFuDe','HTFD','HARTFORD');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'HAK#','海口','CN','CN','HAK','HaiKou','HK','HAIKOU');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'HLD#','海拉尔','CN','CN','HLD','HaiLaEr','HLE','HAILAER');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'HAM#','汉堡','DE','EU','HAM','HanBao','HB','HAMBURG');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'HDG#','邯郸','CN','CN','HDG','HanDan','HD','HANDAN');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'HAJ#','汉诺威','DE','EU','HAJ','HanNuoWei','HNW','HANOVER');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'HGH#','杭州','CN','CN','HGH','HangZhou','HZ','HANGZHOU');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'HBA#','荷伯德','AU','AU','HBA','HeBoDe','HBD','HOBART');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'HEL#','赫尔辛基','FI','EU','HEL','HeErXinJi','HEXJ','HELSINKI');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'HFE#','合肥','CN','CN','HFE','HeFei','HF','HEFEI');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'HAN#','河内','VN','EA','HAN','HeNei','HN','HANOI');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'HTN#','和田','CN','CN','HTN','HeTian','HT','HETIAN');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'HOU#','侯斯顿','US','AM','HOU','HouSiDun','HSD','HOUSTON');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'HET#','呼和浩特','CN','CN','HET','HuHeHaoTe','HHHT','Hohhot');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'SGN#','胡志明市','VN','EA','SGN','HuZhiMingShi','HZMS','HO CHI MINH CITY');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'WAW#','华沙','PL','EU','WAW','HuaSha','HS','WARSAW');");
                    // cd 'DCA#' is paired with CityCode 'WAS'.
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'DCA#','华盛顿','US','AM','WAS','HuaShengDun','HSD','WASHINGTON');");
                    // qp 'HUAI AN' contains a space. Every value in these statements is written
                    // inside single quotes. Any value added here that contains a single quote must
                    // have it written twice, as SQL string literals require, or the statement and
                    // the whole batch after it will not parse.
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'HIA#','淮安','CN','CN','HIA','HuaiAn','HA','HUAI AN');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'TXN#','黄山','CN','CN','TXN','HuangShan','HS','TUNXI');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'HNL#','火奴鲁鲁','US','AM','HNL','HuoNuLuLu','HNLL','HONOLULU');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'CHC#','基督城','NZ','AU','CHC','JiDuCheng','JDC','CHRISTCHURCH');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'YLW#','基隆拿','CA','AM','YLW','JiLongNa','JLN','KELOWNA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'KUL#','吉隆坡','MY','EA','KUL','JiLongPo','JLP','KUALA LUMPUR');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'TNA#','济南','CN','CN','TNA','JiNan','JN','JINAN');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'JNG#','济宁','CN','CN','JNG','JiNing','JN','JINING');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'YKF#','基奇纳','CA','AM','YKF','JiQiNa','JQN','KITCHENER');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'JXA#','鸡西','CN','CN','JXA','JiXi','JX','JIXI');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'CJU#','济州岛','KR','KO','CJU','JiZhouDao','JZD','JEJU');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'KTM#','加德满都','NP','EA','KTM','JiaDeManDou','JDMD','KATHMANDU');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'CCU#','加尔各答','IN','EA','CCU','JiaErGeDa','JEGD','CALCUTTA');");
                    // One of the longer rows: enname 'JiaGeDaQiJiChang' is 16 characters and jp is
                    // 'JGDQJC'. qp repeats the mixed-case enname instead of an upper-case name.
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'JGD#','加格达奇','CN','CN','JGD','JiaGeDaQiJiChang','JGDQJC','JiaGeDaQiJiChang');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'KGD#','加里宁格勒','RU','EU','KGD','JiaLiNingGeLe','JLNGL','KALININGRAD');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'JMU#','佳木斯','CN','CN','JMU','JiaMuSi','JMS','JIAMUSI');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'JXS#','嘉兴','CN','CN','JXS','JiaXing','JX','JIAXING');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'JGN#','嘉峪关','CN','CN','JGN','JiaYuGuan','JYG','JIAYUGUAN');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'PNH#','金边','KH','EA','PNH','JinBian','JB','PHNOM PENH');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'JIC#','金昌','CN','CN','JIC','JinChang','JC','JinChang');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'JNZ#','锦州','CN','CN','JNZ','JinZhou','JZ','JINZHOU');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'FSZ#','静冈','JP','JP','FSZ','JingGang','JG','SHIZUOKA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'JGS#','井冈山','CN','CN','JGS','JingGangShan','JGS','JINGGANGSHAN');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'JIU#','九江','CN','CN','JIU','JiuJiang','JJ','JIUJIANG');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'SFO#','旧金山','US','AM','SFO','JiuJinShan','JJS','SAN FRANCISCO');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'JZH#','九寨沟','CN','CN','JZH','JiuZhaiGou','JZG','JIUZHAIGOU');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'YYC#','卡尔加利','CA','AM','YYC','KaErJiaLi','KEJL','CALGARY');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'OGG#','卡胡卢伊','US','AM','OGG','KaHuLuYi','KHLY','KAHULUI');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'CAG#','卡利阿里','IT','EU','CAG','KaLiALi','KLAL','CAGLIARI');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'KHG#','喀什','CN','CN','KHG','KaShen','KS','KASHI');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'CTA#','卡坦尼亚','IT','EU','CTA','KaTanNiYa','KTNY','CATANIA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'CNS#','凯恩斯','AU','AU','CNS','KaiEnSi','KES','CAIRNS');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'KJH#','凯里','CN','CN','KJH','KaiLi','KL','KaiLi');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'CBR#','坎培拉','AW','AU','CBR','KanPeiLa','KPL','CANBERRA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'MCI#','堪萨斯城','US','AM','MKC','KanSaSiCheng','KSSC','KANSAS CITY');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'KGT#','康定','CN','CN','KGT','KangDing','KD','KangDing');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'KRK#','克拉科夫','PL','EU','KRK','KeLaKeFu','KLKF','KRAKOW');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'KRR#','克拉斯诺达尔','RU','EU','KRR','KeLaSiNuoDaEr','KLSNDE','KRASNODAR');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'CLE#','克利夫兰','US','AM','CLE','KeLiFuLan','KLFL','CLEVELAND');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'CMB#','科伦坡','LK','EA','CMB','KeLunPo','KLP','COLOMBO');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'COS#','科罗拉多','US','AM','COS','KeLuoLaDuo','KLLD','COLORADO');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'KCA#','库车','CN','CN','KCA','KuChe','KC','KUCHE');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'KRL#','库尔勒','CN','CN','KRL','KuErLe','KEL','KUERLE');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'MRV#','矿水城','RU','EU','MRV','KuangShuiCheng','KSC','MINERALNYE VODY');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'KMG#','昆明','CN','CN','KMG','KunMing','KM','KUNMING');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'KVN#','昆山','CN','CN','KVN','KunShan','KS','KUNSHAN');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'SUF#','拉默齐亚','IT','EU','SUF','LaMoQiYa','LMQY','LAMEZIA TERME');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'LCA#','拉纳卡','CY','EU','LCA','LaNaKa','LNK','LARNACA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'LXA#','拉萨','CN','CN','LXA','LaSa','LS','LASA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'LAS#','拉斯维加斯','US','AM','LAS','LaSiWeiJiaSi','LSWJS','LAS VEGAS');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'LHW#','兰州','CN','CN','LHW','LanZhou','LZ','LANZHOU');");
                    // This row uses LA for both nation and region.
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'LPQ#','琅勃拉邦','LA','LA','LPQ','LangBoLaBang','LBLB','LUANG PRABANG');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'LST#','朗斯斯顿','AU','AU','LST','LangSiSiDun','LSSD','LAUNCESTON');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'FLL#','劳特德尔堡','US','AM','FLL','LaoTeDeErBao','LTDEB','FORT LAUDERDALE');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'RDM#','雷德蒙德','US','AM','RDM','LeiDeMengDe','LDMD','REDMOND');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'RDD#','雷丁','US','AM','RDD','LeiDing','LD','REDDING');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'RNS#','雷恩','FR','EU','RNS','LeiEn','LE','RENNES');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'RNO#','雷诺','US','AM','RNO','LeiNuo','LN','RENO');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'LYS#','里昂','FR','EU','LYS','LiAng','LA','LYON');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'YQR#','里贾纳','CA','AM','YQR','LiJiaNa','LJN','REGINA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'RIX#','里加湾','LV','EU','RIX','LiJiaWan','LJW','RIGA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'LJG#','丽江','CN','CN','LJG','LiJiang','LJ','LIJIANG');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'HZH#','黎平','CN','CN','HZH','LiPing','LP','LiPing');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'RIC#','里士满','US','AM','RIC','LiShiMan','LSM','RICHMOND');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'LIS#','里斯本','PT','EU','LIS','LiSiBen','LSB','LISBON');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'LYG#','连云港','CN','CN','LYG','LianYunGang','LYG','LIANYUNGANG');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'LNJ#','临沧','CN','CN','LNJ','LinCang','LC','LINCANG');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'LYI#','临沂','CN','CN','LYI','LinYi','LY','LINYI');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'LZH#','柳州','CN','CN','LZH','LiuZhou','LZ','LIUZHOU');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'KOJ#','鹿儿岛','JP','JP','KOJ','LuErDao','LED','KAGOSHIMA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'LZO#','泸州','CN','CN','LZO','LuZhou','LZ','ZHOU');");
                    // cd 'LHR#' is paired with CityCode 'LON'.
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'LHR#','伦敦','GB','EU','LON','LunDun','LD','LONDON');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'RDU#','罗利','US','AM','RDU','LuoLi','LL','RALEIGH');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'FCO#','罗马','IT','EU','ROM','LuoMa','LM','ROME');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'ROC#','罗切斯特','US','AM','ROC','LuoQieSiTe','LQST','ROCHESTER');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'LAX#','洛杉矶','US','AM','LAX','LuoShanJi','LSJ','LOS ANGELES');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'LYA#','洛阳','CN','CN','LYA','LuoYang','LY','LUOYANG');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'LLV#','吕梁','CN','CN','LLV','LvLiang','LL','LvLiang');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'MAD#','马德里','ES','EU','MAD','MaDeLi','MDL','MADRID');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'AGP#','马拉加','ES','EU','AGP','MaLaJia','MLJ','MALAGA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'MLE#','马累','MV','EA','MLE','MaLei','ML','MALE');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'MNL#','马尼拉','PH','EA','MNL','MaNiLa','MNL','MANILA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'MRS#','马赛','FR','EU','MRS','MaSai','MS','MARSEILLA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'MIA#','迈阿密','US','AM','MIA','MaiAMi','MAM','MIAMI');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'RSW#','迈尔斯堡','US','AM','FMY','MaiErSiBao','MESB','FORT MYERS');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'MDL#','曼德勒','MM','EA','MDL','ManDeLe','MDL','MANDALAY');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'BKK#','曼谷','TH','EA','BKK','ManGu','MG','BANGKOK');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'NZH#','满洲里','CN','CN','NZH','ManZhouLi','MZL','MANZHOULI');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'LUM#','芒市','CN','CN','LUM','MangShi','MS','MANGSHI');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'MFR#','梅德福','US','AM','MFR','MeiDeFu','MDF','MEDFORD');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'MEM#','孟菲斯','US','AM','MEM','MengFeiSi','MFS','MEMPHIS');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'MRY#','蒙特雷','US','AM','MRY','MengTeLei','MTL','MONTEREY');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'YUL#','蒙特里尔','CA','AM','YMQ','MengTeLiEr','MTLE','MONTREAL');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'MKE#','密尔沃基','US','AM','MKE','MiErWoJi','MEWJ','MILWAUKEE');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'LIN#','米兰','IT','EU','MIL','MiLan','ML','MILAN');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'MIG#','绵阳','CN','CN','MIG','MianYang','MY','MIANYANG');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'NGO#','名古屋','JP','JP','NGO','MingGuWu','MGW','NAGOYA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'MSP#','明尼阿波里斯','US','AM','MSP','MingNiABoLiSi','MNABLS','MINNEAPOLIS');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'MEL#','墨尔本','AU','AU','MEL','MoErBen','MEB','MELBOURNE');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'SVO#','莫斯科','RU','EU','MOW','MoSiKe','MSK','MOSCOW');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'MDG#','牡丹江','CN','CN','MDG','MuDanJiang','MDJ','MUDANJIANG');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'MUC#','慕尼黑','DE','EU','MUC','MuNiHei','MNH','MUNICH');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'NAP#','那不勒斯','IT','EU','NAP','NaBuLeSi','NBLS','NAPLES');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'BNA#','纳什维尔','US','AM','BNA','NaShenWeiEr','NSWE','NASHVILLE');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'KHN#','南昌','CN','CN','KHN','NanChang','NC','NANCHANG');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'NAO#','南充','CN','CN','NAO','NanChong','NC','NANCHONG');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'NAN#','楠迪','FJ','AU','NAN','NanDi','ND','NADI');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'NKG#','南京','CN','CN','NKG','NanJing','NJ','NANJING');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'NNG#','南宁','CN','CN','NNG','NanNing','NN','NANNING');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'NTE#','南特','FR','EU','NTE','NanTe','NT','NANTES');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'NTG#','南通','CN','CN','NTG','NanTong','NT','NANTONG');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'NYT#','内比都','MM','EA','NYT','NeiBiDu','NBD','NAYPYITA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'NCE#','尼斯','FR','EU','NCE','NiSi','NS','NICE');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'NGB#','宁波','CN','CN','NGB','NingBo','NB','NINGBO');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'NCL#','纽卡斯尔','UK','EU','NCL','NiuKaSiEr','NKSE','NEWCASTLE');");
                    // cd 'JFK#' is paired with CityCode 'NYC'.
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'JFK#','纽约','US','AM','NYC','NiuYue','NY','NEW YORK');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'ORF#','诺克福','US','AM','ORF','NuoKeFu','NKF','NORFOLK');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'PIT#','匹兹堡','US','AM','PIT','PiZiBao','PZB','PITTSBURGH');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'PER#','珀斯','AW','AU','PER','PoSi','PS','PERTH');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'HKT#','普吉岛','TH','EA','HKT','PuJiDao','PJD','PHUKET');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'NDG#','齐齐哈尔','CN','CN','NDG','QiQiHaEr','QQHE','QIQIHAER');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'JIQ#','黔江','CN','CN','JIQ','QianJiang','QJ','QIAN JIANG');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'YXS#','乔治王子城','CA','AM','YXS','QiaoZhiWangZiCheng','QZWZC','PRINCE GEORGE');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'SHP#','秦皇岛','CN','CN','SHP','QinHuangDao','QHD','QINHUANGDAO');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'TAO#','青岛','CN','CN','TAO','QingDao','QD','QINGDAO');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'CEI#','清莱','TH','EA','CEI','QingLai','QL','CHIANG RAI');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'CNX#','清迈','TH','EA','CNX','QingMai','QM','CHIANG MAI');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'IQN#','庆阳','CN','CN','IQN','QingYang','QY','QINGYANG');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'JUZ#','衢州','CN','CN','JUZ','QuZhou','QZ','QUZHOU');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'GOA#','热那亚','IT','EU','GOA','ReNaYa','RNY','GENOA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'GVA#','日内瓦','CH','EU','GVA','RiNeiWa','RNW','GENEVA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'KUF#','萨马拉','RU','EU','KUF','SaMaLa','SML','SAMARA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'YXE#','萨斯卡通','CA','AM','YXE','SaSiKaTong','SSKT','SASKATOON');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'SHS#','沙市','CN','CN','SHS','ShaShi','SS','SHASHI');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'SWA#','汕头','CN','CN','SWA','ShanTou','ST','SHANTOU');");
                    // cd 'PVG#' is paired with CityCode 'SHA'.
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'PVG#','上海','CN','CN','SHA','ShangHai','SH','SHANGHAI');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'HPG#','神农架','CN','CN','HPG','ShenNongJia','SNJ','ShenNongJia');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'SHE#','沈阳','CN','CN','SHE','ShenYang','SY','SHENYANG');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'SZX#','深圳','CN','CN','SZX','ShenZhen','SZ','SHENZHEN');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'SAT#','圣安东尼奥','US','AM','SAT','ShengAnDongNiAo','SADNA','SAN ANTONIO');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'LED#','圣彼得堡','RO','EU','LED','ShengBiDeBao','SBDB','ST PETERSBURG');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'SAN#','圣地亚哥','US','AM','SAN','ShengDiYaGe','SDYG','SAN DIEGO');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'SJC#','圣何塞','US','AM','SJC','ShengHeSai','SHS','SAN JOSE');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'STL#','圣路易斯','US','AM','STL','ShengLuYiSi','SLYS','ST LOUIS');");
                    // This row has the longest enname in the seed, 'ShengLuYiSiAoBiSiBo' at 19
                    // characters, and the longest jp, 'SLYSABSB' at 8. Its cd 'SBP#' and CityCode
                    // 'CSL' have different letters.
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'SBP#','圣路易斯奥比斯波','US','AM','CSL','ShengLuYiSiAoBiSiBo','SLYSABSB','SAN LUIS OBISPO');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'STS#','圣罗萨','US','AM','STS','ShengLuoSa','SLS','SANTA ROSA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'SJW#','石家庄','CN','CN','SJW','ShiJiaZhuang','SJZ','SHIJIAZHUANG');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'GMP#','首尔','KR','KO','SEL','ShouEr','SE','SEOUL');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'STO#','斯德哥尔摩','SE','EU','STO','SiDeGeErMo','SDGEM','STOCKHOLM');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'SXB#','斯特拉斯堡','FR','EU','SXB','SiTeLaSiBao','STLSB','STRASBOURG');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'STR#','斯图加特','DE','EU','STR','SiTuJiaTe','STJT','STUTTGART');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'MYJ#','日本松山','JP','JP','MYJ','SongShan','SS','MATSUYAMA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'ZRH#','苏黎世','CH','EU','ZRH','SuLiShi','SLS','ZURICH');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'SZV#','苏州','CN','CN','SZV','SuZhou','SZ','SUZHOU');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'SOF#','索菲亚','BG','EU','SOF','SuoFeiYa','SFY','SOFIA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'AER#','索契','RU','EU','AER','SuoQi','SQ','ADLER SOCHI');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'TUL#','塔尔萨','US','AM','TUL','TaErSa','TES','TULSA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'TPE#','台北','TW','TH','TPE','TaiBei','TB','TAIPEI');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'TYN#','太原','CN','CN','TYN','TaiYuan','TY','TAIYUAN');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'RMQ#','台中','TW','TH','RMQ','TaiZhong','TZ','TAIZHONG');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'HYN#','台州','CN','CN','HYN','TaiZhou','TZ','HUANGYAN');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'TPA#','坦帕','US','AM','TPA','TanPa','TP','TAMPA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'TVS#','唐山','CN','CN','TVS','TangShan','TS','TANGSHAN');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'TCZ#','腾冲','CN','CN','TCZ','TengChong','TC','TENGCHONG');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'TSN#','天津','CN','CN','TSN','TianJin','TJ','TIANJIN');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'TGO#','通辽','CN','CN','TGO','TongLiao','TL','TONGLIAO');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'TVX#','桐乡','CN','CN','TVX','TongXiang','TX','TONGXIANG');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'TLS#','图卢兹','FR','EU','TLS','TuLuZi','TLZ','TOULOUSE');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'TUS#','图森','US','AM','TUS','TuSen','TS','TUCSON');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'VTE#','万象','LA','EA','VTE','WanXiang','WX','VIENTIANE');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'WXN#','万州','CN','CN','WXN','WanZhou','WZ','WANZHOU');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'WEH#','威海','CN','CN','WEH','WeiHai','WH','WEIHAI');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'WLG#','威灵顿','NZ','AU','WLG','WeiLingDun','WLD','WELLINGTON');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'VRN#','维罗纳','IT','EU','VRN','WeiLuoNa','WLN','VERONA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'VCE#','威尼斯','IT','EU','VCE','WeiNiSi','WNS','VENICE');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'VIE#','维也纳','AT','EU','VIE','WeiYeNa','WYN','VIENNA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'YVR#','温哥华','CA','AM','YVR','WenGeHua','WGH','VANCOUVER');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'YWG#','温尼伯','CA','AM','YWG','WenNiBo','WNB','WINNIPEG');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'WNH#','文山','CN','CN','WNH','WenShan','WS','WENSHAN');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'WNZ#','温州','CN','CN','WNZ','WenZhou','WZ','WENZHOU');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'YOW#','渥太华','CA','AM','YOW','WoTaiHua','WTH','OTTAWA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'MWX#','务安','KR','KO','MWX','WuAn','WA','GWANGJU');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'UFA#','乌法','RU','EU','UFA','WuFa','WF','UFAA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'WUA#','乌海','CN','CN','WUA','WuHai','WH','WuHai');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'WUH#','武汉','CN','CN','WUH','WuHan','WH','WUHAN');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'HLH#','乌兰浩特','CN','CN','HLH','WuLanHaoTe','WLHT','WULANHAOTE');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'URC#','乌鲁木齐','CN','CN','URC','WuLuMuQi','WLMQ','WULUMUQI');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'WUX#','无锡','CN','CN','WUX','WuXi','WX','WUXI');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'WUS#','武夷山','CN','CN','WUS','WuYiShan','WYS','WUYISHAN');");
                    // cd 'XIY#' is paired with CityCode 'SIA'.
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'XIY#','西安','CN','CN','SIA','XiAn','XA','XIAN');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'XIC#','西昌','CN','CN','XIC','XiChang','XC','XICHANG');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'XIL#','锡林浩特','CN','CN','XIL','XiLinHaoTe','XLHT','XILINHAOTE');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'SYD#','悉尼','AU','AU','SYD','XiNi','XN','SYDNEY');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'XNN#','西宁','CN','CN','XNN','XiNing','XN','XINING');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'JHG#','西双版纳','CN','CN','JHG','XiShuangBanNa','XSBN','JINGHONG');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'SEA#','西雅图','US','AM','SEA','XiYaTu','XYT','SEATTLE');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'CLT#','夏洛特','US','AM','CLT','XiaLuoTe','XLT','CHARLOTTE');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'YYG#','夏洛特敦','CA','AM','YYG','XiaLuoTeDun','XLTD','CHARLOTTETOWN');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'XMN#','厦门','CN','CN','XMN','XiaMen','XM','XIAMEN');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'DAD#','岘港','VN','EA','DAD','XianGang','XG','DANANG');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'REP#','暹粒','KH','EA','REP','XianLi','XL','SIEM REAP');");
                    // nation HK is grouped under region TH, alongside the MO and TW rows.
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'HKG#','香港','HK','TH','HKG','XiangGang','XG','HONG KONG');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'DIG#','香格里拉','CN','CN','DIG','XiangGeLiLa','XGLL','DIQING');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'XFN#','襄阳','CN','CN','XFN','XiangYang','XY','XIANGYANG');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'KMQ#','小松','JP','JP','KMQ','XiaoSong','XS','KOMATSU');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'MSY#','新奥尔良','US','AM','MSY','XinAoErLiang','XAEL','NEW ORLENS');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'DEL#','新德里','IN','EA','DEL','XinDeLi','XDL','DELHI');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'SIN#','新加坡','SG','EA','SIN','XinJiaPo','XJP','SINGAPORE');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'KIJ#','新泻','JP','JP','KIJ','XinXie','XX','NIIGATA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'CVG#','辛辛那提','US','AM','CVG','XinXinNaTi','XXNT','CINCINNATI');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'ACX#','兴义','CN','CN','ACX','XingYi','XY','XINGYI');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'AKJ#','旭川','JP','JP','AKJ','XuChuan','XC','ASAHIGAWA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'XUZ#','徐州','CN','CN','XUZ','XuZhou','XZ','XUZHOU');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'ATH#','雅典','GR','EU','ATH','YaDian','YD','ATHENS');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'ATL#','亚特兰大','US','AM','ATL','YaTeLanDa','YTLD','ATLANTA');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'ENY#','延安','CN','CN','ENY','YanAn','YA','YANAN');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'YNZ#','盐城','CN','CN','YNZ','YanCheng','YC','YANCHENG');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'SLC#','盐湖城','US','AM','SLC','YanHuCheng','YHC','SALT LAKE CITY');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'YNJ#','延吉','CN','CN','YNJ','YanJi','YJ','YANJI');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'YNT#','烟台','CN','CN','YNT','YanTai','YT','YANTAI');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'RGN#','仰光','MM','EA','RGN','YangGuang','YG','YANGON');");
                    // cd 'YTY#' is paired with CityCode 'YZO'.
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'YTY#','扬州','CN','CN','YZO','YangZhou','YZ','YANGZHOU');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'YZF#','耶洛奈夫','CA','AM','YZF','YeLuoNaiFu','YLNF','YELLOWKNIFE');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'YBP#','宜宾','CN','CN','YBP','YiBin','YB','YIBIN');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'YIH#','宜昌','CN','CN','YIH','YiChang','YC','YICHANG');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'LDS#','伊春','CN','CN','LDS','YiChun','YC','YiChun');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'YIN#','伊宁','CN','CN','YIN','YiNing','YN','YINING');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'IST#','伊斯兰堡','TR','EU','IST','YiSiLanBao','YSLB','ISTANBUL');");
                    // cd 'YIU#' is paired with CityCode 'YIW'.
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'YIU#','义乌','CN','CN','YIW','YiWu','YW','YIWU');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'INC#','银川','CN','CN','INC','YinChuan','YC','YINCHUAN');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'IND#','印地安纳波里斯','US','AM','IND','YinDiAnNaBoLiSi','YDANBLS','INDIANAPOLIS');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'LLF#','永州','CN','CN','LLF','YongZhou','YZ','YONGZHOU');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'EUG#','尤金','US','AM','EUG','YouJin','YJ','EUGENE');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'UYN#','榆林','CN','CN','UYN','YuLin','YL','YULIN');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'YUS#','玉树','CN','CN','YUS','YuShu','YS','YUSHU');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'YCU#','运城','CN','CN','YCU','YunCheng','YC','YUNCHENG');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'CTS#','札幌','JP','JP','CTS','ZhaHuang','ZH','CHITOSE');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'ZHA#','湛江','CN','CN','ZHA','ZhanJiang','ZJ','ZHANJIANG');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'DYG#','张家界','CN','CN','DYG','ZhangJiaJie','ZJJ','ZHANGJIAJIE');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'ZQZ#','张家口','CN','CN','ZQZ','ZhangJiaKou','ZJK','ZhangJiaKou');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'YZY#','张掖','CN','CN','YZY','ZhangYe','ZY','ZHANGYE');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'ZAT#','昭通','CN','CN','ZAT','ZhaoTong','ZT','ZHAOTONG');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'ZUJ#','镇江','CN','CN','ZUJ','ZhenJiang','ZJ','ZHENJIANG');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'CGO#','郑州','CN','CN','CGO','ZhengZhou','ZZ','ZHENGZHOU');");
                    // cd 'ORD#' is paired with CityCode 'CHI'.
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'ORD#','芝加哥','US','AM','CHI','ZhiJiaGe','ZJG','CHICAGO');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'HSN#','舟山','CN','CN','HSN','ZhouShan','ZS','ZHOUSHAN');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'ZUH#','珠海','CN','CN','ZUH','ZhuHai','ZH','ZHUHAI');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'ZYI#','遵义','CN','CN','ZYI','ZunYi','ZY','ZUNYI');");
                    // Up to the row before this one, rows are appended in alphabetical order of
                    // enname, from 'ADeLeiDe' to 'ZunYi'. This row and the next two are added
                    // after that run, and their enname values are all lower case. ids follow
                    // append order, so any code that needs alphabetical order must sort
                    // explicitly.
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'DQA#','大庆','CN','CN','DQA','daqing','DQ','DAQING');");
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'SYM#','普洱','CN','CN','SYM','puer','PE','PUER');");
                    // The last seed row. The batch contains 381 INSERT statements. In a newly
                    // created table that has accepted all of them, ids run from 1 here back to 381
                    // at this row, in append order. No other uniqueness rule exists on this table,
                    // so appended duplicates would be stored as separate rows.
                    sb.Append("INSERT into [tmucity] ([cd],[cdtxt],[nation],[region],[CityCode],[enname],[jp],[qp]) VALUES ( 'SYX#','三亚','CN','CN','SYX','sanya','SY','SANYA');");
                    

                    // The whole batch of 381 statements goes to ExecuteSql as one string in a
                    // single call. If the call throws, the table just created is dropped so that a
                    // later run sees a count of 0 at the existence check and seeds it again; the
                    // exception is then absorbed by the catch below.
                    try
                    {
                        Carrier.DB.DbManagerSQL.ExecuteSql(sb.ToString());
                    }
                    catch
                    {
                        Carrier.DB.DbManagerSQL.ExecuteSql("DROP TABLE IF EXISTS [tmucity];");
                        throw;
                    }
                }
            }
            catch
            {
                
            }
        }
    }
}
