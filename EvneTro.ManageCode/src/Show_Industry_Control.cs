/*
 * Adds and edits two-level industry categories: top-level Industry records and Industry_Sub
 * records that carry a parent id. The query string sets the mode: com defaults to add, id picks
 * the record and type picks the table. On a com=alter GET, loadData fills _industryName and
 * _industryParent for the form. On a post, addIndustry or updateIndustry writes the record, logs
 * the action and shows a result message through Jump.intoMsg.
 */
using System;
using System.Data;
using EvneTro.Common;
using EvneTro.CoreCalls;
using EvneTro.Data;
using EvneTro.Model;

/*
 * 这里汇集了所有"行业分类管理"的程序代码
 * 
*/

namespace EvneTro.ManageCode
{
    #region 添加/修改行业分类管理
    public class Show_Industry_Control : _Quote
    {
        /// <summary>
        /// "URL动态获取"或"Post动态获取"时使用的参数. 请求类别
        /// </summary> 
        public string com = (Utils.getQueryString("com") == "") ? "add" : Utils.getQueryString("com");
        /// <summary>
        /// "URL动态获取"或"Post动态获取"时使用的参数. 编辑的项目ID
        /// </summary> 
        public int id = (Utils.getQueryString("id") == "") ? 0 : Utils.getQueryInt("id");
        /// <summary>
        /// "URL动态获取"或"Post动态获取"时使用的参数. 请求栏目的类型
        /// </summary> 
        public string type = (Utils.getQueryString("type") == "") ? "" : Utils.getQueryString("type");

        /* 行业分类信息 */
        public string _industryName = string.Empty;
        /// <summary>
        /// Holds the parent id as text for sub-categories and stays empty for top-level ones.
        /// </summary>
        public string _industryParent = string.Empty;

        /// <summary>
        /// 行业分类一级分类菜单
        /// </summary>
        public DataTable _parentDat
        {
            // Runs a new query on every read, so a template that reads it more than once queries
            // the database again each time.
            get { return EvneTro.Data.Industry.GetList(0, "1=1", "id asc"); }
        }

        protected override void Page_OnLoad()
        {
            // The exact, case-sensitive "alter" is needed to preload values; Page_OnPost
            // lowercases com instead.
            if (com == "alter")
            {
                loadData();
            }

        }

        protected override void Page_OnPost()
        {
            // Lowercasing lets "ADD" or "Alter" match too; any other com value posts without
            // writing anything.
            switch (com.ToLower())
            {
                case "add": addIndustry();
                    break;
                case "alter": updateIndustry();
                    break;
            }

        }

        private void loadData()
        {
            // Only a type of "0" is read from the top-level table, and such records have no
            // parent.
            if (type == "0")
            {
                EvneTro.Model.Industry industryMod = new EvneTro.Model.Industry();
                industryMod = EvneTro.Data.Industry.GetModel("id", id);
                _industryName = industryMod.name.ToString();
                _industryParent = "";
            }
            else
            {
                EvneTro.Model.Industry_Sub industry_SubMod = new EvneTro.Model.Industry_Sub();
                industry_SubMod = EvneTro.Data.Industry_Sub.GetModel("id", id);
                _industryName = industry_SubMod.name.ToString();
                // The parent id is turned into text so the form can preselect it in the parent
                // dropdown.
                _industryParent = industry_SubMod.parent.ToString();
            }

        }

