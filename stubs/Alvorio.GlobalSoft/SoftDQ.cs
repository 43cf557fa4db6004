// Stand-in for Alvorio.GlobalSoft.SoftDQ: one module/area entry that the WhiteDog dongle runtime checks.
namespace Alvorio.GlobalSoft
{
    public class SoftDQ
    {
        public SoftDQ(uint moduleID, string dqbj, bool isRegsvred)
        {
            ModuleID = moduleID;
            Dqbj = dqbj;
            IsRegsvred = isRegsvred;
        }

        /// <summary>模块号</summary>
        public uint ModuleID { get; set; }

        /// <summary>地区标记</summary>
        public string Dqbj { get; set; }

        /// <summary>锁内是否已注册此模块</summary>
        public bool IsRegsvred { get; set; }
    }
}
