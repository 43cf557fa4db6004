/*
 * Shows and copies two rows of five labels, one row of Qdjmssh values and one of MachineMac
 * values. The constructor only keeps references to twelve form labels. BindDZBSTZInfo reads the
 * shared listTbTz_QingDanMessage from GlobalQingBiao.gDate.gTbtz_Qdxx and reduces it to distinct
 * (Qdjmssh, MachineMac) pairs. It then writes pair i into the i-th text label of both rows.
 * CopyDZBSTZInfo reads back whatever the labels currently show and puts it on the clipboard as one
 * text block. Its output therefore reflects the last bind plus any text the labels held before it.
 */
using DSkin.Controls;
using Alvorio.QB.QingBiaoModel;
using Alvorio.ZTBIntelligentEvaluation.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Alvorio.QB.QingBiaoFormHelper
{
    public class QingBiaoCheckFormHelper
    {
        //确认清标报告
        public DSkinLabel _QBJMSNOLbl;
        public DSkinLabel _QBJMSNOLblText1;
        public DSkinLabel _QBJMSNOLblText2;
        public DSkinLabel _QBJMSNOLblText3;
        public DSkinLabel _QBJMSNOLblText4;
        public DSkinLabel _QBJMSNOLblText5;

        //投标文件确认
        public DSkinLabel _QBMACLbl;
        public DSkinLabel _QBMACLblText1;
        public DSkinLabel _QBMACLblText2;
        public DSkinLabel _QBMACLblText3;
        public DSkinLabel _QBMACLblText4;
        public DSkinLabel _QBMACLblText5;

        /// <summary>
        /// Only stores the references and checks none of them. Both BindDZBSTZInfo and
        /// CopyDZBSTZInfo read or write .Text on these labels, so each one passed in must be
        /// non-null.
        /// </summary>
        public QingBiaoCheckFormHelper(DSkinLabel QBJMSNOLbl, DSkinLabel QBJMSNOLblText1,
            DSkinLabel QBJMSNOLblText2, DSkinLabel QBJMSNOLblText3,
            DSkinLabel QBJMSNOLblText4, DSkinLabel QBJMSNOLblText5,
            DSkinLabel QBMACLbl, DSkinLabel QBMACLblText1,
            DSkinLabel QBMACLblText2, DSkinLabel QBMACLblText3,
             DSkinLabel QBMACLblText4, DSkinLabel QBMACLblText5)
        {
            _QBJMSNOLbl = QBJMSNOLbl;

            _QBJMSNOLblText1 = QBJMSNOLblText1;
            _QBJMSNOLblText2 = QBJMSNOLblText2;
            _QBJMSNOLblText3 = QBJMSNOLblText3;
            _QBJMSNOLblText4 = QBJMSNOLblText4;
            _QBJMSNOLblText5 = QBJMSNOLblText5;

            _QBMACLbl = QBMACLbl;

            _QBMACLblText1 = QBMACLblText1;
            _QBMACLblText2 = QBMACLblText2;
            _QBMACLblText3 = QBMACLblText3;
            _QBMACLblText4 = QBMACLblText4;
            _QBMACLblText5 = QBMACLblText5;

        }

        //数据写入窗体
        public void BindDZBSTZInfo()
        {
            // The GroupBy/First pass keeps the first entry of each distinct (Qdjmssh, MachineMac)
            // pair, in first-seen order. For example, (A,m1),(A,m1),(B,m1) becomes (A,m1),(B,m1),
            // giving tzCount 2. ToList builds a new list, so the global list is left unaltered.
            List<QingBiao_Data_TbTz_QingDanMessage> TbTz_QingDanMessage = GlobalQingBiao.gDate.gTbtz_Qdxx.listTbTz_QingDanMessage;
            //分组，根据识别号和制作用签章机器哭识别码
            TbTz_QingDanMessage = TbTz_QingDanMessage.GroupBy(p => new { p.Qdjmssh, p.MachineMac }).Select(g => g.First()).ToList();
            // Only counts from 1 to 3 fill labels one by one; any count of 4 or more shows at most
            // the first five.
            int tzCount = TbTz_QingDanMessage.Count;
            // An empty list leaves through the else branch without touching any label, so every
            // label keeps its previous text.
            if (tzCount > 0)
            {
                // For 1 to 3 pairs, only the matching slots are written. Slots beyond the count
                // are neither cleared nor set to "/", unlike the fifth slot in the four-or-more
                // branch.
                if (tzCount < 4)
                {
                    if (tzCount == 1)
                    {
                        _QBJMSNOLblText1.Text = TbTz_QingDanMessage[0].Qdjmssh;
                        _QBMACLblText1.Text = TbTz_QingDanMessage[0].MachineMac;
                    }
                    else if (tzCount == 2 || tzCount == 3)
                    {
                        if (tzCount == 2)
                        {
                            _QBJMSNOLblText1.Text = TbTz_QingDanMessage[0].Qdjmssh;
                            _QBMACLblText1.Text = TbTz_QingDanMessage[0].MachineMac;
                            _QBJMSNOLblText2.Text = TbTz_QingDanMessage[1].Qdjmssh;
                            _QBMACLblText2.Text = TbTz_QingDanMessage[1].MachineMac;
                        }
                        else if (tzCount == 3)
                        {
                            _QBJMSNOLblText1.Text = TbTz_QingDanMessage[0].Qdjmssh;
                            _QBMACLblText1.Text = TbTz_QingDanMessage[0].MachineMac;
                            _QBJMSNOLblText2.Text = TbTz_QingDanMessage[1].Qdjmssh;
                            _QBMACLblText2.Text = TbTz_QingDanMessage[1].MachineMac;
                            _QBJMSNOLblText3.Text = TbTz_QingDanMessage[2].Qdjmssh;
                            _QBMACLblText3.Text = TbTz_QingDanMessage[2].MachineMac;
                        }
                    }
                }
                else
                {
                    // With 6 or more distinct pairs, only entries 0 to 4 are shown, e.g. 6 pairs
                    // leave one unlisted.
                    _QBJMSNOLblText1.Text = TbTz_QingDanMessage[0].Qdjmssh;
                    _QBMACLblText1.Text = TbTz_QingDanMessage[0].MachineMac;
                    _QBJMSNOLblText2.Text = TbTz_QingDanMessage[1].Qdjmssh;
                    _QBMACLblText2.Text = TbTz_QingDanMessage[1].MachineMac;
                    _QBJMSNOLblText3.Text = TbTz_QingDanMessage[2].Qdjmssh;
                    _QBMACLblText3.Text = TbTz_QingDanMessage[2].MachineMac;
                    _QBJMSNOLblText4.Text = TbTz_QingDanMessage[3].Qdjmssh;
                    _QBMACLblText4.Text = TbTz_QingDanMessage[3].MachineMac;
                    // The fifth slot gets "/" when there are exactly four pairs.
                    _QBJMSNOLblText5.Text = tzCount > 4 ? TbTz_QingDanMessage[4].Qdjmssh : "/";
                    _QBMACLblText5.Text = tzCount > 4 ? TbTz_QingDanMessage[4].MachineMac : "/";
                }

            }
            else
            {
                return;
            }


        }

        //拷贝标识符赋值
        public bool CopyDZBSTZInfo()
        {
            // Any exception while reading the labels or setting the clipboard is logged with its
            // stack trace and reported as false rather than thrown.
            try
            {
                string str_qbjmsnoLbl = _QBJMSNOLbl.Text, str_qbjmsnoLblText1 = _QBJMSNOLblText1.Text, str_qbjmsnoLblText2 = _QBJMSNOLblText2.Text, str_qbjmsnoLblText3 = _QBJMSNOLblText3.Text, str_qbjmsnoLblText4 = _QBJMSNOLblText4.Text, str_qbjmsnoLblText5 = _QBJMSNOLblText5.Text;
                string str_qbmacLbl = _QBMACLbl.Text, str_qbmacLblText1 = _QBMACLblText1.Text, str_qbmacLblText2 = _QBMACLblText2.Text, str_qbmacLblText3 = _QBMACLblText3.Text, str_qbmacLblText4 = _QBMACLblText4.Text, str_qbmacLblText5 = _QBMACLblText5.Text;
                
                // Starts with the _QBJMSNOLbl caption, then one line for each slot 1 to 5 behind a
                // fixed caption, then a fixed line that introduces the MAC block. Each piece ends
                // in \r\n, and label text is copied exactly as shown, including "/" or stale text.
                string str_All = str_qbjmsnoLbl + "\r\n" + "企业甲：" + str_qbjmsnoLblText1 + "\r\n" + "企业乙：" + str_qbjmsnoLblText2 + "\r\n" + "企业丙：" + str_qbjmsnoLblText3 + "\r\n" + "企业丁：" + str_qbjmsnoLblText4 + "\r\n" + "企业戊：" + str_qbjmsnoLblText5 + "\r\n" + "生成PDF报告的PDF代理机器Mac：\r\n";
                // Appends the MAC block in the same shape, so the result always has two heading
                // labels plus ten slot lines, however many pairs were bound.
                str_All = str_All + str_qbmacLbl + "\r\n" + "企业甲：" + str_qbmacLblText1 + "\r\n" + "企业乙：" + str_qbmacLblText2 + "\r\n" + "企业丙：" + str_qbmacLblText3 + "\r\n" + "企业丁：" + str_qbmacLblText4 + "\r\n" + "企业戊：" + str_qbmacLblText5 + "\r\n";

                // Called with only the object argument, SetDataObject does not keep the data after
                // the application exits. Off an STA thread it throws, which ends in the catch
                // below.
                Clipboard.SetDataObject(str_All);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write2LogFiles("CopyDZBSTZInfo" + ex.Message + Environment.NewLine + ex.StackTrace);
                return false;

            }


        }
    }
}
