/*
 * Shape of an activation reply: a return code and description, a separate business code and
 * description, and the user guid for the area, all held as plain strings.
 */
namespace TalmeLia.Bizlogic.Model
{
    public class ActivationReturnInfo
    {
        public ReturnInfo returnInfo { get; set; }
        public BusinessInfo businessInfo { get; set; }
        public UserArea userArea { get; set; }
    }
    public class ReturnInfo
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }
    public class BusinessInfo
    {
        public string Code { get; set; }
        public string Description { get; set; }
    }
    public class UserArea {
        public string UserGuid { get; set; }
    }
}
