/*
 * Request body for software activation: a validation string plus a Paras record of machine
 * identifiers (MAC, disk, CPU, board, Windows and Office serials) together with software, area,
 * dog and serial numbers.
 */
namespace TalmeLia.Bizlogic.Model
{
    public class ActivationParams
    {
        public string ValidateData { get; set; }
        public Paras paras { get; set; }
    }
    public class Paras
    {
        public string SoftGuid {  get;  set;  }
        public string MachineNo { get; set; }
        public string CheckUser { get; set; }
        public string AreaCode { get; set; }
        public string DogNo { get; set; }
        public string SerailNo { get; set; }
        public string MACAddress { get; set; }
        public string HardDiskNo { get; set; }
        public string CPUNo { get; set; }
        public string BoardNo { get; set; }
        public string OfficeNo { get; set; }
        public string WindowsNo { get; set; }
    }
}
