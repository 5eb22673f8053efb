namespace FarPoint.Com.Excel
{
    using FarPoint.CalcEngine;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Text;

    internal class Parser
    {
        private readonly object commaPlaceHolder = new object();
        private bool containCustomHeaders;
        private int rowHeaderColumnCount;
        private int columnHeaderRowCount;
        private const int excel12RowCount = 0x100000;
        private const int excel12ColumnCount = 0x4000;
        private const int excel12WrapCount = 0x10;
        private bool isExcel12;
        private readonly object leftParenthesesPlaceHolder = new object();
        private INameSupport source;
        internal static readonly OrOperator OrOperator;
        private static readonly RangeOperator RangeOperator = new RangeOperator();
        private static readonly CalcError[] errors;
        private static readonly BinaryOperatorInfo[] infixOperators;
        private static readonly UnaryOperatorInfo[] postfixOperators;
        private static readonly OperatorInfo[] precedenceLevel0;
        private static readonly OperatorInfo[] precedenceLevel1;
        private static readonly OperatorInfo[] precedenceLevel2;
        private static readonly OperatorInfo[] precedenceLevel3;
        private static readonly OperatorInfo[] precedenceLevel4;
        private static readonly OperatorInfo[] precedenceLevel5;
        private static readonly OperatorInfo[] precedenceLevel6;
        private static readonly OperatorInfo[] precedenceLevelB1;
        private static readonly OperatorInfo[][] precedenceLevels;
        private static readonly UnaryOperatorInfo[] prefixOperators;
        private static readonly FunctionInfo[] functions;

        public Parser()
        {
        }

        private void AppendA1Letter(StringBuilder sb, int coord, bool relative, int baseCoord)
        {
			if (relative)
			{
				coord += baseCoord;
			}
			else
			{
				sb.Append("$");
			}

			if (coord < 0 && IsExcel12)
			{
				coord = excel12ColumnCount + coord;
			}

			if (coord >= 0)
            {
				if (containCustomHeaders && !relative)
				{
					coord += rowHeaderColumnCount;
				}

                int index = sb.Length;
                coord++;
                while (coord > 0)
                {
                    sb.Insert(index, (char) (0x41 + ((coord - 1) % 0x1a)));
                    coord = (coord - 1) / 26;
                }
            }
            else
            {
                sb.Append("?");
            }
        }

        private void AppendA1Number(StringBuilder sb, int coord, bool relative, int baseCoord)
        {
			if (relative)
			{
				coord += baseCoord;
			}
			else
			{
				sb.Append("$");
			}

			if (coord < 0 && IsExcel12)
			{
				coord = excel12RowCount + coord;
			}

			if (containCustomHeaders && !relative)
			{
				coord += columnHeaderRowCount;
			}

			if (coord >= 0)
            {
                sb.Append(coord + 1);
            }
            else
            {
                sb.Append("?");
            }
        }

        private static void AppendExternalName(StringBuilder sb, object source)
        {
            INameSupport support = source as INameSupport;
            if (support != null)
            {
                string str = support.Name;
                if (!string.IsNullOrEmpty(str))
                {
                    bool flag;
                    if (!char.IsLetter(str[0]) && (str[0] != '_'))
                    {
                        flag = true;
                    }
                    else
                    {
                        int index = 1;
                        bool flag2 = false;
                        while (!flag2 && (index < str.Length))
                        {
                            flag2 = !char.IsLetterOrDigit(str[index]) && (str[index] != '_');
                            index++;
                        }
                        flag = flag2;
                    }
                    if (flag)
                    {
                        sb.Append("'");
                        sb.Append(str.Replace("'", "''"));
                        sb.Append("'");
                    }
                    else
                    {
                        sb.Append(str);
                    }
                }
            }
        }

        private void AppendR1C1Number(StringBuilder sb, string prefix, int coord, bool relative)
        {
            sb.Append(prefix);
            if (relative)
            {
                if (coord != 0)
                {
                    sb.Append("[");
                    sb.Append(coord.ToString(CultureInfo.InvariantCulture.NumberFormat));
                    sb.Append("]");
                }
            }
            else
            {
                if (containCustomHeaders)
                {
                    if (prefix == "R")
                    {
                        coord += columnHeaderRowCount;
                    }
                    else if (prefix == "C")
                    {
                        coord += rowHeaderColumnCount;
                    }
                }
                sb.Append(coord + 1);
            }
        }

        private static bool IsDouble(string s)
        {
            bool flag = false;
            int index = 0;
            while ((index < s.Length) && char.IsDigit(s[index]))
            {
                flag = true;
                index++;
            }
            if ((index < s.Length) && (s[index] == '.'))
            {
                index++;
            }
            while ((index < s.Length) && char.IsDigit(s[index]))
            {
                flag = true;
                index++;
            }
            if (((index < s.Length) && flag) && ((s[index] == 'e') || (s[index] == 'E')))
            {
                flag = false;
                index++;
                if ((index < s.Length) && ((s[index] == '-') || (s[index] == '+')))
                {
                    index++;
                }
                while ((index < s.Length) && char.IsDigit(s[index]))
                {
                    flag = true;
                    index++;
                }
            }
            return (flag && (index == s.Length));
        }

        private static bool IsName(string s)
        {
            bool flag = (s.Length > 0) && IsValidFirstChar(s[0]);
            for (int i = 1; i < s.Length; i++)
            {
                flag &= IsValidRemainingChar(s[i]);
            }
            return flag;
        }

        private static bool IsPrefixOperator(UnaryOperatorInfo oper)
        {
            for (int i = 0; i < prefixOperators.Length; i++)
            {
                if (oper.GetType() == prefixOperators[i].GetType())
                {
                    return true;
                }
            }
            return false;
        }

        private static bool IsString(string s)
        {
            if ((s.Length >= 2) && (s[0] == '"'))
            {
                if (s[s.Length - 1] != '"')
                {
                    return false;
                }
                for (int i = 1; i < (s.Length - 1); i++)
                {
                    if (s[i] == '"')
                    {
                        if ((i < (s.Length - 2)) && (s[i + 1] == '"'))
                        {
                            i++;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            return false;
        }

        private static bool IsValidFirstChar(char c)
        {
            return (char.IsLetter(c) || (c == '_'));
        }

        private static bool IsValidRemainingChar(char c)
        {
            return (char.IsLetterOrDigit(c) || ((c == '_') || (c == '.')));
        }

        public Expression Parse(string text, int baseRow, int baseColumn, bool useR1C1, Dictionary<string, FunctionInfo> customFunctions, Dictionary<string, string> customNames, List<INameSupport> dataModels)
        {
			if (text == null || text.Length == 0)
			{
				return null;
			}

			Tokenizer tokenizer = new Tokenizer(text);
            bool flag = false;
            bool flag2 = false;
            bool flag3 = false;
            Stack stack = new Stack();
            Stack stack2 = new Stack();
            while (tokenizer.MoveNext())
            {
                string current = tokenizer.Current;
                int currentOffset = tokenizer.CurrentOffset;
                if (IsDouble(current))
                {
                    if (flag)
                    {
                        throw new ParseException("Unexpected operand was encountered.", currentOffset);
                    }
                    stack2.Push(new DoubleExpression(double.Parse(current, CultureInfo.InvariantCulture)));
                    flag = true;
                    flag2 = false;
                    flag3 = false;
                    continue;
                }
                if (IsString(current))
                {
                    if (flag)
                    {
                        throw new ParseException("Unexpected operand was encountered.", currentOffset);
                    }
                    stack2.Push(new StringExpression(current.Substring(1, current.Length - 2).Replace("\"\"", "\"")));
                    flag = true;
                    flag2 = false;
                    flag3 = false;
                    continue;
                }
                CalcError error = LookupError(current);
                if (error != null)
                {
					if (flag)
					{
						throw new ParseException("Unexpected operand was encountered.", currentOffset);
					}
					stack2.Push(new ErrorExpression(error));
					flag = true;
					flag2 = false;
					flag3 = false;
					continue;
				}

				if (string.Compare(current, "{", false, CultureInfo.InvariantCulture) == 0)
                {
                    int num3 = 0;
                    int num4 = 0;
                    int num5 = 0;
                    if (flag)
                    {
                        throw new ParseException("Unexpected operand was encountered.", currentOffset);
                    }
                    while (true)
                    {
                        if (!tokenizer.MoveNext())
                        {
                            throw new ParseException("Closing bracket for array constant is missing.", text.Length);
                        }
                        current = tokenizer.Current;
                        currentOffset = tokenizer.CurrentOffset;
                        bool flag4 = string.Compare(current, "-", false, CultureInfo.InvariantCulture) == 0;
                        if (flag4)
                        {
                            if (!tokenizer.MoveNext())
                            {
                                throw new ParseException("Closing bracket for array constant is missing.", text.Length);
                            }
                            current = tokenizer.Current;
                            currentOffset = tokenizer.CurrentOffset;
                        }
                        if (IsDouble(current))
                        {
                            stack.Push(double.Parse(current, CultureInfo.InvariantCulture));
                        }
                        else if (IsString(current))
                        {
                            stack.Push(current.Substring(1, current.Length - 2).Replace("\"\"", "\""));
                        }
                        else if ((error = LookupError(current)) != null)
                        {
                            stack.Push(error);
                        }
                        else if (string.Compare(current, "FALSE", true, CultureInfo.InvariantCulture) == 0)
                        {
                            stack.Push(false);
                        }
                        else if (string.Compare(current, "TRUE", true, CultureInfo.InvariantCulture) == 0)
                        {
                            stack.Push(true);
                        }
                        else
                        {
                            throw new ParseException("Invalid token encountered within array constant.", currentOffset);
                        }
                        if (flag4)
                        {
                            if (stack.Peek() is double)
                            {
                                stack.Push((double) stack.Pop() * -1.0);
                            }
                            else
                            {
                                throw new ParseException("Invalid token encountered within array constant.", currentOffset);
                            }
                        }
                        if (!tokenizer.MoveNext())
                        {
                            throw new ParseException("Closing bracket for array constant is missing.", text.Length);
                        }
                        current = tokenizer.Current;
                        currentOffset = tokenizer.CurrentOffset;
                        if (string.Compare(current, ",", false, CultureInfo.InvariantCulture) == 0)
                        {
                            num5++;
                            num4++;
                        }
                        else
                        {
                            if (string.Compare(current, ";", false, CultureInfo.InvariantCulture) != 0)
                            {
                                break;
                            }
                            num5++;
                            num4++;
                            num3++;
                            if (num5 != (num3 * num4))
                            {
                                throw new ParseException("Array constant contains inconsistent number of items in the rows.", currentOffset);
                            }
                            num4 = 0;
                        }
                    }
                    if (string.Compare(current, "}", false, CultureInfo.InvariantCulture) == 0)
                    {
                        num5++;
                        num4++;
                        num3++;
                        if (num5 != (num3 * num4))
                        {
                            throw new ParseException("Array constant contains inconsistent number of items in the rows.", currentOffset);
                        }
                    }
                    else
                    {
                        throw new ParseException("Invalid token encountered within array constant.", currentOffset);
                    }
                    object[,] arrayValue = new object[num3, num4];
                    for (int i = num3 - 1; i >= 0; i--)
                    {
                        for (int j = num4 - 1; j >= 0; j--)
                        {
                            arrayValue[i, j] = stack.Pop();
                        }
                    }
                    stack2.Push(new ArrayExpression(arrayValue));
                    flag = true;
                    flag2 = false;
                    flag3 = false;
                    continue;
                }
                if (((current[0] == '$') || (current[0] == '_')) || (((current[0] == '\'') || char.IsLetter(current[0])) || (char.IsNumber(current[0]) && (current.IndexOf(":") != -1))))
                {
                    bool flag5 = false;
                    if (flag)
                    {
                        throw new ParseException("Unexpected operand was encountered", currentOffset);
                    }
                    if (tokenizer.MoveNext())
                    {
                        if (string.Compare(tokenizer.Current, "(", false, CultureInfo.InvariantCulture) == 0)
                        {
                            flag5 = true;
                        }
                        else
                        {
                            tokenizer.PushBack();
                        }
                    }
                    if (flag5)
                    {
                        FunctionInfo info;
                        if (customFunctions.TryGetValue(current, out info))
                        {
                            stack.Push(new UndefinedFunctionInfo(current));
                            flag = false;
                            flag2 = false;
                            flag3 = true;
                        }
                        else
                        {
                            FunctionInfo info2 = LookupFunction(current);
                            if (info2 != null)
                            {
                                stack.Push(info2);
                                flag = false;
                                flag2 = false;
                                flag3 = true;
                            }
                            else if (IsName(current))
                            {
                                stack.Push(new UndefinedFunctionInfo(current));
                                flag = false;
                                flag2 = false;
                                flag3 = true;
                            }
                            else
                            {
                                throw new ParseException("Unrecognized function was encountered.", currentOffset);
                            }
                        }
                        continue;
                    }
                    if (string.Compare(current, "FALSE", true, CultureInfo.InvariantCulture) == 0)
                    {
                        stack2.Push(new BooleanExpression(false));
                        flag = true;
                        flag2 = false;
                        flag3 = false;
                        continue;
                    }
                    if (string.Compare(current, "TRUE", true, CultureInfo.InvariantCulture) == 0)
                    {
                        stack2.Push(new BooleanExpression(true));
                        flag = true;
                        flag2 = false;
                        flag3 = false;
                        continue;
                    }
                    string str2 = null;
                    if (IsName(current) && customNames.TryGetValue(current, out str2))
                    {
                        stack2.Push(new NameExpression(current));
                        flag = true;
                        flag2 = false;
                        flag3 = false;
                        continue;
                    }
                    ReferenceExpression expression = ParseReference(current, baseRow, baseColumn, useR1C1);
                    if (expression != null)
                    {
                        stack2.Push(expression);
                        flag = true;
                        flag2 = false;
                        flag3 = false;
                        continue;
                    }
                    ExternalReferenceExpression expression2 = ParseExternalReference(current, baseRow, baseColumn, useR1C1, dataModels);
                    if (expression2 != null)
                    {
                        stack2.Push(expression2);
                        flag = true;
                        flag2 = false;
                        flag3 = false;
                        continue;
                    }
                    Expression mixedRange = ParseMixedRange(current, baseRow, baseColumn, useR1C1, dataModels);
                    if (mixedRange != null)
                    {
                        stack2.Push(mixedRange);
                        flag = true;
                        flag2 = false;
                        flag3 = false;
                        continue;
                    }
                    if (IsName(current))
                    {
                        stack2.Push(new NameExpression(current));
                        flag = true;
                        flag2 = false;
                        flag3 = false;
                        continue;
                    }
                    if (IsExcel12 && current.IndexOf("!") >= 0)
                    {
                        string s = current.Substring(current.IndexOf("!") + 1);
                        string str4 = null;
                        if (((s.Length > 0) && IsName(s)) && customNames.TryGetValue(s, out str4))
                        {
                            stack2.Push(new NameExpression(s));
                            flag = true;
                            flag2 = false;
                            flag3 = false;
                            continue;
                        }
                    }
                    throw new ParseException("Invalid token was encountered.", currentOffset);
                }
                UnaryOperatorInfo oper = null;
                if (!flag && ((oper = LookupPrefixOperator(current)) != null))
                {
                    stack.Push(oper);
                    flag = false;
                    flag2 = true;
                    flag3 = false;
                    continue;
                }
                BinaryOperatorInfo info5 = null;
                if (flag && ((info5 = LookupInfixOperator(current)) != null))
                {
                    TransferOperators(stack2, stack, GetPrecedenceLevel(info5));
                    stack.Push(info5);
                    flag = false;
                    flag2 = true;
                    flag3 = false;
                    continue;
                }
                if (flag && ((oper = LookupPostfixOperator(current)) != null))
                {
                    TransferOperators(stack2, stack, GetPrecedenceLevel(oper));
                    stack2.Push(new UnaryOperatorExpression(oper, (Expression) stack2.Pop()));
                    flag = true;
                    flag2 = false;
                    flag3 = false;
                    continue;
                }
                if (string.Compare(current, "(", false, CultureInfo.InvariantCulture) == 0)
                {
                    if (flag)
                    {
                        throw new ParseException("Unexpected operand was encountered", currentOffset);
                    }
                    stack.Push(this.leftParenthesesPlaceHolder);
                    flag = false;
                    flag2 = true;
                    flag3 = false;
                    continue;
                }
                if (string.Compare(current, ",", false, CultureInfo.InvariantCulture) == 0)
                {
					if (!flag)
					{
						if (flag3)
						{
							stack2.Push(new MissingArgumentExpression());
							flag = true;
							flag2 = false;
							flag3 = false;
						}
					}

					if (!flag)
					{
						throw new ParseException("Unexpected comma was encountered.", currentOffset);
					}
					TransferOperators(stack2, stack, 0);
					stack.Push(this.commaPlaceHolder);
					flag = false;
					flag2 = true;
					flag3 = true;
					continue;
				}

				if (string.Compare(current, ")", false, CultureInfo.InvariantCulture) == 0)
                {
					if (flag2)
					{
						if (flag3)
						{
							stack2.Push(new MissingArgumentExpression());
							flag = true;
							flag2 = false;
							flag3 = false;
						}
					}

					if (flag2)
					{
						throw new ParseException("Unexpected closing parentheses was encountered.", currentOffset);
					}
					int num6 = 0;
					TransferOperators(stack2, stack, 0);
                    while ((stack.Count > 0) && object.ReferenceEquals(stack.Peek(), this.commaPlaceHolder))
                    {
                        stack.Pop();
                        num6++;
                    }
                    if ((stack.Count > 0) && object.ReferenceEquals(stack.Peek(), this.leftParenthesesPlaceHolder))
                    {
                        if (num6 > 0)
                        {
                            throw new ParseException("Unexpected commas were encountered prior to closing parentheses.", currentOffset);
                        }
                        stack.Pop();
                        Expression expression3 = (Expression) stack2.Pop();
                        stack2.Push(new ParenthesesExpression(expression3));
                    }
                    else
                    {
                        if ((stack.Count <= 0) || !(stack.Peek() is FunctionInfo))
						{
							throw new ParseException("Unexcepted closing parentheses was encountered.", currentOffset);
						}

						int args = num6 + (flag ? 1 : 0);
						FunctionInfo info7 = (FunctionInfo)stack.Pop();
						Expression[] argList = new Expression[args];
						if (args < info7.MinArgs || info7.MaxArgs < args)
						{
							throw new ParseException("Invalid number of parameters were passed to function.", currentOffset);
						}

						for (int i = args - 1; i >= 0; i--)
						{
							argList[i] = (Expression)stack2.Pop();
						}

						if (info7 is UndefinedFunctionInfo)
						{
							stack2.Push(new FunctionExpression(info7.Name, argList));
						}
						else
						{
							stack2.Push(new FunctionExpression(info7, argList));
						}
					}
                    flag = true;
                    flag2 = false;
                    flag3 = false;
                    continue;
                }
                throw new ParseException("Invalid token was encountered.", currentOffset);
            }
            if (flag2)
            {
                throw new ParseException("Operand is missing.", text.Length);
            }
            TransferOperators(stack2, stack, 0);
            if (stack.Count != 0)
            {
                throw new ParseException("Closing parentheses is missing.", text.Length);
            }
            if (stack2.Count != 1)
            {
                throw new ParseException("Expression is invalid.", text.Length);
            }
            return (Expression) stack2.Pop();
        }

		private CellExpression ParseCellReference(string s, int rowBase, int columnBase, bool useR1C1)
        {
            int index = 0;
            int num2 = 0;
            int num3 = 0;
            bool flag = false;
            bool flag2 = false;
            bool flag3 = true;

			if (useR1C1)
			{
				if (flag3 &= (index < s.Length) && ((s[index] == 'r') || (s[index] == 'R')))
				{
					index++;
				}

				flag = (index < s.Length) && (s[index] == '[');
				if (flag)
				{
					index++;
					bool flag5 = (index < s.Length) && (s[index] == '-');
					if (flag5)
					{
						index++;
					}

					flag3 &= (index < s.Length) && ('0' <= s[index] && s[index] <= '9');
					while ((index < s.Length) && ('0' <= s[index] && s[index] <= '9'))
					{
						flag3 &= num2 <= 214748364;
						num2 = (10 * num2) + (s[index] - '0');
						flag3 &= (0 <= num2) && (num2 <= 2147483647);
						index++;
					}
					if (flag3 &= (index < s.Length) && (s[index] == ']'))
					{
						index++;
					}
					if (flag5)
					{
						num2 = -num2;
					}
				}
				else if ((index >= s.Length) || (('0' > s[index]) || (s[index] > '9')))
				{
					flag = true;
				}
				else
				{
					while ((index < s.Length) && ('0' <= s[index] && s[index] <= '9'))
					{
						flag3 &= num2 <= 214748364;
						num2 = (10 * num2) + (s[index] - '0');
						flag3 &= (0 <= num2) && (num2 <= 2147483647);
						index++;
					}
					flag3 &= num2 > 0;
					num2--;
				}
				if (flag3 &= (index < s.Length) && ((s[index] == 'c') || (s[index] == 'C')))
				{
					index++;
				}

				flag2 = (index < s.Length) && (s[index] == '[');
				if (flag2)
				{
					index++;
					bool flag8 = (index < s.Length) && (s[index] == '-');
					if (flag8)
					{
						index++;
					}

					flag3 &= (index < s.Length) && ('0' <= s[index] && s[index] <= '9');
					while ((index < s.Length) && ('0' <= s[index] && s[index] <= '9'))
					{
						flag3 &= num3 <= 214748364;
						num3 = (10 * num3) + (s[index] - '0');
						flag3 &= (0 <= num3) && (num3 <= 2147483647);
						index++;
					}
					if (flag3 &= (index < s.Length) && (s[index] == ']'))
					{
						index++;
					}
					if (flag8)
					{
						num3 = -num3;
					}
				}
				else if ((index >= s.Length) || (('0' > s[index]) || (s[index] > '9')))
				{
					flag2 = true;
				}
				else
				{
					while ((index < s.Length) && ('0' <= s[index] && s[index] <= '9'))
					{
						flag3 &= num3 <= 214748364;
						num3 = (10 * num3) + (s[index] - '0');
						flag3 &= (0 <= num3) && (num3 <= 2147483647);
						index++;
					}
					flag3 &= num3 > 0;
					num3--;
				}
			}
			else
			{
				flag2 = (index >= s.Length) || (s[index] != '$');
				if (!flag2)
				{
					index++;
				}

				flag3 &= (index < s.Length) && ('A' <= char.ToUpper(s[index], CultureInfo.InvariantCulture) && char.ToUpper(s[index], CultureInfo.InvariantCulture) <= 'Z');
				while ((index < s.Length) && ('A' <= char.ToUpper(s[index], CultureInfo.InvariantCulture) && char.ToUpper(s[index], CultureInfo.InvariantCulture) <= 'Z'))
				{
					flag3 &= num3 <= 82595524;
					num3 = ((0x1a * num3) + char.ToUpper(s[index], CultureInfo.InvariantCulture)) - 0x40;
					flag3 &= (0 <= num3) && (num3 <= 2147483647);
					index++;
				}
				flag3 &= num3 > 0;
				num3--;
				flag = (index >= s.Length) || (s[index] != '$');
				if (!flag)
				{
					index++;
				}

				flag3 &= (index < s.Length) && ('1' <= s[index] && s[index] <= '9');
				while ((index < s.Length) && ('0' <= s[index] && s[index] <= '9'))
				{
					flag3 &= num2 <= 214748364;
					num2 = (10 * num2) + (s[index] - '0');
					flag3 &= (0 <= num2) && (num2 <= 2147483647);
					index++;
				}
				flag3 &= num2 > 0;
				num2--;
				if (flag2)
				{
					num3 -= columnBase;
				}

				if (flag)
				{
					num2 -= rowBase;
				}
			}

			if (containCustomHeaders)
			{
				if (!flag)
				{
					num2 -= columnHeaderRowCount;
				}
				if (!flag2)
				{
					num3 -= rowHeaderColumnCount;
				}
			}

			if (IsExcel12)
			{
				if (flag && num2 >= excel12RowCount - 0x10)
				{
					num2 -= excel12RowCount;
				}

				if (flag2 && num3 >= excel12ColumnCount - 0x10)
				{
					num3 -= excel12ColumnCount;
				}
			}

			if (flag3 && (index == s.Length))
			{
				return new CellExpression(num2, num3, flag, flag2);
			}
            return null;
        }

		private RangeExpression ParseColumnReference(string s, int columnBase, bool useR1C1)
        {
            int index = 0;
            int num2 = 0;
            bool flag = false;
            bool flag3 = true;

			if (useR1C1)
			{
				if (flag3 &= (index < s.Length) && ((s[index] == 'c') || (s[index] == 'C')))
				{
					index++;
				}

				flag = (index < s.Length) && (s[index] == '[');
				if (flag)
				{
					index++;
					bool flag5 = (index < s.Length) && (s[index] == '-');
					if (flag5)
					{
						index++;
					}

					flag3 &= (index < s.Length) && ('0' <= s[index] && s[index] <= '9');
					while ((index < s.Length) && ('0' <= s[index] && s[index] <= '9'))
					{
						flag3 &= num2 <= 214748364;
						num2 = (10 * num2) + (s[index] - '0');
						flag3 &= (0 <= num2) && (num2 <= 2147483647);
						index++;
					}
					if (flag3 &= (index < s.Length) && (s[index] == ']'))
					{
						index++;
					}
					if (flag5)
					{
						num2 = -num2;
					}
				}
				else if ((index >= s.Length) || (('0' > s[index]) || (s[index] > '9')))
				{
					flag = true;
				}
				else
				{
					while ((index < s.Length) && ('0' <= s[index] && s[index] <= '9'))
					{
						flag3 &= num2 <= 214748364;
						num2 = (10 * num2) + (s[index] - '0');
						flag3 &= (0 <= num2) && (num2 <= 2147483647);
						index++;
					}
					flag3 &= num2 > 0;
					num2--;
				}
			}
			else
			{
				flag = (index >= s.Length) || (s[index] != '$');
				if (!flag)
				{
					index++;
				}

				flag3 &= (index < s.Length) && ('A' <= char.ToUpper(s[index], CultureInfo.InvariantCulture) && char.ToUpper(s[index], CultureInfo.InvariantCulture) <= 'Z');
				while ((index < s.Length) && ('A' <= char.ToUpper(s[index], CultureInfo.InvariantCulture) && char.ToUpper(s[index], CultureInfo.InvariantCulture) <= 'Z'))
				{
					flag3 &= num2 <= 82595524;
					num2 = ((0x1a * num2) + char.ToUpper(s[index], CultureInfo.InvariantCulture)) - 0x40;
					flag3 &= (0 <= num2) && (num2 <= 2147483647);
					index++;
				}

				flag3 &= num2 > 0;
				num2--;
				if (flag)
				{
					num2 -= columnBase;
				}
			}

			if (containCustomHeaders && !flag)
			{
				num2 -= rowHeaderColumnCount;
			}

			if (IsExcel12)
			{
				if (flag && num2 >= excel12ColumnCount - 0x10)
				{
					num2 -= excel12ColumnCount;
				}
			}

			if (flag3 && (index == s.Length))
			{
				return new RangeExpression(-1, num2, 0, 1, false, flag);
			}
            return null;
        }

		private RangeExpression ParseRowReference(string s, int rowBase, bool useR1C1)
		{
			int index = 0;
			int num2 = 0;
			bool flag = false;
			bool flag3 = true;

			if (useR1C1)
			{
				if (flag3 &= (index < s.Length) && ((s[index] == 'r') || (s[index] == 'R')))
				{
					index++;
				}

				flag = (index < s.Length) && (s[index] == '[');
				if (flag)
				{
					index++;
					bool flag5 = (index < s.Length) && (s[index] == '-');
					if (flag5)
					{
						index++;
					}

					flag3 &= (index < s.Length) && ('0' <= s[index] && s[index] <= '9');
					while ((index < s.Length) && ('0' <= s[index] && s[index] <= '9'))
					{
						flag3 &= num2 <= 214748364;
						num2 = (10 * num2) + (s[index] - '0');
						flag3 &= (0 <= num2) && (num2 <= 2147483647);
						index++;
					}
					if (flag3 &= (index < s.Length) && (s[index] == ']'))
					{
						index++;
					}
					if (flag5)
					{
						num2 = -num2;
					}
				}
				else if ((index >= s.Length) || (('0' > s[index]) || (s[index] > '9')))
				{
					flag = true;
				}
				else
				{
					while ((index < s.Length) && ('0' <= s[index] && s[index] <= '9'))
					{
						flag3 &= num2 <= 214748364;
						num2 = (10 * num2) + (s[index] - '0');
						flag3 &= (0 <= num2) && (num2 <= 2147483647);
						index++;
					}
					flag3 &= num2 > 0;
					num2--;
				}
			}
			else
			{
				flag = (index >= s.Length) || (s[index] != '$');
				if (!flag)
				{
					index++;
				}

				flag3 &= (index < s.Length) && ('1' <= s[index] && s[index] <= '9');
				while ((index < s.Length) && ('0' <= s[index] && s[index] <= '9'))
				{
					flag3 &= num2 <= 214748364;
					num2 = (10 * num2) + (s[index] - '0');
					flag3 &= (0 <= num2) && (num2 <= 2147483647);
					index++;
				}

				flag3 &= num2 > 0;
				num2--;
				if (flag)
				{
					num2 -= rowBase;
				}
			}

			if (containCustomHeaders && !flag)
			{
				num2 -= columnHeaderRowCount;
			}

			if (IsExcel12)
			{
				if (flag && num2 >= excel12RowCount - 0x10)
				{
					num2 -= excel12RowCount;
				}
			}

			if (flag3 && (index == s.Length))
			{
				return new RangeExpression(num2, -1, 1, 0, flag, false);
			}
			return null;
		}

		private ReferenceExpression ParseReference(string s, int rowBase, int columnBase, bool useR1C1)
		{
			int index = s.IndexOf(':');
			if (index >= 0)
			{
				string str = s.Substring(0, index);
				string str2 = s.Substring(index + 1, (s.Length - index) - 1);
				ReferenceExpression expression = ParseCellReference(str, rowBase, columnBase, useR1C1);
				ReferenceExpression expression2 = ParseCellReference(str2, rowBase, columnBase, useR1C1);
				if ((expression != null) && (expression2 != null) && (expression.RowRelative == expression2.RowRelative) && (expression.ColumnRelative == expression2.ColumnRelative))
				{
					int row = Math.Min(expression.Row, expression2.Row);
					int column = Math.Min(expression.Column, expression2.Column);
					int rowCount = (Math.Max(expression.Row, expression2.Row) - row) + 1;
					int columnCount = (Math.Max(expression.Column, expression2.Column) - column) + 1;
					if (IsExcel12)
					{
						if (expression.RowRelative && row >= excel12RowCount - excel12WrapCount)
						{
							row -= excel12RowCount;
						}
						if (expression2.ColumnRelative && column >= excel12ColumnCount - excel12WrapCount)
						{
							column -= excel12ColumnCount;
						}
					}
					return new RangeExpression(row, column, rowCount, columnCount, expression.RowRelative, expression2.ColumnRelative);
				}

				expression = ParseRowReference(str, rowBase, useR1C1);
				expression2 = ParseRowReference(str2, rowBase, useR1C1);
				if ((expression != null) && (expression2 != null) && (expression.RowRelative == expression2.RowRelative))
				{
					int row2 = Math.Min(expression.Row, expression2.Row);
					int rowCount2 = (Math.Max(expression.Row, expression2.Row) - row2) + 1;
					if (IsExcel12 && expression.RowRelative && row2 >= excel12RowCount - excel12WrapCount)
					{
						row2 -= excel12RowCount;
					}
					return new RangeExpression(row2, -1, rowCount2, 0, expression.RowRelative, false);
				}

				expression = ParseColumnReference(str, columnBase, useR1C1);
				expression2 = ParseColumnReference(str2, columnBase, useR1C1);
				if ((expression != null) && (expression2 != null) && (expression.ColumnRelative == expression2.ColumnRelative))
				{
					int column2 = Math.Min(expression.Column, expression2.Column);
					int columnCount2 = (Math.Max(expression.Column, expression2.Column) - column2) + 1;
					if (IsExcel12 && expression2.ColumnRelative && column2 >= excel12ColumnCount - excel12WrapCount)
					{
						column2 -= excel12ColumnCount;
					}
					return new RangeExpression(-1, column2, 0, columnCount2, false, expression2.ColumnRelative);
				}
				return null;
			}

			if (useR1C1)
			{
				ReferenceExpression expression3 = ParseRowReference(s, rowBase, useR1C1);
				if (expression3 != null)
				{
					return expression3;
				}
				expression3 = ParseColumnReference(s, columnBase, useR1C1);
				if (expression3 != null)
				{
					return expression3;
				}
			}
			return ParseCellReference(s, rowBase, columnBase, useR1C1);
		}

        private ExternalReferenceExpression ParseExternalReference(string s, int rowBase, int columnBase, bool useR1C1, List<INameSupport> dataModels)
        {
            if ((s != null) && (0 < s.Length))
            {
                string str = null;
                string str2 = null;
                if (s[0] == '\'')
                {
                    int index = 1;
                    while ((index < s.Length) && ((s[index] != '\'') || ((index + 1 < s.Length) && ((s[index] == '\'') && (s[index + 1] == '\'')))))
                    {
                        if (s[index] == '\'')
                        {
                            index++;
                        }
						index++;
                    }
                    if (((index + 1) < s.Length) && ((s[index] == '\'') && (s[index + 1] == '!')))
                    {
                        str = s.Substring(1, index - 1).Replace("''", "'");
                        str2 = s.Substring(index + 2, (s.Length - index) - 2);
                    }
                }
                else
                {
                    int index2 = 0;
                    while ((index2 < s.Length) && (s[index2] != '!'))
                    {
						index2++;
					}

					if ((index2 < s.Length) && (s[index2] == '!'))
                    {
                        str = s.Substring(0, index2);
                        str2 = s.Substring(index2 + 1, (s.Length - index2) - 1);
                    }
                }
                if ((str != null) && (str2 != null))
                {
                    INameSupport support = null;
                    for (int i = 0; (support == null) && (i < dataModels.Count); i++)
                    {
                        INameSupport support2 = dataModels[i];
                        if (string.Compare(str, support2.Name, true, CultureInfo.InvariantCulture) == 0)
                        {
                            support = support2;
                        }
                    }
                    if (support != null)
                    {
                        ReferenceExpression expression = ParseReference(str2, rowBase, columnBase, useR1C1);
                        if (expression != null)
                        {
                            if (expression is CellExpression)
                            {
                                return new ExternalCellExpression(support, expression.Row, expression.Column, expression.RowRelative, expression.ColumnRelative);
                            }
                            if (expression is RangeExpression)
                            {
                                return new ExternalRangeExpression(support, expression.Row, expression.Column, expression.RowCount, expression.ColumnCount, expression.RowRelative, expression.ColumnRelative);
                            }
                        }
                    }
                }
            }
            return null;
        }

		/// <summary>
		/// Parses a range whose corners differ in which of row and column are relative ($A$1:A1, Sheet1!A$1:A1) as
		/// its two cells joined by the range operator.
		/// </summary>
		private Expression ParseMixedRange(string s, int rowBase, int columnBase, bool useR1C1, List<INameSupport> dataModels)
		{
			int index = s.LastIndexOf(':');
			if (index < 0)
			{
				return null;
			}
			string first = s.Substring(0, index);
			Expression start = (Expression)ParseCellReference(first, rowBase, columnBase, useR1C1) ?? ParseExternalReference(first, rowBase, columnBase, useR1C1, dataModels) as ExternalCellExpression;
			CellExpression end = ParseCellReference(s.Substring(index + 1), rowBase, columnBase, useR1C1);
			return start != null && end != null ? new BinaryOperatorExpression(RangeOperator, start, end) : null;
		}

		private static CalcError LookupError(string s)
        {
            for (int i = 0; i < errors.Length; i++)
            {
                if (string.Compare(s, errors[i].ToString(), true, CultureInfo.InvariantCulture) == 0)
                {
                    return errors[i];
                }
            }
            return null;
        }
		
		private static FunctionInfo LookupFunction(string s)
        {
            for (int i = 0; i < functions.Length; i++)
            {
                if (string.Compare(s, functions[i].Name, true, CultureInfo.InvariantCulture) == 0)
                {
                    return functions[i];
                }
            }
            return null;
        }

		private static BinaryOperatorInfo LookupInfixOperator(string s)
        {
            for (int i = 0; i < infixOperators.Length; i++)
            {
                if (s == infixOperators[i].Name)
                {
                    return infixOperators[i];
                }
            }
            return null;
        }

		private static UnaryOperatorInfo LookupPostfixOperator(string s)
        {
            for (int i = 0; i < postfixOperators.Length; i++)
            {
                if (s == postfixOperators[i].Name)
                {
                    return postfixOperators[i];
                }
            }
            return null;
        }

		private static UnaryOperatorInfo LookupPrefixOperator(string s)
        {
            for (int i = 0; i < prefixOperators.Length; i++)
            {
                if (s == prefixOperators[i].Name)
                {
                    return prefixOperators[i];
                }
            }
            return null;
        }

        private static int GetPrecedenceLevel(OperatorInfo oper)
        {
            for (int i = 0; i < precedenceLevels.Length; i++)
            {
                for (int j = 0; j < precedenceLevels[i].Length; j++)
                {
                    if (oper == precedenceLevels[i][j])
                    {
                        return i;
                    }
                }
            }
            return 0;
        }

		private void TransferOperators(Stack exprStack, Stack operStack, int precedence)
		{
			while ((operStack.Count > 0) && (operStack.Peek() is OperatorInfo) && (GetPrecedenceLevel((OperatorInfo) operStack.Peek()) >= precedence))
			{
				if (operStack.Peek() is UnaryOperatorInfo)
				{
					UnaryOperatorInfo oper = (UnaryOperatorInfo) operStack.Pop();
					Expression arg = (Expression) exprStack.Pop();
					exprStack.Push(new UnaryOperatorExpression(oper, arg));
				}
				else if (operStack.Peek() is BinaryOperatorInfo)
				{
					BinaryOperatorInfo oper2 = (BinaryOperatorInfo) operStack.Pop();
					Expression arg1 = (Expression) exprStack.Pop();
					Expression arg0 = (Expression) exprStack.Pop();
					exprStack.Push(new BinaryOperatorExpression(oper2, arg0, arg1));
				}
			}
		}

		public string Unparse(Expression expr, int baseRow, int baseColumn, bool useR1C1)
        {
            StringBuilder sb = new StringBuilder();
            Unparse(expr, sb, baseRow, baseColumn, useR1C1);
            return sb.ToString();
        }

        private StringBuilder Unparse(Expression expr, StringBuilder sb, int baseRow, int baseColumn, bool useR1C1)
        {
            if (expr is DoubleExpression)
            {
                DoubleExpression expression = (DoubleExpression) expr;
                sb.Append(expression.DoubleValue.ToString(CultureInfo.InvariantCulture));
            }
            else if (expr is BooleanExpression)
            {
                BooleanExpression expression2 = (BooleanExpression) expr;
                sb.Append(expression2.BooleanValue ? "TRUE" : "FALSE");
            }
            else if (expr is StringExpression)
            {
                StringExpression expression3 = (StringExpression) expr;
                sb.Append("\"");
                sb.Append(expression3.StringValue.Replace("\"", "\"\""));
                sb.Append("\"");
            }
            else if (expr is ErrorExpression)
            {
                ErrorExpression expression4 = (ErrorExpression) expr;
                sb.Append(expression4.ErrorValue.ToString());
            }
            else if (expr is ArrayExpression)
            {
                ArrayExpression expression5 = (ArrayExpression) expr;
                CalcArray arrayValue = expression5.ArrayValue;
                sb.Append("{");
                for (int i = 0; i < arrayValue.RowCount; i++)
                {
                    if (i != 0)
                    {
                        sb.Append(";");
                    }
                    for (int j = 0; j < arrayValue.ColumnCount; j++)
                    {
                        if (j != 0)
                        {
                            sb.Append(",");
                        }
                        object obj2 = arrayValue.GetValue(i, j);
                        if (obj2 is double)
                        {
                            sb.Append(((double) obj2).ToString(CultureInfo.InvariantCulture));
                        }
                        else if (obj2 is string)
                        {
                            sb.Append("\"");
                            sb.Append(((string) obj2).Replace("\"", "\"\""));
                            sb.Append("\"");
                        }
                        else if (obj2 is bool)
                        {
                            sb.Append(((bool) obj2) ? "TRUE" : "FALSE");
                        }
                        else if (obj2 is CalcError)
                        {
                            sb.Append(obj2.ToString());
                        }
                    }
                }
                sb.Append("}");
            }
            else if (!(expr is MissingArgumentExpression))
            {
				bool onlyRow = false;
				bool onlyColumn = false;
                if (expr is CellExpression)
                {
                    CellExpression expression6 = (CellExpression) expr;
                    if (IsExcel12 && source != null)
                    {
                        AppendExternalName(sb, source);
                        sb.Append("!");
                    }
					if (!expression6.RowRelative && expression6.Row == -1)
					{
						onlyColumn = true;
					}
					if (!expression6.ColumnRelative && expression6.Column == -1)
					{
						onlyRow = true;
					}

					if (useR1C1)
					{
						if (!onlyColumn)
						{
							AppendR1C1Number(sb, "R", expression6.Row, expression6.RowRelative);
						}
						if (!onlyRow)
						{
							AppendR1C1Number(sb, "C", expression6.Column, expression6.ColumnRelative);
						}
					}
					else
					{
						if (onlyRow)
						{
							AppendA1Number(sb, expression6.Row, expression6.RowRelative, baseRow);
							sb.Append(":");
						}
						else
						{
							AppendA1Letter(sb, expression6.Column, expression6.ColumnRelative, baseColumn);
						}

						if (onlyColumn)
						{
							sb.Append(":");
							AppendA1Letter(sb, expression6.Column, expression6.ColumnRelative, baseColumn);
						}
						else
						{
							AppendA1Number(sb, expression6.Row, expression6.RowRelative, baseRow);
						}
					}
                }
                else if (expr is RangeExpression)
                {
                    RangeExpression expression7 = (RangeExpression) expr;
                    if (IsExcel12 && source != null)
                    {
                        AppendExternalName(sb, source);
                        sb.Append("!");
                    }
					if (!expression7.RowRelative && expression7.Row == -1)
					{
						onlyColumn = true;
					}
					if (!expression7.ColumnRelative && expression7.Column == -1)
					{
						onlyRow = true;
					}

					if (useR1C1)
					{
						if (expression7.RowRelative || (expression7.RowCount != 0 && !onlyColumn))
						{
							AppendR1C1Number(sb, "R", expression7.Row, expression7.RowRelative);
						}
						if (expression7.ColumnRelative || (expression7.ColumnCount != 0 && !onlyRow))
						{
							AppendR1C1Number(sb, "C", expression7.Column, expression7.ColumnRelative);
						}
						sb.Append(":");
						if (expression7.RowRelative || (expression7.RowCount != 0 && !onlyColumn))
						{
							AppendR1C1Number(sb, "R", (expression7.Row + expression7.RowCount) - 1, expression7.RowRelative);
						}
						if (expression7.ColumnRelative || (expression7.ColumnCount != 0 && !onlyRow))
						{
							AppendR1C1Number(sb, "C", (expression7.Column + expression7.ColumnCount) - 1, expression7.ColumnRelative);
						}
					}
					else
					{
						if (expression7.ColumnCount != 0 && !onlyRow)
						{
							AppendA1Letter(sb, expression7.Column, expression7.ColumnRelative, baseColumn);
						}
						if (expression7.RowCount != 0 && !onlyColumn)
						{
							AppendA1Number(sb, expression7.Row, expression7.RowRelative, baseRow);
						}

						sb.Append(":");
						if (expression7.ColumnCount != 0 && !onlyRow)
						{
							AppendA1Letter(sb, (expression7.Column + expression7.ColumnCount) - 1, expression7.ColumnRelative, baseColumn);
						}
						if (expression7.RowCount != 0 && !onlyColumn)
						{
							AppendA1Number(sb, (expression7.Row + expression7.RowCount) - 1, expression7.RowRelative, baseRow);
						}
					}
                }
                else if (expr is ExternalCellExpression)
                {
                    ExternalCellExpression expression8 = (ExternalCellExpression) expr;
                    AppendExternalName(sb, expression8.Source);
                    sb.Append("!");
                    if (useR1C1)
                    {
                        AppendR1C1Number(sb, "R", expression8.Row, expression8.RowRelative);
                        AppendR1C1Number(sb, "C", expression8.Column, expression8.ColumnRelative);
                    }
                    else
                    {
                        AppendA1Letter(sb, expression8.Column, expression8.ColumnRelative, baseColumn);
                        AppendA1Number(sb, expression8.Row, expression8.RowRelative, baseRow);
                    }
                }
                else if (expr is ExternalRangeExpression)
                {
                    ExternalRangeExpression expression9 = (ExternalRangeExpression) expr;
                    AppendExternalName(sb, expression9.Source);
                    sb.Append("!");
                    if (useR1C1)
                    {
                        if (expression9.RowRelative || (expression9.RowCount != 0))
                        {
                            AppendR1C1Number(sb, "R", expression9.Row, expression9.RowRelative);
                        }
                        if (expression9.ColumnRelative || (expression9.ColumnCount != 0))
                        {
                            AppendR1C1Number(sb, "C", expression9.Column, expression9.ColumnRelative);
                        }
                        sb.Append(":");
                        if (expression9.RowRelative || (expression9.RowCount != 0))
                        {
                            AppendR1C1Number(sb, "R", (expression9.Row + expression9.RowCount) - 1, expression9.RowRelative);
                        }
                        if (expression9.ColumnRelative || (expression9.ColumnCount != 0))
                        {
                            AppendR1C1Number(sb, "C", (expression9.Column + expression9.ColumnCount) - 1, expression9.ColumnRelative);
                        }
                    }
                    else
                    {
                        if (expression9.ColumnCount != 0)
                        {
                            AppendA1Letter(sb, expression9.Column, expression9.ColumnRelative, baseColumn);
                        }
                        if (expression9.RowCount != 0)
                        {
                            AppendA1Number(sb, expression9.Row, expression9.RowRelative, baseRow);
                        }
                        sb.Append(":");
                        if (expression9.ColumnCount != 0)
                        {
                            AppendA1Letter(sb, (expression9.Column + expression9.ColumnCount) - 1, expression9.ColumnRelative, baseColumn);
                        }
                        if (expression9.RowCount != 0)
                        {
                            AppendA1Number(sb, (expression9.Row + expression9.RowCount) - 1, expression9.RowRelative, baseRow);
                        }
                    }
                }
                else if (expr is NameExpression)
                {
                    NameExpression expression10 = (NameExpression) expr;
                    if (IsExcel12 && source != null)
                    {
                        AppendExternalName(sb, source);
                        sb.Append("!");
                    }
                    sb.Append(expression10.Name);
                }
                else if (expr is UnaryOperatorExpression)
                {
                    UnaryOperatorExpression expression11 = (UnaryOperatorExpression) expr;
                    if (IsPrefixOperator(expression11.Operator))
                    {
                        sb.Append(expression11.Operator.Name);
                        Unparse(expression11.Arg, sb, baseRow, baseColumn, useR1C1);
                    }
                    else if (expression11.Operator.Name == "%")
                    {
                        sb.Append("(");
                        Unparse(expression11.Arg, sb, baseRow, baseColumn, useR1C1);
                        sb.Append("/100");
                        sb.Append(")");
                    }
                    else
                    {
                        Unparse(expression11.Arg, sb, baseRow, baseColumn, useR1C1);
                        sb.Append(expression11.Operator.Name);
                    }
                }
                else if (expr is BinaryOperatorExpression)
                {
                    BinaryOperatorExpression expression12 = (BinaryOperatorExpression) expr;
                    if (expression12.Operator.Name == "|")
                    {
                        Stack<string> stack = new Stack<string>();
                        BinaryOperatorExpression expression13 = expression12;
                        StringBuilder builder2 = new StringBuilder();
                        while (true)
                        {
                            Unparse(expression13.Arg1, builder2, baseRow, baseColumn, useR1C1);
                            stack.Push(builder2.ToString());
                            builder2.Remove(0, builder2.Length);
                            BinaryOperatorExpression expression14 = expression13.Arg0 as BinaryOperatorExpression;
                            if ((expression14 == null) || (expression14.Operator.Name != "|"))
                            {
                                Unparse(expression13.Arg0, builder2, baseRow, baseColumn, useR1C1);
                                stack.Push(builder2.ToString());
                                builder2.Remove(0, builder2.Length);
                                break;
                            }
                            expression13 = expression14;
                        }
                        sb.Append("OR(");
                        while (stack.Count != 1)
                        {
                            sb.Append(stack.Pop());
                            sb.Append(",");
                        }
                        sb.Append(stack.Pop());
                        sb.Append(")");
                    }
                    else
                    {
                        Unparse(expression12.Arg0, sb, baseRow, baseColumn, useR1C1);
                        sb.Append(expression12.Operator.Name);
                        Unparse(expression12.Arg1, sb, baseRow, baseColumn, useR1C1);
                    }
                }
                else if (expr is FunctionExpression)
                {
                    FunctionExpression expression15 = (FunctionExpression) expr;
                    sb.Append(expression15.FunctionName);
                    sb.Append("(");
                    for (int k = 0; k < expression15.ArgCount; k++)
                    {
                        if (k != 0)
                        {
                            sb.Append(",");
                        }
                        Unparse(expression15.GetArg(k), sb, baseRow, baseColumn, useR1C1);
                    }
                    sb.Append(")");
                }
                else if (expr is ParenthesesExpression)
                {
                    ParenthesesExpression expression16 = (ParenthesesExpression) expr;
                    sb.Append("(");
                    Unparse(expression16.Arg, sb, baseRow, baseColumn, useR1C1);
                    sb.Append(")");
                }
            }
            return sb;
        }

		public bool IsExcel12
		{
			get
			{
				return isExcel12;
			}
			set
			{
				isExcel12 = value;
			}
		}

		public INameSupport Source
		{
			get
			{
				return source;
			}
			set
			{
				source = value;
			}
		}

		public int RowHeaderColumnCount
		{
			get
			{
				return rowHeaderColumnCount;
			}
			set
			{
				rowHeaderColumnCount = value;
			}
		}

		public int ColumnHeaderRowCount
		{
			get
			{
				return columnHeaderRowCount;
			}
			set
			{
				columnHeaderRowCount = value;
			}
		}

		public bool ContainCustomRowOrColumnHeaders
		{
			get
			{
				return containCustomHeaders;
			}
			set
			{
				containCustomHeaders = value;
			}
		}

		static Parser()
        {
            OrOperator = new OrOperator();
            errors = new CalcError[] { CalcError.DivideByZero, CalcError.Name, CalcError.NotAvailable, CalcError.Null, CalcError.Number, CalcError.Reference, CalcError.Value };
            prefixOperators = new UnaryOperatorInfo[] { UnaryOperatorInfo.NegateOperator, UnaryOperatorInfo.PlusOperator };
            infixOperators = new BinaryOperatorInfo[] { BinaryOperatorInfo.AddOperator, BinaryOperatorInfo.SubtractOperator, BinaryOperatorInfo.MultiplyOperator, BinaryOperatorInfo.DivideOperator, BinaryOperatorInfo.ExponentOperator, BinaryOperatorInfo.ConcatenateOperator, BinaryOperatorInfo.EqualOperator, BinaryOperatorInfo.NotEqualOperator, BinaryOperatorInfo.LessThanOperator, BinaryOperatorInfo.GreaterThanOperator, BinaryOperatorInfo.LessThanOrEqualOperator, BinaryOperatorInfo.GreaterThanOrEqualOperator, OrOperator };
            postfixOperators = new UnaryOperatorInfo[] { UnaryOperatorInfo.PercentOperator };
            precedenceLevelB1 = new OperatorInfo[] { OrOperator };
            precedenceLevel0 = new OperatorInfo[] { BinaryOperatorInfo.EqualOperator, BinaryOperatorInfo.NotEqualOperator, BinaryOperatorInfo.LessThanOperator, BinaryOperatorInfo.GreaterThanOperator, BinaryOperatorInfo.LessThanOrEqualOperator, BinaryOperatorInfo.GreaterThanOrEqualOperator };
            precedenceLevel1 = new OperatorInfo[] { BinaryOperatorInfo.ConcatenateOperator };
            precedenceLevel2 = new OperatorInfo[] { BinaryOperatorInfo.AddOperator, BinaryOperatorInfo.SubtractOperator };
            precedenceLevel3 = new OperatorInfo[] { BinaryOperatorInfo.MultiplyOperator, BinaryOperatorInfo.DivideOperator };
            precedenceLevel4 = new OperatorInfo[] { BinaryOperatorInfo.ExponentOperator };
            precedenceLevel5 = new OperatorInfo[] { UnaryOperatorInfo.PercentOperator };
            precedenceLevel6 = new OperatorInfo[] { UnaryOperatorInfo.NegateOperator, UnaryOperatorInfo.PlusOperator };
            precedenceLevels = new OperatorInfo[][] { precedenceLevelB1, precedenceLevel0, precedenceLevel1, precedenceLevel2, precedenceLevel3, precedenceLevel4, precedenceLevel5, precedenceLevel6 };
            functions = new FunctionInfo[] { FunctionInfo.AbsFunction, FunctionInfo.AccrIntFunction, FunctionInfo.AccrIntMFunction, FunctionInfo.AcosFunction, FunctionInfo.AcoshFunction, FunctionInfo.AndFunction, FunctionInfo.AsinFunction, FunctionInfo.AsinhFunction, FunctionInfo.AtanFunction, FunctionInfo.Atan2Function, FunctionInfo.AtanhFunction, FunctionInfo.AveDevFunction, FunctionInfo.AverageFunction, FunctionInfo.BesselIFunction, FunctionInfo.BesselJFunction, FunctionInfo.BesselKFunction, FunctionInfo.BesselYFunction, FunctionInfo.BetaDistFunction, FunctionInfo.BetaInvFunction, FunctionInfo.BinomDistFunction, FunctionInfo.CeilingFunction, FunctionInfo.CharFunction, FunctionInfo.ChiDistFunction, FunctionInfo.ChiInvFunction, FunctionInfo.ChiTestFunction, FunctionInfo.ChooseFunction, FunctionInfo.CleanFunction, FunctionInfo.CodeFunction, FunctionInfo.ColumnsFunction, FunctionInfo.CombinFunction, FunctionInfo.ConcatenateFunction, FunctionInfo.ConfidenceFunction, FunctionInfo.CorrelFunction, FunctionInfo.CosFunction, FunctionInfo.CoshFunction, FunctionInfo.CountBlankFunction, FunctionInfo.CovarFunction, FunctionInfo.CritBinomFunction, FunctionInfo.DateFunction, FunctionInfo.DateValueFunction, FunctionInfo.DayFunction, FunctionInfo.Days360Function, FunctionInfo.DbFunction, FunctionInfo.DdbFunction, FunctionInfo.DegreesFunction, FunctionInfo.DeltaFunction, FunctionInfo.DevSqFunction, FunctionInfo.DiscFunction, FunctionInfo.DollarFunction, FunctionInfo.EDateFunction, FunctionInfo.EffectFunction, FunctionInfo.EoMonthFunction, FunctionInfo.ErfFunction, FunctionInfo.ErfcFunction, FunctionInfo.ErrorTypeFunction, FunctionInfo.EvenFunction, FunctionInfo.ExactFunction, FunctionInfo.ExpFunction, FunctionInfo.ExponDistFunction, FunctionInfo.FactFunction, FunctionInfo.FactDoubleFunction, FunctionInfo.FalseFunction, FunctionInfo.FDistFunction, FunctionInfo.FindFunction, FunctionInfo.FInvFunction, FunctionInfo.FisherFunction, FunctionInfo.FisherInvFunction, FunctionInfo.FixedFunction, FunctionInfo.FloorFunction, FunctionInfo.ForecastFunction, FunctionInfo.FTestFunction, FunctionInfo.FvFunction, FunctionInfo.FvScheduleFunction, FunctionInfo.GammaDistFunction, FunctionInfo.GammaInvFunction, FunctionInfo.GammaLnFunction, FunctionInfo.GcdFunction, FunctionInfo.GeoMeanFunction, FunctionInfo.GeStepFunction, FunctionInfo.HarMeanFunction, FunctionInfo.HourFunction, FunctionInfo.HypGeomDistFunction, FunctionInfo.IfFunction, FunctionInfo.IndexFunction, FunctionInfo.IntFunction, FunctionInfo.InterceptFunction, FunctionInfo.IntRateFunction, FunctionInfo.IpmtFunction, FunctionInfo.IrrFunction, FunctionInfo.IsBlankFunction, FunctionInfo.IsErrFunction, FunctionInfo.IsErrorFunction, FunctionInfo.IsEvenFunction, FunctionInfo.IsLogicalFunction, FunctionInfo.IsNAFunction, FunctionInfo.IsNonTextFunction, FunctionInfo.IsNumberFunction, FunctionInfo.IsOddFunction, FunctionInfo.IsRefFunction, FunctionInfo.IsTextFunction, FunctionInfo.KurtFunction, FunctionInfo.LargeFunction, FunctionInfo.LcmFunction, FunctionInfo.LeftFunction, FunctionInfo.LenFunction, FunctionInfo.LnFunction, FunctionInfo.LogFunction, FunctionInfo.Log10Function, FunctionInfo.LogInvFunction, FunctionInfo.LogNormDistFunction, FunctionInfo.LowerFunction, FunctionInfo.MaxFunction, FunctionInfo.MedianFunction, FunctionInfo.MidFunction, FunctionInfo.MinFunction, FunctionInfo.MinuteFunction, FunctionInfo.MIrrFunction, FunctionInfo.ModFunction, FunctionInfo.ModeFunction, FunctionInfo.MonthFunction, FunctionInfo.MRoundFunction, FunctionInfo.MultinomialFunction, FunctionInfo.NFunction, FunctionInfo.NAFunction, FunctionInfo.NegBinomDistFunction, FunctionInfo.NominalFunction, FunctionInfo.NormDistFunction, FunctionInfo.NormInvFunction, FunctionInfo.NormSDistFunction, FunctionInfo.NormSInvFunction, FunctionInfo.NotFunction, FunctionInfo.NowFunction, FunctionInfo.NPerFunction, FunctionInfo.NpvFunction, FunctionInfo.OddFunction, FunctionInfo.OrFunction, FunctionInfo.PearsonFunction, FunctionInfo.PercentileFunction, FunctionInfo.PercentRankFunction, FunctionInfo.PermutFunction, FunctionInfo.PiFunction, FunctionInfo.PmtFunction, FunctionInfo.PoissonFunction, FunctionInfo.PowerFunction, FunctionInfo.PpmtFunction, FunctionInfo.PriceDiscFunction, FunctionInfo.PriceMatFunction, FunctionInfo.ProbFunction, FunctionInfo.ProductFunction, FunctionInfo.ProperFunction, FunctionInfo.PvFunction, FunctionInfo.QuartileFunction, FunctionInfo.QuotientFunction, FunctionInfo.RadiansFunction, FunctionInfo.RandFunction, FunctionInfo.RandBetweenFunction, FunctionInfo.RankFunction, FunctionInfo.RateFunction, FunctionInfo.ReceivedFunction, FunctionInfo.ReplaceFunction, FunctionInfo.ReptFunction, FunctionInfo.RightFunction, FunctionInfo.RoundFunction, FunctionInfo.RoundDownFunction, FunctionInfo.RoundUpFunction, FunctionInfo.RowsFunction, FunctionInfo.RSqFunction, FunctionInfo.SecondFunction, FunctionInfo.SeriesSumFunction, FunctionInfo.SignFunction, FunctionInfo.SinFunction, FunctionInfo.SinhFunction, FunctionInfo.SkewFunction, FunctionInfo.SlnFunction, FunctionInfo.SlopeFunction, FunctionInfo.SmallFunction, FunctionInfo.SqrtFunction, FunctionInfo.SqrtPiFunction, FunctionInfo.StandardizeFunction, FunctionInfo.StDevFunction, FunctionInfo.StDevPFunction, FunctionInfo.StEyxFunction, FunctionInfo.SubstituteFunction, FunctionInfo.SumFunction, FunctionInfo.SumProductFunction, FunctionInfo.SumSqFunction, FunctionInfo.SumX2MY2Function, FunctionInfo.SumX2PY2Function, FunctionInfo.SumXMY2Function, FunctionInfo.SydFunction, FunctionInfo.TanFunction, FunctionInfo.TanhFunction, FunctionInfo.TBillEqFunction, FunctionInfo.TBillPriceFunction, FunctionInfo.TBillYieldFunction, FunctionInfo.TDistFunction, FunctionInfo.TimeFunction, FunctionInfo.TimeValueFunction, FunctionInfo.TInvFunction, FunctionInfo.TodayFunction, FunctionInfo.TrimFunction, FunctionInfo.TrimMeanFunction, FunctionInfo.TrueFunction, FunctionInfo.TruncFunction, FunctionInfo.TTestFunction, FunctionInfo.TypeFunction, FunctionInfo.UpperFunction, FunctionInfo.VarFunction, FunctionInfo.VarPFunction, FunctionInfo.VdbFunction, FunctionInfo.WeekdayFunction, FunctionInfo.WeekNumFunction, FunctionInfo.WeibullFunction, FunctionInfo.YearFunction, FunctionInfo.ZTestFunction, FunctionInfo.SubtotalFunction, FunctionInfo.CountFunction, FunctionInfo.CountAFunction, FunctionInfo.AverageAFunction, FunctionInfo.AddressFunction, FunctionInfo.StDevAFunction, FunctionInfo.StDevPAFunction, FunctionInfo.MinAFunction, FunctionInfo.MaxAFunction, FunctionInfo.VarAFunction, FunctionInfo.VarPAFunction, FunctionInfo.YearFracFunction, FunctionInfo.PriceFunction, FunctionInfo.CoupDayBSFunction, FunctionInfo.CoupDaysFunction, FunctionInfo.CoupDaysNCFunction, FunctionInfo.CoupNCDFunction, FunctionInfo.CoupNumFunction, FunctionInfo.CoupPCDFunction, FunctionInfo.DurationFunction, FunctionInfo.AmordegrcFunction, FunctionInfo.AmorlincFunction, FunctionInfo.DollarDeFunction, FunctionInfo.DollarFrFunction, FunctionInfo.XnpvFunction, FunctionInfo.XirrFunction, FunctionInfo.CumIpmtFunction, FunctionInfo.CumPrincFunction, FunctionInfo.EuroFunction, FunctionInfo.EuroConvertFunction, FunctionInfo.OddFPriceFunction, FunctionInfo.OddLPriceFunction, FunctionInfo.OddLYieldFunction, FunctionInfo.OddFYieldFunction, FunctionInfo.YieldDiscFunction, FunctionInfo.YieldMatFunction, FunctionInfo.YieldFunction, FunctionInfo.MDurationFunction, FunctionInfo.WorkdayFunction, FunctionInfo.NetWorkdaysFunction, FunctionInfo.TFunction, FunctionInfo.ConvertFunction, FunctionInfo.Dec2OctFunction, FunctionInfo.Dec2BinFunction, FunctionInfo.Dec2HexFunction, FunctionInfo.Bin2DecFunction, FunctionInfo.Bin2OctFunction, FunctionInfo.Bin2HexFunction, FunctionInfo.Oct2BinFunction, FunctionInfo.Oct2DecFunction, FunctionInfo.Oct2HexFunction, FunctionInfo.Hex2BinFunction, FunctionInfo.Hex2DecFunction, FunctionInfo.Hex2OctFunction, FunctionInfo.HLookupFunction, FunctionInfo.VLookupFunction, FunctionInfo.LookupFunction, FunctionInfo.CountIfFunction, FunctionInfo.SumIfFunction, FunctionInfo.RomanFunction, FunctionInfo.MDetermFunction, FunctionInfo.MInverseFunction, FunctionInfo.MMultFunction, FunctionInfo.TransposeFunction, FunctionInfo.IspmtFunction, FunctionInfo.DateDifFunction, FunctionInfo.FrequencyFunction, FunctionInfo.TrendFunction, FunctionInfo.GrowthFunction, FunctionInfo.LinEstFunction, FunctionInfo.LogEstFunction, FunctionInfo.ComplexFunction, FunctionInfo.ImAbsFunction, FunctionInfo.ImaginaryFunction, FunctionInfo.ImArgumentFunction, FunctionInfo.ImConjugateFunction, FunctionInfo.ImCosFunction, FunctionInfo.ImDivFunction, FunctionInfo.ImExpFunction, FunctionInfo.ImLnFunction, FunctionInfo.ImLog10Function, FunctionInfo.ImLog2Function, FunctionInfo.ImPowerFunction, FunctionInfo.ImProductFunction, FunctionInfo.ImRealFunction, FunctionInfo.ImSinFunction, FunctionInfo.ImSqrtFunction, FunctionInfo.ImSubFunction, FunctionInfo.ImSumFunction, FunctionInfo.DAverageFunction, FunctionInfo.DCountFunction, FunctionInfo.DCountAFunction, FunctionInfo.DGetFunction, FunctionInfo.DMaxFunction, FunctionInfo.DMinFunction, FunctionInfo.DProductFunction, FunctionInfo.DStDevFunction, FunctionInfo.DStDevPFunction, FunctionInfo.DSumFunction, FunctionInfo.DVarFunction, FunctionInfo.DVarPFunction, FunctionInfo.OffsetFunction, FunctionInfo.ColumnFunction, FunctionInfo.RowFunction, FunctionInfo.ValueFunction };
        }
    }
}
