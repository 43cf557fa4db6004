/*
 * Imports a 清标 file into the evaluation database by loading an external DLL at run time and
 * driving its ProjectEcho type through reflection. ImportEchoFile picks a database, opens one
 * connection, loads the DLL found by GetDLLPath, and publishes it on QingBiaoFactory.QDassembly.
 * It then calls different ProjectEcho methods depending on the import type string. The same
 * Database and open DbConnection go into every reflected call, and CloseDBConnection runs in
 * finally whether or not the import succeeds.
 */
#region 

using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Text;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Alvorio.PingBiao.QingBiao;
using Alvorio.ZTBIntelligentEvaluation.DataBase;
#endregion

namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.ZTBImport
{
    /// <summary>
    /// 招投标智能评标文件导入
    /// </summary>
    public partial class ZTBFileImport
    {
        /// <summary>
        /// 导入清标文件
        /// </summary>
        public virtual void ImportEchoFile(string p_sImportType, string p_sBiaoDuanGuid, string p_sDanWeiGuid, string p_sDanWeiName, string p_sQDFilePath,string ProjectType = "1",string BiaoDuanType = "1")
        {
            Database db;

            // isLocalDb decides which database receives the imported rows: the framework database
            // named by the FrameAppKey setting, or the client database.
            if (isLocalDb())
            {
                db = AlvorioFrameDotNet.DatabaseFactory.Create(AlvorioFrameDotNet.ConfigurationUtil.GetString("FrameAppKey", ""));
            }
            else
            {
                db = ClientDBFactory.GetClientDB();
            }
            // The connection is created outside the try so the finally block can always reach it,
            // even when Open itself throws.
            DbConnection cn = db.CreateConnection();
            try
            {
                cn.Open();
                string sDLLPath = GetDLLPath();

                // Checking first means a missing DLL fails with a message that names the path,
                // rather than with a load error from Assembly.LoadFile.
                if (!System.IO.File.Exists(sDLLPath))
                {
                    throw new Exception("未找到清标文件,路径：" + sDLLPath);
                }

                Assembly assembly = Assembly.LoadFile(sDLLPath);

                // The loaded assembly is kept in a static on QingBiaoFactory, so each import
                // replaces whatever assembly an earlier import stored there.
                QingBiaoFactory.QDassembly = assembly;

                // Type "0" passes no unit GUID or name. The two methods run in this order on the
                // same instance, and each argument array must match the target method's parameter
                // list or InvokeMember throws.
                if (p_sImportType == "0")
                {	 
                    Type typeEchoH = assembly.GetType("Alvorio.CommonClass.Classes.ProjectEcho");
                    object instanceEcho = Activator.CreateInstance(typeEchoH);

                    // The property is set only when the loaded ProjectEcho declares it, so a DLL
                    // without BiaoDuanGuid can still be used.
                    if (typeEchoH.GetProperty("BiaoDuanGuid") != null)
                    {
                        typeEchoH.InvokeMember("BiaoDuanGuid", BindingFlags.SetProperty, null, instanceEcho, new object[] { p_sBiaoDuanGuid });
                    }

                    typeEchoH.InvokeMember("ImportFileFromDBToTable", BindingFlags.InvokeMethod, null, instanceEcho, new object[] { p_sBiaoDuanGuid, db, cn });
                    typeEchoH.InvokeMember("ImportEchoFileToDB", BindingFlags.InvokeMethod, null, instanceEcho,
                        new object[] { p_sBiaoDuanGuid, File.ReadAllBytes(p_sQDFilePath), db, cn, ProjectType,BiaoDuanType });
                }
                else
                {
                    // For any type other than "0", each referenced assembly is loaded up front,
                    // except the one whose name equals the FrameAppKey setting.
                    AssemblyName[] referencedAssemblies = assembly.GetReferencedAssemblies();
                    for (int i = 0; i < referencedAssemblies.Length; i++)
                    {
                         AssemblyName assemblyName = referencedAssemblies[i];
                        if (AlvorioFrameDotNet.ConfigurationUtil.GetString("FrameAppKey") != assemblyName.Name)
                        {
                            Assembly.Load(assemblyName);
                        }
                    }

                    Type typeProjectEcho = assembly.GetType("Alvorio.CommonClass.Classes.ProjectEcho");
                	object instanceProjectEcho = Activator.CreateInstance(typeProjectEcho);

                    if (typeProjectEcho.GetProperty("BiaoDuanGuid") != null)
                    {
                        typeProjectEcho.InvokeMember("BiaoDuanGuid", BindingFlags.SetProperty, null, instanceProjectEcho, new object[] { p_sBiaoDuanGuid });
                    }

                    // For a type outside "1" and "2", the instance is created and its property
                    // set, but no import method is called.
                    if (p_sImportType == "1")
                    {
                        typeProjectEcho.InvokeMember("ImportFileFromDBToTable", BindingFlags.InvokeMethod, null,
                                                     instanceProjectEcho, new object[] { p_sBiaoDuanGuid, p_sDanWeiGuid, db, cn });
                        typeProjectEcho.InvokeMember("ImportEchoFileToDB", BindingFlags.InvokeMethod, null,
                                                     instanceProjectEcho,
                                                     new object[]
                                                         {
                                                             p_sBiaoDuanGuid, p_sDanWeiGuid, p_sDanWeiName,
                                                             File.ReadAllBytes(p_sQDFilePath), db, cn,ProjectType,BiaoDuanType
                                                         });
                    }
                    else if (p_sImportType == "2")
                    {
                        // Type "2" passes the file path rather than the file's bytes, so the DLL
                        // method reads the file itself.
                        typeProjectEcho.InvokeMember("ImportSingleFileAndSetUserAll", BindingFlags.InvokeMethod, null,
                                                     instanceProjectEcho,
                                                     new object[]
                                                         {
                                                             p_sBiaoDuanGuid, p_sDanWeiGuid, p_sDanWeiName,
                                                             p_sQDFilePath, db, cn
                                                         });
                    }
                }
            }
            catch (Exception ee)
            {
                throw ee;
            }
            finally
            {
                // This runs on success and on failure, so the connection opened above is closed in
                // both cases.
                CloseDBConnection(cn);
            }
        }
    }
}
