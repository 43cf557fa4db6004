/*
 * Interprets a small line-based script held in a string by recursive descent straight over the
 * text. get_token scans from curPos and leaves the current token in tokenVal, token_type and
 * token, and the level05 to level7 chain evaluates expressions by precedence, each level reading
 * the token the level below left behind. Step runs one statement: a variable token starts an
 * assignment, and a command token dispatches to the print, if/elseif/else/endif, for/next or
 * while/endwhile handlers, which jump by moving curPos and keep their state on three stacks. Run
 * repeats Step until isProgEnded is set by the end of the text, an END keyword or serror, which
 * appends a message and line number to ErrOutPut. Unknown names go to the Variable and OutFunction
 * events, and Reset clears all run state before reuse.
 */
using System;
using System.Collections;

namespace Alvorio.ZTBIntelligentEvaluation.Common.ScriptCalc
{
    /// <summary>
    /// 基本解释器。此解释器很小，主要作为大型解释器的开始框架。
    /// 通过对此解释器的学习，可以触类旁通，快速掌握通过解析树方法
    /// 来设计解释器的方法。
    ///
    /// 此解释器能解释包括常量、变量、加减乘除乘方、方向符号的数学
    /// 公式，也可以作为一个简单的计算器和逻辑计算器使用。解释器能
    /// 接受 “int"、"float"、"string"、和"bool"四种数据类型，可以
    /// 处理赋值语句，同时能对字符串进行运算。除此之外，此解释器
    /// 还能理解一些基本的C#的语言句法，这些语法包括： 
    /// "print" 语句
    /// "if"    语句 
    /// "for"   语句
    /// "while" 语句
    /// 
    /// </summary>
    public class BasicInterpreter
    {
        /// <summary>
        /// 变量的赋值事件代理
        /// </summary>
        public delegate void VariableEventHandler(string Variable, ref object Value, ref short Accept);

        /// <summary>
        /// 函数的解析事件代理
        /// </summary>
        public delegate void OutFunctionEventHandler(string Fun, ArrayList parlist, ref object Value, ref short Accept);

        /// <summary>
        /// 为变量赋值事件
        /// </summary>
        public event VariableEventHandler Variable;

        /// <summary>
        /// 函数解析事件
        /// </summary>
        public event OutFunctionEventHandler OutFunction;

        /// <summary>
        /// 保留字文件结构
        /// </summary>
        Commands[] CmdTable = new Commands[]
        {
            new Commands("keyword_print", Token.PRINT),
            new Commands("keyword_input", Token.INPUT),
            new Commands("keyword_if", Token.IF),
            new Commands("keyword_then", Token.THEN),
            new Commands("keyword_elseif", Token.ELSEIF),
            new Commands("keyword_else", Token.ELSE),
            new Commands("keyword_endif", Token.ENDIF),
            new Commands("keyword_for", Token.FOR),
            new Commands("keyword_next", Token.NEXT),
            new Commands("keyword_to", Token.TO),
            new Commands("keyword_step", Token.STEP),
            new Commands("keyword_while", Token.WHILE),
            new Commands("keyword_do", Token.DO),
            new Commands("keyword_endwhile", Token.ENDWHILE),
            new Commands("keyword_end", Token.END),
            new Commands("", Token.END)
        };

        /// <summary>
        /// 函数列表，这个函数列表是缺省的函数表，需要根据具体的应用增加必要的函数
        /// </summary>
        string[] funtions = new string[] { "function_1", "function_2", "function_3", "function_4" };

        /// <summary>
        /// 一个命令行解释对象， 由于他是一个较引用类型， 因此实际上是当前列分析内容
        /// </summary>
        object tokenVal;

        /// <summary>
        /// 字符串类型代表着类弄
        /// </summary>
        Token_Type token_type = Token_Type.NULL;

        /// <summary>
        /// 当前的命令类型
        /// </summary>
        Token token = Token.NULL;

        /// <summary>
        /// 条件表达式堆栈
        /// </summary>
        System.Collections.Stack ifstack = new System.Collections.Stack();

        /// <summary>
        /// for语句循环堆栈
        /// </summary>
        System.Collections.Stack forstack = new System.Collections.Stack();

        /// <summary>
        /// while循环堆栈
        /// </summary>
        System.Collections.Stack whilestack = new System.Collections.Stack();

        /// <summary>
        /// 存放着应该解释程序内容的字符串
        /// </summary>
        string prog = string.Empty;

        /// <summary>
        /// 用于解释器的输出
        /// </summary>
        string outPut = string.Empty;

        /// <summary>
        /// 用于解释器的错误输出，是用于解释产生的错误信息
        /// </summary>
        string errOutPut = string.Empty;

        /// <summary>
        /// 解释器的参数
        /// </summary>
        Variables variables = new Variables();

        /// <summary>
        /// prog 的偏移位置
        /// </summary>
        int curPos;

        /// <summary>
        /// 是否已经开始运行
        /// </summary>
        bool isPorgStarted;

        /// <summary>
        /// 运行已经结束
        /// </summary>
        bool isProgEnded = true;

        /// <summary>
        /// 是否自动重置
        /// </summary>
        bool isAutoReset;

        /// <summary>
        /// 创建解释器
        /// </summary>
        public BasicInterpreter()
        {
            // prog is still string.Empty here, so Reset turns it into a bare CRLF and a first Run
            // finishes at once unless StrProg is set.
            Reset();
        }

        /// <summary>
        /// 用要解释的程序创建解释器
        /// </summary>
        /// <param name="str">程序内容</param>
        public BasicInterpreter(string str)
        {
            // prog is assigned directly, bypassing StrProg; Reset then appends the trailing CRLF,
            // so str must not be null because Reset calls EndsWith on it.
            prog = str;
            Reset();
        }

        /// <summary>
        /// 要解释的程序内容
        /// </summary>
        public string StrProg
        {
            get
            {
                return prog;
            }
            set
            {
                // Every non-null program is made to end with CRLF, because get_token treats '\r'
                // as a two-character line end and stops at index Length-1. Setting the text does
                // not move curPos, so a caller must Reset or set CurPos before running new text.
                prog = value;
                if (prog != null && !prog.EndsWith("\r\n"))
                    prog = prog + "\r\n";
            }
        }

