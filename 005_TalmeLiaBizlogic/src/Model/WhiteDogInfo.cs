/*
 * Result of reading a hardware dog: a success flag and error message, then the dog number, serial
 * number, unit name and validity start and end dates.
 */
namespace TalmeLia.Bizlogic.Model
{
    public class WhiteDogInfo
    {
        /// <summary>
        /// 读取狗号是否成功
        /// </summary>
        public bool IfReadSuccess { get; set; }

        public string ErrorMsg { get; set; }

        public string DogNo { get; set; }

        public string SerialNo { get; set; }

        public string DWName { get; set; }

        public string DogStartDate { get; set; }

        public string DogEndDate { get; set; }
    }
}
