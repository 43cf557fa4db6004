namespace Alvorio.QB.QingBiaoBizlogic.CommonHelp
{
}

namespace Alvorio.QB.QingBiaoBizlogic.CommonHelp.Helper
{
}

namespace Alvorio.QB.QingBiaoHelper.DBSqliteHelper
{
}