        /// <summary>
        /// 解释器的输出
        /// </summary>
        public string OutPut
        {
            get
            {
                return outPut;
            }
        }

        /// <summary>
        /// 解释器的错误输出
        /// </summary>
        public string ErrOutPut
        {
            get
            {
                return errOutPut;
            }
        }

        /// <summary>
        /// 解释器的参数
        /// </summary>
        public Variables Variables
        {
            get
            {
                return variables;
            }
        }

        /// <summary>
        /// prog 的偏移位置
        /// </summary>
        public int CurPos
        {
            get
            {
                return curPos;
            }
            // Lets a host reposition the scanner; nothing here checks the value against
            // prog.Length.
            set
            {
                curPos = value;
            }
        }

        /// <summary>
        /// 是否已经开始运行
        /// </summary>
        public bool IsPorgStarted
        {
            get
            {
                return isPorgStarted;
            }
        }

        /// <summary>
        /// 运行已经结束
        /// </summary>
        public bool IsProgEnded
        {
            get
            {
                return isProgEnded;
            }
        }

        /// <summary>
        /// 是否自动重置
        /// </summary>
        public bool IsAutoReset
        {
            get
            {
                return isAutoReset;
            }
            set
            {
                isAutoReset = value;
            }
        }

        #region 处理一些常规操作对堆栈

        /// <summary>
        /// 重新设置解释器的对象
        /// </summary>
        public void Reset()
        {
            // Clears output, variables, position, token and the three block stacks, so nothing
            // from a previous run leaks into control flow; isAutoReset and the prog text are kept.
            outPut = "";
            variables.Clear();
            curPos = 0;
            tokenVal = null;
            token_type = Token_Type.NULL;
            token = Token.NULL;
            isPorgStarted = false;
            isProgEnded = true;
            // Guarantees the CRLF ending the scanner relies on: for "a=1\r\n" the '\r' is the last
            // index get_token reads, and reaching index Length-1 means FINISHED.
            if (!prog.EndsWith("\r\n"))
                prog = prog + "\r\n";
            errOutPut = "";
            //清空解释过程中的堆栈信息
            ifstack.Clear();
            whilestack.Clear();
            forstack.Clear();
        }

        #endregion


        /// <summary>
        /// 执行程序
        /// </summary>
        public void Run()
        {
            // At least one Step runs even if the program has already ended. Without a Reset,
            // curPos is then still at the end, so get_token returns FINISHED immediately and
            // nothing executes.
            do
            {
                Step();
            }
            while (!isProgEnded);

        }


        /// <summary>
        /// 一步步自动执行程序
        /// </summary>
        public void Step()
        {
            // The first Step of a run marks the program started, and with IsAutoReset it first
            // calls Reset so a rerun starts at position 0 with empty variables. Without auto
            // reset, variables and position carry over from the last run.
            if (!isPorgStarted)
            {
                if (isAutoReset)
                    Reset();
                isPorgStarted = true;
                isProgEnded = false;
            }

            // Reads the first token of the statement; a blank line yields EOL and falls to the
            // default case.
            get_token();

            if (token_type == Token_Type.VARIABLE)//如果是变量就需要赋值
            {
                // The name is pushed back so assignment can read it again as its first token;
                // putback rewinds by the name's length.
                putback();
                assignment();
            }
            else
            {
                switch (token)
                {
                    case Token.PRINT:       //打印的命令
                        exec_print();
                        break;

                    case Token.IF:          //条件判断命令 if 
                        exec_if();
                        break;

                    case Token.ELSEIF:      //条件判断命令 elseif
                        exec_elseif();
                        break;

                    case Token.ELSE:        //条件判断命令，这是一个被调形式的命令，由Token.IF命令进行调用
                        exec_else();
                        break;

                    case Token.ENDIF:       //条件判断命令，这是一个被调形式的命令，由Token.IF命令进行调用
                        exec_endif();
                        break;

                    case Token.FOR:         //循环判断命令
                        exec_for();
                        break;

                    case Token.NEXT:        //循环判断命令
                        exec_next();
                        break;

                    case Token.WHILE:        //循环判断命令
                        exec_while();
                        break;

                    case Token.ENDWHILE:        //循环判断命令
                        exec_endwhile();
                        break;

                    case Token.END:         //是解释程序的结束
                        // END is turned into FINISHED so the check below stops the run, leaving
                        // curPos just after the keyword.
                        token = Token.FINISHED;
                        break;

                    // EOL, THEN, TO and other tokens with no handler are consumed and ignored, so
                    // stray keywords at a statement start are skipped silently.
                    default:
                        break;
                }
            }

            //是否已经完成了解析
            if (token == Token.FINISHED)
            {
                // Clearing isPorgStarted makes the next Step treat itself as a fresh start, which
                // triggers Reset when auto reset is on.
                isPorgStarted = false;
                isProgEnded = true;
            }
        }


