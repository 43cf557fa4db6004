/*
 * Evaluates arithmetic expressions over decimal values with +, -, *, / and parentheses, resolving
 * any other word or call token through a caller-supplied callback. CalcStr first converts the
 * infix text into a postfix token string separated by '|', using an operator stack in the
 * shunting-yard manner. It then walks those tokens with an operand stack, applying each operator
 * to the two values beneath it. The instance members keep an expression in L and a set of Variable
 * subscribers, and Val runs the static evaluation with both.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Alvorio.ZTBIntelligentEvaluation.Common.ScriptCalc
{
    /// <summary>
    /// 表达式计算
    /// </summary>
    public class ScriptCalc
    {
        /// <summary>
        /// Holds the combined delegate of every Variable subscriber; Val passes it to CalcStr as
        /// the resolver for name tokens, and it is null while nothing is subscribed.
        /// </summary>
        private VariableEventHandler Variable_EventHandler;
        private string _Expression;
      
        /// <summary>
        /// A handler receives a name or call token and reports a result by setting Value and
        /// setting Accept to 1; any other Accept leaves the token unresolved.
        /// </summary>
        public delegate void VariableEventHandler(ref string Variable, ref decimal Value, ref short Accept);

        public event VariableEventHandler Variable
        {
            // Reads the current delegate, combines it with the new handler and swaps it in with
            // CompareExchange, retrying whenever another thread replaced the field between the
            // read and the swap.
            add { VariableEventHandler Variable_EventHandler = this.Variable_EventHandler; VariableEventHandler Variable_EventHandler1; do { Variable_EventHandler1 = Variable_EventHandler; Variable_EventHandler = System.Threading.Interlocked.CompareExchange(ref this.Variable_EventHandler, (VariableEventHandler)Delegate.Combine(Variable_EventHandler1, value), Variable_EventHandler1); } while ((object) Variable_EventHandler != (object) Variable_EventHandler1); }
// Mirrors add: the removal is retried until the swap sees the same delegate that was read.
remove { VariableEventHandler Variable_EventHandler = this.Variable_EventHandler; VariableEventHandler Variable_EventHandler1; do { Variable_EventHandler1 = Variable_EventHandler; Variable_EventHandler = System.Threading.Interlocked.CompareExchange(ref this.Variable_EventHandler, (VariableEventHandler)Delegate.Remove(Variable_EventHandler1, value), Variable_EventHandler1); } while ((object) Variable_EventHandler != (object) Variable_EventHandler1); }
        }
        #region 属性
        /// <summary>
        /// Raw expression text read by Val; setting it does not evaluate anything.
        /// </summary>
        public string L
        {
            get { return _Expression; }
            set { _Expression = value; }
        }
        /// <summary>
        /// 取得计算值
        /// </summary>
        public Decimal Val
        {
            // Recomputes on every read, so the current subscribers are asked again each time.
            get { return CalcStr(_Expression, this.Variable_EventHandler); }
        }
        #endregion
        /// <summary>
        /// 取得算术表达式计算值
        /// </summary>
        /// <param name="Expression">算术表达式</param>
        /// <returns>decimal</returns>
        public static decimal CalcStr(string Expression)
        {
            // With no resolver, any name or call token in the expression ends in the exception
            // thrown for unresolved tokens.
            return CalcStr(Expression, null);
        }

        /// <summary>
        /// 取得算术表达式计算值
        /// </summary>
        /// <param name="Expression">算术表达式</param>
        /// <param name="outfun">变量取值函数</param>
        /// <returns>decimal</returns>
        public static decimal CalcStr(string Expression, VariableEventHandler outfun)
        {
            Stack<string> operator_stack;
            string ExpressionValue;
            int pos, idPos;
            Stack<decimal> operand_stack;
            string[] result;
            char tmp_char;
            string tmp_operator;
            string operator1;
            string operator2, m_Variable;
            int parenthes, num;
            decimal operand1, operand2;
            decimal dec;
            short accept;

            operator_stack = new Stack<string>();
            ExpressionValue = "";
            pos = 0;
            // First pass: builds ExpressionValue in postfix order, e.g. "2*3+4" becomes
            // "2|3|*|4|+|".
            while (pos < Expression.Length)
            {
                if (Expression[pos] == ' ')
                {
                    pos = pos + 1;
                    continue;
                }
                // A '-' is read as a sign only at the very start or directly after '(', so "-3+2"
                // and "(-2)*3" yield negative literals, while in "5-2" it stays an operator.
                if (char.IsNumber(Expression[pos])
                    || (pos == 0 && Expression[pos] == '-')
                    || (pos > 0 && Expression[pos - 1] == '(' && Expression[pos] == '-'))
                {
                    ExpressionValue = ExpressionValue + GetNum(Expression, ref pos) + "|";
                    continue;
                }
                tmp_char = Expression[pos];
                if (tmp_char == '(')
                {
                    operator_stack.Push("(");
                    pos = pos + 1;
                }
                else if (tmp_char == ')')
                {
                    operator2 = "";
                    // Moves operators to the output until the matching '(' is popped; the '('
                    // itself is dropped.
                    while ((operator2 = operator_stack.Pop()) != "(")
                    {
                        ExpressionValue = ExpressionValue + operator2 + "|";
                    }
                    pos = pos + 1;
                }
                else if (IsOperate(tmp_char))
                {
                    tmp_operator = tmp_char.ToString();
                    while (operator_stack.Count > 0)
                    {
                        operator1 = operator_stack.Peek();
                        // Stops popping only at '(' or when the incoming operator binds tighter,
                        // so equal priorities are popped first and "8-3-2" evaluates left to right
                        // to 3.
                        if (operator1 == "(" || verifyOperatorPriority(tmp_operator, operator1))
                        {
                            break;
                        }
                        ExpressionValue = ExpressionValue + operator_stack.Pop() + "|";
                    }
                    operator_stack.Push(tmp_operator);
                    pos = pos + 1;
                }
                else
                {
                    // Reads a run of word characters starting at pos as a variable or function
                    // name; a following '(' marks a function call. A name whose run of '-', '%'
                    // and word characters reaches '(' is one function name (A-5(, 平均值%(),
                    // while "X-1" stays a subtraction.
                    m_Variable = new Regex(@"\G(?=\w+\.)?\w+(?:[\w%-]*\()?").Match(Expression, pos).Value;
                    if (string.IsNullOrEmpty(m_Variable))
                    {
                        m_Variable = Expression + "";
                    }
                    if (m_Variable.Contains("("))
                    {
                        // Counts parentheses from the start of the name so the token runs to the
                        // ')' that closes the call, e.g. "MAX(1,(2))+3" takes "MAX(1,(2))" whole.
                        parenthes = 0;
                        for (idPos = pos; idPos < Expression.Length; idPos++)
                        {
                            if (Expression[idPos] == '(')
                            {
                                parenthes++;
                            }
                            else if (Expression[idPos] == ')')
                            {
                                parenthes--;
                                if (parenthes == 0)
                                {
                                    break;
                                }
                            }
                        }
                        m_Variable = Expression.Substring(pos, idPos - pos + 1);
                    }
                    // Advances past the whole token, including any call arguments, which are left
                    // for the callback to interpret.
                    pos = pos + m_Variable.Length;
                    ExpressionValue = ExpressionValue + m_Variable + "|";
                }
            }
            // Flushes the remaining operators, which all bind no tighter than those already
            // output.
            while (operator_stack.Count != 0)
            {
                ExpressionValue = ExpressionValue + operator_stack.Pop() + "|";
            }

            operand_stack = new Stack<decimal>();
            // The trailing '|' leaves an empty last element, which the loop below treats as the
            // end.
            result = ExpressionValue.Split('|');
            for (num = 0; num < result.Length; num++)
            {
                if (result[num] == "")
                {
                    break;
                }
                // A lone "-" is an operator; a token longer than one character that starts with
                // '-' is a negative literal from GetNum.
                if (char.IsNumber(result[num], 0) || (result[num].Length > 1 && result[num][0] == '-'))
                {
                    operand_stack.Push(Convert.ToDecimal(result[num]));
                }
                else if (IsOperate(result[num][0]))
                {
                    // The right operand is on top, so it is popped first; for "8|2|/" this gives 8
                    // / 2 = 4.
                    operand2 = operand_stack.Pop();
                    operand1 = operand_stack.Pop();
                    operand_stack.Push(calculate(operand1, operand2, result[num]));
                }
                else
                {
                    dec = 0;
                    accept = 0;
                    if (outfun != null)
                    {
                        // The array element is passed by ref, so a handler may rewrite the token
                        // text; only Accept and Value decide the outcome.
                        outfun(ref result[num], ref dec, ref accept);
                    }
                    if (accept == 1)
                    {
                        operand_stack.Push(dec);
                    }
                    else
                    {
                        throw new Exception("暂不支持此字符函数" + result[num]);
                    }
                }
            }
            // After a well-formed expression the single value left on the stack is the result.
            return operand_stack.Pop();
        }

        /// <summary>
        /// 取表达式参数多位数字的方法
        /// </summary>
        /// <param name="Expression"></param>
        /// <param name="pos"></param>
        /// <returns></returns>
        private static string GetNum(object Expression, ref int pos)
        {
            string expression = (string)Expression;
            string sNum = "";
            bool negative_Sign = true;
            // Allows a '-' only as the first character, then collects digits, e.g. "-12.5*2"
            // yields "-12" here.
            while (pos < expression.Length && (char.IsNumber(expression[pos]) || (negative_Sign && expression[pos] == '-')))
            {
                sNum = sNum + expression[pos];
                pos = pos + 1;
                negative_Sign = false;
            }
            // One optional decimal point and its digits complete the literal, turning "-12" into
            // "-12.5" and leaving pos on '*'.
            if (pos < expression.Length && expression[pos] == '.')
            {
                sNum = sNum + expression[pos];
                pos = pos + 1;
                while (pos < expression.Length && char.IsNumber(expression[pos]))
                {
                    sNum = sNum + expression[pos];
                    pos = pos + 1;
                }
            }
            return sNum;
        }

        /// <summary>
        /// 是否为运算符
        /// </summary>
        /// <param name="op">字符</param>
        /// <returns>布尔型</returns>
        private static bool IsOperate(char op)
        {
            // Only these four characters are operators; parentheses are handled separately in
            // CalcStr.
            if (op == '+' || op == '-' || op == '*' || op == '/')
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 验证运算符优先级
        /// </summary>
        /// <returns>布尔型</returns>
        private static bool verifyOperatorPriority(object Operator1, object Operator2)
        {
            string op1 = (string)Operator1;
            string op2 = (string)Operator2;
            // Returns true only when Operator1 is * or / and Operator2 is + or -; every other
            // pair, including equal priorities, returns false.
            if (op1 == "*" && op2 == "+")
            {
                return true;
            }
            if (op1 == "*" && op2 == "-")
            {
                return true;
            }
            if (op1 == "/" && op2 == "+")
            {
                return true;
            }
            if (op1 == "/" && op2 == "-")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 计算
        /// </summary>
        /// <param name="operand1"></param>
        /// <param name="operand2"></param>
        /// <param name="operator2"></param>
        /// <returns>decimal型</returns>
        private static decimal calculate(decimal operand1, decimal operand2, object operator2)
        {
            if (operator2 == null)
            {
                return operand1;
            }
            string op = (string)operator2;
            if (op == "*")
            {
                return operand1 * operand2;
            }
            if (op == "/")
            {
                // Decimal division by zero throws DivideByZeroException.
                return operand1 / operand2;
            }
            if (op == "+")
            {
                return operand1 + operand2;
            }
            if (op == "-")
            {
                return operand1 - operand2;
            }
            // An unrecognised operator string leaves operand1 unchanged.
            return operand1;
        }
    }
}
