/*
 * Carries a balance and a spending amount as strings through UserMoney and QingBiaoMoney, which
 * are simple get/set properties with no validation or number conversion.
 */
namespace Alvorio.QB.QingBiaoEntity
{
    public class UserMoneyEntity
    {
        //余额
        private string usermoney;
        public string UserMoney
        {
            get { return usermoney; }
            set { usermoney = value; }
        }

        //清标消费
        private string qingbiaomoney;
        public string QingBiaoMoney
        {
            get { return qingbiaomoney; }
            set { qingbiaomoney = value; }
        }
    }
}