        /// <summary>
        /// 错误处理
        /// </summary>
        /// <param name="error"></param>
        void serror(int error)
        {
            // Appends the text for the given code to errOutPut with +=, so several errors in one
            // run accumulate. Codes without a case add only the line suffix. It only sets the end
            // flags; the caller must return itself, or parsing continues in the current Step.
            int line;

            switch (error)
            {
                case 0:
                    errOutPut += "语法错误：非法的语句";
                    break;

                case 1:
                    errOutPut += "圆弧丢失";
                    break;

                case 2:
                    errOutPut += "语法错误：非期望的表达式";
                    break;

                case 3:
                    errOutPut += "等于符号丢失";
                    break;

                case 4:
                    errOutPut += "未定义的变量";
                    break;

                case 5:
                    errOutPut += "循环语句没有开始";
                    break;

                case 6:
                    errOutPut += "程序圆括号丢失";
                    break;

                case 7:
                    errOutPut += "循环次数大于100";
                    break;

                case 8:
                    errOutPut += "if语句无关联";
                    break;

                case 9:
                    errOutPut += "TO语句丢失";
                    break;

                case 12:
                    errOutPut += "类型不匹配";
                    break;

                case 13:
                    errOutPut += "不兼容的数值类型";
                    break;

                case 14:
                    errOutPut += "没有返回值";
                    break;
                case 15:
                    errOutPut += "在if语句中只能有一个Else语句";
                    break;
                case 16:
                    errOutPut += "丢失EndWhile语句";
                    break;
                case 17:
                    errOutPut += "ERR: Incorrect usage of '='";
                    break;
                default:
                    break;
            }

            // Run checks isProgEnded after each Step, so an error stops the program once the
            // current Step returns.
            isPorgStarted = false;
            isProgEnded = true;
            line = prog.Substring(0, curPos).Split(new char[] { '\n' }).Length;
            errOutPut = errOutPut + "\r\n" + line.ToString() + "行";
        }


        /// <summary>
        /// 得到下一个解析符号
        /// </summary>
        void get_token()
        {
            int n;

            // All three token fields are cleared first, so a plain operator leaves token as NULL
            // and only token_type and tokenVal describe it.
            token_type = Token_Type.NULL;
            token = Token.NULL;
            tokenVal = null;

            //当前已经冲破了解析程序的边界
            if (curPos >= prog.Length - 1)
            {
                // FINISHED comes with a null tokenVal, which is why the expression levels test
                // tokenVal for null before reading it.
                tokenVal = null;
                token = Token.FINISHED;
                token_type = Token_Type.DELIMITER;
                return;
            }

            //忽略所有的分割符号和tab符号
            while ((prog[curPos] == ' ') || (prog[curPos] == '\t'))
                curPos++;

            //回车换行符号
            if (prog[curPos] == '\r')
            {
                // A '\r' is taken to be followed by '\n', and both are skipped. tokenVal is a
                // two-character text, so putback rewinds exactly over the CRLF.
                curPos += 2;
                token = Token.EOL;
                tokenVal = "\\r";
                token_type = Token_Type.DELIMITER;
                return;
            }

            //运算符号
            if ("operator_chars".IndexOf(prog[curPos]) >= 0)
            {
                // Two-character operators are tried first so that ">=" is not split into '>' and
                // '='. Substring(curPos, 2) always has room because curPos is below Length-1.
                string twoChars = prog.Substring(curPos, 2);
                if (twoChars.StartsWith(">=")
                    || twoChars.StartsWith("<=")
                    || twoChars.StartsWith("!=")
                    || twoChars.StartsWith("==")
                    || twoChars.StartsWith("&&")
                    || twoChars.StartsWith("||"))
                {
                    tokenVal = prog.Substring(curPos, 2);
                    curPos += 2;
                }
                else
                {
                    tokenVal = prog.Substring(curPos, 1);
                    curPos++;
                }
                token_type = Token_Type.DELIMITER;
                return;
            }

            //字符串常量
            if (prog[curPos] == '\"')
            {
                // The opening quote is skipped, and the scan stops at the closing quote or at the
                // line end. tokenVal holds the text without its quotes.
                curPos++;
                n = curPos;

                while ((n < prog.Length - 1) && (prog[n] != '\"') && (prog[n] != '\r'))
                    n++;

                // An unterminated string reports error 1, but the text up to the line end is still
                // returned as a STRING token.
                if (prog[n] != '\"')
                    serror(1);

                tokenVal = prog.Substring(curPos, n - curPos);
                n++;
                curPos = n;
                token_type = Token_Type.STRING;
                return;
            }

            //数字常量
            if (Char.IsDigit(prog, curPos))
            {
                // Collects digits, '.', 'e' and 'E' into one NUMBER token, so "3.5e2" is read
                // whole; primitive later picks double or int from that text.
                n = curPos;
                while (((n < prog.Length - 1) && Char.IsDigit(prog, n)) || (prog[n] == '.') || (prog[n] == 'e') || (prog[n] == 'E'))
                    n++;

                tokenVal = prog.Substring(curPos, n - curPos);
                curPos = n;
                token_type = Token_Type.NUMBER;
                return;
            }

            //判断是不是一个有效的变量或者保留字
            if (char.IsLetter(prog, curPos))
            {
                // The name grows while the current character's index in the terminator literal is
                // not positive, then stops.
                n = curPos;
                while ((n < prog.Length - 1) && ("terminator_chars".IndexOf(prog[n]) <= 0))
                    n++;

                tokenVal = prog.Substring(curPos, n - curPos);
                curPos = n;

                // Keywords become COMMAND tokens with token set; any other name, including
                // function names, is a VARIABLE with token left NULL, and primitive tells the two
                // apart.
                token = look_up(tokenVal.ToString());
                if (token != Token.NULL)
                    token_type = Token_Type.COMMAND;
                else token_type = Token_Type.VARIABLE;

                return;
            }

            // Any other character is consumed as a one-character delimiter and reported with error
            // 0, which ends the run.
            tokenVal = prog.Substring(curPos, 1);
            curPos++;
            token_type = Token_Type.DELIMITER;
            serror(0);
        }


        /// <summary>
        /// 为查看是否是预留字服务
        /// </summary>       
        Token look_up(string str)
        {
            // Keywords are matched case-insensitively because the word is lowercased before the
            // linear search of CmdTable.
            int i = 0;

            //将一个表达式变换成一个标准的小写字母
            str = str.ToLower();

            // 在保留字列表中的表项间顺序搜索匹配对象
            for (; i < CmdTable.Length; i++)
            {
                // The first matching entry wins; a word that matches no entry returns Token.NULL,
                // which get_token treats as a variable.
                if (CmdTable[i].command.CompareTo(str) == 0)
                {
                    return CmdTable[i].tok;
                }
            }

            return Token.NULL;
        }


