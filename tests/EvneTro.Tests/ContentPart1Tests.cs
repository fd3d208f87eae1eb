/*
 * Walks an admin, through one logged-in Browser, across articles, picture albums, products with
 * their categories and brands, article comments and product orders, from creation to deletion.
 * Each test first makes a fresh top section with Section and then works only inside it, so the row
 * counts that Rows takes from list pages cover that section's records alone. The id of each new
 * record is scraped with a regex from the HTML the last request returned. It is then fed into
 * later edit URLs and Ajax calls, so the steps must run in the order written. Pictures come from
 * Upload. The order test writes its row through the project's Data class instead of a page.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

namespace EvneTro.Tests
{
    /// <summary>Articles, picture albums, products with their categories and brands, comments and orders, as an admin does in the back office.</summary>
    [Collection("site")]
    public class ContentPart1Tests
    {
        /// <summary>
        /// Image bytes posted as the upload in every picture test of this class.
        /// </summary>
        static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");
        /// <summary>
        /// Clock ticks taken once when the class loads and appended to section names, so a rerun on
        /// the same database adds new names rather than repeating old ones; within one run the
        /// prefixes such as 新闻 and 图册 keep the sections apart.
        /// </summary>
        static readonly string Stamp = DateTime.Now.Ticks.ToString();

        /// <summary>Adds a top section of a module (2 album, 3 article, 4 product) on Navi_Add and returns its id.</summary>
        static string Section(Browser b, string module, string name)
        {
            // Loads the add form before posting to it, in the order a user follows.
            b.Get("/Manage/Navi_Add.aspx?com=add");
            // The front-site name is "s" plus the name's hash code in hex, so a different name
            // gives a different rewrite value in nearly every case; the template and page-size
            // selects are posted as -1.
            b.Post("/Manage/Navi_Add.aspx?com=add", "naviModule_hide", module, "naviModule_select", "0", "naviName_txt", name, "naviRewrite_txt", "s" + name.GetHashCode().ToString("x"),
                "naviTarget_rad", "0", "naviIsHide_rad", "0", "naviTemplateList_select", "-1", "naviTemplateInfo_select", "-1", "naviPagesize_select", "-1");
            // Takes the first naviid= in the reply as the new section's id; if nothing matches,
            // Groups[1].Value is an empty string, and later URLs then carry an empty naviid.
            return Regex.Match(b.Html, "naviid=(\\d+)").Groups[1].Value;
        }

        /// <summary>Uploads a picture through the page's upload script; returns the handler's "file|id" answer split.</summary>
        static string[] Upload(Browser b, string page, params string[] fields)
        {
            // The page holding the upload button is loaded first, as a user would before clicking
            // it.
            b.Get(page);
            // Sends the extra form fields plus the PNG as the multipart part "Filedata", named
            // photo.png, and gets the handler's text answer back.
            string r = b.PostFiles("/Manage/Ajax/SwfUpload.ashx", fields, Tuple.Create("Filedata", "photo.png", Png));
            // A fresh Browser is not logged in, so a 200 here shows the stored picture is served
            // to anyone at /Upload/Insets/.
            var v = new Browser();
            v.Get("/Upload/Insets/" + r.Split('|')[0]);
            Assert.Equal(200, v.Status);
            // An answer such as "a.png|17" gives { "a.png", "17" }: the file name at index 0 and
            // the picture id at index 1.
            return r.Split('|');
        }

        /// <summary>
        /// Counts only data rows marked with exactly this class, so header rows and rows with other
        /// markup are left out.
        /// </summary>
        static int Rows(string html) { return Regex.Matches(html, "<tr class=\"row\">").Count; }

        [Fact]
        public void Articles_are_added_with_a_cover_and_pictures_edited_listed_searched_flagged_and_deleted()
        {
            Browser b = Browser.Admin();
            string navi = Section(b, "3", "新闻" + Stamp), list = "/Manage/Content_ArticleList.aspx?naviid=" + navi, add = "/Manage/Content_ArticleList_Control.aspx?com=add&naviid=" + navi;
            // artid is 0 because the article does not exist yet when its picture is uploaded.
            string[] pic = Upload(b, add, "com", "uploadarticlepic", "naviid", navi, "artid", "0");
            // The add form already lists the fresh upload with its delete call, holding id and
            // file name, before any article is saved.
            Assert.Contains("delPic(" + pic[1] + ", '" + pic[0] + "')", b.Get(add));
            // The picture set is sent as ids each followed by a comma, e.g. "17,", and the cover
            // as the file name.
            b.Post(add, "articleTitle_text", "有封面的文章", "articlePic_hide", pic[0], "articlePicSet_hide", pic[1] + ",", "aricleAuthor_text", "作者甲");
            Assert.Equal("添加 [有封面的文章] 成功!", b.MsgTitle);
            // The first artid= in the reply after adding is the new article's id.
            string first = Regex.Match(b.Html, "artid=(\\d+)").Groups[1].Value;
            // The second article is posted with articleAttribute1_chk set, which is why sift=1
            // lists one row before the first article is flagged.
            b.Post(add, "articleTitle_text", "第二篇文章", "articleAttribute1_chk", "0");
            string second = Regex.Match(b.Html, "artid=(\\d+)").Groups[1].Value;

            string edit = "/Manage/Content_ArticleList_Control.aspx?com=alter&naviid=" + navi + "&artid=" + first;
            Assert.Contains("value=\"" + pic[0] + "\"", b.Get(edit));
            // The edit posts the cover and a new author but no picture set.
            b.Post(edit, "articleTitle_text", "改过的文章", "articlePic_hide", pic[0], "aricleAuthor_text", "作者乙");
            Assert.Equal("更新 [改过的文章] 成功!", b.MsgTitle);
            // After the update the edit page still shows the cover image at its public path.
            Assert.Contains("src=\"/Upload/Insets/" + pic[0] + "\"", b.Get(edit));

            Assert.Equal(2, Rows(b.Get(list)));
            // A title search on "改过" finds the renamed article, and its author cell shows the
            // edited author.
            Assert.Contains(">作者乙<", b.Get(list + "&key=" + Uri.EscapeDataString("改过")));
            Assert.Equal(1, Rows(b.Html));
            Assert.Equal(1, Rows(b.Get(list + "&sift=1")));
            // Switches attribute 1 on for the first article; now=0 is the current state, and the
            // handler answers "1" on success.
            Assert.Equal("1", b.Ajax(list, "Article", "com", "attribute", "artid", first, "number", "1", "now", "0", "log", "x"));
            // With both articles now carrying attribute 1, the sift=1 filter lists two rows.
            Assert.Equal(2, Rows(b.Get(list + "&sift=1")));
            // Deletes the second article by id, giving its title as well; the list must then no
            // longer show it.
            Assert.Equal("1", b.Ajax(list, "Article", "com", "delarticle", "artid", second, "arttitle", "第二篇文章"));
            Assert.DoesNotContain("第二篇文章", b.Get(list));

            // An alter request without artid is refused with the 非法请求 message.
            b.Get("/Manage/Content_ArticleList_Control.aspx?com=alter&naviid=" + navi);
            Assert.Equal("非法请求", b.MsgTitle);
        }

        [Fact]
        public void A_picture_album_is_added_with_pictures_edited_filtered_flagged_and_deleted()
        {
            Browser b = Browser.Admin();
            string navi = Section(b, "2", "图册" + Stamp), list = "/Manage/Content_PicList.aspx?naviid=" + navi, add = "/Manage/Content_PicList_Control.aspx?com=add&naviid=" + navi;
            // picid is 0 because the album does not exist yet.
            string[] pic = Upload(b, add, "com", "uploadpic", "naviid", navi, "picid", "0");
            // picValue1 is an extra field of the album, whose value the edit below changes.
            b.Post(add, "picTitle_text", "风景", "picPic_hide", pic[0], "picPicSet_hide", pic[1] + ",", "picValue1", "值一");
            Assert.Equal("添加 [风景] 成功!", b.MsgTitle);
            string id = Regex.Match(b.Html, "picid=(\\d+)").Groups[1].Value, edit = "/Manage/Content_PicList_Control.aspx?com=alter&naviid=" + navi + "&picid=" + id;
            b.Post(edit, "picTitle_text", "山水", "picPic_hide", pic[0], "picValue1", "值二");
            Assert.Equal("更新 [山水] 成功!", b.MsgTitle);
            // The edit form shows the changed value and still lists the picture with its delete
            // call.
            Assert.Contains("value=\"值二\"", b.Get(edit));
            Assert.Contains("delPic(" + pic[1] + ", '" + pic[0] + "')", b.Html);

            Assert.Contains("src=\"/Upload/Insets/" + pic[0] + "\"", b.Get(list));
            // No row carries attribute 2 until the album is flagged below.
            Assert.Equal(0, Rows(b.Get(list + "&sift=2")));
            Assert.Equal("1", b.Ajax(list, "Pic", "com", "attribute", "picid", id, "number", "2", "now", "0", "log", "x"));
            Assert.Equal(1, Rows(b.Get(list + "&sift=2")));
            Assert.Equal("1", b.Ajax(list, "Pic", "com", "delpic", "picid", id, "pictitle", "山水"));
            // After the delete the section's album list is empty.
            Assert.Equal(0, Rows(b.Get(list)));
            // An anonymous request for the album's file under /Upload/Picture/ must get 404 once
            // the album is deleted.
            var v = new Browser();
            v.Get("/Upload/Picture/" + pic[0]);
            Assert.Equal(404, v.Status);

            // An alter request without picid is refused.
            b.Get("/Manage/Content_PicList_Control.aspx?com=alter&naviid=" + navi);
            Assert.Equal("非法请求", b.MsgTitle);
        }

        [Fact]
        public void A_product_is_added_with_its_category_brand_and_price_edited_searched_flagged_and_deleted()
        {
            Browser b = Browser.Admin();
            string navi = Section(b, "4", "产品" + Stamp), list = "/Manage/Content_ProductList.aspx?naviid=" + navi, add = "/Manage/Content_ProductList_Control.aspx?com=add&naviid=" + navi;
            // A top-level category (parent 0) is made in the product section before any product
            // exists; its id is scraped from classid=.
            b.Post("/Manage/ProductClass_Manage_Control.aspx?com=add&naviid=" + navi, "productClass_select", "0", "productClassName_txt", "手机");
            string cls = Regex.Match(b.Html, "classid=(\\d+)").Groups[1].Value;
            // A top-level brand is made the same way; its id comes from brandid=.
            b.Post("/Manage/productBrand_Manage_Control.aspx?com=add&naviid=" + navi, "productBrand_select", "0", "productBrandName_txt", "品牌甲");
            string brand = Regex.Match(b.Html, "brandid=(\\d+)").Groups[1].Value;
            // proid is 0 because the product does not exist yet.
            string[] pic = Upload(b, add, "com", "uploadproductpic", "naviid", navi, "proid", "0");
            // The add form's category list now offers the new category.
            Assert.Contains("<option value=\"" + cls + "\">手机</option>", b.Get(add));
            // The price is sent as text, here with one decimal.
            b.Post(add, "productTitle_text", "新手机", "productClass_select", cls, "productBrand_select", brand, "proPrice_text", "1999.5",
                "productPic_hide", pic[0], "productPicSet_hide", pic[1] + ",");
            Assert.Equal("添加 [新手机] 成功!", b.MsgTitle);
            string id = Regex.Match(b.Html, "proid=(\\d+)").Groups[1].Value, edit = "/Manage/Content_ProductList_Control.aspx?com=alter&naviid=" + navi + "&proid=" + id;
            b.Post(edit, "productTitle_text", "旧手机", "productClass_select", cls, "productBrand_select", brand, "proPrice_text", "888", "productPic_hide", pic[0]);
            Assert.Equal("更新 [旧手机] 成功!", b.MsgTitle);

            // Key, category and brand filters are applied together, and the renamed product must
            // still be the one row.
            string row = b.Get(list + "&key=" + Uri.EscapeDataString("旧") + "&classid=" + cls + "&brandid=" + brand);
            Assert.Equal(1, Rows(row));
            Assert.Contains("<td class=\"class\">手机</td>", row);
            Assert.Contains("<td class=\"brand\">品牌甲</td>", row);
            // The price may be rendered with trailing decimal zeros, so both "888" and "888.00"
            // pass.
            Assert.Matches("<td class=\"price\">888(\\.0+)?</td>", row);
            // The old title no longer matches any row.
            Assert.Equal(0, Rows(b.Get(list + "&key=" + Uri.EscapeDataString("新"))));
            // The attention page for this section lists the product.
            Assert.Contains("旧手机", b.Get("/Manage/Content_ProductAttention.aspx?naviid=" + navi));
            // For a second, empty product section the attention page shows no rows, so that page
            // filters by section.
            Assert.Equal(0, Rows(b.Get("/Manage/Content_ProductAttention.aspx?naviid=" + Section(b, "4", "关注" + Stamp))));
            // Flags attribute 3, which the sift=3 list then shows.
            Assert.Equal("1", b.Ajax(list, "Product", "com", "attribute", "proid", id, "number", "3", "now", "0", "log", "x"));
            Assert.Equal(1, Rows(b.Get(list + "&sift=3")));
            Assert.Equal("1", b.Ajax(list, "Product", "com", "delproduct", "proid", id, "protitle", "旧手机"));
            Assert.Equal(0, Rows(b.Get(list)));

            // An alter request without proid is refused.
            b.Get("/Manage/Content_ProductList_Control.aspx?com=alter&naviid=" + navi);
            Assert.Equal("非法请求", b.MsgTitle);
        }

        [Fact]
        public void Categories_and_brands_are_added_edited_moved_and_deleted()
        {
            Browser b = Browser.Admin();
            string navi = Section(b, "4", "分类" + Stamp);
            // The same add, edit, move and delete steps run once for categories and once for
            // brands; kind picks the field names, id names and Ajax commands.
            foreach (string kind in new[] { "Class", "Brand" })
            {
                string low = kind.ToLower(), page = kind == "Brand" ? "productBrand" : "ProductClass"; // the pages as the code's links name them
                // manage is the list page with the move links, and ctl is the form page for add
                // and alter.
                string manage = "/Manage/" + page + "_Manage.aspx?naviid=" + navi, ctl = "/Manage/" + page + "_Manage_Control.aspx?naviid=" + navi;
                var ids = new string[2];
                for (int i = 0; i < 2; i++)
                {
                    // Adds two top-level entries, e.g. Class0 and Class1, whose ids are kept in
                    // order.
                    b.Post(ctl + "&com=add", "product" + kind + "_select", "0", "product" + kind + "Name_txt", kind + i);
                    // The first brackets of the title stay empty here, since this URL passes no
                    // naviname.
                    Assert.StartsWith("添加 [] 产品", b.MsgTitle);
                    ids[i] = Regex.Match(b.Html, low + "id=(\\d+)").Groups[1].Value;
                }
                // The reply after adding links to the alter form.
                Assert.Contains(page + "_Manage_Control.aspx?com=alter", b.Html);
                // Renames the first entry and gives it a description.
                b.Post(ctl + "&com=alter&" + low + "id=" + ids[0], "product" + kind + "Name_txt", kind + "改", "productDescription_txt", kind + "描述");
                Assert.StartsWith("更新 [] 产品", b.MsgTitle);
                // The alter form shows the saved description back in its field.
                Assert.Contains("value=\"" + kind + "描述\"", b.Get(ctl + "&com=alter&" + low + "id=" + ids[0]));
                // Renaming keeps the first entry above the second in the list.
                Assert.True(b.Get(manage).IndexOf(kind + "改") < b.Html.IndexOf(kind + "1"));

                // The move link carries the entry's order number, which the handler needs; the
                // trailing 0 is the parent id, matching the top level.
                string order = Regex.Match(b.Html, "move\\('downward', " + ids[0] + ", (\\d+), 0\\)").Groups[1].Value;
                // Moving the first entry down answers "1" and puts it after the second.
                Assert.Equal("1", b.Ajax(manage, "Product", "com", "downwardproduct" + low, "objectid", ids[0], "orderid", order, "parentid", "0", "naviid", navi));
                Assert.True(b.Get(manage).IndexOf(kind + "改") > b.Html.IndexOf(kind + "1"));
                // The order number changed with the move, so it is read again before the next
                // call.
                order = Regex.Match(b.Html, "move\\('downward', " + ids[0] + ", (\\d+), 0\\)").Groups[1].Value;
                // The entry is now last, so a further move down answers "2" and changes nothing.
                Assert.Equal("2", b.Ajax(manage, "Product", "com", "downwardproduct" + low, "objectid", ids[0], "orderid", order, "parentid", "0", "naviid", navi));
                // Deletes the second entry with an empty picfile; one row remains.
                Assert.Equal("1", b.Ajax(manage, "Product", "com", "delproduct" + low, low + "id", ids[1], low + "name", kind + "1", "picfile", ""));
                Assert.Equal(1, Rows(b.Get(manage)));

                // An alter post without an id is refused.
                b.Post(ctl + "&com=alter", "product" + kind + "Name_txt", "x");
                Assert.Equal("非法请求", b.MsgTitle);
            }
        }

        [Fact]
        public void A_visitors_comment_is_audited_and_deleted()
        {
            Browser b = Browser.Admin();
            // The list is filtered by the unique comment text, so only this test's comment shows.
            string navi = Section(b, "3", "评论" + Stamp), text = "评论" + Stamp, list = "/Manage/Content_ArticleReview.aspx?key=" + Uri.EscapeDataString(text);
            b.Post("/Manage/Content_ArticleList_Control.aspx?com=add&naviid=" + navi, "articleTitle_text", "可评论的文章");
            string art = Regex.Match(b.Html, "artid=(\\d+)").Groups[1].Value;
            // The comment comes from a Browser that is not logged in, which first loads the home
            // page and then posts to the site's data handler.
            var visitor = new Browser();
            visitor.Get("/");
            // A reply of "1" means the comment was stored for that article and section.
            Assert.Equal("1", visitor.Post("/Manage/Ajax/DataDispose.ashx", "com", "addarticlereview", "toid", art, "naviid", navi, "reviewcontent", text));

            // A new comment is listed as 未审核 until an admin audits it.
            Assert.Contains("未审核", b.Get(list));
            // The comment id is taken from its audit link, which sets now=1.
            string rid = Regex.Match(b.Html, "com=auditreview&rid=(\\d+)&now=1").Groups[1].Value;
            // Audits the comment; the nickname and article title are sent along.
            Assert.Equal("1", b.Ajax(list, "Article", "com", "auditreview", "rid", rid, "now", "1", "nickname", "游客", "title", "可评论的文章"));
            // Once audited, the comment appears under the sift=1 filter.
            Assert.Equal(1, Rows(b.Get(list + "&sift=1")));
            Assert.Equal("1", b.Ajax(list, "Article", "com", "delreview", "rid", rid));
            // After the delete, the key-filtered list has no rows.
            Assert.Equal(0, Rows(b.Get(list)));
        }

        [Fact]
        public void An_orders_state_is_changed_and_the_order_deleted()
        {
            // The order is a member's, made on the front site; it is written here through the project's Data class, so the
            // database is the one App.config names (test.sh's).
            Browser b = Browser.Admin();
            // The barcode carries Stamp so that the order list can be filtered to this order
            // alone.
            string navi = Section(b, "4", "订单" + Stamp), code = "B" + Stamp;
            // A minimal product with only a title and a price of 10 is enough to hang the order
            // on.
            b.Post("/Manage/Content_ProductList_Control.aspx?com=add&naviid=" + navi, "productTitle_text", "订购的产品", "proPrice_text", "10");
            int pro = int.Parse(Regex.Match(b.Html, "proid=(\\d+)").Groups[1].Value);
            // The row is inserted with quantity 2 and the current time through the Data layer, and
            // it must report success.
            Assert.True(EvneTro.Data.Product_Order.Add(new EvneTro.Model.Product_Order { barcode = code, naviid = int.Parse(navi), productid = pro, number = 2, addtime = DateTime.Now }).IsSuccessed);

            string list = "/Manage/Product_Order_Manage.aspx?barcode=" + code;
            Assert.Contains("<td>订购的产品</td>", b.Get(list));
            // A new order shows the 未处理 state.
            Assert.Contains("未处理", b.Html);
            string oid = Regex.Match(b.Html, "oid=(\\d+)").Groups[1].Value;
            // Sets the order's state to 1, passing the barcode along.
            Assert.Equal("1", b.Ajax(list, "Product", "com", "productorderstate", "oid", oid, "now", "1", "barcode", code));
            Assert.Equal(1, Rows(b.Get(list + "&sift=1")));
            // The time1 filter takes today's date as yyyy-MM-dd, e.g. 2024-05-01, and must still
            // find the order.
            Assert.Equal(1, Rows(b.Get(list + "&time1=" + DateTime.Now.ToString("yyyy-MM-dd"))));
            // The order's details come back as text holding a quoted "number" key.
            Assert.Contains("\"number\"", b.Ajax(list, "Product", "com", "getorder", "oid", oid));
            Assert.Equal("1", b.Ajax(list, "Product", "com", "delorder", "oid", oid, "barcode", code));
            // After the delete, the barcode filter finds nothing.
            Assert.Equal(0, Rows(b.Get(list)));
        }
    }
}
