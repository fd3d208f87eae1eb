/*
 * Handles the product admin's AJAX posts. After four gate checks, ProcessRequest dispatches on the
 * lower-cased "com" field to one private method per action and writes that method's string result
 * as text/plain. The actions fall into four groups: reading or deleting orders; flipping boolean
 * flags (order state, review audit, product attributes); swapping display order between
 * neighbouring classes or brands; and deleting products, classes, brands and pictures together
 * with their upload records and files under Upload/. Results are "1" for success, "0" for failure,
 * "2" when there is no neighbour to swap with, JSON for an order, or empty for an unknown command.
 */
using System;
using System.Web;
using System.Web.SessionState;
using EvneTro.Common;
using EvneTro.Data;
using EvneTro.Model;
using EvneTro.CoreCalls;
using EvneTro.Cache;

namespace EvneTro.AjaxService
{
    /// <summary>
    /// 本类提供产品类的专用功能处理
    /// </summary>
    public class Product : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            // If any gate check fails, the method returns with nothing written, so the caller sees
            // an empty reply.
            if (!Utils.isPrevUrl) return;
            if (!Utils.isPost) return;
            //值为空返回
            if (!Utils.isPostValue) return;
            //权限判断
            if (!UserControl.UserLogin) return;

            string s = "";
            string Com = Utils.getFormString("com");
            // The command is lowered before matching. An unmatched command leaves s as an empty
            // string.
            switch (Com.ToLower())
            {
                case "delproduct":
                    s = delProduct();
                    break;
                case "attribute"://设置属性
                    s = attributeProduct();
                    break;
                case "delproductclass":
                    s = delProductClass();
                    break;
                case "upwardproductclass":
                    s = upwardProductClass();
                    break;
                case "downwardproductclass":
                    s = downwardProductClass();
                    break;
                case "delproductbrand":
                    s = delProductBrand();
                    break;
                case "upwardproductbrand":
                    s = upwardProductBrand();
                    break;
                case "downwardproductbrand":
                    s = downwardProductBrand();
                    break;
                case "delpicset":
                    s = delPicSet();//删除产品图片
                    break;
                case "updatepic":
                    s = updatePic();//更新产品图片
                    break;
                case "auditreview"://审核评论
                    s = auditReview();
                    break;
                case "delreview"://删除评论
                    s = delReview();
                    break;
                case "productorderstate"://订单状态处理
                    s = productOrderState();
                    break;
                case "delorder"://删除订单
                    s = delOrder();
                    break;
                case "getorder":
                    s = getOrder();
                    break;
            }

