using System.Collections.Generic;
using System.Linq;
using RpnParser;
using Xunit;

namespace Tests
{
    public class RpnParserTests
    {
        static List<RpnElement> Parse(string expression)
        {
            return Parser.ParseExpression(new MathParser(), expression);
        }

        static string Text(IEnumerable<RpnElement> elements)
        {
            return string.Join(" ", elements.Select(e => e.StrValue));
        }

        [Fact]
        public void TokenisesOperatorsAndOperands()
        {
            List<RpnToken> tokens = new MathParser().Tokenise("a+b*2");

            Assert.Equal("a + b * 2", Text(tokens));
            Assert.Equal(new[] { ElementType.Identifier, ElementType.Operator, ElementType.Identifier, ElementType.Operator, ElementType.Constant },
                tokens.Select(t => t.ElementType).ToArray());
            Assert.Equal(2.0, tokens[4].ConstValue);
        }

        [Fact]
        public void ConvertsToRpnByPrecedence()
        {
            List<RpnElement> rpn = Parse("a+b*2");

            Assert.Equal("a b 2 * +", Text(rpn));
            RpnOperator times = Assert.IsType<RpnOperator>(rpn[3]);
            Assert.Equal(OperatorGroup.Arithmetic, times.OpGroup);
            Assert.Equal(OperatorType.Times, times.OpType);
            Assert.Equal(OperatorType.Plus, ((RpnOperator)rpn[4]).OpType);
        }

        [Theory]
        [InlineData("(a+b)*2", "a b + 2 *")]
        [InlineData("a/b*c", "a b / c *")]
        [InlineData("a^b^2", "a b 2 ^ ^")]
        [InlineData("a-b", "a b -")]
        [InlineData("(a-b)/c", "a b - c /")]
        public void BracketsAndAssociationOrderTheOperators(string infix, string rpn)
        {
            Assert.Equal(rpn, Text(Parse(infix)));
        }

        [Fact]
        public void UnaryOperatorsTakeOneOperand()
        {
            // A lone "-" before an operand marks it negated; before "(" it becomes "!".
            List<RpnElement> negated = Parse("-a*2");
            Assert.Equal("a - 2 *", Text(negated));
            Assert.True(((RpnOperator)negated[1]).IsMonadic);
            Assert.Equal(OperatorType.Minus, ((RpnOperator)negated[1]).OpType);
            Assert.False(((RpnOperator)negated[3]).IsMonadic);

            List<RpnElement> group = Parse("-(a+b)");
            Assert.Equal("a b + !", Text(group));
            Assert.Equal(OperatorType.Negation, ((RpnOperator)group[3]).OpType);
            Assert.True(((RpnOperator)group[3]).IsMonadic);

            List<RpnElement> plus = Parse("2*+a");
            Assert.Equal("2 a + *", Text(plus));
            Assert.True(((RpnOperator)plus[2]).IsMonadic);
        }

        [Fact]
        public void FunctionsCountTheirArguments()
        {
            List<RpnElement> rpn = Parse("max(a,b+1)*2");
            Assert.Equal("a b 1 + max 2 *", Text(rpn));
            RpnFunction max = Assert.IsType<RpnFunction>(rpn[4]);
            Assert.Equal("max", max.Name);
            Assert.Equal(2, max.ArgCount);

            Assert.Equal(0, Assert.IsType<RpnFunction>(Assert.Single(Parse("f()"))).ArgCount);
        }

        [Theory]
        [InlineData("c ? a : b", "c ? a : b")]
        [InlineData("c>1 ? a : b", "c 1 > ? a : b")]
        public void ConditionalJumpsPointPastEachBranch(string infix, string rpn)
        {
            List<RpnElement> parsed = Parse(infix);

            Assert.Equal(rpn, Text(parsed));
            int n = parsed.Count;
            RpnOperator start = (RpnOperator)parsed[n - 4];
            RpnOperator end = (RpnOperator)parsed[n - 2];
            Assert.Equal(ElementType.ConditionalStart, start.ElementType);
            Assert.Equal(OperatorType.CondTrue, start.OpType);
            Assert.Equal(n - 1, start.CondGoto);
            Assert.Equal(ElementType.ConditionalEnd, end.ElementType);
            Assert.Equal(n, end.CondGoto);
        }

        [Theory]
        [InlineData("(a+b")]
        [InlineData("a+b)")]
        [InlineData("a,b")]
        [InlineData("a?b")]
        public void MismatchedGroupsGiveNull(string infix)
        {
            Assert.Null(Parse(infix));
        }

        [Fact]
        public void OperandsCarryTheValuesTheEvaluatorReads()
        {
            // Condition_Tracker pushes constants and strings as RpnOperand(token), and field values
            // as RpnOperand(text).
            List<RpnElement> rpn = Parse("2*x+0x10+'ab'");
            Assert.Equal("2 x * 16 + ab +", Text(rpn));
            Assert.Equal(2.0, new RpnOperand((RpnToken)rpn[0]).NumValue);
            Assert.Equal(16.0, new RpnOperand((RpnToken)rpn[3]).NumValue);
            Assert.Equal(ElementType.String, rpn[5].ElementType);
            Assert.True(double.IsNaN(new RpnOperand((RpnToken)rpn[5]).NumValue));
            Assert.Equal(12.5, new RpnOperand(12.5.ToString()).NumValue);
            // An odd count of hex digits: the leading digit makes a character of its own.
            Assert.Equal("\tAB", Assert.Single(Parse("'94142'x")).StrValue);
        }
    }
}