        /// <summary>
        /// 返回最后的记号指针.
        /// </summary>
        void putback()
        {
            // Rewinds curPos by the length of tokenVal. Blanks skipped before the token are not
            // restored, but get_token skips them again, so the token is re-read identically. A
            // null tokenVal (FINISHED) leaves curPos unchanged.
            if (tokenVal != null)
                curPos -= tokenVal.ToString().Length;
        }


        /// <summary>
        /// 赋值
        /// </summary>
        void assignment()
        {
            // Reads NAME = expression and stores the value under the lowercased name, so "X" and
            // "x" are the same variable.
            string vname;

            object result;

            if (tokenVal == null)
            {
                serror(0);
                return;
            }

            // 确定变量存在的字符位置。
            get_token();
            if (!Char.IsLetter(tokenVal.ToString(), 0))
            {
                serror(4);
                return;
            }
            // The name is lowercased here and in find_var, keeping stores and lookups in one key
            // space.
            vname = tokenVal.ToString().ToLower();

            //确保是否赋值成功
            get_token();
            // Only the first character is checked, so this accepts any token that starts with '='.
            if (tokenVal.ToString()[0] != '=')
            {
                serror(3);
                return;
            }

            result = null;
            // The current value seeds the expression, and primitive rejects an operand of a
            // different type. After x = 1, x = "a" or x = 2.5 gives error 12, while x = x + 1
            // yields 2.
            if (variables.Contains(vname))
                result = variables[vname].Val;

            //获取表达式
            get_exp(ref result);
            // An expression that yields nothing stores the int 0, so the variable always exists
            // after a completed assignment.
            if (result == null)
                result = 0;

            if (variables.Contains(vname))
            {
                variables[vname].Val = result;

            }
            else
            {
                variables.Add(vname, new variable(vname, result));
            }
        }


        /// <summary>
        /// 获取表达式
        /// </summary>
        /// <param name="result">数值参数</param>
        void get_exp(ref object result)
        {
            // Reads the expression's first token and hands it to the lowest-precedence level;
            // every level expects the current token to be loaded on entry.
            get_token();
            if (tokenVal.ToString()[0] == '\0')
            {
                serror(2);
                return;
            }

            level05(ref result);

            // The token that ended the expression is pushed back, so the caller's next get_token
            // sees it, for example THEN after an if condition or TO in a for header.
            putback();// 返回最后一部分
        }


        /// <summary>
        /// 逻辑运算
        /// </summary>
        /// <param name="result"></param>
        void level05(ref object result)
        {
            object val = null;
            bool result_int;
            bool val_int;
            string op;

            // Lowest precedence: && and || share one level and combine left to right.
            level1(ref result);
            // 计算逻辑与||
            if (tokenVal == null)
                return;
            op = tokenVal.ToString().Trim();
            while (((op == "&&") | (op == "||")))
            {
                get_token();
                val = null;
                level1(ref val); // 得到计算值
                // Both sides go through Convert.ToBoolean, so a nonzero number counts as true. For
                // "1<2 && 3>4" the result is true & false, which is false; both operands are
                // always evaluated.
                result_int = Convert.ToBoolean(result);
                val_int = Convert.ToBoolean(val);
                if (op == "||")
                    result = result_int | val_int;
                else if (op == "&&")
                    result = result_int & val_int;
                // 返回后面一个条件语句
                if (tokenVal == null)
                    break;
                op = tokenVal.ToString().Trim();

            }
        }


        /// <summary>
        /// 处理相等和不相等的关系运算部分
        /// </summary>
        /// <param name="result"></param>
        void level1(ref object result)
        {
            object val = null;
            string op;
            double result_int = 0;
            double val_int = 0;

            // At most one comparison is handled here, so "a < b < c" does not chain. The result is
            // always a bool unless the operands are strings.
            level2(ref result);

            // 判断下一个合法性
            if (tokenVal == null)
                return;
            op = tokenVal.ToString().Trim();

            // Without a comparison operator the value from level2 passes through unchanged, which
            // is how plain arithmetic reaches assignment.
            if (op != ">" && op != "<" && op != ">=" && op != "<=" && op != "==" && op != "!=")
                return;

            // 准备解析实际的表达式
            get_token();
            val = null;
            level2(ref val); //  获取相应的数据

            //字符串只能比较是否相等
            if (result.GetType() == typeof(string) && val.GetType() == typeof(string))
            {
                // Two strings can only be tested with ==, which compares through CompareTo; any
                // other operator on strings gives error 12.
                if (op == "==")
                    result = result.ToString().CompareTo(val.ToString()) == 0;
                else
                    serror(12);
                return;
            }

            try
            {
                // Numbers of mixed type are compared as doubles, so 2 >= 2.0 is true.
                result_int = Convert.ToDouble(result);
                val_int = Convert.ToDouble(val);
            }
            catch
            {
                serror(12);
            }

            // The result starts as false and each case sets true only when its test holds.
            result = false;

            // 返回标志值
            switch (op)
            {
                case ">":
                    if (result_int > val_int)
                        result = true;
                    break;

                case "<":
                    if (result_int < val_int)
                        result = true;
                    break;

                case ">=":
                    if (result_int >= val_int)
                        result = true;
                    break;

                case "<=":
                    if (result_int <= val_int)
                        result = true;
                    break;

                case "!=":
                    if (result_int != val_int)
                        result = true;
                    break;

                case "==":
                    if (result_int == val_int)
                        result = true;
                    break;
            }
        }


        /// <summary>
        /// 加减运算
        /// </summary>
        /// <param name="result"></param>
        void level2(ref object result)
        {
            char op;
            object hold;

            // + and - are left-associative: for "7-2-1", 7 is read, then 5 after the first arith,
            // then 4.
            level3(ref result);
            if (tokenVal == null)
                return;

            // 取得数据类型
            string tobecompare = tokenVal.ToString();
            op = tobecompare[0];
            while ((op == '+') || (op == '-'))
            {
                get_token();
                hold = null;
                level3(ref hold);

                // Each right operand starts from hold = null, so primitive accepts any type for
                // it, and arith decides how the two types combine.
                arith(op, ref result, ref hold);
                if (tokenVal == null)
                    break;
                op = tokenVal.ToString()[0];

            }
        }


