// Stand-in for the plug-in's Alvorio.CommonClass.Classes.ProjectEcho, which 004's ZTBFileImport.ImportEchoFile
// creates by reflection. The tender-file import ("招标文件") only creates it and sets BiaoDuanGuid; it imports
// nothing itself.
namespace Alvorio.CommonClass.Classes
{
    public class ProjectEcho
    {
        public string BiaoDuanGuid { get; set; }
    }
}
