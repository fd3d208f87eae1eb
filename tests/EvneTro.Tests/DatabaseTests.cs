/*
 * Calls the project's Data classes and DbHelperSQL directly against the installed database, with
 * no HTTP involved. One test adds notices, changes a flag, reads rows back and checks paging
 * against the row count. The other checks that TransSql commits all of its statements together or
 * none of them.
 */
using System;
using System.Data;
using EvneTro.Common;
using Xunit;

namespace EvneTro.Tests
{
    /// <summary>
    /// The project's own DbHelperSQL and Data classes on the installed database, through Mono's SqlClient
    /// and the SQL Server stand-in.
    /// </summary>
    [Collection("site")]
    public class DatabaseTests
    {
        /// <summary>
        /// Builds a notice with the given title, empty strings for the other text fields and the
        /// current time for both dates.
        /// </summary>
        static EvneTro.Model.Notice Notice(string title)
        {
            return new EvneTro.Model.Notice { title = title, content = "公告内容", t_color = "", keyword = "", description = "", addtime = DateTime.Now, updatetime = DateTime.Now };
        }

        [Fact]
        public void A_row_is_added_updated_read_back_and_paged()
        {
            ReturnInfo added = EvneTro.Data.Notice.Add(Notice("第一条"));
            Assert.True(added.IsSuccessed);
            // ReturnValue holds the new row's id.
            int id = int.Parse(added.ReturnValue.ToString());
            Assert.True(EvneTro.Data.Notice.Add(Notice("第二条")).IsSuccessed);

            Assert.True(EvneTro.Data.Notice.Amend(id, "t_isbold", true).IsSuccessed);
            // Amending id -1 matches no row and reports failure.
            Assert.False(EvneTro.Data.Notice.Amend(-1, "t_isbold", true).IsSuccessed);

            // Takes one row, filtered by id, with no ordering.
            DataTable top = EvneTro.Data.Notice.GetList(1, "id=" + id, "");
            Assert.Equal("第一条", top.Rows[0]["title"].ToString());
            // The bit column reads back as "True".
            Assert.Equal("True", top.Rows[0]["t_isbold"].ToString());

            int total = 0;
            // A one-row page whose single row must be the second row by ascending id; total must
            // equal the table's full count.
            DataTable page = EvneTro.Data.Notice.GetList(1, 2, "1=1", "id asc", "*", ref total);
            Assert.Equal(EvneTro.Data.Notice.GetCount(""), total);
            Assert.Single(page.Rows);
            Assert.Equal(EvneTro.Data.Notice.GetList(2, "1=1", "id asc").Rows[1]["id"].ToString(), page.Rows[0]["id"].ToString());
        }

        [Fact]
        public void A_transaction_runs_whole_or_not_at_all()
        {
            // Both statements succeed and are committed together.
            Assert.True(EvneTro.Install.DbHelperSQL.TransSql(new[] { "insert into [Tag](name,url,isbold,color,issearch) values ('trans1','',0,'',1)", "update [Tag] set color='red' where name='trans1'" }));
            Assert.Equal("red", EvneTro.Data.Tag.GetFieldValue("color", "name='trans1'"));
            // The second statement names no real table, so the whole call fails and the insert
            // before it is rolled back, as the next line checks.
            Assert.False(EvneTro.Install.DbHelperSQL.TransSql(new[] { "insert into [Tag](name,url,isbold,color,issearch) values ('trans2','',0,'',1)", "update [NoSuchTable] set x=1" }));
            Assert.False(EvneTro.Data.Tag.Exists("name='trans2'"));
        }
    }
}
