/*
 * Plain-field record for a tender project section: project and section names and numbers, opening
 * date, tender file and project paths, area, types and template name.
 */
namespace TalmeLia.Bizlogic.Model
{
    public class ZBInfo
    {
        public string CreateGuid ;
        public string PrjName ;
        public string PrjNo ;
        public string BiaoDuanName ;
        public string BiaoDuanNo ;
        public string KaiBiaoDate ;
        public string ZbFilePath ;
        public string PrjPath ;
        public string AreaCode ;
        public string AreaName ;
        public string ProjectType;
        public string BiaoDuanType;
        public string UseZBTempName;
    }
}
