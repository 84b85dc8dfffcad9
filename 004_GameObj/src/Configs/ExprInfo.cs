/*
 * Defines the node types for a parsed expression chain. Each ExprInfo holds a connector and a link
 * to the next node. Subclasses carry a function name with its parameters, a constant value, or a
 * nested sub-expression. ExprInfoConnectors maps the connector words "and" and "or" to their enum
 * values through a dictionary that a static constructor fills once.
 */
using System;
using System.Collections.Generic;
using GameCommon;
using CoreSystem;
using Thrift.Protocol;
using Thrift.Transport;
using CSSystem = System;

namespace GameObj.Configs
{
    public struct ExprInfoConnectors
    {
        static Dictionary<string, ExprInfoConnectType> connectors;
        static ExprInfoConnectors()
        {
            connectors = new Dictionary<string, ExprInfoConnectType>();
            
            connectors.Add("and", ExprInfoConnectType.AND);
            connectors.Add("or", ExprInfoConnectType.OR);
        }

        /// <summary>
        /// Matching is case-sensitive because the default string comparer is used, so "AND" is not
        /// found. On a miss, TryGetValue sets value to the enum's zero value, and a null string
        /// throws ArgumentNullException.
        /// </summary>
        public static ExprInfoConnectType Get(string connectStr)
        {
            ExprInfoConnectType value = ExprInfoConnectType.NONE;

            connectors.TryGetValue(connectStr, out value);

            return value;
        }
    }
    public class ExprInfo
    {
    	/// <summary>
    	/// connector and next join this node to the following node in the chain.
    	/// </summary>
    	public ExprInfoConnectType connector;
    	public ExprInfo next;
    }
    public class FuncExprInfo : ExprInfo
    {
    	public string funcName;
    	/// <summary>
    	/// parameters is untyped, so any kind of argument value can be stored here.
    	/// </summary>
    	public System.Object[] parameters;
    }
    public class ConstExprInfo : ExprInfo
    {
        public System.Object val;

        public ConstExprInfo(System.Object val)
        {
            this.val = val;
        }
    }
    public class SubExprInfo : ExprInfo
    {
    	public ExprInfo subExprInfo;

        public SubExprInfo(ExprInfo subExpr)
        {
            subExprInfo = subExpr;
        }
    }
}