        /// <summary>
        /// 添加一个行业分类
        /// </summary>
        private void addIndustry()
        {

            //添加二级行业分类
            if (Utils.getFormString("Industry_select") != "0")
            {
                //提交到二级行业分类
                EvneTro.Model.Industry_Sub industry_SubMod = new EvneTro.Model.Industry_Sub();
                industry_SubMod.name = Utils.getFormString("industryName_txt");
                // The chosen top-level id becomes the parent, so "0" in the dropdown means the new
                // entry is itself top-level.
                industry_SubMod.parent = Utils.getFormInt("Industry_select");

                // On success ReturnValue carries the new record's id, which goes into the edit
                // link below.
                ReturnInfo industry_SubBoolVal = EvneTro.Data.Industry_Sub.Add(industry_SubMod);
                if (industry_SubBoolVal.IsSuccessed)
                {
                    // Add paths pass 1 to addUserLog and update paths pass 2.
                    UserControl.addUserLog(1, "添加行业分类[" + Utils.getFormString("industryName_txt") + "]", false);
                    Jump.intoMsg(1,
                      "添加行业分类 [ " + Utils.getFormString("industryName_txt") + " ] 成功!", "已成功添加一个行业分类!",
                      new string[] { "返回编辑", "继续添加" }, new string[] { "Show_Industry_Control.aspx?com=alter&id=" + industry_SubBoolVal.ReturnValue + "&type=1", "Show_Industry_Control.aspx?com=add" },
                      "Show_Industry.aspx");

                }
                else
                {
                    Jump.intoMsg(0, "添加失败!", "请检查各项填写是否正确!");
                }

            }
            else
            {
                //提交到一级行业分类
                EvneTro.Model.Industry industryMod = new EvneTro.Model.Industry();
                // Only the name is set, because top-level categories have no parent.
                industryMod.name = Utils.getFormString("industryName_txt");
                ReturnInfo industryBoolVal = EvneTro.Data.Industry.Add(industryMod);
                if (industryBoolVal.IsSuccessed)
                {
                    UserControl.addUserLog(1, "添加行业分类[" + Utils.getFormString("industryName_txt") + "]", false);
                    Jump.intoMsg(1,
                      "添加行业分类 [ " + Utils.getFormString("industryName_txt") + " ] 成功!", "已成功添加一个行业分类!",
                      new string[] { "返回编辑", "继续添加" }, new string[] { "Show_Industry_Control.aspx?com=alter&id=" + industryBoolVal.ReturnValue + "&type=0", "Show_Industry_Control.aspx?com=add" },
                      "Show_Industry.aspx");

                }
                else
                {
                    Jump.intoMsg(0, "添加失败!", "请检查各项填写是否正确!");
                }

            }

        }

        /// <summary>
        /// 更新行业分类
        /// </summary>
        private void updateIndustry()
        {
            // Rejects an update when no id came in the query string.
            if (id != 0)
            {
                //更新二级行业分类
                if (type != "0")
                {
                    EvneTro.Model.Industry_Sub industry_SubMod = new EvneTro.Model.Industry_Sub();
                    // Loading the stored record first keeps every field the form doesn't post.
                    industry_SubMod = EvneTro.Data.Industry_Sub.GetModel("id", id);
                    industry_SubMod.name = Utils.getFormString("industryName_txt");
                    // Setting parent from the dropdown can move a sub-category to another
                    // top-level entry.
                    industry_SubMod.parent = Utils.getFormInt("Industry_select");

                    // Update returns a plain bool, unlike Add, which returns a ReturnInfo.
                    if (EvneTro.Data.Industry_Sub.Update(industry_SubMod))
                    {
                        UserControl.addUserLog(2, "更新行业分类[" + Utils.getFormString("industryName_txt") + "]", false);
                        Jump.intoMsg(1,
                          "更新行业分类 [ " + Utils.getFormString("industryName_txt") + " ] 成功!", "已成功更新行业分类!",
                          new string[] { "重新编辑", "添加产品分类" }, new string[] { "Show_Industry_Control.aspx?com=alter&id=" + id + "&type=1", "Show_Industry_Control.aspx?com=add" },
                          "Show_Industry.aspx");

                    }
                    else
                    {
                        Jump.intoMsg(0, "更新失败!", "请检查各项填写是否正确!");
                    }

                }
                else
                {
                    //更新一级行业分类
                    EvneTro.Model.Industry industryMod = new EvneTro.Model.Industry();
                    industryMod = EvneTro.Data.Industry.GetModel("id", id);
                    industryMod.name = Utils.getFormString("industryName_txt");
                    if (EvneTro.Data.Industry.Update(industryMod))
                    {
                        UserControl.addUserLog(2, "更新行业分类[" + Utils.getFormString("industryName_txt") + "]", false);
                        Jump.intoMsg(1,
                          "更新行业分类 [ " + Utils.getFormString("industryName_txt") + " ] 成功!", "已成功更新行业分类!",
                          new string[] { "重新编辑", "添加产品分类" }, new string[] { "Show_Industry_Control.aspx?com=alter&id=" + id + "&type=0", "Show_Industry_Control.aspx?com=add" },
                          "Show_Industry.aspx");

                    }
                    else
                    {
                        Jump.intoMsg(0, "更新失败!", "请检查各项填写是否正确!");
                    }

                }

            }
            else
            {
                // Unlike the success messages, this call gives no button lists, only the return
                // page.
                Jump.intoMsg(3,
                  "非法请求", "您的操作不正确,非法请求本站系统!",
                  "Show_Industry.aspx");

            }

        }

    }
    #endregion

}