            context.Response.ContentType = "text/plain";
            context.Response.Write(s);
        }
        /// <summary>
        /// 根据ID读订单
        /// </summary>
        /// <returns></returns>
        private string getOrder()
        {
            // Queries the view_productorder view for the posted "oid", selecting every column.
            System.Data.DataTable oDt = _ViewQuery.GetList("view_productorder", 0, "*", "id=" + Utils.getFormInt("oid"), "addtime asc");
            // Adds a computed string column so that the JSON carries one address string built from
            // the three seat codes.
            oDt.Columns.Add("seat", Type.GetType("System.String"));
            foreach (System.Data.DataRow r in oDt.Rows)
            {
                // Joins the results of getProvinces, getCities and getDistricts for seat1, seat2
                // and seat3, in that order, with no separator between them.
                r["seat"] = getSeatXml.getProvinces(r["seat1"].ToString()) + getSeatXml.getCities(r["seat2"].ToString()) + getSeatXml.getDistricts(r["seat3"].ToString());

            }
            // An id that matches nothing returns an empty string, not an empty JSON array.
            if (oDt.Rows.Count > 0)
            {
                return JsonHelper.DataTableConvertJson(oDt);
            }
            return "";
        }
        /// <summary>
        /// 删除订单
        /// </summary>
        /// <returns></returns>
        private string delOrder()
        {
            // Deletes by "oid". The posted "barcode" only feeds the log text, so it does not
            // affect which order is removed.
            if (Data.Product_Order.DeleData("id=" + Utils.getFormInt("oid")))
            {
                UserControl.addUserLog((int)emUserLogType.SystemManage, UserControl.nowUserName + "删除了产品订单 [" + Utils.getFormString("barcode") + "]", true);
                return "1";
            }
            return "0";
        }
        /// <summary>
        /// 修改订单状态
        /// </summary>
        /// <returns></returns>
        private string productOrderState()
        {
            //如果设置为未处理
            if (Utils.getFormString("now") == "0")
            {
                // A "now" of "0" sets state to false (unprocessed). int.Parse throws if "oid" is
                // not numeric text, whereas the other methods here use getFormInt.
                ReturnInfo r = Data.Product_Order.Amend(int.Parse(Utils.getFormString("oid")), "state", false);
                if (r.IsSuccessed)
                {
                    UserControl.addUserLog((int)emUserLogType.UpdateData, UserControl.nowUserName + "取消了产品订单号为：[" + Utils.getFormString("barcode") + "] 的处理状态，状态变为-未处理", true);
                    return "1";
                }
                return "0";
            }
            else
            {
                // Any other "now" value, including an empty one, comes here and sets state to true
                // (processed).
                ReturnInfo r = Data.Product_Order.Amend(int.Parse(Utils.getFormString("oid")), "state", true);
                if (r.IsSuccessed)
                {
                    UserControl.addUserLog((int)emUserLogType.UpdateData, UserControl.nowUserName + "处理了产品订单号为：[" + Utils.getFormString("barcode") + "] 状态变为-已处理", true);
                    return "1";
                }
                return "0";
            }
        }
        /// <summary>
        /// 删除产品评论
        /// </summary>
        /// <returns></returns>
        private string delReview()
        {
            // Deletes by "rid". The "nickname" and "title" fields are used only in the log
            // message.
            if (Data.Product_Review.DeleData("id=" + Utils.getFormInt("rid")))
            {
                UserControl.addUserLog((int)emUserLogType.SystemManage, UserControl.nowUserName + "删除了[" + Utils.getFormString("nickname") + "] 在 [" + Utils.getFormString("title") + "] 的评论", true);
                return "1";
            }
            return "0";
        }
        /// <summary>
        /// 设置是否审核评论
        /// </summary>
        /// <returns></returns>
        private string auditReview()
        {
            //如果为设置为不审核
            if (Utils.getFormString("now") == "0")
            {
                // The review id is read from the "pid" field. A "now" of "0" clears isaudit; any
                // other value sets it.
                ReturnInfo r = Data.Product_Review.Amend(int.Parse(Utils.getFormString("pid")), "isaudit", false);
                if (r.IsSuccessed)
                {
                    UserControl.addUserLog((int)emUserLogType.UpdateData, UserControl.nowUserName + "取消了" + Utils.getFormString("nickname") + "在产品 [" + Utils.getFormString("title") + "] 的评论审核", true);
                    return "1";
                }
                return "0";
            }
            else//否则设置为审核
            {
                ReturnInfo r = Data.Product_Review.Amend(int.Parse(Utils.getFormString("pid")), "isaudit", true);
                if (r.IsSuccessed)
                {
                    UserControl.addUserLog((int)emUserLogType.UpdateData, UserControl.nowUserName + "审核了" + Utils.getFormString("nickname") + " 在产品 [ " + Utils.getFormString("title") + " ] 的评论", true);
                    return "1";
                }
                return "0";

            }
        }
        /// <summary>
        /// 更新产品图片
        /// </summary>
        /// <returns></returns>
        private string updatePic()
        {
            // Writes the posted file name into the product's picpath. No log entry is written and
            // no file is touched.
            ReturnInfo r = Data.Product.Amend(Utils.getFormInt("proid"), "picpath", (object)Utils.getFormString("picfile"));
            if (r.IsSuccessed)
            {
                return "1";
            }
            return "0";
        }
        /// <summary>
        /// 删除产品图集
        /// </summary>
        /// <returns></returns>
        private string delPicSet()
        {
            //如果带入的产品ID不为0，并且带入的是封面
            if (Utils.getFormString("proid") != "0" && Utils.getFormString("fengmian") == "1")
            {
                Data.Product.Amend(Utils.getFormInt("proid"), "picpath", "");
            }
            // None of the deletes' results are checked, and the method returns "1" whatever they
            // did.
            Data.Product_Pic.DeleData("id=" + Utils.getFormInt("picid"));
            #region 删除附件表记录
            // Single quotes are doubled so the file name fits inside the SQL string literal of the
            // filter.
            Data.Upload.DeleData("name='" + Utils.getFormString("picfile").Replace("'", "''") + "'");
            #endregion
            // Files are removed only for names without ".." and only when isFileNone is true for
            // the Picture path. The same name is then deleted from both Picture and Insets.
            if (!Utils.getFormString("picfile").Contains("..") && FileHelper.isFileNone("Upload/Picture/" + Utils.getFormString("picfile")))
            {
                FileHelper.FileDel("Upload/Picture/" + Utils.getFormString("picfile"));
                FileHelper.FileDel("Upload/Insets/" + Utils.getFormString("picfile"));
            }
            return "1";
        }
        /// <summary>
        /// 设置/取消属性
        /// </summary>
        /// <returns></returns>
        private string attributeProduct()
        {
            // The log entry is written first, from the client-supplied "log" text, before the
            // update and regardless of its outcome. A null value is replaced with an empty string.
            UserControl.addUserLog((int)emUserLogType.UpdateData, Utils.getFormString("log") ?? "", true);
            //如果当前未设置则设置属性
            if (Utils.getFormString("now") == "0")
            {
                // The column name is built from "number", e.g. number 3 gives attribute3.
                // updatetime is stamped in the same Amend call, matched by position with
                // fieldValue.
                string[] fieldName = { "attribute" + Utils.getFormInt("number"), "updatetime" };
                object[] fieldValue = { true, DateTime.Now };
                ReturnInfo r = Data.Product.Amend(int.Parse(Utils.getFormString("proid")), fieldName, fieldValue);
                if (r.IsSuccessed)
                {
                    return "1";
                }
                return "0";
            }
            else//否则取消属性
            {
                string[] fieldName = { "attribute" + Utils.getFormInt("number"), "updatetime" };
                object[] fieldValue = { false, DateTime.Now };
                ReturnInfo r = Data.Product.Amend(int.Parse(Utils.getFormString("proid")), fieldName, fieldValue);
                if (r.IsSuccessed)
                {
                    return "1";
                }
                return "0";

            }
        }
        /// <summary>
        /// 删除产品
        /// </summary>
        /// <returns></returns>
        private string delProduct()
        {
            // Picture rows are read first because their file names are needed before the rows are
            // deleted.
            System.Data.DataTable pDt = Data.Product_Pic.GetList(0, " productid=" + Utils.getFormInt("proid"), "id asc");
            if (pDt.Rows.Count > 0)
            {
                //循环删除附属图片
                for (int i = 0; i < pDt.Rows.Count; i++)
                {
                    // For each picture, the files in Picture and Insets are removed only when
                    // isFileNone is true for that picture's Picture path.
                    if (FileHelper.isFileNone("Upload/Picture/" + pDt.Rows[i]["picpath"].ToString()))
                    {
                        FileHelper.FileDel("Upload/Picture/" + pDt.Rows[i]["picpath"].ToString());
                        FileHelper.FileDel("Upload/Insets/" + pDt.Rows[i]["picpath"].ToString());
                    }
                }
            }
            #region 删除附件表记录
            // The upload filter uses a subquery on product_pic, so this must run before the
            // Product_Pic rows are deleted on the next line. Run in reverse order, the subquery
            // would find nothing.
            Data.Upload.DeleData("name in(select picpath from product_pic where productid=" + Utils.getFormInt("proid") + ")");
            #endregion
            Data.Product_Pic.DeleData("productid=" + Utils.getFormInt("proid"));
            // Only the product row's delete decides the result. The file and record cleanup above
            // has already run either way.
            if (Data.Product.DeleData("id=" + Utils.getFormInt("proid")))
            {
                UserControl.addUserLog((int)emUserLogType.SystemManage, "删除产品[" + Utils.getFormString("protitle") + "]", true);
                return "1";
            }
            return "0";
        }
        /// <summary>
        /// 产品分类上移
        /// </summary>
        /// <returns></returns>
        private string upwardProductClass()
        {
            // Looks for the neighbour before the posted orderid among rows that share the posted
            // naviid and parent.
            System.Data.DataTable Dr = Data.Product_Class.GetPrev("orderid", Utils.getFormInt("orderid"), "naviid=" + Utils.getFormInt("naviid") + " and parent=" + Utils.getFormInt("parentid"));
            if (Dr.Rows.Count > 0)
            {
                // The two Amend calls swap orderid values: the moved class (objectid) takes the
                // neighbour's orderid, and the neighbour takes the posted one. Example: moving a
                // class at 5 whose neighbour is at 3 leaves the class at 3 and the neighbour at 5.
                ReturnInfo r1 = Data.Product_Class.Amend(Utils.getFormInt("objectid"), "orderid", int.Parse(Dr.Rows[0]["orderid"].ToString()));
                ReturnInfo r2 = Data.Product_Class.Amend(int.Parse(Dr.Rows[0]["id"].ToString()), "orderid", Utils.getFormInt("orderid"));
                // "1" is returned only when both updates report success.
                if (r1.IsSuccessed && r2.IsSuccessed)
                {
                    UserControl.addUserLog((int)emUserLogType.UpdateData, "调整产品分类[" + Utils.getFormString("naviname") + "]的顺序(往上)", true);
                    return "1";
                }
                return "0";
            }
            else
            {
                // "2" means GetPrev returned no row, so the client can tell "nothing to swap with"
                // apart from a failure.
                return "2";
            }
        }
        /// <summary>
        /// 产品分类下移
        /// </summary>
        /// <returns></returns>
        private string downwardProductClass()
        {
            // orderid is read once and used both for the query and as the value given to the
            // neighbour.
            int OrderID = Utils.getFormInt("orderid");
            // Same lookup as the upward move, but through GetNext, so the neighbour comes after
            // the posted orderid.
            System.Data.DataTable Dr = Data.Product_Class.GetNext("orderid", OrderID, "naviid=" + Utils.getFormInt("naviid") + " and parent=" + Utils.getFormInt("parentid"));
            if (Dr.Rows.Count > 0)
            {
                ReturnInfo r1 = Data.Product_Class.Amend(Utils.getFormInt("objectid"), "orderid", int.Parse(Dr.Rows[0]["orderid"].ToString()));
                // Same swap as the upward move: the class takes the following neighbour's orderid,
                // and the neighbour takes OrderID.
                ReturnInfo r2 = Data.Product_Class.Amend(int.Parse(Dr.Rows[0]["id"].ToString()), "orderid", OrderID);
                if (r1.IsSuccessed && r2.IsSuccessed)
                {
                    UserControl.addUserLog((int)emUserLogType.UpdateData, "调整产品分类[" + Utils.getFormString("naviname") + "]的顺序(往下)", true);
                    return "1";
                }
                return "0";
            }
            else
            {
                // "2" is returned when GetNext finds no following row.
                return "2";
            }
        }
        /// <summary>
        /// 删除产品分类
        /// </summary>
        /// <returns></returns>
        private string delProductClass()
        {
            #region 删除附件表记录
            // The upload record is deleted by name before the empty-name check below. Quotes are
            // doubled for the SQL literal.
            Data.Upload.DeleData("name='" + Utils.getFormString("picfile").Replace("'", "''") + "'");
            #endregion
            if (Utils.getFormString("picfile") != "")
            {
                // Only non-empty names without ".." reach the file calls, and class icons live
                // under Upload/Ico.
                if (!Utils.getFormString("picfile").Contains("..") && FileHelper.isFileNone("Upload/Ico/" + Utils.getFormString("picfile")))
                {
                    FileHelper.FileDel("Upload/Ico/" + Utils.getFormString("picfile"));
                }
            }
            // The result depends only on the class row's delete. The icon cleanup has already
            // happened either way.
            if (Data.Product_Class.DeleData("id=" + Utils.getFormInt("classid")))
            {
                UserControl.addUserLog((int)emUserLogType.SystemManage, "删除产品分类[" + Utils.getFormString("classname") + "]", true);
                return "1";
            }
            return "0";
        }
        /// <summary>
        /// 产品品牌上移
        /// </summary>
        /// <returns></returns>
        private string upwardProductBrand()
        {
            // Brand version of upwardProductClass, with the same naviid and parent filter and the
            // same swap.
            System.Data.DataTable Dr = Data.Product_Brand.GetPrev("orderid", Utils.getFormInt("orderid"), "naviid=" + Utils.getFormInt("naviid") + " and parent=" + Utils.getFormInt("parentid"));
            if (Dr.Rows.Count > 0)
            {
                // The brand (objectid) takes the previous neighbour's orderid, and the neighbour
                // takes the posted orderid.
                ReturnInfo r1 = Data.Product_Brand.Amend(Utils.getFormInt("objectid"), "orderid", int.Parse(Dr.Rows[0]["orderid"].ToString()));
                ReturnInfo r2 = Data.Product_Brand.Amend(int.Parse(Dr.Rows[0]["id"].ToString()), "orderid", Utils.getFormInt("orderid"));
                if (r1.IsSuccessed && r2.IsSuccessed)
                {
                    UserControl.addUserLog((int)emUserLogType.UpdateData, "调整产品品牌[" + Utils.getFormString("naviname") + "]的顺序(往上)", true);
                    return "1";
                }
                return "0";
            }
            else
            {
                // "2" means there is no earlier brand in that group to swap with.
                return "2";
            }
        }
        /// <summary>
        /// 产品品牌下移
        /// </summary>
        /// <returns></returns>
        private string downwardProductBrand()
        {
            int OrderID = Utils.getFormInt("orderid");
            // Brand version of downwardProductClass. OrderID is reused for the neighbour's update.
            System.Data.DataTable Dr = Data.Product_Brand.GetNext("orderid", OrderID, "naviid=" + Utils.getFormInt("naviid") + " and parent=" + Utils.getFormInt("parentid"));
            if (Dr.Rows.Count > 0)
            {
                ReturnInfo r1 = Data.Product_Brand.Amend(Utils.getFormInt("objectid"), "orderid", int.Parse(Dr.Rows[0]["orderid"].ToString()));
                ReturnInfo r2 = Data.Product_Brand.Amend(int.Parse(Dr.Rows[0]["id"].ToString()), "orderid", OrderID);
                if (r1.IsSuccessed && r2.IsSuccessed)
                {
                    UserControl.addUserLog((int)emUserLogType.UpdateData, "调整产品品牌[" + Utils.getFormString("naviname") + "]的顺序(往下)", true);
                    return "1";
                }
                return "0";
            }
            else
            {
                // "2" means no following brand was found.
                return "2";
            }
        }
        /// <summary>
        /// 删除产品品牌
        /// </summary>
        /// <returns></returns>
        private string delProductBrand()
        {
            #region 删除附件表记录
            // Mirrors delProductClass for brands: the upload record goes first, then the icon
            // under Upload/Ico, then the row.
            Data.Upload.DeleData("name='" + Utils.getFormString("picfile").Replace("'", "''") + "'");
            #endregion
            if (Utils.getFormString("picfile") != "")
            {
                if (!Utils.getFormString("picfile").Contains("..") && FileHelper.isFileNone("Upload/Ico/" + Utils.getFormString("picfile")))
                {
                    FileHelper.FileDel("Upload/Ico/" + Utils.getFormString("picfile"));
                }
            }
            // The brand is deleted by "brandid", and the "brandname" field only feeds the log
            // text.
            if (Data.Product_Brand.DeleData("id=" + Utils.getFormInt("brandid")))
            {
                UserControl.addUserLog((int)emUserLogType.SystemManage, "删除产品品牌[" + Utils.getFormString("brandname") + "]", true);
                return "1";
            }
            return "0";
        }
        #region IHttpHandler 成员

        /// <summary>
        /// Returning false gives each request its own handler instance.
        /// </summary>
        public bool IsReusable
        {
            get { return false; }
        }

        #endregion
    }
}
