using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace RpnParser
{
    /// <summary>
    /// This is a simple infix math and logical expression tokeniser that produces RPN tokens.
    /// </summary>
    public class MathParser : ITokeniser
    {
        //This list mirrors 'OpLevels'.
        //The groups are arranged in order of precedence.
        string[] Operators = new string[] {
			#region Operators
			"#"	//	Comment
			, "("	//	BraceLeft
			, ")"	//	BraceRight
			, "!"	//	Unary

			, ":"	//	Conditional false
			, "?"	//	Conditional true

			, ">>",		"<<"	//	Shift
			, "||",		"or",	"|"	//	Or

			, "::",		"<",	">",	"&",	"<=",	"=>",	"==",	"!=",	"and",	">=",	"<<"	//	Comparison

			, "-",		"+"	//	Arithmetic Subtract, Add
			, "*",		"/",	"mod",	"//"	//	Arithmetic Multiply, Divide, Remainder, FloorDivide
			, "^"		//	Arithmetic Power

			, "=",		":=",	"+=",	"-=",	"*=",	"/=",	"&="	//	Assignment
			#endregion
		};

        // Precedence level of each entry of the Operators list above.
        int[] OpLevels = new int[] { 0, 0, 0, 16, 2, 3, 4, 4, 5, 5, 5, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 7, 7, 8, 8, 8, 8, 9, 1, 1, 1, 1, 1, 1, 1 };
        #region OperatorGroups
        /// <summary>
		/// Arithmetic operators.
		/// </summary>
		string[] Op_Arithmetic = new string[] { "-", "+", "*", "/", "mod", "//", "^" };

		/// <summary>
		/// Comparison operators.
		/// </summary>
        string[] Op_Comparison = new string[] { "::", "<", "~", ">", "&", "<=", "=>", "==", "!=", "and", ">=", "<<" };

		/// <summary>
		/// Logical operators.
		/// </summary>
		string[] Op_Logical = new string[] { "<<", ">>" };

        /// <summary>
		/// Bitwise operators.
		/// </summary>
        string[] Op_Bitwise = new string[] { "|", "||", "or" };

		/// <summary>
		/// Conditional operators.
		/// </summary>
		string[] Op_Conditional = new string[] { "?", ":" };

		string[] Op_Assignment = new string[] { "=", ":=", "+=", "-=", "*=", "/=", "&=" };

        #region Helper functions
        /// <summary>
		/// Return true if element is one of listed binary Arithmethic operators.
		/// </summary>
        bool IsArithmeticOp(RpnToken op)
		{
			if (Array.IndexOf(Op_Arithmetic, op.StrValue) >= 0) return true;
			return false;
		}
		/// <summary>
		/// Return true if element is one of listed comparison operators.
		/// </summary>
        bool IsComparisonOp(RpnToken op)
		{
            if (Array.IndexOf(Op_Comparison, op.StrValue) >= 0) return true;
			return false;
		}
		/// <summary>
		/// Return true if element is one of listed logic operators.
		/// </summary>
        bool IsLogicOp(RpnToken op)
		{
			if (Array.IndexOf(Op_Logical, op.StrValue) >= 0) return true;
			return false;
		}
        /// <summary>
		/// Return true if element is one of listed bitwise operators.
		/// </summary>
        bool IsBitwiseOp(RpnToken op)
		{
			if (Array.IndexOf(Op_Bitwise, op.StrValue) >= 0) return true;
			return false;
		}
        /// <summary>
        /// Return true if element is one of listed binary conditional operators.        
        /// </summary>
        bool IsConditionalOp(RpnToken op)
		{
			if (Array.IndexOf(Op_Conditional, op.StrValue) >= 0) return true;
			return false;
		}
		/// <summary>
		/// Return true if element is one of listed binary assignment operators.
		/// </summary>
        bool IsAssignmentOp(RpnToken op)
		{
			if (Array.IndexOf(Op_Assignment, op.StrValue) >= 0) return true;
			return false;
		}
		#endregion
		#endregion

		#region Public ITokeniser interface

		/// <summary>
		/// Split expression string into a list of tokens.  '(' and ')' are tokenised.
		/// </summary>
		/// <param name="rpnExpression"></param>
		/// <returns>Token list</returns>
        public List<RpnToken> Tokenise(string rpnExpression)
		{
			List<RpnToken> tokens = new List<RpnToken>();

			// '#' and '@' are rewritten to "<<" and ">>" before splitting, so both map to the same
			// operators as the two-character forms.
			if (rpnExpression.Contains("#")) rpnExpression = rpnExpression.Replace("#", "<<");
			if (rpnExpression.Contains("@")) rpnExpression = rpnExpression.Replace("@", ">>");

			List<string> elements = TokeniseString(rpnExpression);

			RpnToken pevElem = null;
			bool bAdd = true;
			string sCarry = "";
			bool bIsQlf = false;
			for (int i = 0; i < elements.Count; ++i)
			{
				string element = elements[i].Trim();
				if (element.Length > 0)
				{
					// A quoted element keeps its quotes here, and CreateToken removes them. Only
					// literals longer than three characters get the escape replacement.
					if (element[0] == '\'' || element[0] == '"')
					{
						if (element.Length > 3)
						{
							if (element[0] == '"')
							{
								element = element.Replace("\\n", "\n");
							}
							else
							{
								element = element.Replace("\\r", "\r");
							}
						}
					}
					// An operand (or a closing bracket) before an operator character makes it
					// binary: "a-b", "c>1", "c ? a : b".
					bool operandBefore = pevElem != null && !pevElem.IsOperator && pevElem.StrValue != "(" && pevElem.ElementType != ElementType.CondFalse
						&& pevElem.ElementType != ElementType.CondTrue && pevElem.ElementType != ElementType.Function && pevElem.ElementType != ElementType.Argument;
					if (element.Length == 1 && !(operandBefore && "-><=&:".IndexOf(element[0]) >= 0))
					{
						// Where no operand precedes it, a lone qualifier character that is not
						// followed by "(" is dropped, and only the flag carries to the next
						// element, which becomes its Negate. Followed by "(" it is turned into
						// the unary "!" instead.
						if (">&~-=_;:{}<".IndexOf(element[0]) >= 0 && i + 1 < elements.Count)
						{
							if (elements[i + 1] != "(")
							{   // Qualifier if it is not for a function.
								bIsQlf = true;
								continue;  // To add next item in the same element.
							}
							element = "!";
						}
					}
					else if (element == "<<")
					{
						bIsQlf = true;
						element = "::";
					}
					RpnToken tok = new RpnToken(sCarry + element);
					sCarry = "";
					CreateToken(tok, bIsQlf);
					bIsQlf = false;
					if (tok.IsOperator)
					{
						if (element == "-" || element == "+")
						{
							// A sign at the start, after an operator, after "(" or after '?' or
							// ':' is unary and gets precedence 16, the same level as "!".
							if (pevElem == null || pevElem.IsOperator || pevElem.StrValue == "(" || pevElem.ElementType == ElementType.CondFalse || pevElem.ElementType == ElementType.CondTrue)
							{
								tok.Precedence = 16;
							}
							else if (pevElem == null || pevElem.ElementType == ElementType.Function || pevElem.ElementType == ElementType.Argument)
							{
								bAdd = false;
								sCarry = element;
							}
						}
					}
					if (tok.StrValue == "(")
					{
						tok.ElementType = ElementType.GroupStart;
						if (pevElem != null && pevElem.ElementType == ElementType.Identifier)
						{
							// An identifier that starts with a letter, or "${", followed by "("
							// becomes a Function. The "(" itself is then not added.
							if (char.IsLetter(pevElem.StrValue, 0) || pevElem.StrValue == "$" + "{")
							{
								pevElem.ElementType = ElementType.Function;
								bAdd = false;
							}
						}
					}
					if (tok.StrValue == ")")
					{
						tok.ElementType = ElementType.GroupEnd;
					}
					// The previous token is updated only for emitted tokens, so dropped signs and
					// brackets never drive the unary test.
					if (bAdd)
					{
						tokens.Add(tok);
						pevElem = tok;
					}
					bAdd = true;
				}
			}

			return tokens;
		}

		#endregion


        /// <summary>
		/// Split expression string into a list of strings.  '(' and ')' are tokenised.
		/// A sign and a binary '-' split alike here: Tokenise tells them apart by what precedes
		/// them. Errors go undetected.
		/// </summary>
		/// <param name="expression"></param>
		/// <returns>Tokenised list of strings</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        List<string> TokeniseString(string expression)
		{
			List<string> elements = new List<string>();

			int len = expression.Length;
			int start = 0;
			bool isLiteral = false;
			bool opToken = false;

			char quote = ' ';

			int i;
			for (i = 0; i < len; i++)
			{
				char ch = expression[i];
				char ch2 = ch;

				// An operator element is closed at the next character, so "a+b" splits into "a",
				// "+", "b" without waiting for the next delimiter.
				if (!isLiteral && opToken)
				{
					elements.Add(expression.Substring(start, i - start));
					start = i;
				}

				opToken = false;

				switch (ch)
				{
					case '%':
					case '*':
					case '+':
					case '-':
					case '/':
					case '<':
					case '=':
					case '>':
						if (!isLiteral)
						{
							if (i > start)
							{
								elements.Add(expression.Substring(start, i - start));
							}
							start = i;
							opToken = true;

							if (i + 1 < len)
							{
								ch2 = expression[i + 1];

								// "<<", ">>", "//" and "**" are taken as one element, and a
								// following '=' is joined too. For example, "x<<=y" gives "x",
								// "<<=", "y".
								if ((ch == '<' && ch2 == '<') || (ch == '>' && ch2 == '>'))
								{
									i++;
								}
								else if ((ch == '/' && ch2 == ch))
								{
									i++;
								}
								else if (ch == '*' && ch == ch2)
								{
									i++;
								}

								if (i + 1 < len)
								{
									ch2 = expression[i + 1];
								}

								if (ch2 == '=')
								{
									i++;
								}
							}
						}
						break;

					case '!':
					case '(':
					case ')':
					case ',':
					case ':':
					case '?':
					case '\\':
					case '^':
						if (!isLiteral)
						{
							if (i > start)
							{
								elements.Add(expression.Substring(start, i - start));
							}
							start = i;

							// Assignment
							if (ch == ':' && (i + 1 < len))
							{
								ch2 = expression[i + 1];
								if (ch2 == '=')
								{
									i++;
								}
							}

							opToken = true;
						}
						break;

					case '&':
					case '|':
						if (!isLiteral)
						{
							if (i > start)
							{
								elements.Add(expression.Substring(start, i - start));
							}
							start = i;
							opToken = true;

							if (i + 1 < len)
							{
								ch2 = expression[i + 1];

								if (ch == ch2)
								{
									i++;
								}
							}
						}
						break;

					case '\'':
					case '\"':
						if (isLiteral)
						{
							if (ch == quote)
							{
								if ((i + 1) < len)
								{
									ch2 = expression[i + 1];

									// Inside a literal a doubled quote of the same kind is
									// skipped, so it does not end the literal. For example,
									// 'it''s' stays one element.
									if (ch == ch2)
									{
										i++;
									}
									else
									{
										isLiteral = false;
									}
								}
								else
								{
									isLiteral = false;
								}
							}
						}
						else
						{
							if (i > start)
							{
								elements.Add(expression.Substring(start, i - start));
							}
							start = i;

							isLiteral = true;
							quote = ch;
						}
						break;
				}
			}
			// The text after the last delimiter, including an unterminated literal, is emitted as
			// the final element.
			if (start < len)
			{
				elements.Add(expression.Substring(start));
			}

			return elements;
		}

		/// <summary>
		/// Classify a token and set its type, value, precedence and association.
		/// </summary>
		/// <param name="token"></param>
		/// <param name="IsQualified"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void CreateToken(RpnToken token, bool IsQualified)
		{
			string tok = token.StrValue;
			char ch1 = tok[0];
			//
			// Quoted literals are returned with their quotes:
			// remove them here.
			//
			if (ch1 == '"' || ch1 == '\'')
			{
				// The character after the closing quote picks the literal kind. tok.Length - 3
				// strips both quotes and that suffix, so '4142'x passes "4142".
				ch1 = tok[tok.Length - 1];
				if (ch1 == 'x' || ch1 == 'X')
				{
					GetRPNHexString(token, tok.Substring(1, tok.Length - 3), ElementType.HexLiteral);
					return;
				}
				if (ch1 == 'u' || ch1 == 'U')
				{
					GetRPNHexString(token, tok.Substring(1, tok.Length - 3), ElementType.UCLiteral);
					return;
				}

				token.ElementType = ElementType.Literal;
				token.StrValue = tok.Substring(1, tok.Length - 2);
				return;
			}

			if (ch1 == ',' && tok.Length == 1)
			{
				token.ElementType = ElementType.Argument;
			}
			else if (char.IsDigit(ch1) || ch1 == '.' || ch1 == '-' || ch1 == '+')
			{
				// "0x" numbers are converted to a decimal string in GetRPNHexString and may end up
				// as a HexLiteral when too large for Int64.
				if (tok.Length > 2 && ch1 == '0' && (tok[1] == 'x' || tok[1] == 'X'))
				{
					GetRPNHexString(token, tok.Substring(2), ElementType.Constant);
				}
				else
				{
					double value;
					if (double.TryParse(tok, out value))
					{
						token.ConstValue = value;
						token.ElementType = ElementType.Constant;
					}
				}
			}
			else if (tok.Length == 1)
			{
				if (ch1 == '?' || ch1 == ':')
				{
					if (ch1 == '?')
					{
						token.ElementType = ElementType.CondTrue;
						token.Association = Association.Right;
					}
					else
					{
						token.ElementType = ElementType.CondFalse;
					}
				}
			}

			if (token.ElementType == ElementType.Identifier)
			{
				// Only exact matches in Operators become operators. Words such as "and", "or" and
				// "mod" match here because TokeniseString does not split letters.
				if (Array.IndexOf(Operators, token.StrValue) >= 0)
				{
					token.ElementType = ElementType.Operator;
					token.Association = Association.Left;
				}
				else
				{
					// The last dot splits a qualified name. For example, "a.b.c" gives Qualifier
					// "a.b" and StrValue "c". A dot at position 0 or 1 leaves the Qualifier empty.
					int dot = tok.LastIndexOf('.');
					int startField = dot;

					if (dot >= 0)
					{
						token.IsQualified = true;
						token.Qualifier = "";

						if (startField > 1)
						{
							token.Qualifier = tok.Substring(0, startField);
							token.StrValue = tok.Substring(startField + 1);
						}
						else
						{
							token.StrValue = tok.Substring(startField + 1);
						}
					}
				}
			}

			token.Negate = IsQualified;
			if (token.IsOperator)
			{
				// Array.IndexOf returns the first match, so OpLevels must stay aligned entry for
				// entry with Operators. A string listed twice takes its first level.
				int index = Array.IndexOf(Operators, token.StrValue);
				token.Precedence = OpLevels[index];
				if (token.StrValue == "^")
				{
					token.Association = Association.Right;
				}
				// Level 1 is reserved for the assignment group, which is right-associative like
				// "^" and '?'.
				if (token.Precedence == 1)
				{
					token.ElementType = ElementType.Assignment;
					token.Association = Association.Right;
				}
			}
		}

		/// <summary>
		/// Convert a string of hex digits into a literal or constant token value.
		/// </summary>
		/// <param name="token"></param>
		/// <param name="strHex"></param>
		/// <param name="etype"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void GetRPNHexString(RpnToken token, string strHex, ElementType etype)
		{
			string hex;
			int num, len, width, npairs, dex, atz;
			System.Text.StringBuilder strLiteral = new System.Text.StringBuilder(100);

			width = 2;
			if (etype == ElementType.UCLiteral)
			{
				width = 4;
			}
			len = strHex.Length;
			// Each char takes 2 hex digits, or 4 for unicode literals. For example, "4142" gives
			// npairs 2 and the chars 0x41 (65) and 0x42 (66).
			npairs = len / width;
			dex = 0;
			if (npairs * width != len)
			{
				dex = (len % width) - width;
				npairs++;
			}
			hex = strHex.Substring(0, width + dex);

			atz = 0;
			// On the first pair that fails to parse, the loop stops and the token is left
			// unchanged.
			while (atz == 0 && npairs > 0)
			{
				if (int.TryParse(hex, System.Globalization.NumberStyles.AllowHexSpecifier, null, out num))
				{
					strLiteral.Append((char)num);
				}
				else
				{
					atz = -1;
				}
				dex += width;

				if (--npairs > 0)
				{
					hex = strHex.Substring(dex, width);
				}
			}
			if (atz == 0)
			{
				token.StrValue = strLiteral.ToString();
				token.ElementType = etype;
				if (etype == ElementType.Constant)
				{
					token.ConstValue = Double.NaN;
					Int64 num64;
					// For a constant the char string is replaced by the Int64 decimal text. For
					// example, "FF" becomes "255".
					if (Int64.TryParse(strHex, System.Globalization.NumberStyles.AllowHexSpecifier, null, out num64))
					{
						token.StrValue = num64.ToString();
					}
					else
					{
						token.ElementType = ElementType.HexLiteral;
					}
				}
			}
		}

		#region Create an operator

		/// <summary>
		/// Create an operator with its group and type from an operator token.
		/// </summary>
		/// <param name="token"></param>
		/// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RpnOperator CreateOperator(RpnToken token)
		{
			RpnOperator rpnadd;

            // A qualified "::" is turned into "~" and its negation is consumed here, so it is not
            // negated again below.
            if (token.Negate && token.StrValue == "::")
            {
                token.StrValue = "~";
                token.Negate = false;
            }
			rpnadd = new RpnOperator(token);

			if (IsArithmeticOp(token))
			{
				rpnadd.OpGroup = OperatorGroup.Arithmetic;
				if (token.StrValue == "^")
				{
					rpnadd.OpType = OperatorType.Exponent;
				}
				else if (token.StrValue == "mod")
				{
					rpnadd.OpType = OperatorType.Remainder;
				}
				else
				{
					// For arithmetic, comparison, bitwise and conditional operators, the
					// OperatorType value is the operator's first character code, so "-", "<" and
					// "|" map by char.
					rpnadd.OpType = (OperatorType)token.StrValue[0];
				}
			} // ArithmeticOp 

			else if (IsComparisonOp(token))
			{
				rpnadd.OpGroup = OperatorGroup.Comparison;
				rpnadd.OpType = (OperatorType)token.StrValue[0];

				string tmpOp = token.StrValue;
				if (tmpOp == "&" || tmpOp == "and")
				{
					rpnadd.OpType = OperatorType.LogicalOr;
				}
				else if (tmpOp == "=>" || tmpOp == ">=")
				{
					rpnadd.OpType = OperatorType.CompGreaterEqual;
				}

				// A negated comparison also gets a "!" prefix in its text, which keeps it distinct
				// from the plain operator.
				if (token.Negate)
				{
					rpnadd.Negate();
					rpnadd.StrValue = "!" + rpnadd.StrValue;
				}
			} // ComparisonOp

            else if (IsLogicOp(token))
            {
                rpnadd.OpGroup = OperatorGroup.Logical;
                // Logical and assignment types add 128 to the char code so they do not collide
                // with operators that share the same first character, such as "<<" and "<".
                rpnadd.OpType = (OperatorType)(128 + token.StrValue[0]);
            }

			else if (IsBitwiseOp(token))
			{
				rpnadd.OpGroup = OperatorGroup.Bitwise;
				rpnadd.OpType = (OperatorType)(token.StrValue[0]);
			} // BitwiseOp

			else if (IsConditionalOp(token))
			{
				rpnadd.OpGroup = OperatorGroup.Conditional;
				rpnadd.OpType = (OperatorType)(token.StrValue[0]);
			} // ConditionalOp

			else if (IsAssignmentOp(token))
			{
				rpnadd.OpGroup = OperatorGroup.Assignment;
				rpnadd.OpType = (OperatorType)(128 + token.StrValue[0]);
				if (token.StrValue[0] == '/' && token.StrValue[1] == '/')
				{
					rpnadd.OpType = OperatorType.AssignRemainder;
				}
			} // AssignmentOp

			else if (token.StrValue == "!")
			{
				rpnadd.OpGroup = OperatorGroup.Logical;
				rpnadd.OpType = OperatorType.Negation;
			}

			else
			{
				// Any operator token outside every group ends evaluation here with an exception
				// rather than producing an operator with no type.
				throw new ApplicationException("Missing operator - no conversion to rpn for legacy operator = " + token.StrValue);
			}

			return rpnadd;
		}

		#endregion
    
    
    }   // class
}   // ns
