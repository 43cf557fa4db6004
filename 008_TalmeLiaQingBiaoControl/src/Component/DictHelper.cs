using Alvorio.QB.QingBiaoHelper;
using Alvorio.QB.QingBiaoModel;
using DSkin.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TalmeLia.QingBiao.Control.Component
{
    /// <summary>
    /// 一个检查结果的展示：列与数据
    /// </summary>
    public class QBItemResult
    {
        public List<DSkinGridListColumn> listColumn { get; set; }

        public object listResult { get; set; }
    }

    /// <summary>
    /// 文件校验结果：按表名取 gDate.DicQDDataErrors 的问题数、列与数据
    /// </summary>
    public static class DictHelper
    {
        /// <summary>
        /// 是否用“已更正”的列（未更正时为 false）
        /// </summary>
        public static bool WJJYCorrect = false;

        /// <summary>
        /// 表名 -> 问题数（没有结果的表为 0）
        /// </summary>
        public static readonly CountTable DictWJJY = new CountTable();

        /// <summary>
        /// 表名 -> 结果列与数据
        /// </summary>
        public static readonly BuilderTable DictWJJYFind = new BuilderTable();

        public static readonly BuilderTable DictWJJYFindCorrect = new BuilderTable();

        public class CountTable
        {
            public int this[string tableName]
            {
                get
                {
                    // 新版检查的“清单项目未报价”把问题清单存于 listQDTBQingDan（NewQingBiaoDataHelper.GetQingBiaoDate）
                    if (tableName == "ztbqb_bsjc")
                    {
                        return GlobalQingBiao.gDate.listQDTBQingDan.Count;
                    }
                    List<QD_Data_Errors> list;
                    return tableName != null && GlobalQingBiao.gDate.DicQDDataErrors.TryGetValue(tableName, out list) && list != null ? list.Count : 0;
                }
            }
        }

        public class BuilderTable
        {
            public Func<string, Color, DSkinGridList, object> this[string tableName]
            {
                get { return Build; }
            }
        }

        private static object Build(string tableName, Color color, DSkinGridList gridList)
        {
            DskinFormHelper formHelper = new DskinFormHelper();
            int width = gridList.Width;
            return new QBItemResult
            {
                listColumn = new List<DSkinGridListColumn>
                {
                    formHelper.GetColumn("ErrorCode", "问题编码", Convert.ToInt32(width * 0.5), color, true),
                    formHelper.GetColumn("IsOK", "是否通过", Convert.ToInt32(width * 0.5 - 2), color, true)
                },
                listResult = GlobalQingBiao.gDate.DicQDDataErrors.ContainsKey(tableName) ? GlobalQingBiao.gDate.DicQDDataErrors[tableName] : new List<QD_Data_Errors>()
            };
        }
    }
}
