/*
 * Pairs a list of grid columns with an untyped data source for display.
 */
using DSkin.Controls;
using System.Collections.Generic;

namespace TalmeLia.QingBiao.Bizlogic.QingBiaoModel
{
    public class QBItemResult
    {

        public List<DSkinGridListColumn> listColumn { get; set; }

        public object dataSource { get; set; }
    }
}
