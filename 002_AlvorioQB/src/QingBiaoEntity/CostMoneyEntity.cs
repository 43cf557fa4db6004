/*
 * Holds two spending amounts as plain strings, CostQingBiaoMoney and CostAlvorioMoney, each a
 * get/set property over its own private field with no parsing or checks.
 */
namespace Alvorio.QB.QingBiaoEntity
{
    public class CostMoneyEntity
    {
        //消费金额
        private string costqingbiaomoney;
        public string CostQingBiaoMoney
        {
            get { return costqingbiaomoney; }
            set { costqingbiaomoney = value; }
        }

        private string costepointmoney;
        public string CostAlvorioMoney
        {
            get { return costepointmoney; }
            set { costepointmoney = value; }
        }
    }
}
