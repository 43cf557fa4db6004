using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Alvorio.XSDHelper;
using Alvorio.XSDHelper.Bizlogic;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Tests.P003
{
    public class XSDHelperTests : IDisposable
    {
        // 清单XSD：业务对象(XSD版本) / 项目 / 金额(decimal)
        const string Xsd = @"<?xml version=""1.0"" encoding=""utf-8""?>
<xs:schema xmlns:xs=""http://www.w3.org/2001/XMLSchema"">
  <xs:element name=""业务对象"">
    <xs:complexType>
      <xs:sequence>
        <xs:element name=""项目"" maxOccurs=""unbounded"">
          <xs:complexType><xs:sequence><xs:element name=""金额"" type=""xs:decimal"" /></xs:sequence></xs:complexType>
        </xs:element>
      </xs:sequence>
      <xs:attribute name=""XSD版本"" type=""xs:string"" use=""required"" />
    </xs:complexType>
  </xs:element>
</xs:schema>";
        const string GoodXml = @"<?xml version=""1.0"" encoding=""utf-8""?><业务对象 XSD版本=""1.0""><项目><金额>12.5</金额></项目></业务对象>";
        const string BadXml = @"<?xml version=""1.0"" encoding=""utf-8""?><业务对象 XSD版本=""1.0""><项目><金额>abc</金额></项目><项目><金额>1</金额><备注 /></项目></业务对象>";

        readonly string dir = Path.Combine(Path.GetTempPath(), "P003_" + Guid.NewGuid().ToString("N"));

        public XSDHelperTests() { Directory.CreateDirectory(dir); }

        public void Dispose()
        {
            Directory.Delete(dir, true);
            foreach (string d in XSDTempDirs())
                Directory.Delete(d, true);
        }

        // XSDCheckQD 的解压目录：BaseDirectory + "XSDTemp" + guid（与代码同样拼接）
        static string[] XSDTempDirs()
        {
            string prefix = AppDomain.CurrentDomain.BaseDirectory + "XSDTemp";
            return Directory.GetDirectories(Path.GetDirectoryName(prefix), Path.GetFileName(prefix) + "*");
        }

        string Write(string name, string text)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        static Stream XsdStream() { return new MemoryStream(System.Text.Encoding.UTF8.GetBytes(Xsd)); }

        // 作业1：XsdCheck 按XSD校验清单，逐条返回错误（含元素路径）
        [Fact]
        public void XsdCheck_ReturnsEachSchemaError()
        {
            var check = new CheckCJZXsd();
            Assert.Empty(check.XsdCheck(Write("good.xml", GoodXml), XsdStream()));

            List<string> errors = check.XsdCheck(Write("bad.xml", BadXml), XsdStream());
            Assert.Equal(2, errors.Count);
            Assert.Contains(@"业务对象\项目\金额", errors[0]);
            Assert.Contains(@"业务对象\项目", errors[1]);
        }

        // 作业1：XSDCheckQD 解压清单包后，XSD目录名来自隐藏字符串（{2548}/{2554}），此处停止并返回false
        [Fact]
        public void XSDCheckQD_UnzipsThenStopsAtHiddenXsdFolder()
        {
            string zip = Path.Combine(dir, "qd.zip");
            using (var zs = new ZipOutputStream(File.Create(zip)))
            {
                byte[] data = System.Text.Encoding.UTF8.GetBytes(GoodXml);
                zs.PutNextEntry(new ZipEntry("WDK_205_content.xml"));
                zs.Write(data, 0, data.Length);
            }
            Assert.False(new CheckCJZXsd().XSDCheckQD(zip, "AREA", "1"));
            string temp = XSDTempDirs().Single();
            Assert.True(File.Exists(Path.Combine(temp, "WDK_205_content.xml")));
        }

        // 作业2（从隐藏的XSD代码之后开始）：ChecXSD 按代码取“代码.xsd”校验xml清单
        [Fact]
        public void ChecXSD_ChecksXmlBillAgainstSchemaOfCode()
        {
            Write("QD01.xsd", Xsd);
            Assert.True(XSDCheckHelper.ChecXSD("AREA", Write("good.xml", GoodXml), "1", "QD01", "340100", dir, "1"));
            Assert.False(XSDCheckHelper.ChecXSD("AREA", Write("bad.xml", BadXml), "1", "QD01", "340100", dir, "1"));
        }

        // 作业2：地区代码、处理方法名均为隐藏字符串，XSDCommonHelper 在反射调用处停止
        [Fact]
        public void XSDCommonHelper_StopsAtHiddenHandlerNames()
        {
            Write("QD01.xsd", Xsd);
            var helper = new XSDCommonHelper(Write("good.xml", GoodXml), "AREA", "340100", "1", "1", dir);
            Assert.Equal("", helper.GetXSDAreaCode("340100"));
            Assert.Null(helper.RequireQDVersion());
            Assert.Null(helper.RequireQDXSDCode());
            // 无XSD代码便无从取XSD：校验失败，只剩隐藏的后缀
            Assert.Equal("{68}", helper.CheckXSDIsOk());
        }

        [Fact]
        public void JudgeQD_TellsXmlBillFromArchive()
        {
            Assert.True(XSDCheckHelper.JudgeQD(Write("good.xml", GoodXml)));
            Assert.False(XSDCheckHelper.JudgeQD(Write("qd.zip", "PK\u0003\u0004")));
        }
    }
}
