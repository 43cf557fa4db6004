/*
 * Evaluates tender pricing formulas with a ScriptCalc engine and records each evaluated step as a
 * node in an XML trace. GetJJZ evaluates a benchmark-value formula after storing the bidder list
 * and control price. GetEconMark stores one bidder's mark, price and benchmark, computes the
 * deviation rate, and subtracts the result of a deduction formula. Both methods give the formula
 * text to the shared awk instance and read its Val. AddSepFun adds each step to xdoc. GetCalcInfo
 * resolves references between the logged nodes, returns the trace as JSON and resets it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Xml;
using Alvorio.ZTBIntelligentEvaluation.Common.ScriptCalc;

namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.BaoJiaCalc
{
    /// <summary>
    /// 报价评标类(exe接口专用模块)
    /// </summary>
    public partial class BiaoJiaCalc
    {
        /// <summary>
        /// These fields hold the state of the current calculation. GetJJZ and GetEconMark assign
        /// them before reading awk.Val, so anything consulted while the formula is evaluated sees
        /// the values for this call.
        /// </summary>
        protected string m_sDanWeiGuid;
        protected DataView m_dvDanWeiList;
        protected decimal m_dZhaoBiaoKzj;
        protected ScriptCalc awk;
        protected decimal m_ChaElv;
        protected decimal m_NumChaElv;
        protected decimal m_dTouBiaoPrice;
        protected decimal m_dTotalMark;
        protected decimal m_dJiZhunZhi;
        protected string m_sDQInfo;
        /// <summary>
        /// 实际分数,注意：这个变量是可空变量
        /// </summary>
        protected decimal? m_RealMark;

        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public BiaoJiaCalc(string DQInfo)
        {
            m_sDanWeiGuid = "";
            // awk has no initializer, so on construction it is always null and a new engine is
            // created here.
            if (awk == null)
                awk = new ScriptCalc();

            // Variable lookups raised by the engine during evaluation go to awk_Variable on this
            // instance.
            awk.Variable += new ScriptCalc.VariableEventHandler(awk_Variable);

            m_sDQInfo = DQInfo;

        }
        #endregion
        #region 计算基准价、设置招标控制价变量
        /// <summary>
        /// 基准价计算接口
        /// </summary>
        /// <param name="p_sTBDanWeiLst">所有投标单位报价列表</param>
        /// <param name="p_dZbKzj">招标会控制价</param>
        /// <returns>基准价</returns>
        public virtual decimal GetJJZ(DataView p_sTBDanWeiLst, decimal p_dZbKzj,string Formula)
        {
            m_dvDanWeiList = p_sTBDanWeiLst;
            m_dZhaoBiaoKzj = p_dZbKzj;

            string sJJZ = Formula;
            // The patterns are verbatim strings, so this removes the literal two-character
            // sequences backslash-r and backslash-n, not real line-break characters.
            sJJZ = sJJZ.Replace(@"\r", "").Replace(@"\n", "");

            // Assigning L sets the expression, and reading Val afterwards evaluates it, so the
            // assignment must come first.
            awk.L = sJJZ;

            decimal dBiaoJiaJJZ = awk.Val;

            // The formula text itself is the node name, so evaluating the same formula a second
            // time adds no new trace node.
            AddSepFun(sJJZ, @"计算基准值", dBiaoJiaJJZ, "");

            return dBiaoJiaJJZ;
        }
        #endregion
        #region 计算评标价、接口返回报价得分、评标价以及偏差幅度
        /// <summary>
        /// 得到报价得分
        /// </summary>
        /// <param name="TotalMark">公式计算的得分</param>
        /// <param name="JiZhunZhi">基准值</param>
        /// <param name="Last_TotalPrice">评标价</param>
        /// <param name="DanWeiGuid">投标单位gu</param>
        /// <param name="FormulaKoufen">扣分计算公式</param>
        public virtual decimal GetEconMark(decimal TotalMark,decimal JiZhunZhi, decimal Last_TotalPrice, string DanWeiGuid, string FormulaKoufen)
        {
            this.m_dTotalMark = TotalMark;
            this.m_dTouBiaoPrice = Last_TotalPrice;
            this.m_dJiZhunZhi = JiZhunZhi;
            this.m_sDanWeiGuid = DanWeiGuid;

            // ExecChaElv returns a signed fraction, and this turns it into a percentage. With a
            // benchmark of 100 and a price of 95, (95-100)/100 = -0.05, which becomes -5 and is
            // kept as -5.00.
            m_NumChaElv = ExecChaElv(JiZhunZhi, Last_TotalPrice) * 100;
            m_ChaElv = Math.Round(m_NumChaElv, 2, MidpointRounding.AwayFromZero);

            //执行扣分公式

            string sKeFen = FormulaKoufen;
            sKeFen = sKeFen.Replace(@"\r", "").Replace(@"\n", "");

            awk.L = sKeFen;

            // The deduction formula is evaluated only after the fields above are set, so it runs
            // against this bidder's price, benchmark and rate.
            decimal dKeFen = awk.Val;
            AddSepFun(sKeFen,@"扣分为",dKeFen,"");

            decimal dRet = 0;
            // When m_RealMark has a value, that value replaces TotalMark minus the deduction. The
            // deduction formula is still evaluated and logged above in either case.
            if (this.m_RealMark != null)
            {
                dRet = this.m_RealMark.Value;
            }
            else
            {
                dRet = TotalMark - dKeFen;
            }
            // The score is never negative. A mark of 10 with a deduction of 12 gives 0.
            if (dRet < 0)
            {
                dRet = 0;
            }
            // The score is rounded to two decimals with halves going away from zero. For example,
            // 30 - 2.345 = 27.655 becomes 27.66.
            dRet = Math.Round(dRet, 2, MidpointRounding.AwayFromZero);

            AddSepFun("计算得分", TotalMark.ToString() + "扣分为：" + dKeFen.ToString(), dRet, "");

            return dRet;
        }     
        /// <summary>
        /// 计算差额
        /// </summary>
        public static decimal ExecChaE(decimal JiZhunZhi,decimal Price)
        {
            decimal dPrice = 0;
            // A benchmark of zero gives a difference of 0, whatever the price is.
            if (JiZhunZhi != 0)
            {
                dPrice = Math.Abs(Price - JiZhunZhi);
            }
            return dPrice;
        }
        /// <summary>
        /// 计算差额率
        /// </summary>
        public static decimal ExecChaElv(decimal JiZhunZhi, decimal Price)
        {
            decimal dChaE = 0;
            // When the benchmark is zero, the rate is 0 and no division by zero happens.
            if (JiZhunZhi != 0)
            {
                dChaE = (Price - JiZhunZhi) / JiZhunZhi;
            }
            return dChaE;
        }
        /// <summary>
        /// 得到差额率
        /// </summary>
        /// <returns></returns>
        public decimal GetChaElv()
        {
            return m_ChaElv;
        }
        #endregion
        #region 执行计算脚本函数和计算过程
        /// <summary>
        /// 附加函数
        /// </summary>
        protected void AddSepFun(string fun,ArrayList parlst,string subcontent,object value,string Desc)
        {
            // Builds a call-style name such as fun(a,b). Null parameters become empty text. An
            // empty list gives fun().
            fun = fun + "(";
            for (int i = 0; i < parlst.Count; i++)
            {
                fun += parlst[i]?.ToString() + ",";
            }
            // TrimEnd removes every trailing comma. For the parameters [1, null], the text fun(1,,
            // becomes fun(1, which then becomes fun(1).
            fun = fun.TrimEnd(',');
            fun += @")";
            AddSepFun(fun, subcontent, value, Desc);
        }
        /// <summary>
        /// 记录节点数
        /// </summary>
        private int index;
        /// <summary>
        /// 附加函数
        /// </summary>
        /// <param name="fun">函数</param>
        /// <param name="subcontent">子内容</param>
        /// <param name="value">计算出来的值</param>
        /// <param name="Desc">附加说明</param>
        protected void AddSepFun(string fun,string subcontent, object value, string Desc)
        {
            // The document is created lazily, and it is recreated after GetCalcInfo sets xdoc to
            // null.
            if (xdoc == null)
            {
                xdoc = new XmlDocument();
            }
            if (xdoc.ChildNodes.Count == 0)
            {               
                xdoc.AppendChild(xdoc.CreateElement("Document"));
                // The counter restarts with each new root element, so the open attribute numbers
                // the nodes of one trace from 1 in insertion order.
                index = 0;
            }

            foreach (XmlNode node in xdoc.ChildNodes[0].ChildNodes)
            {
                // Names are unique in the trace, and the first node with a given name wins. Later
                // calls with the same name are ignored, even if they carry a different value.
                if (node.Attributes["name"].Value == fun) //重合后的函数()一定唯一
                {
                    return;
                }
            }

            index++;

            XmlNode parent = xdoc.ChildNodes[0];

            XmlElement handle = (XmlElement)xdoc.CreateElement("节点");

            XmlAttribute attrname = (XmlAttribute)xdoc.CreateAttribute("name");
            attrname.Value = fun;
            handle.Attributes.Append(attrname);

            XmlAttribute att = (XmlAttribute)xdoc.CreateAttribute("subname");
            att.Value = subcontent;
            handle.Attributes.Append(att);

            att = (XmlAttribute)xdoc.CreateAttribute("value");
            // value.ToString() is called directly, so value must not be null.
            att.Value = value.ToString();
            handle.Attributes.Append(att);

            att = (XmlAttribute)xdoc.CreateAttribute("desc");
            att.Value = Desc;
            handle.Attributes.Append(att);

            att = (XmlAttribute)xdoc.CreateAttribute("open");
            att.Value = index.ToString();
            handle.Attributes.Append(att);
     

            parent.AppendChild(handle);
        }
        /// <summary>
        /// xml对象
        /// </summary>
        protected XmlDocument xdoc = null;
        /// <summary>
        /// 查找节点
        /// </summary>
        /// <returns></returns>
        protected XmlNode FindNodes(XmlNodeList nodes,string keyName,string Value)
        {
            // Returns the first node whose attribute equals Value, or null when none matches.
            XmlNode ret = null;
            foreach(XmlNode node in nodes)
            {
                if(node.Attributes[keyName].Value==Value)
                {
                    ret = node;
                    break;
                }
            }
            return ret;
        }
        /// <summary>
        /// 得到报价计算信息
        /// </summary>
        /// <returns></returns>
        public string GetCalcInfo()
        {
            Queue<XmlNode> queue = new Queue<XmlNode>();

            // The trace must hold at least one node since the last GetCalcInfo; otherwise xdoc is
            // null and this line throws.
            foreach (XmlNode node in xdoc.ChildNodes[0].ChildNodes)
            {
                queue.Enqueue(node);
                if (node.Attributes["desc"].Value == @"发送子节点")
                {
                    // A node marked with this desc holds a subname reference in its value. The
                    // value is replaced by the value of the first node whose subname matches, and
                    // it is left unchanged when there is no match.
                    XmlNode found = FindNodes(xdoc.ChildNodes[0].ChildNodes, "subname", node.Attributes["value"].Value);
                    if (found != null)
                    {
                        node.Attributes["value"].Value = found.Attributes["value"].Value;
                    }
                }
            }

            // This second pass runs after the first one, so it sees the values that were already
            // resolved.
            foreach (XmlNode node in xdoc.ChildNodes[0].ChildNodes)
            {
                if(node.Attributes["desc"].Value== @"执行函数>")
                {
                    string subname = node.Attributes["value"].Value;
                    foreach (XmlNode subnode in xdoc.ChildNodes[0].ChildNodes)
                    {
                        if (subnode != node)
                        {
                            // Each other node's name is replaced in the function text by its
                            // subname, in document order. A name that is contained in a later
                            // node's name can therefore change that later name before its own
                            // replacement is tried.
                            subname = subname.Replace(subnode.Attributes["name"].Value, subnode.Attributes["subname"].Value);
                        }         
                    }
                    node.Attributes["subname"].Value = subname;
                }
            }

            string ret = xdoc.XmlToJson();
            // The trace is cleared, so each call to GetCalcInfo returns only the steps logged
            // since the previous call.
            xdoc = null;//清空xml内容
            index = 0;
            return ret;
        }

        /// <summary>
        /// 评标价计算接口
        /// </summary>
        /// <param name="Expression">计算表达式</param>
        /// <returns>评标价</returns>
        protected virtual decimal ExecExpression(string Expression)
        {
            string sBiaoJia = Expression;
            sBiaoJia = sBiaoJia.Replace(@"\r", "").Replace(@"\n", "");

            // Works like GetJJZ but logs no trace node.
            awk.L = sBiaoJia;

            decimal dBiaoJia = awk.Val;              

            return dBiaoJia;
        }
        #endregion
        
        /// <summary>
        /// Asc转化
        /// </summary>
        /// <param name="character">要变换的字符</param>
        /// <returns>返回变换后的值</returns>
        protected int Asc(string character)
        {
            // Only a single character is accepted. Any other length throws, including an empty
            // string.
            if (character.Length == 1)
            {
                System.Text.ASCIIEncoding asciiEncoding = new System.Text.ASCIIEncoding();
                // ASCIIEncoding replaces a non-ASCII character with '?', so such a character
                // returns 63.
                byte[] byteArray = asciiEncoding.GetBytes(character);
                return (int)byteArray[0];
            }
            else
            {
                throw new Exception("计算式有误");
            }
        }
        
    }
}
