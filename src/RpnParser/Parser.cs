using System.Collections.Generic;

namespace RpnParser
{
    /// <summary>
    /// Converts an infix expression into an RPN element list (shunting-yard), using the
    /// precedence and association that the tokeniser gives each operator token.
    /// </summary>
    public static class Parser
    {
        /// <summary>
        /// Precedence level of the prefix operators ("!", unary "+" and "-").
        /// </summary>
        public const int UnaryPrecedence = 16;

        /// <summary>
        /// Parse an infix expression into RPN. Operands are RpnTokens (literals as String),
        /// operators RpnOperators, calls RpnFunctions with their argument counts. A negated
        /// operand is followed by a unary minus. "c ? x : y" becomes c, ConditionalStart, x,
        /// ConditionalEnd, y, where each jump's CondGoto is the index of the element to run next.
        /// </summary>
        /// <returns>The RPN list, or null when brackets, commas or ?: do not match.</returns>
        public static List<RpnElement> ParseExpression(ITokeniser tokeniser, string expression)
        {
            List<RpnToken> tokens = tokeniser.Tokenise(expression);
            List<RpnElement> output = new List<RpnElement>();
            Stack<RpnToken> ops = new Stack<RpnToken>();
            Stack<int> commas = new Stack<int>();
            Stack<RpnOperator> jumps = new Stack<RpnOperator>();

            for (int i = 0; i < tokens.Count; i++)
            {
                RpnToken tok = tokens[i];
                switch (tok.ElementType)
                {
                    case ElementType.Function:
                        ops.Push(tok);
                        commas.Push(0);
                        break;

                    case ElementType.GroupStart:
                        ops.Push(tok);
                        break;

                    case ElementType.Argument:
                        if (PopGroup(tokeniser, ops, output, jumps) != ElementType.Function)
                        {
                            return null;
                        }
                        commas.Push(commas.Pop() + 1);
                        break;

                    case ElementType.GroupEnd:
                        ElementType? group = PopGroup(tokeniser, ops, output, jumps);
                        if (group != ElementType.GroupStart && group != ElementType.Function)
                        {
                            return null;
                        }
                        RpnToken open = ops.Pop();
                        if (open.ElementType == ElementType.Function)
                        {
                            int argCount = tokens[i - 1] == open ? 0 : commas.Peek() + 1;
                            commas.Pop();
                            output.Add(new RpnFunction(open.StrValue, argCount));
                            AddNegation(tokeniser, open, output);
                        }
                        break;

                    case ElementType.CondTrue:
                        // The condition is every operator above the last group, ?: or assignment.
                        while (ops.Count > 0 && ops.Peek().ElementType == ElementType.Operator)
                        {
                            output.Add(tokeniser.CreateOperator(ops.Pop()));
                        }
                        RpnOperator condStart = tokeniser.CreateOperator(tok);
                        condStart.ElementType = ElementType.ConditionalStart;
                        output.Add(condStart);
                        jumps.Push(condStart);
                        ops.Push(tok);
                        break;

                    case ElementType.CondFalse:
                        if (PopGroup(tokeniser, ops, output, jumps) != ElementType.CondTrue)
                        {
                            return null;
                        }
                        ops.Pop();
                        RpnOperator condEnd = tokeniser.CreateOperator(tok);
                        condEnd.ElementType = ElementType.ConditionalEnd;
                        output.Add(condEnd);
                        // A false condition goes on with the element after the end jump.
                        jumps.Pop().CondGoto = output.Count;
                        jumps.Push(condEnd);
                        ops.Push(tok);
                        break;

                    case ElementType.Operator:
                    case ElementType.Assignment:
                        // A prefix operator has no operand on its left, so it pops nothing.
                        if (tok.Precedence != UnaryPrecedence)
                        {
                            while (ops.Count > 0 && ops.Peek().IsOperator
                                && (ops.Peek().Precedence > tok.Precedence
                                    || (ops.Peek().Precedence == tok.Precedence && tok.Association == Association.Left)))
                            {
                                output.Add(tokeniser.CreateOperator(ops.Pop()));
                            }
                        }
                        ops.Push(tok);
                        break;

                    default:
                        if (tok.ElementType == ElementType.Literal || tok.ElementType == ElementType.HexLiteral || tok.ElementType == ElementType.UCLiteral)
                        {
                            tok.ElementType = ElementType.String;
                        }
                        output.Add(tok);
                        AddNegation(tokeniser, tok, output);
                        break;
                }
            }

            PopGroup(tokeniser, ops, output, jumps);
            if (ops.Count > 0)
            {
                return null;
            }
            return output;
        }

        /// <summary>
        /// Move the operators above the innermost group (bracket, function or unfinished "?")
        /// to the output, closing each finished ?: on the way.
        /// </summary>
        /// <returns>The kind of the group reached, null when the stack is empty.</returns>
        static ElementType? PopGroup(ITokeniser tokeniser, Stack<RpnToken> ops, List<RpnElement> output, Stack<RpnOperator> jumps)
        {
            while (ops.Count > 0)
            {
                RpnToken top = ops.Peek();
                if (top.ElementType == ElementType.GroupStart || top.ElementType == ElementType.Function || top.ElementType == ElementType.CondTrue)
                {
                    break;
                }
                ops.Pop();
                if (top.ElementType == ElementType.CondFalse)
                {
                    // The end jump of a true condition skips the false branch.
                    jumps.Pop().CondGoto = output.Count;
                }
                else
                {
                    output.Add(tokeniser.CreateOperator(top));
                }
            }
            return ops.Count == 0 ? (ElementType?)null : ops.Peek().ElementType;
        }

        /// <summary>
        /// A token that the tokeniser marked as negated gets a unary minus after its value.
        /// </summary>
        static void AddNegation(ITokeniser tokeniser, RpnToken tok, List<RpnElement> output)
        {
            if (tok.Negate)
            {
                RpnToken minus = new RpnToken("-");
                minus.ElementType = ElementType.Operator;
                minus.Precedence = UnaryPrecedence;
                output.Add(tokeniser.CreateOperator(minus));
            }
        }
    }
}
