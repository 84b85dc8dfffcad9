/*
 * Parses a call string by hand, passing one position index by ref through a set of
 * recursive-descent readers. Read drives ReadChain, which alternates ReadOperand and
 * ReadConnector. ReadOperand recurses into ReadChain for a bracketed group and calls ReadValue for
 * constants and call arguments. Whitespace is skipped between tokens, and each reader leaves pos
 * just past what it consumed. A connector is stored on the operand to its left, and operands are
 * linked through next. Malformed text throws FormatException, which gives a 0-based character
 * index.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace GameObj.Configs
{
    /// <summary>
    /// Reads a config call string into an ExprInfo chain, the form the event, condition and AI
    /// event parsers build their calls from:
    ///   chain   := operand (connector operand)*   connector: and, or, ';' (as and)
    ///   operand := '(' chain ')' | Name ['(' [arg (',' arg)*] ')'] | constant
    ///   arg     := number | "text" | 'text' | true | false | word (kept as text)
    /// Integers are boxed as int (long when larger), other numbers as double.
    /// </summary>
    public static class ExprInfoReader
    {
        /// <summary>
        /// Text that is null, empty or only whitespace gives null; otherwise the whole string must
        /// form one chain. For "a b", ReadChain stops after a because b is no connector, and the
        /// leftover 'b' throws at index 2.
        /// </summary>
        public static ExprInfo Read(string text)
        {
            if (string.IsNullOrEmpty(text) || text.Trim().Length == 0)
            {
                return null;
            }
            int pos = 0;
            ExprInfo head = ReadChain(text, ref pos);
            SkipSpace(text, ref pos);
            if (pos < text.Length)
            {
                throw new FormatException("Unexpected '" + text[pos] + "' at " + pos + " in: " + text);
            }
            return head;
        }

        /// <summary>
        /// For "a and b or c" this links a to b to c, with AND stored on a and OR on b; the chain
        /// stays flat, with no precedence applied here.
        /// </summary>
        static ExprInfo ReadChain(string text, ref int pos)
        {
            ExprInfo head = ReadOperand(text, ref pos);
            ExprInfo tail = head;
            while (true)
            {
                SkipSpace(text, ref pos);
                int start = pos;
                ExprInfoConnectType connector = ReadConnector(text, ref pos);
                if (connector == ExprInfoConnectType.NONE)
                {
                    // Rewinds so that a word that turned out not to be a connector stays unread,
                    // leaving Read or the enclosing ')' check to deal with it.
                    pos = start;
                    return head;
                }
                SkipSpace(text, ref pos);
                // At the end of the text or before ')', the connector just read is dropped and the
                // chain ends, so "a;" reads as a alone.
                if (pos >= text.Length || text[pos] == ')')
                {
                    // A trailing ';' ends the chain.
                    return head;
                }
                tail.connector = connector;
                tail.next = ReadOperand(text, ref pos);
                tail = tail.next;
            }
        }

        static ExprInfoConnectType ReadConnector(string text, ref int pos)
        {
            if (pos >= text.Length)
            {
                return ExprInfoConnectType.NONE;
            }
            if (text[pos] == ';')
            {
                pos++;
                return ExprInfoConnectType.AND;
            }
            // A character that cannot be part of a name, such as ',' or ')', is no connector, and
            // pos is left where it was.
            if (!IsNameChar(text[pos]))
            {
                return ExprInfoConnectType.NONE;
            }
            return ExprInfoConnectors.Get(ReadName(text, ref pos));
        }

        static ExprInfo ReadOperand(string text, ref int pos)
        {
            SkipSpace(text, ref pos);
            if (pos >= text.Length)
            {
                throw new FormatException("Missing operand at the end of: " + text);
            }
            if (text[pos] == '(')
            {
                pos++;
                ExprInfo sub = ReadChain(text, ref pos);
                Expect(text, ref pos, ')');
                return new SubExprInfo(sub);
            }
            // Digits, signs and quotes start a constant rather than a call: "3" gives int 3, and
            // 'x' in quotes gives the text x.
            if (!IsNameStart(text[pos]))
            {
                return new ConstExprInfo(ReadValue(text, ref pos));
            }
            int start = pos;
            string name = ReadName(text, ref pos);
            if (name == "true" || name == "false")
            {
                return new ConstExprInfo(name == "true");
            }
            // A connector word where an operand belongs, as in "and b", is rejected.
            if (ExprInfoConnectors.Get(name) != ExprInfoConnectType.NONE)
            {
                throw new FormatException("Missing operand before '" + name + "' at " + start + " in: " + text);
            }
            FuncExprInfo func = new FuncExprInfo();
            func.funcName = name;
            SkipSpace(text, ref pos);
            List<object> args = new List<object>();
            // Without a bracket the call has no arguments, and parameters becomes an empty array,
            // never null.
            if (pos < text.Length && text[pos] == '(')
            {
                pos++;
                SkipSpace(text, ref pos);
                if (pos < text.Length && text[pos] == ')')
                {
                    pos++;
                }
                else
                {
                    while (true)
                    {
                        args.Add(ReadValue(text, ref pos));
                        SkipSpace(text, ref pos);
                        if (pos < text.Length && text[pos] == ',')
                        {
                            pos++;
                            continue;
                        }
                        Expect(text, ref pos, ')');
                        break;
                    }
                }
            }
            func.parameters = args.ToArray();
            return func;
        }

        static object ReadValue(string text, ref int pos)
        {
            SkipSpace(text, ref pos);
            if (pos >= text.Length)
            {
                throw new FormatException("Missing value at the end of: " + text);
            }
            char c = text[pos];
            if (c == '"' || c == '\'')
            {
                // Text runs to the next quote of the same kind, with no escapes, so a double quote
                // inside single quotes is kept as part of the text.
                int end = text.IndexOf(c, pos + 1);
                if (end < 0)
                {
                    throw new FormatException("Unclosed text at " + pos + " in: " + text);
                }
                string s = text.Substring(pos + 1, end - pos - 1);
                pos = end + 1;
                return s;
            }
            int start = pos;
            // An unquoted value ends at a comma, ')', ';' or whitespace; '(' does not end it.
            while (pos < text.Length && text[pos] != ',' && text[pos] != ')' && text[pos] != ';'
                && !char.IsWhiteSpace(text[pos]))
            {
                pos++;
            }
            string word = text.Substring(start, pos - start);
            if (word.Length == 0)
            {
                throw new FormatException("Missing value at " + start + " in: " + text);
            }
            int i;
            long l;
            double d;
            // Parsing is tried in the order int, long, double, bool. "7" is an int, "3000000000" a
            // long, "1.5" and "1e3" are doubles, and "true" is a bool; anything else stays a
            // string. The invariant culture makes '.' the decimal mark everywhere.
            if (int.TryParse(word, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
            {
                return i;
            }
            if (long.TryParse(word, NumberStyles.Integer, CultureInfo.InvariantCulture, out l))
            {
                return l;
            }
            if (double.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
            {
                return d;
            }
            if (word == "true" || word == "false")
            {
                return word == "true";
            }
            return word;
        }

        static string ReadName(string text, ref int pos)
        {
            int start = pos;
            while (pos < text.Length && IsNameChar(text[pos]))
            {
                pos++;
            }
            return text.Substring(start, pos - start);
        }

        static void Expect(string text, ref int pos, char c)
        {
            SkipSpace(text, ref pos);
            if (pos >= text.Length || text[pos] != c)
            {
                throw new FormatException("Expected '" + c + "' at " + pos + " in: " + text);
            }
            pos++;
        }

        static void SkipSpace(string text, ref int pos)
        {
            while (pos < text.Length && char.IsWhiteSpace(text[pos]))
            {
                pos++;
            }
        }

        static bool IsNameStart(char c)
        {
            return char.IsLetter(c) || c == '_';
        }

        static bool IsNameChar(char c)
        {
            // '.' counts as a name character, so "Buff.Add" is read as one call name.
            return char.IsLetterOrDigit(c) || c == '_' || c == '.';
        }
    }
}
