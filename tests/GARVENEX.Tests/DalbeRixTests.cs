using System.IO;
using System.Linq;
using DalbeRix;
using Xunit;

namespace GARVENEX.Tests
{
    public class TestRow : TELSANODbTableObject
    {
        public string Name { get; set; }
        private string memo;
        public string Memo
        {
            get { return memo; }
            set { memo = value; if (RecordModify) ModifyProperties.Add("Memo"); }
        }
    }

    public class DalbeRixTests
    {
        [Fact]
        public void InsertSelectUpdateDeleteOnPasswordProtectedFile()
        {
            TELSANODbTableObject.CommitSql("CREATE TABLE IF NOT EXISTS TestRow (Tid INTEGER PRIMARY KEY, Name TEXT, Memo TEXT)", 0, "garvenex");
            TELSANODbTableObject.CommitSql("DELETE FROM TestRow", 0, "garvenex");
            var row = new TestRow { Name = "abc", Memo = "m1" };
            row.InsertOne();
            var found = new TestRow().Select<TestRow>();
            Assert.Single(found);
            Assert.Equal("abc", found[0].Name);

            found[0].RecordModify = true;
            found[0].Memo = "m2";
            found[0].UpdateById();
            Assert.Equal("m2", new TestRow().Select<TestRow>()[0].Memo);

            found[0].DeleteById();
            Assert.Empty(new TestRow().Select<TestRow>());

            // the file is SQLCipher-encrypted: its header is not the plain SQLite magic
            var head = File.ReadAllBytes(System.AppDomain.CurrentDomain.BaseDirectory + "test.db").Take(15).ToArray();
            Assert.NotEqual("SQLite format 3", System.Text.Encoding.ASCII.GetString(head));
        }
    }
}
