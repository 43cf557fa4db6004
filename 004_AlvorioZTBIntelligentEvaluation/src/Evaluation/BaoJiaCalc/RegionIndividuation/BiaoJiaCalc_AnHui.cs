/*
 * Computes the Anhui variants of named bid-price formula functions. CallExtFunction compares the
 * upper-cased fname with a fixed set of names and reads positional arguments from parlist. It
 * writes the result into dValue by reference and returns true; an unmatched name returns false.
 * Most functions scan the "dTouBiaoBaoJia" column of every row in the inherited view
 * m_dvDanWeiList, or call the inherited helpers GetAverageValue and GetAssignedRowValue, while
 * C-11, C-12 and C-13 read inherited scalar fields instead. Functions that take arguments throw
 * when parlist has the wrong count, and most results are rounded to two decimals with midpoints
 * away from zero. C-10 draws its sample through GetRandomIndex, which uses a cryptographic
 * generator with rejection sampling.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Security.Cryptography;

namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.BaoJiaCalc.RegionIndividuation
{
    /// <summary>
    /// Subclass of BiaoJiaCalc that adds these formula names through CallExtFunction; the
    /// constructor only passes DQInfo to the base.
    /// </summary>
    public class BiaoJiaCalc_AnHui : BiaoJiaCalc
    {
        /// <summary>
        /// 安徽投标报价算法
        /// </summary>
        /// <param name="DQInfo"></param>
        public BiaoJiaCalc_AnHui(string DQInfo)
            : base(DQInfo)
        { }

        /// <summary>
        /// 安徽省 企业投标报价算法插件
        /// </summary>
        /// <param name="parlist"></param>
        /// <param name="dValue"></param>
        /// <returns></returns>
        protected override bool CallExtFunction(string fname, ArrayList parlist, ref decimal dValue)
        {
            // A-1 blends the field-wide figure from GetAverageValue with a scaled price: average ×
            // weight + price × rate × (1 − weight). Here rate is used as a plain multiplier and is
            // not divided by 100. For example, average 100, weight 0.4, price 120 and rate 0.9
            // give 40 + 108 × 0.6 = 104.80. Because fname is upper-cased first, "a-1" also
            // matches.
            if (fname.ToUpper().Equals("A-1"))
            {
                if (parlist.Count == 3)
                {
                    decimal dWeight = Convert.ToDecimal(parlist[0]);
                    decimal dPrice = Convert.ToDecimal(parlist[1]);
                    decimal dRate = Convert.ToDecimal(parlist[2]);
                    decimal dAverage = GetAverageValue(m_dvDanWeiList, "dTouBiaoBaoJia", 0, 0);

                    dValue = Math.Round(dAverage * dWeight + dPrice * dRate * (1 - dWeight), 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    throw new Exception("函数 A-1 参数错误");
                }
                return true;
            }

            if (fname.ToUpper().Equals("A-2"))
            {
                // A-2 returns GetAssignedRowValue for column "标准标底" with arguments 1 and "ASC",
                // and leaves it unrounded.
                dValue = GetAssignedRowValue(m_dvDanWeiList, "标准标底", 1, "ASC");
                return true;
            }

            if (fname.ToUpper().Equals("A-3"))
            {
                // A-3 returns the same GetAverageValue(…, 0, 0) figure as A-1, rounded to two
                // decimals; it ignores parlist.
                dValue = Math.Round(GetAverageValue(m_dvDanWeiList, "dTouBiaoBaoJia", 0, 0), 2, MidpointRounding.AwayFromZero);
                return true;
            }

            // GLME returns the lowest bid strictly above average × rate / 100. For example, an
            // average of 200 and a rate of 85 give a limit of 170, and bids 160, 175 and 190 yield
            // 175.
            if (fname.ToUpper().Equals("GLME"))
            {
                if (parlist.Count == 1)
                {
                    decimal dRate = Convert.ToDecimal(parlist[0]);
                    // Starting at decimal.MaxValue lets the first qualifying bid replace it. If no
                    // bid exceeds the limit, the result stays decimal.MaxValue, because rounding
                    // does not change it.
                    dValue = decimal.MaxValue;
                    decimal dLimit = GetAverageValue(m_dvDanWeiList, "dTouBiaoBaoJia", 0, 0) * dRate / 100;

                    foreach (DataRowView rowView in m_dvDanWeiList)
                    {
                        decimal dBaoJia = Convert.ToDecimal(rowView["dTouBiaoBaoJia"]);
                        if (dBaoJia > dLimit)
                        {
                            dValue = dValue > dBaoJia ? dBaoJia : dValue;
                        }
                    }

                    dValue = Math.Round(dValue, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    throw new Exception("函数 glme 参数错误");
                }
                return true;
            }

            // A-4 only rounds its single argument, for example 12.345 becomes 12.35 because
            // midpoints round away from zero.
            if (fname.ToUpper().Equals("A-4"))
            {
                if (parlist.Count == 1)
                {
                    dValue = Math.Round(Convert.ToDecimal(parlist[0]), 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    throw new Exception("函数 A-4 参数错误");
                }
                return true;
            }

            // A-5 multiplies a field-wide figure by the coefficient. With fewer than 5 rows it
            // calls GetAverageValue with 0, 0, and with 5 or more it calls it with 1, 1.
            if (fname.ToUpper().Equals("A-5"))
            {
                if (parlist.Count == 1)
                {
                    decimal dXiShu = Convert.ToDecimal(parlist[0]);

                    if (m_dvDanWeiList.Count < 5)
                    {
                        dValue = GetAverageValue(m_dvDanWeiList, "dTouBiaoBaoJia", 0, 0);
                    }
                    else
                    {
                        dValue = GetAverageValue(m_dvDanWeiList, "dTouBiaoBaoJia", 1, 1);
                    }

                    dValue = Math.Round(dValue * dXiShu, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    throw new Exception("函数 A-5 参数错误");
                }
                return true;
            }

            // B-1 averages two figures and ignores parlist. Under 5 rows it pairs
            // GetAverageValue(0, 0) with row 1 of "标准标底". From 5 rows up it pairs
            // GetAverageValue(1, 1) with row 2 of "投标标底价". For example, 100 and 110 give 105.00.
            if (fname.ToUpper().Equals("B-1"))
            {
                decimal dBiaoDi = 0;

                if (m_dvDanWeiList.Count < 5)
                {
                    dValue = GetAverageValue(m_dvDanWeiList, "dTouBiaoBaoJia", 0, 0);
                    dBiaoDi = GetAssignedRowValue(m_dvDanWeiList, "标准标底", 1, "ASC");
                }
                else
                {
                    dValue = GetAverageValue(m_dvDanWeiList, "dTouBiaoBaoJia", 1, 1);
                    dBiaoDi = GetAssignedRowValue(m_dvDanWeiList, "投标标底价", 2, "ASC");
                }

                dValue = (dValue + dBiaoDi) / 2;
                dValue = Math.Round(dValue, 2, MidpointRounding.AwayFromZero);
                return true;
            }

            // B-2 averages only the bids at or below the GetAverageValue figure; the test is
            // inclusive, unlike the strict "<" used by C-2, C-3 and C-4.
            if (fname.ToUpper().Equals("B-2"))
            {
                decimal dAverage = GetAverageValue(m_dvDanWeiList, "dTouBiaoBaoJia", 0, 0);
                decimal dSum = 0;
                int iCount = 0;

                foreach (DataRowView rowView in m_dvDanWeiList)
                {
                    decimal dBaoJia = Convert.ToDecimal(rowView["dTouBiaoBaoJia"]);
                    if (dBaoJia <= dAverage)
                    {
                        dSum += dBaoJia;
                        iCount++;
                    }
                }

                dValue = Math.Round(dSum / iCount, 2, MidpointRounding.AwayFromZero);
                return true;
            }

            // B-3 takes base, rate as a percentage, and coefficient. It keeps bids at or above 90%
            // of base, averages them, and blends the result with base. With fewer than 5 kept it
            // uses their plain mean, or 0 if none. With 5 or more it drops one highest and one
            // lowest value. Example: base 100, rate 40, coefficient 0.98, bids 95, 98, 100, 102,
            // 105: (500 − 105 − 95) / 3 = 100, so (40 + 60) × 0.98 = 98.00.
            if (fname.ToUpper().Equals("B-3"))
            {
                if (parlist.Count == 3)
                {
                    decimal dBiaoDi = Convert.ToDecimal(parlist[0]);
                    // The rate argument is a percentage and becomes a fraction here, so 40 means
                    // 0.4 in the blend below.
                    decimal dRate = Convert.ToDecimal(parlist[1]) / 100;
                    decimal dXiShu = Convert.ToDecimal(parlist[2]);
                    decimal dLowLimit = dBiaoDi * 0.9m;

                    decimal dSum = 0;
                    int iCount = 0;
                    decimal dMax = decimal.MinValue;
                    decimal dMin = decimal.MaxValue;

                    foreach (DataRowView rowView in m_dvDanWeiList)
                    {
                        decimal dBaoJia = Convert.ToDecimal(rowView["dTouBiaoBaoJia"]);
                        if (dBaoJia >= dLowLimit)
                        {
                            dSum += dBaoJia;
                            iCount++;
                            // Max and min are tracked over kept bids only; the five-or-more branch
                            // subtracts exactly one of each, even when several bids share that
                            // value.
                            dMax = dBaoJia > dMax ? dBaoJia : dMax;
                            dMin = dBaoJia < dMin ? dBaoJia : dMin;
                        }
                    }

                    if (iCount < 5)
                    {
                        dValue = (dBiaoDi * dRate + (iCount == 0 ? 0 : dSum / iCount) * (1 - dRate)) * dXiShu;
                    }
                    else
                    {
                        dValue = (dBiaoDi * dRate + (dSum - dMax - dMin) / (iCount - 2) * (1 - dRate)) * dXiShu;
                    }

                    dValue = Math.Round(dValue, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    throw new Exception("函数 B-3 参数错误");
                }
                return true;
            }

            // B-4 takes base, low and high percentages and averages in two passes. The first pass
            // averages bids inside [base × low / 100, base × high / 100], giving 0 if none
            // qualify. The second averages bids from the low bound up to that first mean,
            // inclusive. Example: base 1000, 80 and 110 give the range [800, 1100]; bids 750, 850,
            // 900, 1000 and 1200 give a first mean of 916.67 and a result of (850 + 900) / 2 =
            // 875.00.
            if (fname.ToUpper().Equals("B-4"))
            {
                if (parlist.Count == 3)
                {
                    decimal dBase = Convert.ToDecimal(parlist[0]);
                    decimal dLowRate = Convert.ToDecimal(parlist[1]);
                    decimal dHighRate = Convert.ToDecimal(parlist[2]);
                    decimal dLow = dBase * dLowRate / 100;
                    decimal dHigh = dBase * dHighRate / 100;

                    decimal dSum = 0;
                    int iCount = 0;
                    foreach (DataRowView rowView in m_dvDanWeiList)
                    {
                        decimal dBaoJia = Convert.ToDecimal(rowView["dTouBiaoBaoJia"]);
                        if (dBaoJia >= dLow && dBaoJia <= dHigh)
                        {
                            dSum += dBaoJia;
                            iCount++;
                        }
                    }
                    decimal dFirstAverage = iCount == 0 ? 0 : dSum / iCount;

                    dSum = 0;
                    iCount = 0;
                    foreach (DataRowView rowView in m_dvDanWeiList)
                    {
                        decimal dBaoJia = Convert.ToDecimal(rowView["dTouBiaoBaoJia"]);
                        // The upper bound of the second pass is the first-pass mean, not dHigh.
                        // That mean never exceeds dHigh, so this pass only narrows the first
                        // pass's range from above.
                        if (dBaoJia >= dLow && dBaoJia <= dFirstAverage)
                        {
                            dSum += dBaoJia;
                            iCount++;
                        }
                    }

                    dValue = iCount == 0 ? 0 : dSum / iCount;
                    dValue = Math.Round(dValue, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    throw new Exception("函数 B-4 参数错误");
                }
                return true;
            }

            // B-6 is the first pass of B-4 on its own: the mean of bids inside the percentage
            // range around base, or 0 if none fall in it.
            if (fname.ToUpper().Equals("B-6"))
            {
                if (parlist.Count == 3)
                {
                    decimal dBase = Convert.ToDecimal(parlist[0]);
                    decimal dLowRate = Convert.ToDecimal(parlist[1]);
                    decimal dHighRate = Convert.ToDecimal(parlist[2]);
                    decimal dLow = dBase * dLowRate / 100;
                    decimal dHigh = dBase * dHighRate / 100;

                    decimal dSum = 0;
                    int iCount = 0;
                    foreach (DataRowView rowView in m_dvDanWeiList)
                    {
                        decimal dBaoJia = Convert.ToDecimal(rowView["dTouBiaoBaoJia"]);
                        if (dBaoJia >= dLow && dBaoJia <= dHigh)
                        {
                            dSum += dBaoJia;
                            iCount++;
                        }
                    }

                    dValue = iCount == 0 ? 0 : dSum / iCount;
                    dValue = Math.Round(dValue, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    throw new Exception("函数 B-6 参数错误");
                }
                return true;
            }

            // C-1 takes a minimum count, a trim count, a base and a reduction percentage, and
            // sorts the bids ascending first. At or above the trim count it returns a low bid
            // after dropping the lowest distinct values. Otherwise it optionally drops the
            // extremes and then averages the means of 5%-wide bands below base.
            if (fname.ToUpper().Equals("C-1"))
            {
                if (parlist.Count == 4)
                {
                    int iMinCount = Convert.ToInt32(parlist[0]);
                    int iTrimCount = Convert.ToInt32(parlist[1]);
                    decimal dBase = Convert.ToDecimal(parlist[2]);
                    decimal dXiaFu = Convert.ToDecimal(parlist[3]);

                    List<decimal> listBaoJia = new List<decimal>();
                    foreach (DataRowView rowView in m_dvDanWeiList)
                    {
                        listBaoJia.Add(Convert.ToDecimal(rowView["dTouBiaoBaoJia"]));
                    }
                    listBaoJia.Sort();

                    if (m_dvDanWeiList.Count >= iTrimCount)
                    {
                        // Math.Round on a double rounds midpoints to even, unlike the decimal
                        // rounding used elsewhere, so 25 rows give 2.5 and remove 2 groups.
                        int iRemove = (int)Math.Round(m_dvDanWeiList.Count * 0.1, 0);
                        // Each pass removes the current lowest element, but only counts a step
                        // when the next element differs. A run of equal lowest bids therefore goes
                        // as one group. For example, 90, 90, 95 with one step removes both 90s and
                        // returns 95. The loop also stops when one element is left.
                        while (iRemove != 0 && listBaoJia.Count != 1)
                        {
                            decimal dFirst = listBaoJia[0];
                            listBaoJia.RemoveAt(0);
                            if (dFirst != listBaoJia[0])
                            {
                                iRemove--;
                            }
                        }

                        dValue = Math.Round(listBaoJia[0], 2, MidpointRounding.AwayFromZero);
                        return true;
                    }

                    // Between the minimum count and the trim count, one highest and one lowest bid
                    // are dropped before banding; below the minimum count all bids stay.
                    if (m_dvDanWeiList.Count >= iMinCount)
                    {
                        listBaoJia.RemoveAt(listBaoJia.Count - 1);
                        listBaoJia.RemoveAt(0);
                    }

                    // This builds 20 bands stepping down 5% of base from 100% to 0%; bids above
                    // base or below zero fall into no band.
                    List<List<decimal>> listGroups = new List<List<decimal>>();
                    int iPercent = 100;
                    while (iPercent != 0)
                    {
                        decimal dUpper = dBase * iPercent / 100;
                        iPercent -= 5;
                        decimal dLower = dBase * iPercent / 100;

                        List<decimal> listGroup = new List<decimal>();
                        foreach (decimal dBaoJia in listBaoJia)
                        {
                            // iPercent has already been lowered, so this condition holds only for
                            // the first band. That band is closed at 100% of base, while every
                            // lower band excludes its upper edge so that no bid is counted twice.
                            if (iPercent + 5 == 100)
                            {
                                if (dBaoJia >= dLower && dBaoJia <= dUpper)
                                {
                                    listGroup.Add(dBaoJia);
                                }
                            }
                            else if (dBaoJia >= dLower && dBaoJia < dUpper)
                            {
                                listGroup.Add(dBaoJia);
                            }
                        }
                        listGroups.Add(listGroup);
                    }

                    decimal dSum = 0;
                    int iGroupCount = 0;
                    foreach (List<decimal> listGroup in listGroups)
                    {
                        if (listGroup.Count != 0)
                        {
                            decimal dGroupSum = 0;
                            foreach (decimal dBaoJia in listGroup)
                            {
                                dGroupSum += dBaoJia;
                            }
                            // Each non-empty band adds its own mean, so a crowded band weighs no
                            // more than a band with one bid.
                            dSum += dGroupSum / listGroup.Count;
                            iGroupCount++;
                        }
                    }

                    // Example: base 1000, bids 980 and 960 in the top band (mean 970) and 930 in
                    // the next (mean 930) give 950. A 2% reduction then gives 931.00; with no
                    // non-empty band the result is 0.
                    dValue = iGroupCount == 0 ? 0 : dSum / iGroupCount * (1 - dXiaFu / 100);
                    dValue = Math.Round(dValue, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    throw new Exception("函数 C-1 参数错误");
                }
                return true;
            }

            // C-2 chooses by row count n. When n ≤ lessCount it returns row 1 of "标准标底". When
            // lessCount < n ≤ moreCount it reduces the GetAverageValue figure by the percentage.
            // When n > moreCount it returns the mean of bids strictly below that figure, or 0 if
            // none.
            if (fname.ToUpper().Equals("C-2"))
            {
                if (parlist.Count == 3)
                {
                    int iLessCount = Convert.ToInt32(parlist[0]);
                    int iMoreCount = Convert.ToInt32(parlist[1]);
                    decimal dXiaFu = Convert.ToDecimal(parlist[2]);

                    if (m_dvDanWeiList.Count > iLessCount)
                    {
                        if (m_dvDanWeiList.Count > iMoreCount)
                        {
                            decimal dAverage = GetAverageValue(m_dvDanWeiList, "dTouBiaoBaoJia", 0, 0);
                            decimal dSum = 0;
                            int iCount = 0;
                            foreach (DataRowView rowView in m_dvDanWeiList)
                            {
                                decimal dBaoJia = Convert.ToDecimal(rowView["dTouBiaoBaoJia"]);
                                if (dBaoJia < dAverage)
                                {
                                    dSum += dBaoJia;
                                    iCount++;
                                }
                            }
                            dValue = iCount == 0 ? 0 : dSum / iCount;
                        }
                        else
                        {
                            dValue = GetAverageValue(m_dvDanWeiList, "dTouBiaoBaoJia", 0, 0) * (1 - dXiaFu / 100);
                        }
                    }
                    else
                    {
                        dValue = GetAssignedRowValue(m_dvDanWeiList, "标准标底", 1, "ASC");
                    }

                    dValue = Math.Round(dValue, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    throw new Exception("函数 C-2 参数错误");
                }
                return true;
            }

            // C-3 has four tiers by row count n. When n ≤ first it returns row 1 of "标准标底". Below
            // second it reduces the average by the percentage. Below third it returns the mean of
            // bids strictly below the average. At third and above it picks a low distinct bid.
            if (fname.ToUpper().Equals("C-3"))
            {
                if (parlist.Count == 4)
                {
                    int iFirstCount = Convert.ToInt32(parlist[0]);
                    int iSecondCount = Convert.ToInt32(parlist[1]);
                    int iThirdCount = Convert.ToInt32(parlist[2]);
                    decimal dXiaFu = Convert.ToDecimal(parlist[3]);

                    if (m_dvDanWeiList.Count > iFirstCount)
                    {
                        if (m_dvDanWeiList.Count >= iSecondCount)
                        {
                            if (m_dvDanWeiList.Count >= iThirdCount)
                            {
                                // The index comes from the full row count, not the number of
                                // distinct bids; 30 rows give index 3, the fourth-lowest distinct
                                // bid. Math.Round here rounds midpoints to even.
                                int iIndex = (int)Math.Round(m_dvDanWeiList.Count * 0.1, 0);
                                List<decimal> listBaoJia = new List<decimal>();
                                foreach (DataRowView rowView in m_dvDanWeiList)
                                {
                                    decimal dBaoJia = Convert.ToDecimal(rowView["dTouBiaoBaoJia"]);
                                    // Duplicates are skipped so equal bids occupy one position in
                                    // the sorted list.
                                    if (!listBaoJia.Contains(dBaoJia))
                                    {
                                        listBaoJia.Add(dBaoJia);
                                    }
                                }
                                listBaoJia.Sort();

                                // When many bids are equal the distinct list can be shorter than
                                // the index, so the highest distinct bid is taken instead.
                                if (iIndex >= listBaoJia.Count)
                                {
                                    dValue = listBaoJia[listBaoJia.Count - 1];
                                }
                                else
                                {
                                    dValue = listBaoJia[iIndex];
                                }
                            }
                            else
                            {
                                decimal dAverage = GetAverageValue(m_dvDanWeiList, "dTouBiaoBaoJia", 0, 0);
                                decimal dSum = 0;
                                int iCount = 0;
                                foreach (DataRowView rowView in m_dvDanWeiList)
                                {
                                    decimal dBaoJia = Convert.ToDecimal(rowView["dTouBiaoBaoJia"]);
                                    if (dBaoJia < dAverage)
                                    {
                                        dSum += dBaoJia;
                                        iCount++;
                                    }
                                }
                                dValue = iCount == 0 ? 0 : dSum / iCount;
                            }
                        }
                        else
                        {
                            dValue = GetAverageValue(m_dvDanWeiList, "dTouBiaoBaoJia", 0, 0) * (1 - dXiaFu / 100);
                        }
                    }
                    else
                    {
                        dValue = GetAssignedRowValue(m_dvDanWeiList, "标准标底", 1, "ASC");
                    }

                    dValue = Math.Round(dValue, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    throw new Exception("函数 C-3 参数错误");
                }
                return true;
            }

            // C-4 returns the mean of bids strictly below the average when there are at least
            // minCount rows, otherwise row 1 of "标准标底".
            if (fname.ToUpper().Equals("C-4"))
            {
                if (parlist.Count == 1)
                {
                    int iMinCount = Convert.ToInt32(parlist[0]);

                    if (m_dvDanWeiList.Count >= iMinCount)
                    {
                        decimal dAverage = GetAverageValue(m_dvDanWeiList, "dTouBiaoBaoJia", 0, 0);
                        decimal dSum = 0;
                        int iCount = 0;
                        foreach (DataRowView rowView in m_dvDanWeiList)
                        {
                            decimal dBaoJia = Convert.ToDecimal(rowView["dTouBiaoBaoJia"]);
                            if (dBaoJia < dAverage)
                            {
                                dSum += dBaoJia;
                                iCount++;
                            }
                        }
                        dValue = iCount == 0 ? 0 : dSum / iCount;
                    }
                    else
                    {
                        dValue = GetAssignedRowValue(m_dvDanWeiList, "标准标底", 1, "ASC");
                    }

                    dValue = Math.Round(dValue, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    throw new Exception("函数 C-4 参数错误");
                }
                return true;
            }

            // C-5 turns two percentages of the row count into whole counts, rounding midpoints
            // away from zero. It passes the second as GetAverageValue's third argument and the
            // first as its fourth. For example, 12 rows with rates 10 and 20 give 1 and 2, so the
            // call receives 2 and then 1. Below the minimum count it calls with 0, 0.
            if (fname.ToUpper().Equals("C-5"))
            {
                if (parlist.Count == 3)
                {
                    decimal dMinCount = Convert.ToDecimal(parlist[0]);
                    decimal dFirstRate = Convert.ToDecimal(parlist[1]);
                    decimal dSecondRate = Convert.ToDecimal(parlist[2]);

                    if (m_dvDanWeiList.Count >= dMinCount)
                    {
                        int iFirstCount = Convert.ToInt32(Math.Round(m_dvDanWeiList.Count * dFirstRate / 100, 0, MidpointRounding.AwayFromZero));
                        int iSecondCount = Convert.ToInt32(Math.Round(m_dvDanWeiList.Count * dSecondRate / 100, 0, MidpointRounding.AwayFromZero));
                        dValue = GetAverageValue(m_dvDanWeiList, "dTouBiaoBaoJia", iSecondCount, iFirstCount);
                    }
                    else
                    {
                        dValue = GetAverageValue(m_dvDanWeiList, "dTouBiaoBaoJia", 0, 0);
                    }

                    dValue = Math.Round(dValue, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    throw new Exception("函数 C-5 参数错误");
                }
                return true;
            }

            // C-6 takes seven arguments: a minimum count, a deviation percentage, a no-trim limit,
            // high and low trim counts, and two coefficients. It filters the bids, sorts them,
            // trims the ends, averages the rest and multiplies by both coefficients.
            if (fname.ToUpper().Equals("C-6"))
            {
                if (parlist.Count == 7)
                {
                    decimal dMinCount = Convert.ToDecimal(parlist[0]);
                    decimal dPianLi = Convert.ToDecimal(parlist[1]);
                    decimal dNoTrimCount = Convert.ToDecimal(parlist[2]);
                    int iTrimHigh = Convert.ToInt32(parlist[3]);
                    int iTrimLow = Convert.ToInt32(parlist[4]);
                    decimal dFirstXiShu = Convert.ToDecimal(parlist[5]);
                    decimal dSecondXiShu = Convert.ToDecimal(parlist[6]);

                    List<decimal> listBaoJia = new List<decimal>();

                    if (m_dvDanWeiList.Count >= dMinCount)
                    {
                        decimal dAverage = GetAverageValue(m_dvDanWeiList, "dTouBiaoBaoJia", 0, 0);
                        foreach (DataRowView rowView in m_dvDanWeiList)
                        {
                            decimal dBaoJia = Convert.ToDecimal(rowView["dTouBiaoBaoJia"]);
                            // A bid is kept when its distance from the average, as a percentage of
                            // the average, is within dPianLi. With average 100 and dPianLi 10,
                            // bids from 90 to 110 stay.
                            if (Math.Abs(dBaoJia - dAverage) / dAverage * 100 <= dPianLi)
                            {
                                listBaoJia.Add(dBaoJia);
                            }
                        }
                    }
                    else
                    {
                        foreach (DataRowView rowView in m_dvDanWeiList)
                        {
                            listBaoJia.Add(Convert.ToDecimal(rowView["dTouBiaoBaoJia"]));
                        }
                    }
                    listBaoJia.Sort();

                    // When few bids remain, trimming is turned off entirely so the average still
                    // has values to work on.
                    if (listBaoJia.Count <= dNoTrimCount)
                    {
                        iTrimLow = 0;
                        iTrimHigh = 0;
                    }

                    decimal dSum = 0;
                    // Example: kept 92, 95, 100, 104 and 108 with no-trim limit 4 and trims of 1
                    // and 1 leave 95, 100 and 104. Their mean is 99.6667, and coefficients 0.98
                    // and 1 give 97.67.
                    for (int i = iTrimLow; i < listBaoJia.Count - iTrimHigh; i++)
                    {
                        dSum += listBaoJia[i];
                    }
                    dSum = (listBaoJia.Count - iTrimLow - iTrimHigh) == 0 ? 0 : dSum / (listBaoJia.Count - iTrimLow - iTrimHigh);

                    dValue = Math.Round(dSum * dFirstXiShu * dSecondXiShu, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    throw new Exception("函数 C-6 参数错误");
                }
                return true;
            }

            // C-7 averages the bids strictly below base × rate / 100 and returns 0 when none
            // qualify.
            if (fname.ToUpper().Equals("C-7"))
            {
                if (parlist.Count == 2)
                {
                    decimal dBase = Convert.ToDecimal(parlist[0]);
                    decimal dRate = Convert.ToDecimal(parlist[1]);
                    decimal dLimit = dBase * dRate / 100;

                    decimal dSum = 0;
                    int iCount = 0;
                    foreach (DataRowView rowView in m_dvDanWeiList)
                    {
                        decimal dBaoJia = Convert.ToDecimal(rowView["dTouBiaoBaoJia"]);
                        if (dBaoJia < dLimit)
                        {
                            dSum += dBaoJia;
                            iCount++;
                        }
                    }

                    dValue = Math.Round(iCount == 0 ? 0 : dSum / iCount, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    throw new Exception("函数 C-7 参数错误");
                }
                return true;
            }

            // C-8 passes fixed pairs to GetAverageValue by row count: 0, 0 below 5 rows, 1, 1 for
            // 5–20, 5, 5 for 21–40, and 10, 10 above 40. It then reduces the result by the given
            // percentage.
            if (fname.ToUpper().Equals("C-8"))
            {
                if (parlist.Count == 1)
                {
                    decimal dXiaFu = Convert.ToDecimal(parlist[0]);

                    if (m_dvDanWeiList.Count >= 5)
                    {
                        if (m_dvDanWeiList.Count > 20)
                        {
                            if (m_dvDanWeiList.Count > 40)
                            {
                                dValue = GetAverageValue(m_dvDanWeiList, "dTouBiaoBaoJia", 10, 10);
                            }
                            else
                            {
                                dValue = GetAverageValue(m_dvDanWeiList, "dTouBiaoBaoJia", 5, 5);
                            }
                        }
                        else
                        {
                            dValue = GetAverageValue(m_dvDanWeiList, "dTouBiaoBaoJia", 1, 1);
                        }
                    }
                    else
                    {
                        dValue = GetAverageValue(m_dvDanWeiList, "dTouBiaoBaoJia", 0, 0);
                    }

                    dValue = dValue * (1 - dXiaFu / 100);
                    dValue = Math.Round(dValue, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    throw new Exception("函数 C-8 参数错误");
                }
                return true;
            }

            if (fname.ToUpper().Equals("C-9"))
            {
                if (parlist.Count == 4)
                {
                    decimal dAverage = 0;

                    // The threshold in parlist[0] is compared as a double. Above it, parlist[2]
                    // goes in as GetAverageValue's third argument and parlist[1] as its fourth.
                    if (m_dvDanWeiList.Count > Convert.ToDouble(parlist[0]))
                    {
                        dAverage = GetAverageValue(m_dvDanWeiList, "dTouBiaoBaoJia", Convert.ToInt32(parlist[2]), Convert.ToInt32(parlist[1]));
                    }
                    else
                    {
                        dAverage = GetAverageValue(m_dvDanWeiList, "dTouBiaoBaoJia", 0, 0);
                    }

                    // The last argument is a percentage, so 95 scales the average to 95% of
                    // itself.
                    dValue = dAverage * Convert.ToDecimal(parlist[3]) / 100;
                    dValue = Math.Round(dValue, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    throw new Exception("函数 C-9 参数错误");
                }
                return true;
            }

            // C-10 blends base × weight with the mean of randomly drawn bids × (1 − weight), so
            // repeated calls can differ. The low and high rates are plain multipliers such as 0.9
            // and 1.1, not percentages. When no bid lies in the range, dSum stays 0 and iPick
            // stays 1, giving base × weight.
            if (fname.ToUpper().Equals("C-10"))
            {
                if (parlist.Count == 4)
                {
                    decimal dBase = Convert.ToDecimal(parlist[0]);
                    decimal dWeight = Convert.ToDecimal(parlist[1]);
                    decimal dLowRate = Convert.ToDecimal(parlist[2]);
                    decimal dHighRate = Convert.ToDecimal(parlist[3]);
                    decimal dHigh = dBase * dHighRate;
                    decimal dLow = dBase * dLowRate;

                    List<decimal> listBaoJia = new List<decimal>();
                    foreach (DataRowView rowView in m_dvDanWeiList)
                    {
                        decimal dBaoJia = Convert.ToDecimal(rowView["dTouBiaoBaoJia"]);
                        if (dBaoJia >= dLow && dBaoJia <= dHigh)
                        {
                            listBaoJia.Add(dBaoJia);
                        }
                    }

                    decimal dSum = 0;
                    int iPick = 1;

                    if (listBaoJia.Count > 0)
                    {
                        listBaoJia.Sort();

                        int iSkip = 0;
                        int iPickCount = 2;
                        // The number kept sets how many values are skipped at each end and how
                        // many are drawn: up to 5 skips 0 and draws 2, 6–10 skips 1 and draws 3,
                        // 11–20 skips 2 and draws 4, and above 20 draws 6.
                        if (listBaoJia.Count > 5)
                        {
                            if (listBaoJia.Count > 10)
                            {
                                if (listBaoJia.Count > 20)
                                {
                                    int iLimit = 20;
                                    iSkip = 3;
                                    iPickCount = 6;
                                    // Above 20 the skip starts at 3 and grows by one for every
                                    // further 10 beyond 30. So 21–30 kept skip 3, 31–40 skip 4,
                                    // and 41–50 skip 5.
                                    while (listBaoJia.Count > iLimit + 10)
                                    {
                                        iSkip++;
                                        iLimit += 10;
                                    }
                                }
                                else
                                {
                                    iSkip = 2;
                                    iPickCount = 4;
                                }
                            }
                            else
                            {
                                iSkip = 1;
                                iPickCount = 3;
                            }
                        }

                        List<decimal> listCandidate = new List<decimal>();
                        for (int i = iSkip; i < listBaoJia.Count - iSkip; i++)
                        {
                            listCandidate.Add(listBaoJia[i]);
                        }

                        // Drawing is without replacement, so no bid is counted twice; the loop
                        // ends early if the candidates run out.
                        while (iPick <= iPickCount)
                        {
                            if (listCandidate.Count == 0)
                            {
                                break;
                            }

                            int iIndex = GetRandomIndex(listCandidate.Count);
                            dSum += listCandidate[iIndex];
                            listCandidate.RemoveAt(iIndex);
                            iPick++;
                        }
                        // After the loop iPick is one past the number drawn, so this makes it the
                        // divisor for the mean of the draws. The candidate list is never empty
                        // here, so at least one value has been drawn.
                        iPick--;
                    }

                    dValue = dBase * dWeight + dSum / iPick * (1 - dWeight);
                    dValue = Math.Round(dValue, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    throw new Exception("函数 C-10 参数错误");
                }
                return true;
            }

            // C-11 returns the percentage deviation of the inherited m_dTouBiaoPrice from
            // m_dJiZhunZhi, times the coefficient. For example, price 98, reference 100 and
            // coefficient 0.5 give 2 × 0.5 = 1.00.
            if (fname.ToUpper().Equals("C-11"))
            {
                if (parlist.Count == 1)
                {
                    decimal dXiShu = Convert.ToDecimal(parlist[0]);
                    dValue = Math.Round(Math.Abs(m_dTouBiaoPrice - m_dJiZhunZhi) / m_dJiZhunZhi * 100 * dXiShu, 2, MidpointRounding.AwayFromZero);
                }
                else
                {
                    throw new Exception("函数 C-11 参数错误");
                }
                return true;
            }

            if (fname.ToUpper().Equals("C-12"))
            {
                // C-12 simplifies to the total mark times the relative deviation. For example,
                // total 10, price 95 and reference 100 give 10 − 0.95 × 10 = 0.50.
                dValue = Math.Round(m_dTotalMark - (1 - Math.Abs(m_dTouBiaoPrice - m_dJiZhunZhi) / m_dJiZhunZhi) * m_dTotalMark, 2, MidpointRounding.AwayFromZero);
                return true;
            }

            // C-13 scores the inherited m_ChaElv, applying the plus coefficient when it is
            // positive and the minus coefficient to its absolute value when it is negative. Zero
            // scores 0, and the result is not rounded.
            if (fname.ToUpper().Equals("C-13"))
            {
                if (parlist.Count == 5)
                {
                    decimal dBase = Convert.ToDecimal(parlist[0]);
                    decimal dLowRate = Convert.ToDecimal(parlist[1]);
                    decimal dHighRate = Convert.ToDecimal(parlist[2]);
                    decimal dPlusXiShu = Convert.ToDecimal(parlist[3]);
                    decimal dMinusXiShu = Convert.ToDecimal(parlist[4]);

                    if (m_dTouBiaoPrice < dBase * dLowRate || m_dTouBiaoPrice > dBase * dHighRate)
                    {
                        // This doubles the inherited field itself rather than a local copy, so
                        // each call on an out-of-range price doubles it again.
                        m_ChaElv = m_ChaElv * 2;
                    }

                    decimal dScore = 0;
                    if (m_ChaElv > 0)
                    {
                        dScore = m_ChaElv * dPlusXiShu;
                    }
                    else if (m_ChaElv < 0)
                    {
                        dScore = Math.Abs(m_ChaElv) * dMinusXiShu;
                    }

                    dValue = dScore;
                }
                else
                {
                    throw new Exception("函数 C-13 参数错误");
                }
                return true;
            }

            // Unmatched names leave dValue as the caller passed it.
            return false;
        }

        /// <summary>
        /// Returns an index from 0 to iCount − 1 with equal chance for each value; a count of 0 or
        /// 1 returns 0 without drawing.
        /// </summary>
        private static int GetRandomIndex(int iCount)
        {
            if (iCount <= 1)
            {
                return 0;
            }

            // A new provider is created and disposed on every call.
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                byte[] buffer = new byte[4];
                uint uCount = (uint)iCount;
                // uLimit is the largest multiple of uCount not above uint.MaxValue. Rejecting
                // draws at or above it gives each remainder the same number of source values. For
                // iCount 3, uint.MaxValue is itself divisible by 3, so only that single value is
                // redrawn.
                uint uLimit = uint.MaxValue - uint.MaxValue % uCount;
                uint uValue;
                do
                {
                    rng.GetBytes(buffer);
                    uValue = BitConverter.ToUInt32(buffer, 0);
                }
                while (uValue >= uLimit);

                return (int)(uValue % uCount);
            }
        }
    }
}
