using System;
using CoreSystem.Assistant;

namespace GameObj.Configs
{
    /// <summary>
    /// Turns a config condition string (see ExprInfoReader) into an ExprBase chain: calls from the
    /// pool given to Init, constants and bracketed groups, joined by and/or. A chain joins
    /// to the right: "a and b or c" is "a and (b or c)".
    /// </summary>
    public class ConditionParser
    {
        private static ConditionParser instance;
        IConditionPool pool;

        public static ConditionParser Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ConditionParser();
                }
                return instance;
            }
        }

        public void Init(IConditionPool pool)
        {
            this.pool = pool;
        }

        /// <summary>
        /// Returns null for a null or empty string, which callers take as a condition that holds.
        /// </summary>
        public ExprBase Parse(string conditionsStr)
        {
            return Build(ExprInfoReader.Read(conditionsStr));
        }

        ExprBase Build(ExprInfo info)
        {
            ExprBase head = null;
            ExprBase tail = null;
            for (; info != null; info = info.next)
            {
                ExprBase expr = BuildOne(info);
                if (head == null)
                {
                    head = expr;
                }
                else
                {
                    tail.next = expr;
                }
                tail = expr;
                tail.connector = GetConnector(info.connector);
            }
            return head;
        }

        ExprBase BuildOne(ExprInfo info)
        {
            if (info is ConstExprInfo)
            {
                return new ConstExpr(Convert.ToDouble(((ConstExprInfo)info).val));
            }
            if (info is SubExprInfo)
            {
                return new SubExpr(Build(((SubExprInfo)info).subExprInfo));
            }
            FuncExprInfo func = (FuncExprInfo)info;
            ExprCall call = pool.Get(func.funcName);
            if (call == null)
            {
                DebugHelper.LogError("Condition call not found: " + func.funcName);
                return new ConstExpr(0);
            }
            double[] args = new double[func.parameters.Length];
            for (int i = 0; i < args.Length; i++)
            {
                args[i] = Convert.ToDouble(func.parameters[i]);
            }
            return new FuncExpr(call, args);
        }

        static ConnectHandler GetConnector(ExprInfoConnectType type)
        {
            switch (type)
            {
                case ExprInfoConnectType.AND:
                    return And;
                case ExprInfoConnectType.OR:
                    return Or;
                default:
                    return null;
            }
        }

        static double And(double a, ExprBase nextExpr, EventParams envParams)
        {
            return (a != 0 && nextExpr.Execute(envParams) != 0) ? 1 : 0;
        }

        static double Or(double a, ExprBase nextExpr, EventParams envParams)
        {
            return (a != 0 || nextExpr.Execute(envParams) != 0) ? 1 : 0;
        }
    }

    /// <summary>
    /// A condition call with its parameters.
    /// </summary>
    public class FuncExpr : ExprBase
    {
        ExprCall call;
        double[] parameters;

        public FuncExpr(ExprCall call, double[] parameters)
        {
            this.call = call;
            this.parameters = parameters;
        }

        protected override double CalcResult(EventParams runParams)
        {
            return call(runParams, parameters);
        }
    }

    /// <summary>
    /// A constant value.
    /// </summary>
    public class ConstExpr : ExprBase
    {
        double val;

        public ConstExpr(double val)
        {
            this.val = val;
        }

        protected override double CalcResult(EventParams runParams)
        {
            return val;
        }
    }

    /// <summary>
    /// A bracketed group, worked out as a whole before its connector.
    /// </summary>
    public class SubExpr : ExprBase
    {
        ExprBase sub;

        public SubExpr(ExprBase sub)
        {
            this.sub = sub;
        }

        protected override double CalcResult(EventParams runParams)
        {
            return sub == null ? 0 : sub.Execute(runParams);
        }
    }
}