        /// <summary>
        /// 乘除运算
        /// </summary>
        /// <param name="result"></param>
        void level3(ref object result)
        {
            // *, / and % bind tighter than + and - because level2 calls this level for each
            // operand.
            char op;
            object hold;
            hold = null;
            level4(ref result);


            if (tokenVal == null)
                return;

            op = tokenVal.ToString()[0];


            while ((op == '*') | (op == '/') | (op == '%'))
            {
                get_token();

                hold = null;


                level4(ref hold);
                // Division of ints stays integral: 7/2 gives 3, while 7.0/2 gives 3.5.
                arith(op, ref result, ref hold);
                if (tokenVal == null)
                    break;

                op = tokenVal.ToString()[0];

            }
        }


        /// <summary>
        /// ^乘方运算
        /// </summary>
        /// <param name="result"></param>
        void level4(ref object result)
        {
            // Handles ^ above the operand level.
            char op;
            object hold;
            hold = null;
            level5(ref result);

            if (tokenVal == null)
                return;
            op = tokenVal.ToString()[0];

            if (op == '^')
            {
                get_token();
                hold = null;
                // The exponent is parsed by calling this level again, making ^ right-associative:
                // 2^3^2 is 2^(3^2), giving 512.
                level4(ref hold);
                arith(op, ref result, ref hold);
            }
        }


        /// <summary>
        /// 正负数的处理
        /// </summary>
        /// <param name="result"></param>
        void level5(ref object result)
        {
            // The sign is read before the operand and applied after it. Because level4 calls this
            // level for its base, -2^2 becomes (-2)^2, which is 4.
            char op = (char)0;

            if (tokenVal == null)
                return;
            string tobecompared = tokenVal.ToString();
            // '+' counts as a sign only as a delimiter token, while '-' is accepted whatever the
            // token type is.
            if (((token_type == Token_Type.DELIMITER) && (tobecompared[0] == '+')) || (tobecompared[0] == '-'))
            {
                op = tobecompared[0];
                get_token();
            }

            level6(ref result);
            // unary acts only on '-', so a leading '+' leaves the value as it is.
            if (op != (char)0)
                unary(op, ref result);
        }


        /// <summary>
        /// 一些圆圈的处理
        /// </summary>
        /// <param name="result"></param>
        void level6(ref object result)
        {
            // An opening parenthesis starts a sub-expression; anything else is a plain operand.
            if ((tokenVal.ToString()[0] == '(') && (token_type == Token_Type.DELIMITER))
            {
                get_token();

                // The inner expression goes through level2, so inside parentheses only arithmetic
                // is parsed, not comparisons or && and ||. A non-')' token afterwards gives error
                // 1.
                level2(ref result);

                if (tokenVal.ToString()[0] != ')')
                    serror(1);

                get_token();
            }

            else
                primitive(ref result);
        }


        /// <summary>
        /// 函数的处理
        /// </summary>
        /// <param name="result"></param>
        void level7(ref object result)
        {
            // Reached from primitive with the function name as the current token.
            string funName;
            object first = null;
            object second = null;
            short accept;
            ArrayList parlist;

            funName = tokenVal.ToString();
            // The first get_token reads the '(' and the second loads the first argument's token
            // for level2.
            get_token();
            get_token();
            level2(ref first);

            if (tokenVal == null)
            {
                serror(1);
                return;
            }
            if ((tokenVal.ToString()[0] != ')') && (tokenVal.ToString()[0] != ','))
            {
                serror(1);
                return;
            }
            if (tokenVal.ToString()[0] == ')')
                get_token();

            // accept starts at 1, so the result stays as passed in and no error follows when no
            // OutFunction handler is attached.
            accept = 1;

            // Names are compared with Equals on the text as written, so this branch is
            // case-sensitive, unlike keywords. It returns Math.Sin of the first argument converted
            // to double.
            if (funName.Equals("function_sin"))
            {
                result = Math.Sin(Convert.ToDouble(first.ToString()));
            }
            else if (funName.Equals("function_substring"))
            {
                // This branch reads a second argument and returns the first argument's leading
                // characters, as many as the second value gives, through Substring(0, n).
                get_token();
                level2(ref second);
                if ((tokenVal == null) || (tokenVal.ToString()[0] != ')'))
                {
                    serror(1);
                    return;
                }
                get_token();
                result = first.ToString().Substring(0, int.Parse(second.ToString()));
            }
            else
            {
                // Every other name collects its arguments into an ArrayList, in order, for the
                // OutFunction handler.
                parlist = new ArrayList();
                parlist.Add(first);
                while (tokenVal.ToString() == ",")
                {
                    get_token();
                    // Each later argument is parsed into the variable still holding the previous
                    // one, so primitive raises error 12 when an argument's type differs from the
                    // one before it.
                    level2(ref first);
                    parlist.Add(first);
                    if ((tokenVal != null) && (tokenVal.ToString()[0] == ')'))
                    {
                        get_token();
                        break;
                    }
                }

                //如果有外部的函数解析事件
                if (OutFunction != null)
                    OutFunction(funName, parlist, ref result, ref accept);
            }

            // A handler that sets Accept to anything but 1 reports error 17.
            if (accept != 1)
                serror(17);
        }


