using System;
using System.Collections.Generic;

namespace RpnParser
{
    /// <summary>
    /// A tokeniser that splits an infix expression into RPN tokens and turns an operator token
    /// into an operator element.
    /// </summary>
    public interface ITokeniser
    {
        List<RpnToken> Tokenise(string rpnExpression);

        RpnOperator CreateOperator(RpnToken token);
    }

    /// <summary>
    /// Kind of a token or of an element of an RPN list.
    /// </summary>
    public enum ElementType
    {
        Identifier,
        Constant,
        Literal,
        HexLiteral,
        UCLiteral,
        String,
        Variable,
        AutoVariable,
        Intermediate,
        CondRef,
        Delimiter,
        Operator,
        Assignment,
        Function,
        Argument,
        GroupStart,
        GroupEnd,
        CondTrue,
        CondFalse,
        ConditionalStart,
        ConditionalEnd
    }

    public enum Association
    {
        Left,
        Right
    }

    public enum OperatorGroup
    {
        Arithmetic,
        Comparison,
        // The evaluator names the comparison group Relational.
        Relational = Comparison,
        Logical,
        Bitwise,
        Conditional,
        Assignment
    }

    /// <summary>
    /// An operator type is the code of the operator's first character. Logical and assignment
    /// types add 128 to it; the types that CreateOperator names for a string add 256.
    /// </summary>
    public enum OperatorType
    {
        Plus = '+',
        Minus = '-',
        Times = '*',
        Divide = '/',
        IntegerDivide = '\\',
        Remainder = '%',
        Exponent = 256 + '^',

        BitwiseAnd = '&',
        BitwiseOr = '|',
        BitwiseXor = '^',

        CompGreaterEqual = 256 + '>',

        CondTrue = '?',

        LogicalAnd = 128 + '<',
        LogicalOr = 128 + '>',
        Negation = 128 + '!',

        Assign = 128 + '=',
        AssignAdd = 128 + '+',
        AssignSubtract = 128 + '-',
        AssignMultiply = 128 + '*',
        AssignDivide = 128 + '/',
        AssignIntegerDivide = 128 + '\\',
        AssignRemainder = 128 + '%'
    }

    /// <summary>
    /// One element of a tokenised expression or of an RPN list.
    /// </summary>
    public abstract class RpnElement
    {
        public ElementType ElementType { get; set; }

        public string StrValue { get; set; }
    }

    /// <summary>
    /// A token of an infix expression, as MathParser classifies it.
    /// </summary>
    public class RpnToken : RpnElement
    {
        public RpnToken(string strValue)
        {
            StrValue = strValue;
            ElementType = ElementType.Identifier;
            ConstValue = double.NaN;
        }

        public bool IsOperator
        {
            get { return ElementType == ElementType.Operator || ElementType == ElementType.Assignment; }
        }

        public int Precedence { get; set; }

        public Association Association { get; set; }

        public double ConstValue { get; set; }

        public bool IsQualified { get; set; }

        public string Qualifier { get; set; }

        public bool Negate { get; set; }
    }

    /// <summary>
    /// An operator of an RPN list. A prefix operator (the unary level 16) takes one operand.
    /// ConditionalStart and ConditionalEnd operators jump to the element at CondGoto.
    /// </summary>
    public class RpnOperator : RpnToken
    {
        public RpnOperator(RpnToken token)
            : base(token.StrValue)
        {
            ElementType = token.ElementType;
            Precedence = token.Precedence;
            Association = token.Association;
            IsMonadic = token.Precedence == Parser.UnaryPrecedence;
        }

        public OperatorGroup OpGroup { get; set; }

        public OperatorType OpType { get; set; }

        public bool IsMonadic { get; private set; }

        public int CondGoto { get; set; }

        /// <summary>
        /// Turn the operator into its negation.
        /// </summary>
        public new void Negate()
        {
            base.Negate = !base.Negate;
        }
    }

    /// <summary>
    /// A function call of an RPN list: it takes ArgCount operands.
    /// </summary>
    public class RpnFunction : RpnElement
    {
        public RpnFunction(string name, int argCount)
        {
            ElementType = ElementType.Function;
            StrValue = name;
            ArgCount = argCount;
        }

        public string Name
        {
            get { return StrValue; }
        }

        public int ArgCount { get; private set; }
    }

    /// <summary>
    /// A value on the evaluation stack. NumValue is NaN when the value is not a number.
    /// </summary>
    public class RpnOperand
    {
        public RpnOperand(RpnToken token)
            : this(token.StrValue)
        {
            if (!double.IsNaN(token.ConstValue))
            {
                NumValue = token.ConstValue;
            }
        }

        public RpnOperand(double value)
        {
            NumValue = value;
            StrValue = value.ToString();
        }

        public RpnOperand(string value)
        {
            double num;
            StrValue = value;
            NumValue = double.TryParse(value, out num) ? num : double.NaN;
        }

        public double NumValue { get; private set; }

        public string StrValue { get; private set; }

        public string FieldName { get; set; }
    }
}
