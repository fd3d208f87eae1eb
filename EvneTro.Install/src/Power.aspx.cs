/*
 * Backs the permissions step: folderlist pairs each folder under the site root with a description,
 * split by '|', and its first entry has a blank folder part. IsWrite tests one folder by creating
 * and then deleting a temp.txt file in it.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using EvneTro.Common;

 

namespace EvneTro.Install
{
    /// <summary>
    /// 安装目录权限
    /// </summary>
    public partial class Power : System.Web.UI.Page
    {
        /// <summary>
        /// 判断是否有文件目录写入权限
        /// </summary>
        /// <param name="_file">文件目录</param>
        /// <returns>返回false或true</returns>
        protected bool IsWrite(string _file)
        {
            try
			 {
			     // The folder counts as writable only if both the write and the delete succeed;
			     // any exception, including a missing folder, returns false.
			     System.IO.File.WriteAllText(Utils.getRootPath()+"" + _file + "\\temp.txt", "测试文件权限");
                 System.IO.File.Delete(Utils.getRootPath() + "" + _file + "\\temp.txt");
			     return true;
			 }
			 catch
			 {
			     return false;
			 }
        }

        /// <summary>
        /// 存放文件目录文件夹
        /// </summary>
        public string[] folderlist = new string[9]{" |Web 应用程序的配置信息",
                                                   "Backup|存放数据库与模板备份文件",
                                                   "Install|系统安装",
                                                   "Manage|后台访问",
                                                   "Temp|存放临时文件",
                                                   "Template|网站模板",
                                                   "UpLoad|存放后台上传的图片",
                                                   "XmlConfig|存放模型配置文件",
                                                   "XmlData|城市XML信息",
                                                  };
    }
}