        /// <summary>
        /// 进行数据类型的判断
        /// </summary>
        /// <param name="result"></param>
        void primitive(ref object result)
        {
            // Turns the current token into a value in hold, advances past it, and then merges hold
            // into result under a type check.
            object hold;
            hold = null;
            switch (token_type)
            {
                case Token_Type.VARIABLE:
                    // find_var returns null for a name that is not true/false, not stored and not
                    // supplied by the Variable event; such a name is then parsed as a function
                    // call.
                    hold = find_var(tokenVal.ToString());
                    if (hold == null)
                    {
                        //不是变量的话按函数处理
                        level7(ref result);
                        return;
                    }
                    get_token();
                    break;

                case Token_Type.STRING:
                    hold = tokenVal;
                    get_token();
                    break;

                case Token_Type.NUMBER:
                    // Text with '.', 'e' or 'E' becomes a double and anything else an int, so "2"
                    // is an int and "2.0" a double.
                    if (tokenVal == null)
                        hold = null;
                    else if (tokenVal.ToString().IndexOf(".") >= 0 || tokenVal.ToString().IndexOf("e") >= 0 || tokenVal.ToString().IndexOf("E") >= 0)
                        hold = Convert.ToDouble(tokenVal.ToString());
                    else hold = Convert.ToInt32(tokenVal);
                    get_token();
                    break;

                default:
                    serror(0);
                    break;

            }

            // 这里主要是为了判断结果的数据类型
            if (result == null)
            {
                // A null result means this is a fresh operand slot, so any type is taken; a
                // non-null result that differs in type gives error 12.
                result = hold;
            }
            else if (result.GetType() != hold.GetType())
            {
                serror(12);
            }
            else
            {
                result = hold;
            }

        }


        /// <summary>
        /// 执行运算的函数
        /// </summary>
        /// <param name="op"></param>
        /// <param name="r"></param>
        /// <param name="h"></param>
        void arith(char op, ref object r, ref object h)
        {
            // The result type follows the left operand r, and h is converted to match it.
            int t, ex;
            int result;

            // A null operand leaves r unchanged, so a failed sub-expression passes the left value
            // through.
            if (r == null)
                return;

            if (h == null)
                return;

            switch (op)
            {
                case '+':
                    // With an int on the left, h is converted with Convert.ToInt32, which rounds
                    // half to even: 1 + 2.5 gives 1 + 2 = 3, while 2.5 + 1 gives 3.5.
                    if (r.GetType() == typeof(int))
                    {
                        r = (int)r + Convert.ToInt32(h);
                    }
                    else
                    {
                        // A string on the left concatenates the text of any right operand, so "a"
                        // + 1 gives "a1".
                        if (r.GetType() == typeof(string))
                            r = r.ToString() + h.ToString();
                        else
                            r = (double)r + Convert.ToDouble(h);
                    }
                    return;
                case '-':
                    if (r.GetType() == typeof(int))
                        r = (int)r - Convert.ToInt32(h);
                    else r = (double)r - Convert.ToDouble(h);
                    break;

                case '*':
                    if (r.GetType() == typeof(int))
                        r = (int)r * Convert.ToInt32(h);
                    else r = (double)r * Convert.ToDouble(h);
                    break;

                case '/':
                    if (r.GetType() == typeof(int))
                        r = (int)r / Convert.ToInt32(h);
                    else r = (double)r / Convert.ToDouble(h);
                    break;

                case '%':
                    // % works only when the left operand is an int; a double gives error 13.
                    if (r.GetType() == typeof(int))
                        r = (int)r % Convert.ToInt32(h);
                    else serror(13);
                    break;

                case ',':
                    break;

                case '.':
                    break;

                case '^':
                    ex = 0;
                    t = 0;
                    result = 0;
                    // ^ works only on an int base; the result is the base multiplied by itself t-1
                    // times.
                    if (r.GetType() == typeof(int))
                    {
                        ex = Convert.ToInt32(r);
                        result = ex;
                        t = Convert.ToInt32(h);
                    }
                    else
                    {
                        serror(13);
                    }
                    // An exponent of 0 yields 1. For exponents below 1 the loop never runs and the
                    // base is returned, so 2^-1 gives 2.
                    if (t == 0)
                    {
                        r = 1;
                        return;
                    }
                    while (t > 1)
                    {
                        result *= ex;
                        t--;
                    }
                    r = result;

                    break;

                default:
                    break;
            }
        }


        /// <summary>
        /// 处理负数的情况
        /// </summary>
        /// <param name="op">运算类型</param>
        /// <param name="val">值</param>
        void unary(char op, ref object val)
        {
            // Only '-' is acted on: ints and doubles are negated, and any other value, including
            // null, gives error 12.
            if (op == '-')
            {
                if (val != null && val.GetType() == typeof(int))
                    val = -Convert.ToInt32(val);
                else if (val != null && val.GetType() == typeof(double))
                    val = -Convert.ToDouble(val);
                else
                {
                    serror(12);
                    return;
                }
                return;
            }
        }


        /// <summary>
        /// 返回变量的值
        /// </summary>
        /// <param name="s">变量名称</param>
        /// <returns></returns>
        object find_var(string s)
        {
            // Resolves a name in order: the literals true and false, then stored variables, then
            // the Variable event.
            if (!char.IsLetter(s, 0))
            {
                serror(4);
                return 0;
            }

            // true and false are matched case-insensitively before variable lookup, so a stored
            // variable with either name is never read.
            if (s.ToLower().CompareTo("true") == 0)
                return true;

            if (s.ToLower().CompareTo("false") == 0)
                return false;

            // Stored names are lowercased by assignment and the for handler, so the lookup
            // lowercases too.
            string vname = s.ToLower();
            if (variables.Contains(vname))
            {
                return variables[vname].Val;
            }

            // The handler receives the name in its original case and must set Accept to 1 for its
            // value to be used; otherwise null is returned and primitive tries a function call.
            short accept = 0;
            object var = null;

            //如果有正常的变量解析事件
            if (Variable != null)
            {
                Variable(s, ref var, ref accept);
            }

            if (accept == 1)
            {
                return var;
            }

            return null;
        }


        /// <summary>
        /// 判断结束符号
        /// </summary>
        void find_eol()
        {
            // Moves curPos to just past the next '\n', discarding the rest of the current line;
            // the if and loop handlers use this after their header.
            while ((prog[curPos] != '\n') && (prog[curPos] != '\0'))
                curPos++;

            curPos++;
        }


