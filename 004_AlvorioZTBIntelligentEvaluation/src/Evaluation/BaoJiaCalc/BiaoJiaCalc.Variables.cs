/*
 * Resolves a variable name used in the price calculation to a decimal value. The trimmed,
 * upper-cased name is tested against a fixed sequence of string-table entries, and the first match
 * wins. Six entries map to a number derived from character codes, and one maps to a constant.
 * Another returns the m_dZhaoBiaoKzj field, and three read rows from m_dvDanWeiList. The matched
 * value is also passed to AddSepFun together with descriptive text.
 */
using System.Data;

namespace Alvorio.ZTBIntelligentEvaluation.Evaluation.BaoJiaCalc
{
    public partial class BiaoJiaCalc
    {
        /// <summary>
        /// Value and Accept are passed by ref. Accept is only ever written as 1, so callers should
        /// set it before the call and check it afterwards. If no branch matches and
        /// EvaluateUserDefinedFunction returns false, Accept keeps the value the caller passed.
        /// </summary>
        public void awk_Variable(ref string Variable, ref decimal Value, ref short Accept)
        {
            DataView dv = null;
            string sFlag = null;
            string sTemp = null;

            sFlag = StringTable.Get(13422);
            // Every while body returns on its first pass, so each loop runs at most once and acts
            // as an if. Because the checks run in this order, an earlier entry wins if two table
            // strings are equal.
            while (TextEquals(UpperText(TrimText(Variable)), sFlag))
            {
                // The result is 10 plus the difference between the codes Asc gives for the name
                // and for entry 13458. For example, a difference of 3 yields 13. The next five
                // blocks repeat this formula for other names.
                Value = ToDecimal(10 + Asc((string)UpperText(TrimText(Variable))) - Asc(StringTable.Get(13458)));
                Accept = 1;
                return;
            }
            sFlag = StringTable.Get(13428);
            while (TextEquals(UpperText(TrimText(Variable)), sFlag))
            {
                Value = ToDecimal(10 + Asc((string)UpperText(TrimText(Variable))) - Asc(StringTable.Get(13458)));
                Accept = 1;
                return;
            }
            sFlag = StringTable.Get(13434);
            while (TextEquals(UpperText(TrimText(Variable)), sFlag))
            {
                Value = ToDecimal(10 + Asc((string)UpperText(TrimText(Variable))) - Asc(StringTable.Get(13458)));
                Accept = 1;
                return;
            }
            sFlag = StringTable.Get(13440);
            while (TextEquals(UpperText(TrimText(Variable)), sFlag))
            {
                Value = ToDecimal(10 + Asc((string)UpperText(TrimText(Variable))) - Asc(StringTable.Get(13458)));
                Accept = 1;
                return;
            }
            sFlag = StringTable.Get(13446);
            while (TextEquals(UpperText(TrimText(Variable)), sFlag))
            {
                Value = ToDecimal(10 + Asc((string)UpperText(TrimText(Variable))) - Asc(StringTable.Get(13458)));
                Accept = 1;
                return;
            }
            sFlag = StringTable.Get(13452);
            while (TextEquals(UpperText(TrimText(Variable)), sFlag))
            {
                Value = ToDecimal(10 + Asc((string)UpperText(TrimText(Variable))) - Asc(StringTable.Get(13458)));
                Accept = 1;
                return;
            }
            sFlag = StringTable.Get(13464);
            while (TextEquals(UpperText(TrimText(Variable)), sFlag))
            {
                // This constructor builds 31416 with scale 4, which is 3.1416.
                Value = new decimal(31416, 0, 0, false, 4);
                Accept = 1;
                return;
            }
            sFlag = StringTable.Get(13472);
            while (TextEquals(UpperText(TrimText(Variable)), sFlag))
            {
                // No lookup happens here; the stored field is returned and recorded with fixed
                // label strings.
                Value = m_dZhaoBiaoKzj;
                Accept = 1;
                string sFieldValue = StringTable.Get(13480);
                AddSepFun(Variable, sFieldValue, Value, StringTable.Get(13498));
                return;
            }
            sFlag = StringTable.Get(13512);
            while (TextEquals(UpperText(TrimText(Variable)), sFlag))
            {
                dv = m_dvDanWeiList;
                sTemp = StringTable.Get(13526);
                // A blank key skips the row lookup and yields 0.
                if (IsBlank(sTemp))
                {
                    Value = 0m;
                }
                else
                {
                    // Looks up the value in m_dvDanWeiList using position argument 1. The
                    // following block uses 2 against the same view.
                    Value = GetAssignedRowValue(dv, sTemp, 1, StringTable.Get(13554));
                }
                Accept = 1;
                // The row is fetched a second time to read a display field, which is wrapped
                // between two table strings for AddSepFun. This step runs whether or not the key
                // was blank.
                string sFieldValue = GetFieldValue(GetAssignedRow(dv, sTemp, 1, StringTable.Get(13564)), StringTable.Get(13574)).ToString();
                AddSepFun(Variable, (string)ConcatText(StringTable.Get(13598), sFieldValue, StringTable.Get(13608)), Value, StringTable.Get(13624));
                return;
            }
            sFlag = StringTable.Get(13636);
            while (TextEquals(UpperText(TrimText(Variable)), sFlag))
            {
                dv = m_dvDanWeiList;
                sTemp = StringTable.Get(13644);
                if (IsBlank(sTemp))
                {
                    Value = 0m;
                }
                else
                {
                    // Same steps as the previous block, except that 2 is passed as the position
                    // argument.
                    Value = GetAssignedRowValue(dv, sTemp, 2, StringTable.Get(13672));
                }
                string sFieldValue = GetFieldValue(GetAssignedRow(dv, sTemp, 2, StringTable.Get(13682)), StringTable.Get(13692)).ToString();
                Accept = 1;
                AddSepFun(Variable, (string)ConcatText(StringTable.Get(13716), sFieldValue, StringTable.Get(13726)), Value, StringTable.Get(13742));
                return;
            }
            sFlag = StringTable.Get(13754);
            while (TextEquals(UpperText(TrimText(Variable)), sFlag))
            {
                dv = m_dvDanWeiList;
                sTemp = StringTable.Get(13762);
                if (IsBlank(sTemp))
                {
                    Value = 0m;
                }
                else
                {
                    Value = GetAssignedRowValue(dv, sTemp, 1, StringTable.Get(13790));
                }
                string sFieldValue = GetFieldValue(GetAssignedRow(dv, sTemp, 1, StringTable.Get(13802)), StringTable.Get(13814)).ToString();
                AddSepFun(Variable, (string)ConcatText(StringTable.Get(13838), sFieldValue, StringTable.Get(13848)), Value, StringTable.Get(13864));
                // Here Accept is set only after AddSepFun has returned.
                Accept = 1;
                return;
            }
            // Names not matched above are handed to user-defined function evaluation, which may
            // also change Value.
            if (EvaluateUserDefinedFunction(ref Variable, ref Value) == true)
            {
                Accept = 1;
            }
        }
    }
}
