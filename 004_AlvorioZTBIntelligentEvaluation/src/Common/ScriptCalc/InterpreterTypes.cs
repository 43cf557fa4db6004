using System.Collections.Generic;

namespace Alvorio.ZTBIntelligentEvaluation.Common.ScriptCalc
{
    /// <summary>
    /// 记号的类型
    /// </summary>
    public enum Token_Type
    {
        NULL,
        DELIMITER,
        VARIABLE,
        NUMBER,
        COMMAND,
        STRING
    }

    /// <summary>
    /// 命令（保留字）
    /// </summary>
    public enum Token
    {
        NULL,
        PRINT,
        INPUT,
        IF,
        THEN,
        ELSEIF,
        ELSE,
        ENDIF,
        FOR,
        NEXT,
        TO,
        STEP,
        WHILE,
        DO,
        ENDWHILE,
        END,
        EOL,
        FINISHED
    }

    /// <summary>
    /// 保留字表的一项：保留字与其命令
    /// </summary>
    public class Commands
    {
        public string command;
        public Token tok;

        public Commands(string command, Token tok)
        {
            this.command = command;
            this.tok = tok;
        }
    }

    /// <summary>
    /// 解释器的一个变量
    /// </summary>
    public class variable
    {
        public string Name;
        public object Val;

        public variable(string name, object val)
        {
            Name = name;
            Val = val;
        }
    }

    /// <summary>
    /// 解释器的变量表，按变量名存取
    /// </summary>
    public class Variables
    {
        private readonly Dictionary<string, variable> m_dicVariable = new Dictionary<string, variable>();

        public variable this[string name]
        {
            get { return m_dicVariable[name]; }
        }

        public void Add(string name, variable v)
        {
            m_dicVariable[name] = v;
        }

        public void Add(variable v)
        {
            m_dicVariable[v.Name] = v;
        }

        public bool Contains(string name)
        {
            return m_dicVariable.ContainsKey(name);
        }

        public void Clear()
        {
            m_dicVariable.Clear();
        }
    }

    /// <summary>
    /// for 循环的控制信息
    /// </summary>
    public class for_stack
    {
        public string varname;
        public int step;
        public int target;
        public int loc;
    }
}