        /// <summary>
        /// 执行打印命令
        /// </summary>
        void exec_print()
        {
            // Prints a list of items separated by ',' or ';'. A line with no items prints nothing,
            // and no newline is added unless ';' is used.
            object result = null;
            int len;
            int posix;
            int spaces;
            char op;

            len = 0;
            op = '\0';
            while (true)
            {
                get_token();
                if (token == Token.EOL)
                    break;
                if (token == Token.FINISHED)
                    break;

                if (token_type == Token_Type.STRING)
                {
                    // String literals are appended as written, and then backslash escape text is
                    // turned into real line breaks.
                    outPut += tokenVal.ToString();

                    //处理字符串中的回车符号
                    posix = outPut.IndexOf("\\r\\n");
                    // Each search runs over the whole accumulated output and replaces only the
                    // first match, so one item converts at most one escape of each kind.
                    if (posix >= 0)
                    {
                        outPut = outPut.Remove(posix, 4);
                        outPut = outPut.Insert(posix, "\r\n");
                    }
                    posix = outPut.IndexOf("\\n");
                    if (posix >= 0)
                    {
                        outPut = outPut.Remove(posix, 2);
                        outPut = outPut.Insert(posix, "\n");
                    }

                    // len counts only printed item characters; it is used only to work out the
                    // padding for ',' separators.
                    len += tokenVal.ToString().Length;
                    get_token();
                }
                else
                {
                    // A non-string item is pushed back and evaluated as an expression, and the
                    // following get_token loads the separator after it.
                    putback();
                    result = null;
                    get_exp(ref result);
                    get_token();
                    outPut = outPut + result.ToString();
                    len += result.ToString().Length;
                }

                op = tokenVal.ToString()[0];

                //判断是不是tab分隔
                if (op == ',')
                {
                    // ',' pads to the next multiple of 8 characters: with len 5, 3 spaces are
                    // added and len becomes 8; with len 8, a full 8 spaces are added.
                    spaces = 8 - (len % 8);
                    len += spaces;
                    while (spaces != 0)
                    {
                        outPut += " ";
                        spaces--;
                    }
                }
                //判断是不是回车
                else if (op == ';')
                {
                    // In this dialect ';' writes a line break after the item.
                    outPut += "\r\n";
                }
                else if ((token != Token.EOL) && (token != Token.FINISHED))
                {
                    serror(0);
                }

                // The loop continues only after a separator; EOL or FINISHED ends the statement.
                if ((tokenVal.ToString()[0] != ';') && (tokenVal.ToString()[0] != ','))
                    break;
            }

        }


        /// <summary>
        /// 执行if语句
        /// </summary>
        void exec_if()
        {
            // The condition must evaluate to a bool, such as a comparison, a logical expression or
            // true/false; anything else gives error 14.
            object result = null;

            get_exp(ref result);
            if (result == null || result.GetType() != typeof(bool))
            {
                serror(14);
                return;
            }

            // THEN must follow the condition, otherwise error 8.
            get_token();
            if (token != Token.THEN)
            {
                serror(8);
                return;
            }
            // Anything after THEN on the same line is skipped, so the branch body starts on the
            // next line.
            find_eol();
            // The condition is pushed so the matching elseif, else or endif knows whether a branch
            // has already run.
            ifstack.Push(result);

            // On true the handler returns and later Steps run the body until Step meets ELSEIF,
            // ELSE or ENDIF, whose handlers see true on the stack.
            if ((bool)result)
                return;

            //循环查找令牌
            while ((token != Token.ELSE) && (token != Token.ELSEIF) && (token != Token.ENDIF) && (token != Token.FINISHED))
            {
                // On false, tokens are skipped until the first ELSEIF, ELSE or ENDIF met, and that
                // keyword's handler takes over.
                get_token();
                if (token == Token.ELSEIF)
                {
                    exec_elseif();
                    return;
                }
                if (token == Token.ELSE)
                {
                    exec_else();
                    return;
                }
                if (token == Token.ENDIF)
                {
                    exec_endif();
                    return;
                }
            }
        }


        /// <summary>
        /// 处理if语句中的elseif部分
        /// </summary>
        void exec_elseif()
        {
            // Pops the state of the current if; an empty stack gives error 15.
            object result = null;

            if (ifstack.Count == 0)
            {
                serror(15);
                return;
            }

            //前面的条件已经成立，跳过到endif
            if ((bool)ifstack.Pop())
            {
                // An earlier branch was taken, so tokens are skipped to ENDIF and its line.
                // exec_endif is not called, because the entry was already popped.
                while ((token != Token.ENDIF) && (token != Token.FINISHED))
                    get_token();
                find_eol();
                return;
            }

            // No THEN is checked here; find_eol below discards whatever follows the condition on
            // the line.
            get_exp(ref result);
            if (result == null || result.GetType() != typeof(bool))
            {
                serror(14);
                return;
            }
            ifstack.Push(result);
            // The new condition replaces the popped one, so exactly one entry per open if stays on
            // the stack.
            find_eol();

            if ((bool)result)
                return;

            while ((token != Token.ELSE) && (token != Token.ELSEIF) && (token != Token.ENDIF) && (token != Token.FINISHED))
            {
                get_token();
                if (token == Token.ELSEIF)
                {
                    exec_elseif();
                    return;
                }
                if (token == Token.ELSE)
                {
                    exec_else();
                    return;
                }
                if (token == Token.ENDIF)
                {
                    exec_endif();
                    return;
                }
            }
        }


        /// <summary>
        /// 执行if语句中的else语句部分
        /// </summary>
        void exec_else()
        {
            // Pops the state of the current if; an empty stack gives error 15.
            object h;

            if (ifstack.Count == 0)
            {
                serror(15);
                return;
            }

            h = ifstack.Pop();

            //前面的条件已经成立，跳过到endif
            if ((bool)h)
            {
                // An earlier branch ran, so the else body is skipped up to the ENDIF line without
                // another pop.
                while ((token != Token.ENDIF) && (token != Token.FINISHED))
                    get_token();
                find_eol();
                return;
            }

            // No branch has run yet, so the false state goes back for exec_endif to pop, and
            // execution continues into the else body.
            ifstack.Push(h);
            find_eol();
        }


