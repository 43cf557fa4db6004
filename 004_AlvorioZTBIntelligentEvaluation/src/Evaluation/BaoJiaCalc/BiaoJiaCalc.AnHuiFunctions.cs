/*
 * Computes a reference bid value for a named formula and writes it to dValue, returning true when
 * the name matches and false otherwise. Each branch reads the 投标报价 column of the rows in
 * m_dvDanWeiList, and some also call GetAverageList or GetAverageValue. Arguments come
 * positionally from parlist, and several branches throw when the count is wrong. Each of
 * getvaluejamean and getdamaaverage has two identical branches, one with and one without a
 * trailing %.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.BaoJiaCalc
{
    /// <summary>
    /// 报价函数
    /// </summary>
    public partial class BiaoJiaCalc
    {
        /// <summary>
        /// 执行安徽标准报价函数
        /// </summary>
        /// <param name="fname"></param>
        /// <param name="parlist"></param>
        /// <param name="dValue"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected bool ExecDQAnHuiFunction(string fname, System.Collections.ArrayList parlist, ref decimal dValue)
        {
            #region 去掉一个最高价和最低价后的简单算术平均值
            // Needs more than 40 rows. It trims ceil(10%) of the row count, for example 45 rows →
            // 5, and then discounts the trimmed average by a percentage. For example, an average
            // of 1000 with a percentage of 5 gives 1000 × 0.95 = 950.
            if (fname.ToLower() == "getvaluejamean%")//去掉一个最高价和最低价后的简单算术平均值
            {
                decimal dbiaoduanjun = 0;//去头去尾后的标段均值
                // With 40 rows or fewer no value is computed and the branch throws instead.
                if (m_dvDanWeiList.Count > 40)
                {
                    //取得标段均值，从高到低排序后放入List<decimal>中
                    GetAverageList(m_dvDanWeiList, out dbiaoduanjun, (int)Math.Ceiling(m_dvDanWeiList.Count * 0.1));
                }
                else
                {
                    string sException = "评标基准信息文件与网上购买文件版本不一致";
                    throw new Exception(sException);
                }
                // dValue briefly holds the percentage taken from the "高分部与低分部偏差百分比" column, and
                // the next line overwrites it with the final result.
                dValue = GetAverageValue(m_dvDanWeiList, "高分部与低分部偏差百分比", 1, 1);
                dValue = dbiaoduanjun * (decimal.One - (dValue / 100));
                return true;
            }
            #endregion

            #region //函数名:去掉最高和最低各k1个及最高高或低于区段均值k2个百分点之外的各单位报价的去头去尾算术平均值
            // k1 is a fraction of the bid count to trim from each end, and k2 and k3 are the
            // inclusive lower and upper bounds of a bid band.
            if (fname.ToLower() == "getdamaaverage%")//函数名:大招标最高最低价函数
            {
                if (parlist.Count != 3) throw new Exception(@"xx");
                decimal k1 = Convert.ToDecimal(parlist[0]);
                decimal k2 = Convert.ToDecimal(parlist[1]);
                decimal k3 = Convert.ToDecimal(parlist[2]);
                //去掉最高和最低后的标段均值
                decimal bdjj = 0;
                // For example, 10 bids with k1 = 0.1 give ceil(1.0) = 1. With k1 = 0.5 the count
                // is 5, and 5 × 2 ≥ 10 makes the next line throw.
                decimal k1count = (int)Math.Ceiling(m_dvDanWeiList.Count * k1);
                // This guard ensures that trimming k1count from each end still leaves at least one
                // bid, so the division below never divides by zero.
                if (k1count * 2 >= m_dvDanWeiList.Count) throw new Exception(@"函数不支持");
                // When k1 is zero, nothing is trimmed, and the result is the plain average that
                // GetAverageList returns through its out parameter.
                if (k1count == 0)
                {
                    //取得标段均值，从高到低排序后放入List<decimal>中
                    GetAverageList(m_dvDanWeiList, out bdjj, 0);
                    dValue = bdjj;
                    return true;
                }
                List<decimal> temp = new List<decimal>();
                foreach (DataRowView drv in m_dvDanWeiList)
                {
                    //投标价
                    decimal tmpMark = Convert.ToDecimal(drv["投标报价"]);
                    temp.Add(Convert.ToDecimal(drv["投标报价"]));
                }
                // The sort is ascending, so index 0 is the lowest bid and the last index is the
                // highest.
                temp.Sort();
                if (k1count != 0)
                {
                    // Each pass drops the lowest and the highest remaining bid. If the two lowest
                    // remaining values are equal, the branch throws before removing anything.
                    for (int i = 0; i < k1count; i++)
                    {
                        if (temp[0] == temp[1]) throw new Exception(@"评标基准信息文件与网上购买文件版本不一致");
                        temp.RemoveAt(0);
                        temp.RemoveAt(temp.Count - 1);
                    }
                }

                for (int i = 0; i < temp.Count; i++)
                {
                    bdjj = bdjj + temp[i];
                }
                bdjj = bdjj / (temp.Count);
                // up and down both keep the trimmed overall average for the out-of-band formulas
                // below.
                decimal up = bdjj;
                decimal down = bdjj;
                temp.Clear();
                // The second pass keeps only bids between k2 and k3 inclusive, taken from all rows
                // and not from the trimmed list.
                foreach (DataRowView drv in m_dvDanWeiList)
                {
                    //投标价
                    decimal tmpMark = Convert.ToDecimal(drv["投标报价"]);
                    if ((tmpMark >= k2) && (tmpMark <= k3))
                    {
                        temp.Add(tmpMark);
                    }
                }
                temp.Sort();
                // Trimming of the band only happens when it holds at least 3 bids.
                bool more = (temp.Count >= 3);
                if (more == true)
                {
                    if (k1count != 0)
                    {
                        for (int i = 0; i < k1count; i++)
                        {
                            // The loop stops once the remaining count is no larger than twice the
                            // passes done. For example, 3 band bids with k1count = 2 leave 1 bid
                            // after one pass. The check never lets the list run empty.
                            if (temp.Count <= i * 2)
                            {
                                break;
                            }
                            temp.RemoveAt(0);
                            temp.RemoveAt(temp.Count - 1);
                        }
                    }
                }
                bdjj = 0;
                for (int i = 0; i < temp.Count; i++)
                {
                    bdjj = bdjj + temp[i];
                }
                // If no bid lies in [k2, k3], temp is empty and the band average counts as 0.
                bdjj = (temp.Count > 0) ? bdjj / (temp.Count) : 0;
                // Every kept bid lies in [k2, k3], so their mean does too. The first two branches
                // are therefore reached only through the empty-band value 0, with k2 > 0 or k3 < 0
                // respectively.
                if (k2 > bdjj)
                {
                    // For example, up = 1000, k2 = 90 and k3 = 110 give (1000 × 10 + 90 × 110) /
                    // 100 = 199.
                    dValue = ((up * (100 - k2)) + (k2 * k3)) / 100;
                }
                else if (k3 < bdjj)
                {
                    dValue = ((down * (100 - k2)) + (k2 * k3)) / 100;
                }
                else
                {
                    dValue = bdjj;
                }
                return true;
            }
            #endregion

            #region GetValue9451%,算术平均值，算术平均值的参数依次是30%的权重，30%，20百分点的最小区间，20百分点的最大区间值
            // The bid band is [dPer9451 × dPer20, dPer9451 × dPer30]. For example, 1000, 0.9 and
            // 0.8 give [800, 900]. Only the first three arguments feed the calculation.
            if (fname.ToLower() == "getvalue9451%")
            {
                if (parlist.Count != 5) throw new Exception(@"参数个数不等于5");
                decimal dPer9451 = Convert.ToDecimal(parlist[0]);
                decimal dPer30 = Convert.ToDecimal(parlist[1]);
                decimal dPer20 = Convert.ToDecimal(parlist[2]);
                int range20ms = Convert.ToInt32(parlist[3]);
                int range20mx = Convert.ToInt32(parlist[4]);

                decimal dBD9 = dPer9451 * dPer30;
                decimal dBD2 = dPer9451 * dPer20;
                decimal dBDAvg;
                decimal dBDTemp = 0;
                int nBDCount = 0;

                //取得标段均值，从高到低排序后放入List<decimal>中
                GetAverageList(m_dvDanWeiList, out dBDAvg, 0);
                // Bids above the upper limit or below the lower limit are skipped, and both limits
                // are inclusive.
                foreach (DataRowView drv in m_dvDanWeiList)
                {
                    decimal tmpMark = Convert.ToDecimal(drv["投标报价"]);
                    if (tmpMark > dBD9) continue;
                    if (tmpMark < dBD2) continue;
                    dBDTemp += tmpMark;
                    nBDCount++;
                }
                // The band average is rounded to 2 places with midpoints going away from zero. If
                // no bid lies in the band, the overall untrimmed average from GetAverageList is
                // rounded the same way instead.
                if (nBDCount > 0)
                    dValue = Math.Round(dBDTemp / nBDCount, 2, MidpointRounding.AwayFromZero);
                else // 如果所有的单位都不符合要求的话，那么取全部投标人报价的算术平均值。
                    dValue = Math.Round(dBDAvg, 2, MidpointRounding.AwayFromZero);
                return true;
            }
            #endregion
            #region GetValue9451RangeNoLimit%,小于基准价的比例不设最低限的算术平均值，算术平均值的参数依次是比例，20百分点的最小区间，20百分点的最大区间值
            // This works like getvalue9451%, but the upper limit is dPer9451 itself and only the
            // lower limit is scaled by dPer20.
            if (fname.ToLower() == "getvalue9451rangenolimit%")
            {
                if (parlist.Count != 4) throw new Exception(@"参数个数不等于4");
                decimal dPer9451 = Convert.ToDecimal(parlist[0]);
                decimal dPer20 = Convert.ToDecimal(parlist[1]);
                int range20ms = Convert.ToInt32(parlist[2]);
                int range20mx = Convert.ToInt32(parlist[3]);

                // Math.Round(decimal, int) without a mode rounds midpoints to even, unlike the
                // away-from-zero rounding used for the results.
                decimal dBD9 = Math.Round(dPer9451, 2);
                decimal dBD2 = dPer9451 * dPer20;
                decimal dBDAvg;
                decimal dBDTemp = 0;
                int nBDCount = 0;

                //取得标段均值，从高到低排序后放入List<decimal>中
                GetAverageList(m_dvDanWeiList, out dBDAvg, 0);
                foreach (DataRowView drv in m_dvDanWeiList)
                {
                    decimal tmpMark = Convert.ToDecimal(drv["投标报价"]);
                    if (tmpMark > dBD9) continue;
                    if (tmpMark < dBD2) continue;
                    dBDTemp += tmpMark;
                    nBDCount++;
                }
                if (nBDCount > 0)
                    dValue = Math.Round(dBDTemp / nBDCount, 2, MidpointRounding.AwayFromZero);
                else // 如果所有的单位都不符合要求的话，那么取全部投标人报价的算术平均值。
                    dValue = Math.Round(dBDAvg, 2, MidpointRounding.AwayFromZero);
                return true;
            }
            #endregion

            #region 安徽版替代的函数名


            // Both names run the same calculation. The threshold is parlist[0] × parlist[1] / 100,
            // so 1,000,000 and 85 give 850,000.
            if ((fname.ToLower() == "估算值修正法") || (fname.ToLower() == "估算投标价修正法"))
            {
                if (parlist.Count != 2) throw new Exception(@"评标基准信息文件与网上购买文件版本不一致");
                decimal zbkzjnke = Convert.ToDecimal(parlist[0]);
                decimal xzlk = zbkzjnke * Convert.ToDecimal(parlist[1]) / 100;
                decimal xzljs = 0;
                decimal sum1 = 0;
                int i = 0;
                foreach (DataRowView drv in m_dvDanWeiList)
                {
                    //投标价
                    decimal tmpMark = Convert.ToDecimal(drv["投标报价"]);
                    // Only bids strictly above the threshold are averaged.
                    if (tmpMark > xzlk)
                    {
                        i++;
                        sum1 = sum1 + tmpMark;
                    }
                }
                // When no bid exceeds the threshold, xzljs stays 0, and the result is 0.
                if (i != 0)
                {
                    xzljs = sum1 / i;
                }
                dValue = Math.Round(xzljs, 2, MidpointRounding.AwayFromZero);
                return true;
            }
            // The trim count of 1 is passed to GetAverageList, and its out average is rounded to 2
            // places with midpoints going away from zero.
            if (fname.ToLower() == "计算去掉1个最高价和1个最低价的平均值%")//去掉一个最高价和一个最低价求算术平均值
            {
                //取得标段均值，从高到低排序后放入List<decimal>中
                GetAverageList(m_dvDanWeiList, out decimal bdv, 1);
                dValue = Math.Round(bdv, 2, MidpointRounding.AwayFromZero);
                return true;
            }
            #endregion

            // 下面是一些函数
            #region 去掉一个最高价和一个最低价后的简单算术平均值

            if (fname.ToLower() == "getvaluejamean")//去掉一个最高价和最低价后的简单算术平均值
            {
                // This is the same computation as getvaluejamean%, including the 40-row minimum
                // and the percentage discount.
                decimal dbiaoduanjun = 0;//去头去尾后的标段均值
                if (m_dvDanWeiList.Count > 40)
                {
                    //取得标段均值，从高到低排序后放入List<decimal>中
                    GetAverageList(m_dvDanWeiList, out dbiaoduanjun, (int)Math.Ceiling(m_dvDanWeiList.Count * 0.1));
                }
                else
                {
                    string sException = "评标基准信息文件与网上购买文件版本不一致";
                    throw new Exception(sException);
                }
                dValue = GetAverageValue(m_dvDanWeiList, "高分部与低分部偏差百分比", 1, 1);
                dValue = dbiaoduanjun * (decimal.One - (dValue / 100));
                return true;
            }
            #endregion
            #region //函数名:去掉最高和最低各k1个及最高高或低于区段均值k2个百分点之外的各单位报价的去头去尾算术平均值
            // This mirrors getdamaaverage% step for step, so the same preconditions and
            // empty-band case apply.
            if (fname.ToLower() == "getdamaaverage")//函数名:大招标最高最低价函数
            {
                if (parlist.Count != 3) throw new Exception(@"xx");
                decimal k1 = Convert.ToDecimal(parlist[0]);
                decimal k2 = Convert.ToDecimal(parlist[1]);
                decimal k3 = Convert.ToDecimal(parlist[2]);

                //去掉最高和最低后的标段均值
                decimal bdjj = 0;
                decimal k1count = (int)Math.Ceiling(m_dvDanWeiList.Count * k1);
                if (k1count * 2 >= m_dvDanWeiList.Count) throw new Exception(@"函数不支持");
                if (k1count == 0)
                {
                    //取得标段均值，从高到低排序后放入List<decimal>中
                    GetAverageList(m_dvDanWeiList, out bdjj, 0);
                    dValue = bdjj;
                    return true;
                }
                List<decimal> temp = new List<decimal>();
                foreach (DataRowView drv in m_dvDanWeiList)
                {
                    //投标价
                    decimal tmpMark = Convert.ToDecimal(drv["投标报价"]);
                    temp.Add(Convert.ToDecimal(drv["投标报价"]));
                }
                temp.Sort();
                if (k1count != 0)
                {
                    for (int i = 0; i < k1count; i++)
                    {
                        if (temp[0] == temp[1]) throw new Exception(@"评标基准信息文件与网上购买文件版本不一致");
                        temp.RemoveAt(0);
                        temp.RemoveAt(temp.Count - 1);
                    }
                }

                for (int i = 0; i < temp.Count; i++)
                {
                    bdjj = bdjj + temp[i];
                }
                // As in the % branch, the earlier guard keeps temp non-empty here.
                bdjj = bdjj / (temp.Count);
                decimal up = bdjj;
                decimal down = bdjj;
                temp.Clear();
                foreach (DataRowView drv in m_dvDanWeiList)
                {
                    //投标价
                    decimal tmpMark = Convert.ToDecimal(drv["投标报价"]);
                    if ((tmpMark >= k2) && (tmpMark <= k3))
                    { temp.Add(tmpMark); }
                }
                temp.Sort();

                bool more = (temp.Count >= 3);
                if (more == true)
                {
                    if (k1count != 0)
                    {
                        for (int i = 0; i < k1count; i++)
                        {
                            if (temp.Count <= i * 2)
                            {
                                break;
                            }
                            temp.RemoveAt(0);
                            temp.RemoveAt(temp.Count - 1);
                        }
                    }
                }
                bdjj = 0;
                for (int i = 0; i < temp.Count; i++)
                {
                    bdjj = bdjj + temp[i];
                }
                bdjj = (temp.Count > 0) ? bdjj / (temp.Count) : 0;
                if (k2 > bdjj)
                { dValue = ((up * (100 - k2)) + (k2 * k3)) / 100; }
                else if (k3 < bdjj)
                { dValue = ((down * (100 - k2)) + (k2 * k3)) / 100; }
                else
                { dValue = bdjj; }
                return true;
            }
            #endregion
            // No name matched, so dValue is left as the caller passed it.
            return false;
        }

    }
}