        /// <summary>
        /// 结束if语句
        /// </summary>
        void exec_endif()
        {
            // Removes the entry of the innermost open if; a stray ENDIF gives error 15.
            if (ifstack.Count != 0)
                ifstack.Pop();
            else
                serror(15);
        }

        /// <summary>
        /// for语句的执行
        /// </summary>
        void exec_for()
        {
            // Parses FOR var = start TO target [STEP n], stores the start value and pushes a frame
            // that exec_next uses to loop.
            for_stack stck = new for_stack();
            object value = null;
            object start;
            string vname;

            //将步进数置为1，模拟多数基本解释器的缺省做法
            stck.step = 1;
            stck.target = 0;

            // 读取循环控制变量
            get_token();
            if (tokenVal == null)
            {
                serror(4);
                return;
            }

            if (!Char.IsLetter(tokenVal.ToString(), 0))
            {
                serror(4);
                return;
            }
            // The loop variable is lowercased so it shares a key with assignment and find_var.
            vname = tokenVal.ToString().ToLower();

            // 记录下控制循环的变量
            stck.varname = vname;

            get_token();
            if (tokenVal == null)
            {
                serror(3);
                return;
            }

            if (tokenVal.ToString()[0] != '=')
            {
                serror(3);
                return;
            }

            // 读取循环变量的起始值
            get_exp(ref value);

            // The start value overwrites any existing value, and the variable is created first if
            // it does not exist.
            if (!variables.Contains(stck.varname))
            {
                variables.Add(new variable(stck.varname, 0));
            }
            variables[stck.varname].Val = value;

            // 从 for 中起始值到目标值循环
            get_token();
            // A missing TO reports error 9 but parsing goes on.
            if (token != Token.TO)
                serror(9);

            value = null;
            get_exp(ref value);
            if (value == null)
            {
                serror(13);
                return;
            }

            // Target and step must be ints, otherwise error 13.
            if (!(value.GetType() == (typeof(int))))
            {
                serror(13);
                return;
            }

            //将目标值保存下来
            stck.target = Convert.ToInt32(value);

            get_token();
            // Without STEP, the token read here (usually EOL) is pushed back and step stays 1.
            if (token == Token.STEP)
            {
                value = null;
                get_exp(ref value);
                if (value == null)
                {
                    serror(13);
                    return;
                }

                if (!(value.GetType() == (typeof(int))))
                {
                    serror(13);
                    return;
                }

                stck.step = Convert.ToInt32(value);

            }
            else
            {
                // Pushing back keeps curPos at the end of the header, which becomes the loop's
                // return point below.
                putback();
            }

            //起始值已经超过目标值，直接跳到next
            start = variables[stck.varname].Val;
            // Counting is tested only upward: with an int start above the target, tokens are
            // skipped to NEXT without pushing a frame. So FOR i = 5 TO 1 STEP -1 runs no
            // iteration.
            if ((start is int) && ((int)start > stck.target))
            {
                while ((token != Token.NEXT) && (token != Token.FINISHED))
                    get_token();
                return;
            }

            // 保存for循环的内容当前词法解析地位置指针
            stck.loc = curPos;
            // loc is the end of the FOR header, so each jump back re-enters the body without
            // evaluating the header again.
            forstack.Push(stck);

        }


        /// <summary>
        /// next语句的执行
        /// </summary>
        void exec_next()
        {

            // Pops the innermost frame, so nested loops close from the inside out; an empty stack
            // gives error 5.
            for_stack fs;
            int num;

            if (forstack.Count == 0)
            {
                serror(5);
                return;
            }

            fs = (for_stack)forstack.Pop();  // 读进相应的顶上的循环控制变量
            num = Convert.ToInt32(variables[fs.varname].Val);
            // The variable is read as an int and advanced by step even on the last pass.
            variables[fs.varname].Val = num + fs.step; //对循环控制变量的数值加上步进数

            // For FOR i = 1 TO 3 the body runs with i at 1, 2 and 3. At the third NEXT i becomes
            // 4, which exceeds 3, so the frame stays popped and i is left at 4.
            if ((num + fs.step) > fs.target)
                return;   // 循环结束

            // To loop again the frame is pushed back and curPos returns to the end of the header.
            forstack.Push(fs);

            // loop again.
            curPos = fs.loc;

        }


        /// <summary>
        /// while语句的执行
        /// </summary>
        void exec_while()
        {
            // Records where the WHILE keyword starts so exec_endwhile can return there and the
            // condition is evaluated again.
            object result = null;

            ///保存循环语句的位置
            putback();
            // The position is pushed only once; on later passes it is already on the stack because
            // exec_endwhile leaves it there. Boxed ints compare by value in Contains.
            if (!whilestack.Contains(curPos))
                whilestack.Push(curPos);

            // Reads WHILE again after the putback, then evaluates the condition, which must be a
            // bool or error 5 is reported.
            get_token();
            get_exp(ref result);

            if (result == null || result.GetType() != typeof(bool))
            {
                serror(5);
                return;
            }

            get_token();
            if (token != Token.DO)
            {
                serror(7);
                return;
            }

            // On true the body runs in the following Steps until ENDWHILE jumps back.
            if ((bool)result)
                return;

            //条件不成立，跳到EndWhile之后
            whilestack.Pop();
            // On false the saved position is dropped and tokens are skipped through ENDWHILE,
            // which is consumed here without calling exec_endwhile, so no jump happens.
            while ((token != Token.ENDWHILE) && (token != Token.FINISHED))
                get_token();
        }


        /// <summary>
        /// EndWhile语句的执行
        /// </summary>
        void exec_endwhile()
        {
            // The top position is read and put back, so curPos returns to the WHILE line and the
            // next Step re-tests the condition; an empty stack gives error 16.
            if (whilestack.Count != 0)
            {
                curPos = Convert.ToInt32(whilestack.Pop());
                whilestack.Push(curPos);
            }
            else
            {
                serror(16);
            }
        }
    }
}
