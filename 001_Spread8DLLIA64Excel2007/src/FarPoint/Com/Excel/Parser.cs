/*
 * Converts spreadsheet formula text into a tree of CalcEngine expressions, and turns such a tree
 * back into text in either A1 or R1C1 notation. Parse reads the text one token at a time and runs
 * an operator-precedence pass over two stacks: finished operands go on the expression stack, while
 * pending operators, functions and placeholder markers go on the operator stack. Reference tokens
 * are tried as local cell, row, column and range references, then as references on another sheet,
 * then as mixed ranges. Unparse walks a tree recursively and writes it back out. Both directions
 * read the same instance settings: IsExcel12, Source, ContainCustomRowOrColumnHeaders and the two
 * header counts. These should match between a parse and a later unparse so that coordinates
 * round-trip. The operator, error and function tables are static and are built once by the static
 * constructor.
 */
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
        /// <summary>
        /// A unique marker object pushed on the operator stack for each comma. It is found by
        /// reference identity, so no real operator or function can be confused with it, and the
        /// markers are counted at the closing parenthesis to get a function's argument count.
        /// </summary>
        private readonly object commaPlaceHolder = new object();
        /// <summary>
        /// When set, absolute row and column numbers in the text are shifted by the header counts.
        /// Parsing subtracts the shift and unparsing adds it back.
        /// </summary>
        private bool containCustomHeaders;
        private int rowHeaderColumnCount;
        private int columnHeaderRowCount;
        /// <summary>
        /// 0x100000 is 1,048,576 rows and 0x4000 below is 16,384 columns. Relative offsets are
        /// wrapped around these totals when IsExcel12 is set.
        /// </summary>
        private const int excel12RowCount = 0x100000;
        private const int excel12ColumnCount = 0x4000;
        /// <summary>
        /// A relative offset that falls within the last 16 rows or columns of the grid is read as a
        /// negative offset. For example, a relative column of 16,383 becomes -1, meaning one column
        /// to the left.
        /// </summary>
        private const int excel12WrapCount = 0x10;
        private bool isExcel12;
        /// <summary>
        /// A marker pushed for a bare opening parenthesis. It is matched by reference at the
        /// closing parenthesis, which keeps grouping parentheses apart from function calls, because
        /// a call pushes its FunctionInfo instead.
        /// </summary>
        private readonly object leftParenthesesPlaceHolder = new object();
        /// <summary>
        /// The object whose name is written, followed by "!", before local cell, range and name
        /// references when IsExcel12 is set.
        /// </summary>
        private INameSupport source;
        internal static readonly OrOperator OrOperator;
        /// <summary>
        /// Joins the two corners that ParseMixedRange builds into one binary expression.
        /// </summary>
        private static readonly RangeOperator RangeOperator = new RangeOperator();
        private static readonly CalcError[] errors;
        private static readonly BinaryOperatorInfo[] infixOperators;
        private static readonly UnaryOperatorInfo[] postfixOperators;
        /// <summary>
        /// Operator groups that share a binding strength. Their order inside precedenceLevels, set
        /// in the static constructor, decides which operators bind tighter.
        /// </summary>
        private static readonly OperatorInfo[] precedenceLevel0;
        private static readonly OperatorInfo[] precedenceLevel1;
        private static readonly OperatorInfo[] precedenceLevel2;
        private static readonly OperatorInfo[] precedenceLevel3;
        private static readonly OperatorInfo[] precedenceLevel4;
        private static readonly OperatorInfo[] precedenceLevel5;
        private static readonly OperatorInfo[] precedenceLevel6;
        private static readonly OperatorInfo[] precedenceLevelB1;
        /// <summary>
        /// The index of a group in this array is its precedence level. A higher index binds
        /// tighter, and index 0 holds the OR operator.
        /// </summary>
        private static readonly OperatorInfo[][] precedenceLevels;
        private static readonly UnaryOperatorInfo[] prefixOperators;
        /// <summary>
        /// The built-in functions, searched by LookupFunction when a name is followed by "(".
        /// </summary>
        private static readonly FunctionInfo[] functions;

        public Parser()
        {
        }

        /// <summary>
        /// Writes a zero-based column as letters. Relative columns are offsets that are first added
        /// to baseCoord, and absolute columns get a "$" in front.
        /// </summary>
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

			// A negative column is wrapped from the right edge when IsExcel12 is set. For example,
			// a relative -1 at base 0 becomes 16,383, which is written as XFD.
			if (coord < 0 && IsExcel12)
			{
				coord = excel12ColumnCount + coord;
			}

			if (coord >= 0)
            {
				// Only absolute columns are shifted past the row header columns, which undoes the
				// subtraction made in ParseColumnReference and ParseCellReference.
				if (containCustomHeaders && !relative)
				{
					coord += rowHeaderColumnCount;
				}

                // Bijective base 26, where each letter is inserted at the same index so the digits
                // end up most-significant first. For column 27: coord is 28, (28-1)%26 is 1 giving
                // "B", coord becomes 27/26 = 1, then 0%26 is 0 giving "A", so the result is "AB".
                int index = sb.Length;
                coord++;
                while (coord > 0)
                {
                    sb.Insert(index, (char) ('A' + ((coord - 1) % 26)));
                    coord = (coord - 1) / 26;
                }
            }
            else
            {
                // A column that is still negative, because it was not wrapped, is written as "?"
                // rather than as letters.
                sb.Append("?");
            }
        }

        /// <summary>
        /// Writes a zero-based row as a one-based number. Relative rows are added to baseCoord, and
        /// absolute rows get a "$".
        /// </summary>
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

			// The header shift is applied here before the sign test, whereas AppendA1Letter
			// applies it only to non-negative columns.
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

        /// <summary>
        /// Writes the name of source as a sheet qualifier, adding nothing when source is not an
        /// INameSupport or its name is null or empty. Callers append the "!" themselves.
        /// </summary>
        private static void AppendExternalName(StringBuilder sb, object source)
        {
            INameSupport support = source as INameSupport;
            if (support != null)
            {
                string name = support.Name;
                if (!string.IsNullOrEmpty(name))
                {
                    bool quote;
                    // The name is quoted when its first character is not a letter or underscore,
                    // or when any later character is not a letter, digit or underscore. For
                    // example, "My Sheet" is written as 'My Sheet', and "a.b" is quoted too.
                    if (!char.IsLetter(name[0]) && (name[0] != '_'))
                    {
                        quote = true;
                    }
                    else
                    {
                        int index = 1;
                        bool hasOtherChar = false;
                        while (!hasOtherChar && (index < name.Length))
                        {
                            hasOtherChar = !char.IsLetterOrDigit(name[index]) && (name[index] != '_');
                            index++;
                        }
                        quote = hasOtherChar;
                    }
                    if (quote)
                    {
                        sb.Append("'");
                        // Apostrophes inside the name are doubled, so "Q's" becomes 'Q''s'.
                        // ParseExternalReference undoes this.
                        sb.Append(name.Replace("'", "''"));
                        sb.Append("'");
                    }
                    else
                    {
                        sb.Append(name);
                    }
                }
            }
        }

        /// <summary>
        /// Writes one R1C1 part. A relative part is written as a bracketed offset, so prefix "C"
        /// with -2 gives "C[-2]". An absolute part is written as the one-based index, so "R" with 4
        /// gives "R5".
        /// </summary>
        private void AppendR1C1Number(StringBuilder sb, string prefix, int coord, bool relative)
        {
            sb.Append(prefix);
            if (relative)
            {
                // A relative offset of zero is written as the bare prefix, meaning the same row or
                // column. The parsers read a bare "R" or "C" back as relative zero.
                if (coord != 0)
                {
                    sb.Append("[");
                    sb.Append(coord.ToString(CultureInfo.InvariantCulture.NumberFormat));
                    sb.Append("]");
                }
            }
            else
            {
                // The prefix decides which header count applies: rows are shifted by the column
                // header rows and columns by the row header columns.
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

        /// <summary>
        /// Tells whether s is an unsigned decimal number: digits, an optional ".", more digits and
        /// an optional exponent. It needs at least one mantissa digit, so "1.5e3", ".5" and "5."
        /// pass while ".", "" and "e5" fail. A sign is left to the prefix operators.
        /// </summary>
        private static bool IsDouble(string s)
        {
            bool hasDigits = false;
            int index = 0;
            while ((index < s.Length) && char.IsDigit(s[index]))
            {
                hasDigits = true;
                index++;
            }
            if ((index < s.Length) && (s[index] == '.'))
            {
                index++;
            }
            while ((index < s.Length) && char.IsDigit(s[index]))
            {
                hasDigits = true;
                index++;
            }
            // The exponent is entered only after some mantissa digit, and it resets hasDigits, so
            // "1e" and "1e+" fail because they have no exponent digits.
            if (((index < s.Length) && hasDigits) && ((s[index] == 'e') || (s[index] == 'E')))
            {
                hasDigits = false;
                index++;
                if ((index < s.Length) && ((s[index] == '-') || (s[index] == '+')))
                {
                    index++;
                }
                while ((index < s.Length) && char.IsDigit(s[index]))
                {
                    hasDigits = true;
                    index++;
                }
            }
            return (hasDigits && (index == s.Length));
        }

        /// <summary>
        /// Tells whether s can be a defined or function name: it must be non-empty, start with a
        /// letter or underscore, and continue with letters, digits, underscores or dots. The empty
        /// string is rejected.
        /// </summary>
        private static bool IsName(string s)
        {
            bool valid = (s.Length > 0) && IsValidFirstChar(s[0]);
            for (int i = 1; i < s.Length; i++)
            {
                valid &= IsValidRemainingChar(s[i]);
            }
            return valid;
        }

        /// <summary>
        /// Matches on the runtime type rather than on the instance, so any instance of the negate
        /// or plus operator types counts as a prefix operator.
        /// </summary>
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

        /// <summary>
        /// Tells whether s is a complete string literal: it is wrapped in double quotes, and every
        /// quote inside is doubled. For example, "a""b" passes, but "a"b" fails and a lone quote
        /// character fails.
        /// </summary>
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
                        // The last inner index is s.Length-2, so a quote found there cannot be the
                        // first of a doubled pair and makes the literal invalid.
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

        /// <summary>
        /// Returns null for null or empty text and throws ParseException, with a character offset,
        /// on bad syntax. baseRow and baseColumn turn A1 relative references into offsets.
        /// customFunctions, customNames and dataModels are read when a name or sheet reference
        /// appears, so they must not be null by then.
        /// </summary>
        public Expression Parse(string text, int baseRow, int baseColumn, bool useR1C1, Dictionary<string, FunctionInfo> customFunctions, Dictionary<string, string> customNames, List<INameSupport> dataModels)
        {
			if (text == null || text.Length == 0)
			{
				return null;
			}

			Tokenizer tokenizer = new Tokenizer(text);
            // afterOperand means the last token completed an operand. operandExpected means an
            // operator, "(" or "," is still waiting for its operand. argumentMayBeMissing is set
            // right after a function's "(" or after a comma, where an empty argument is allowed.
            bool afterOperand = false;
            bool operandExpected = false;
            bool argumentMayBeMissing = false;
            Stack operStack = new Stack();
            Stack exprStack = new Stack();
            while (tokenizer.MoveNext())
            {
                string current = tokenizer.Current;
                int currentOffset = tokenizer.CurrentOffset;
                // Literal operands are pushed straight onto the expression stack. A literal that
                // directly follows another operand is a syntax error.
                if (IsDouble(current))
                {
                    if (afterOperand)
                    {
                        throw new ParseException("Unexpected operand was encountered.", currentOffset);
                    }
                    // The invariant culture makes "." the decimal separator whatever the thread's
                    // culture is.
                    exprStack.Push(new DoubleExpression(double.Parse(current, CultureInfo.InvariantCulture)));
                    afterOperand = true;
                    operandExpected = false;
                    argumentMayBeMissing = false;
                    continue;
                }
                if (IsString(current))
                {
                    if (afterOperand)
                    {
                        throw new ParseException("Unexpected operand was encountered.", currentOffset);
                    }
                    // The outer quotes are dropped and doubled quotes are unescaped, so the text
                    // "a""b" becomes a"b.
                    exprStack.Push(new StringExpression(current.Substring(1, current.Length - 2).Replace("\"\"", "\"")));
                    afterOperand = true;
                    operandExpected = false;
                    argumentMayBeMissing = false;
                    continue;
                }
                // Error literals are matched without regard to case against the names of the known
                // CalcError values.
                CalcError error = LookupError(current);
                if (error != null)
                {
					if (afterOperand)
					{
						throw new ParseException("Unexpected operand was encountered.", currentOffset);
					}
					exprStack.Push(new ErrorExpression(error));
					afterOperand = true;
					operandExpected = false;
					argumentMayBeMissing = false;
					continue;
				}

				// An array constant is read in one nested loop and becomes a single operand. It
				// accepts only numbers, which may be negative, strings, errors and TRUE or FALSE,
				// with "," between columns and ";" between rows.
				if (string.Compare(current, "{", false, CultureInfo.InvariantCulture) == 0)
                {
                    // the items wait on the operator stack until the closing bracket
                    int rowCount = 0;
                    int columnCount = 0;
                    int itemCount = 0;
                    if (afterOperand)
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
                        // A "-" inside an array is taken as the sign of the next item, and it is
                        // valid only when that item is a number.
                        bool negative = string.Compare(current, "-", false, CultureInfo.InvariantCulture) == 0;
                        if (negative)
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
                            operStack.Push(double.Parse(current, CultureInfo.InvariantCulture));
                        }
                        else if (IsString(current))
                        {
                            operStack.Push(current.Substring(1, current.Length - 2).Replace("\"\"", "\""));
                        }
                        else if ((error = LookupError(current)) != null)
                        {
                            operStack.Push(error);
                        }
                        else if (string.Compare(current, "FALSE", true, CultureInfo.InvariantCulture) == 0)
                        {
                            operStack.Push(false);
                        }
                        else if (string.Compare(current, "TRUE", true, CultureInfo.InvariantCulture) == 0)
                        {
                            operStack.Push(true);
                        }
                        else
                        {
                            throw new ParseException("Invalid token encountered within array constant.", currentOffset);
                        }
                        if (negative)
                        {
                            // The value just pushed is replaced by its negation. A negated string,
                            // error or boolean is rejected.
                            if (operStack.Peek() is double)
                            {
                                operStack.Push((double) operStack.Pop() * -1.0);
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
                        // itemCount counts all items, columnCount counts items in the current row,
                        // and rowCount counts finished rows. Any token other than "," or ";" ends
                        // the loop and must be "}".
                        if (string.Compare(current, ",", false, CultureInfo.InvariantCulture) == 0)
                        {
                            itemCount++;
                            columnCount++;
                        }
                        else
                        {
                            if (string.Compare(current, ";", false, CultureInfo.InvariantCulture) != 0)
                            {
                                break;
                            }
                            itemCount++;
                            columnCount++;
                            rowCount++;
                            // At the end of each row, the total number of items must equal rows
                            // times the columns of this row. For {1,2;3}, the ";" gives 2 == 1*2,
                            // but "}" gives 3 != 2*1, so it throws.
                            if (itemCount != (rowCount * columnCount))
                            {
                                throw new ParseException("Array constant contains inconsistent number of items in the rows.", currentOffset);
                            }
                            columnCount = 0;
                        }
                    }
                    // The closing brace finishes the last row, which must pass the same count
                    // check.
                    if (string.Compare(current, "}", false, CultureInfo.InvariantCulture) == 0)
                    {
                        itemCount++;
                        columnCount++;
                        rowCount++;
                        if (itemCount != (rowCount * columnCount))
                        {
                            throw new ParseException("Array constant contains inconsistent number of items in the rows.", currentOffset);
                        }
                    }
                    else
                    {
                        throw new ParseException("Invalid token encountered within array constant.", currentOffset);
                    }
                    // The items were pushed in reading order, so they are popped from the
                    // bottom-right corner back to the top-left.
                    object[,] arrayValue = new object[rowCount, columnCount];
                    for (int i = rowCount - 1; i >= 0; i--)
                    {
                        for (int j = columnCount - 1; j >= 0; j--)
                        {
                            arrayValue[i, j] = operStack.Pop();
                        }
                    }
                    exprStack.Push(new ArrayExpression(arrayValue));
                    afterOperand = true;
                    operandExpected = false;
                    argumentMayBeMissing = false;
                    continue;
                }
                // A name-like token starts with "$", "_", an apostrophe or a letter, or it starts
                // with a digit and holds ":", as in a row range like 1:3. Plain numbers were
                // already taken by IsDouble above.
                if (((current[0] == '$') || (current[0] == '_')) || (((current[0] == '\'') || char.IsLetter(current[0])) || (char.IsNumber(current[0]) && (current.IndexOf(":") != -1))))
                {
                    bool isFunctionCall = false;
                    if (afterOperand)
                    {
                        throw new ParseException("Unexpected operand was encountered", currentOffset);
                    }
                    // One token of lookahead: "(" marks a function call and is used up here. Any
                    // other token is pushed back so the main loop sees it next.
                    if (tokenizer.MoveNext())
                    {
                        if (string.Compare(tokenizer.Current, "(", false, CultureInfo.InvariantCulture) == 0)
                        {
                            isFunctionCall = true;
                        }
                        else
                        {
                            tokenizer.PushBack();
                        }
                    }
                    if (isFunctionCall)
                    {
                        FunctionInfo customFunction;
                        // A custom function is pushed as an UndefinedFunctionInfo carrying its
                        // name, so the call is later built by name. The value found in the
                        // dictionary is not used here.
                        if (customFunctions.TryGetValue(current, out customFunction))
                        {
                            operStack.Push(new UndefinedFunctionInfo(current));
                            afterOperand = false;
                            operandExpected = false;
                            argumentMayBeMissing = true;
                        }
                        else
                        {
                            // Built-in functions are matched without regard to case. An unknown
                            // name that IsName accepts is still taken as a function named by its
                            // text, so only names with invalid characters are refused.
                            FunctionInfo function = LookupFunction(current);
                            if (function != null)
                            {
                                operStack.Push(function);
                                afterOperand = false;
                                operandExpected = false;
                                argumentMayBeMissing = true;
                            }
                            else if (IsName(current))
                            {
                                operStack.Push(new UndefinedFunctionInfo(current));
                                afterOperand = false;
                                operandExpected = false;
                                argumentMayBeMissing = true;
                            }
                            else
                            {
                                throw new ParseException("Unrecognized function was encountered.", currentOffset);
                            }
                        }
                        continue;
                    }
                    // TRUE and FALSE without a following "(" are boolean literals, matched without
                    // regard to case. With "(", they went to the function lookup above.
                    if (string.Compare(current, "FALSE", true, CultureInfo.InvariantCulture) == 0)
                    {
                        exprStack.Push(new BooleanExpression(false));
                        afterOperand = true;
                        operandExpected = false;
                        argumentMayBeMissing = false;
                        continue;
                    }
                    if (string.Compare(current, "TRUE", true, CultureInfo.InvariantCulture) == 0)
                    {
                        exprStack.Push(new BooleanExpression(true));
                        afterOperand = true;
                        operandExpected = false;
                        argumentMayBeMissing = false;
                        continue;
                    }
                    string definition = null;
                    // A defined name is tried before references, so a name that looks like a cell,
                    // such as "A1", resolves to the name when customNames contains it.
                    if (IsName(current) && customNames.TryGetValue(current, out definition))
                    {
                        exprStack.Push(new NameExpression(current));
                        afterOperand = true;
                        operandExpected = false;
                        argumentMayBeMissing = false;
                        continue;
                    }
                    // Resolution continues in a fixed order: a local reference, then a reference
                    // on another sheet, then a mixed range, then any valid name. The first kind
                    // that succeeds wins.
                    ReferenceExpression reference = ParseReference(current, baseRow, baseColumn, useR1C1);
                    if (reference != null)
                    {
                        exprStack.Push(reference);
                        afterOperand = true;
                        operandExpected = false;
                        argumentMayBeMissing = false;
                        continue;
                    }
                    ExternalReferenceExpression externalReference = ParseExternalReference(current, baseRow, baseColumn, useR1C1, dataModels);
                    if (externalReference != null)
                    {
                        exprStack.Push(externalReference);
                        afterOperand = true;
                        operandExpected = false;
                        argumentMayBeMissing = false;
                        continue;
                    }
                    // This catches ranges like $A$1:A1, whose corners differ in relativity and are
                    // therefore refused by ParseReference.
                    Expression mixedRange = ParseMixedRange(current, baseRow, baseColumn, useR1C1, dataModels);
                    if (mixedRange != null)
                    {
                        exprStack.Push(mixedRange);
                        afterOperand = true;
                        operandExpected = false;
                        argumentMayBeMissing = false;
                        continue;
                    }
                    // A syntactically valid name is accepted even when it is not defined, and it
                    // becomes a NameExpression.
                    if (IsName(current))
                    {
                        exprStack.Push(new NameExpression(current));
                        afterOperand = true;
                        operandExpected = false;
                        argumentMayBeMissing = false;
                        continue;
                    }
                    // With IsExcel12, a qualifier before "!" is dropped when the rest is a defined
                    // name, so the result is a local NameExpression.
                    if (IsExcel12 && current.IndexOf("!") >= 0)
                    {
                        string s = current.Substring(current.IndexOf("!") + 1);
                        string localDefinition = null;
                        if (((s.Length > 0) && IsName(s)) && customNames.TryGetValue(s, out localDefinition))
                        {
                            exprStack.Push(new NameExpression(s));
                            afterOperand = true;
                            operandExpected = false;
                            argumentMayBeMissing = false;
                            continue;
                        }
                        if (s.Length == 0)
                        {
                            // the sheet of a deleted reference (Sheet1!#REF!): the error follows
                            continue;
                        }
                    }
                    throw new ParseException("Invalid token was encountered.", currentOffset);
                }
                UnaryOperatorInfo oper = null;
                // "+" and "-" count as prefix only where an operand is expected. The same symbols
                // after an operand fall through to the infix lookup below.
                if (!afterOperand && ((oper = LookupPrefixOperator(current)) != null))
                {
                    operStack.Push(oper);
                    afterOperand = false;
                    operandExpected = true;
                    argumentMayBeMissing = false;
                    continue;
                }
                BinaryOperatorInfo infixOperator = null;
                if (afterOperand && ((infixOperator = LookupInfixOperator(current)) != null))
                {
                    // Operators of equal or higher precedence are reduced first, which makes all
                    // binary operators left-associative. In "1-2-3", the second "-" reduces (1-2)
                    // before it is pushed, and "2^3^2" becomes (2^3)^2.
                    TransferOperators(exprStack, operStack, GetPrecedenceLevel(infixOperator));
                    operStack.Push(infixOperator);
                    afterOperand = false;
                    operandExpected = true;
                    argumentMayBeMissing = false;
                    continue;
                }
                if (afterOperand && ((oper = LookupPostfixOperator(current)) != null))
                {
                    // A postfix operator first reduces higher or equal operators and then wraps
                    // the top operand at once. Negation binds tighter than "%", so "-50%" becomes
                    // (-50)%.
                    TransferOperators(exprStack, operStack, GetPrecedenceLevel(oper));
                    exprStack.Push(new UnaryOperatorExpression(oper, (Expression) exprStack.Pop()));
                    afterOperand = true;
                    operandExpected = false;
                    argumentMayBeMissing = false;
                    continue;
                }
                // A grouping parenthesis pushes its marker and needs an operand next, so "()"
                // fails at the closing parenthesis.
                if (string.Compare(current, "(", false, CultureInfo.InvariantCulture) == 0)
                {
                    if (afterOperand)
                    {
                        throw new ParseException("Unexpected operand was encountered", currentOffset);
                    }
                    operStack.Push(this.leftParenthesesPlaceHolder);
                    afterOperand = false;
                    operandExpected = true;
                    argumentMayBeMissing = false;
                    continue;
                }
                if (string.Compare(current, ",", false, CultureInfo.InvariantCulture) == 0)
                {
					// A comma right after "(" of a call or after another comma stands for an empty
					// argument. In F(,1) the first argument becomes a MissingArgumentExpression.
					if (!afterOperand)
					{
						if (argumentMayBeMissing)
						{
							exprStack.Push(new MissingArgumentExpression());
							afterOperand = true;
							operandExpected = false;
							argumentMayBeMissing = false;
						}
					}

					if (!afterOperand)
					{
						throw new ParseException("Unexpected comma was encountered.", currentOffset);
					}
					// Precedence 0 reduces every pending operator down to the nearest non-operator
					// entry, which is a placeholder or a function, so each argument is complete
					// before its comma is recorded.
					TransferOperators(exprStack, operStack, 0);
					operStack.Push(this.commaPlaceHolder);
					afterOperand = false;
					operandExpected = true;
					argumentMayBeMissing = true;
					continue;
				}

				if (string.Compare(current, ")", false, CultureInfo.InvariantCulture) == 0)
                {
					// An argument left empty before ")" is filled in, so F(1,) gets two arguments,
					// the second one missing. F() needs no filling because no operand is expected
					// right after the function.
					if (operandExpected)
					{
						if (argumentMayBeMissing)
						{
							exprStack.Push(new MissingArgumentExpression());
							afterOperand = true;
							operandExpected = false;
							argumentMayBeMissing = false;
						}
					}

					if (operandExpected)
					{
						throw new ParseException("Unexpected closing parentheses was encountered.", currentOffset);
					}
					// The argument is finished first, and then the comma markers of this call are
					// counted and removed.
					int commaCount = 0;
					TransferOperators(exprStack, operStack, 0);
                    while ((operStack.Count > 0) && object.ReferenceEquals(operStack.Peek(), this.commaPlaceHolder))
                    {
                        operStack.Pop();
                        commaCount++;
                    }
                    // A grouping parenthesis must hold exactly one expression, so (1,2) is
                    // rejected. The result is wrapped so that Unparse writes the parentheses
                    // again.
                    if ((operStack.Count > 0) && object.ReferenceEquals(operStack.Peek(), this.leftParenthesesPlaceHolder))
                    {
                        if (commaCount > 0)
                        {
                            throw new ParseException("Unexpected commas were encountered prior to closing parentheses.", currentOffset);
                        }
                        operStack.Pop();
                        Expression inner = (Expression) exprStack.Pop();
                        exprStack.Push(new ParenthesesExpression(inner));
                    }
                    else
                    {
                        // Otherwise the entry below the commas must be the function that opened
                        // this call.
                        if ((operStack.Count <= 0) || !(operStack.Peek() is FunctionInfo))
						{
							throw new ParseException("Unexcepted closing parentheses was encountered.", currentOffset);
						}

						// The argument count is the number of commas plus one when an operand ends
						// the list. F(1,2) gives 1+1 = 2, and F() gives 0+0 = 0.
						int args = commaCount + (afterOperand ? 1 : 0);
						FunctionInfo function = (FunctionInfo)operStack.Pop();
						Expression[] argList = new Expression[args];
						if (args < function.MinArgs || function.MaxArgs < args)
						{
							throw new ParseException("Invalid number of parameters were passed to function.", currentOffset);
						}

						// The arguments were pushed left to right, so they are popped into the
						// array from the end.
						for (int i = args - 1; i >= 0; i--)
						{
							argList[i] = (Expression)exprStack.Pop();
						}

						// A call through an UndefinedFunctionInfo is stored by name only. A
						// built-in call keeps its FunctionInfo.
						if (function is UndefinedFunctionInfo)
						{
							exprStack.Push(new FunctionExpression(function.Name, argList));
						}
						else
						{
							exprStack.Push(new FunctionExpression(function, argList));
						}
					}
                    afterOperand = true;
                    operandExpected = false;
                    argumentMayBeMissing = false;
                    continue;
                }
                throw new ParseException("Invalid token was encountered.", currentOffset);
            }
            // Text ending on an operator, such as "1+", leaves an operand expected.
            if (operandExpected)
            {
                throw new ParseException("Operand is missing.", text.Length);
            }
            // The final drain leaves only markers and functions whose ")" never came. An empty
            // operator stack and exactly one operand mean the expression is complete.
            TransferOperators(exprStack, operStack, 0);
            if (operStack.Count != 0)
            {
                throw new ParseException("Closing parentheses is missing.", text.Length);
            }
            if (exprStack.Count != 1)
            {
                throw new ParseException("Expression is invalid.", text.Length);
            }
            return (Expression) exprStack.Pop();
        }

		/// <summary>
		/// Parses one cell in A1 or R1C1 form. Relative parts come back as offsets from the base
		/// cell and absolute parts as zero-based indexes. It returns null unless the whole string
		/// is used. Parsing continues after a failure, with valid collecting every check.
		/// </summary>
		private CellExpression ParseCellReference(string s, int rowBase, int columnBase, bool useR1C1)
        {
            int index = 0;
            int row = 0;
            int column = 0;
            bool rowRelative = false;
            bool columnRelative = false;
            bool valid = true;

			if (useR1C1)
			{
				// "R" is required but matched without regard to case. When it is missing, valid
				// turns false, but the scan still goes on.
				if (valid &= (index < s.Length) && ((s[index] == 'r') || (s[index] == 'R')))
				{
					index++;
				}

				// [n] or [-n] is an offset that is already relative, so R1C1 offsets are not
				// shifted by the base.
				rowRelative = (index < s.Length) && (s[index] == '[');
				if (rowRelative)
				{
					index++;
					bool negative = (index < s.Length) && (s[index] == '-');
					if (negative)
					{
						index++;
					}

					valid &= (index < s.Length) && ('0' <= s[index] && s[index] <= '9');
					while ((index < s.Length) && ('0' <= s[index] && s[index] <= '9'))
					{
						// The guard before the multiply, together with the sign check after it,
						// catches overflow. For example, 214748364*10+9 wraps past int.MaxValue to
						// a negative number and fails the 0 <= row check.
						valid &= row <= int.MaxValue / 10;
						row = (10 * row) + (s[index] - '0');
						valid &= (0 <= row) && (row <= int.MaxValue);
						index++;
					}
					if (valid &= (index < s.Length) && (s[index] == ']'))
					{
						index++;
					}
					if (negative)
					{
						row = -row;
					}
				}
				else if ((index >= s.Length) || (('0' > s[index]) || (s[index] > '9')))
				{
					// An "R" with no number means the same row, which is relative offset 0.
					rowRelative = true;
				}
				else
				{
					while ((index < s.Length) && ('0' <= s[index] && s[index] <= '9'))
					{
						valid &= row <= int.MaxValue / 10;
						row = (10 * row) + (s[index] - '0');
						valid &= (0 <= row) && (row <= int.MaxValue);
						index++;
					}
					valid &= row > 0;
					// An absolute R1C1 row is one-based in the text, so it must be at least 1. R1
					// becomes row 0.
					row--;
				}
				if (valid &= (index < s.Length) && ((s[index] == 'c') || (s[index] == 'C')))
				{
					index++;
				}

				columnRelative = (index < s.Length) && (s[index] == '[');
				if (columnRelative)
				{
					index++;
					bool negative = (index < s.Length) && (s[index] == '-');
					if (negative)
					{
						index++;
					}

					valid &= (index < s.Length) && ('0' <= s[index] && s[index] <= '9');
					while ((index < s.Length) && ('0' <= s[index] && s[index] <= '9'))
					{
						valid &= column <= int.MaxValue / 10;
						column = (10 * column) + (s[index] - '0');
						valid &= (0 <= column) && (column <= int.MaxValue);
						index++;
					}
					if (valid &= (index < s.Length) && (s[index] == ']'))
					{
						index++;
					}
					if (negative)
					{
						column = -column;
					}
				}
				else if ((index >= s.Length) || (('0' > s[index]) || (s[index] > '9')))
				{
					columnRelative = true;
				}
				else
				{
					while ((index < s.Length) && ('0' <= s[index] && s[index] <= '9'))
					{
						valid &= column <= int.MaxValue / 10;
						column = (10 * column) + (s[index] - '0');
						valid &= (0 <= column) && (column <= int.MaxValue);
						index++;
					}
					valid &= column > 0;
					column--;
				}
			}
			else
			{
				// In A1 form, a "$" makes a part absolute. Without it, the part is relative.
				columnRelative = (index >= s.Length) || (s[index] != '$');
				if (!columnRelative)
				{
					index++;
				}

				valid &= (index < s.Length) && ('A' <= char.ToUpper(s[index], CultureInfo.InvariantCulture) && char.ToUpper(s[index], CultureInfo.InvariantCulture) <= 'Z');
				while ((index < s.Length) && ('A' <= char.ToUpper(s[index], CultureInfo.InvariantCulture) && char.ToUpper(s[index], CultureInfo.InvariantCulture) <= 'Z'))
				{
					valid &= column <= int.MaxValue / 26;
					// Letters give a bijective base-26 number, where 0x1a is 26 and subtracting
					// 0x40 maps "A" to 1. For "AB": A gives 1, then 26*1+2 = 28, and after the
					// decrement the column is 27.
					column = ((0x1a * column) + char.ToUpper(s[index], CultureInfo.InvariantCulture)) - 0x40;
					valid &= (0 <= column) && (column <= int.MaxValue);
					index++;
				}
				valid &= column > 0;
				column--;
				rowRelative = (index >= s.Length) || (s[index] != '$');
				if (!rowRelative)
				{
					index++;
				}

				// The first row digit must be 1 to 9, so a leading zero such as "A01" is rejected.
				valid &= (index < s.Length) && ('1' <= s[index] && s[index] <= '9');
				while ((index < s.Length) && ('0' <= s[index] && s[index] <= '9'))
				{
					valid &= row <= int.MaxValue / 10;
					row = (10 * row) + (s[index] - '0');
					valid &= (0 <= row) && (row <= int.MaxValue);
					index++;
				}
				valid &= row > 0;
				row--;
				// A relative A1 part is stored as an offset from the base cell. For example, B3
				// read at base row 1, column 1 gives offsets row 1, column 0.
				if (columnRelative)
				{
					column -= columnBase;
				}

				if (rowRelative)
				{
					row -= rowBase;
				}
			}

			// Absolute parts are shifted back by the header counts, as the opposite of what
			// AppendA1Letter and AppendA1Number add.
			if (containCustomHeaders)
			{
				if (!rowRelative)
				{
					row -= columnHeaderRowCount;
				}
				if (!columnRelative)
				{
					column -= rowHeaderColumnCount;
				}
			}

			// Offsets close to the grid size are read as negative. For example, "A1048576" at base
			// row 0 gives offset 1,048,575, which is at least 1,048,560, so it becomes -1, the row
			// above.
			if (IsExcel12)
			{
				if (rowRelative && row >= excel12RowCount - excel12WrapCount)
				{
					row -= excel12RowCount;
				}

				if (columnRelative && column >= excel12ColumnCount - excel12WrapCount)
				{
					column -= excel12ColumnCount;
				}
			}

			if (valid && (index == s.Length))
			{
				return new CellExpression(row, column, rowRelative, columnRelative);
			}
            return null;
        }

		/// <summary>
		/// Parses one whole column, such as "C", "$C", "C3" or "C[-1]". The result is a
		/// RangeExpression with row -1 and row count 0, meaning every row. It returns null unless
		/// the whole string is used.
		/// </summary>
		private RangeExpression ParseColumnReference(string s, int columnBase, bool useR1C1)
        {
            int index = 0;
            int column = 0;
            bool relative = false;
            bool valid = true;

			if (useR1C1)
			{
				if (valid &= (index < s.Length) && ((s[index] == 'c') || (s[index] == 'C')))
				{
					index++;
				}

				relative = (index < s.Length) && (s[index] == '[');
				if (relative)
				{
					index++;
					bool negative = (index < s.Length) && (s[index] == '-');
					if (negative)
					{
						index++;
					}

					valid &= (index < s.Length) && ('0' <= s[index] && s[index] <= '9');
					while ((index < s.Length) && ('0' <= s[index] && s[index] <= '9'))
					{
						valid &= column <= int.MaxValue / 10;
						column = (10 * column) + (s[index] - '0');
						valid &= (0 <= column) && (column <= int.MaxValue);
						index++;
					}
					if (valid &= (index < s.Length) && (s[index] == ']'))
					{
						index++;
					}
					if (negative)
					{
						column = -column;
					}
				}
				else if ((index >= s.Length) || (('0' > s[index]) || (s[index] > '9')))
				{
					relative = true;
				}
				else
				{
					while ((index < s.Length) && ('0' <= s[index] && s[index] <= '9'))
					{
						valid &= column <= int.MaxValue / 10;
						column = (10 * column) + (s[index] - '0');
						valid &= (0 <= column) && (column <= int.MaxValue);
						index++;
					}
					valid &= column > 0;
					column--;
				}
			}
			else
			{
				relative = (index >= s.Length) || (s[index] != '$');
				if (!relative)
				{
					index++;
				}

				valid &= (index < s.Length) && ('A' <= char.ToUpper(s[index], CultureInfo.InvariantCulture) && char.ToUpper(s[index], CultureInfo.InvariantCulture) <= 'Z');
				while ((index < s.Length) && ('A' <= char.ToUpper(s[index], CultureInfo.InvariantCulture) && char.ToUpper(s[index], CultureInfo.InvariantCulture) <= 'Z'))
				{
					valid &= column <= int.MaxValue / 26;
					column = ((0x1a * column) + char.ToUpper(s[index], CultureInfo.InvariantCulture)) - 0x40;
					valid &= (0 <= column) && (column <= int.MaxValue);
					index++;
				}

				valid &= column > 0;
				column--;
				if (relative)
				{
					column -= columnBase;
				}
			}

			if (containCustomHeaders && !relative)
			{
				column -= rowHeaderColumnCount;
			}

			if (IsExcel12)
			{
				if (relative && column >= excel12ColumnCount - excel12WrapCount)
				{
					column -= excel12ColumnCount;
				}
			}

			if (valid && (index == s.Length))
			{
				// Row -1, row count 0, column count 1 and an absolute row flag describe a single
				// whole column. Unparse treats an absolute row of -1 as "column only".
				return new RangeExpression(-1, column, 0, 1, false, relative);
			}
            return null;
        }

		/// <summary>
		/// Parses one whole row, mirroring ParseColumnReference. The result has column -1 and
		/// column count 0, meaning every column.
		/// </summary>
		private RangeExpression ParseRowReference(string s, int rowBase, bool useR1C1)
		{
			int index = 0;
			int row = 0;
			bool relative = false;
			bool valid = true;

			if (useR1C1)
			{
				if (valid &= (index < s.Length) && ((s[index] == 'r') || (s[index] == 'R')))
				{
					index++;
				}

				relative = (index < s.Length) && (s[index] == '[');
				if (relative)
				{
					index++;
					bool negative = (index < s.Length) && (s[index] == '-');
					if (negative)
					{
						index++;
					}

					valid &= (index < s.Length) && ('0' <= s[index] && s[index] <= '9');
					while ((index < s.Length) && ('0' <= s[index] && s[index] <= '9'))
					{
						valid &= row <= int.MaxValue / 10;
						row = (10 * row) + (s[index] - '0');
						valid &= (0 <= row) && (row <= int.MaxValue);
						index++;
					}
					if (valid &= (index < s.Length) && (s[index] == ']'))
					{
						index++;
					}
					if (negative)
					{
						row = -row;
					}
				}
				else if ((index >= s.Length) || (('0' > s[index]) || (s[index] > '9')))
				{
					relative = true;
				}
				else
				{
					while ((index < s.Length) && ('0' <= s[index] && s[index] <= '9'))
					{
						valid &= row <= int.MaxValue / 10;
						row = (10 * row) + (s[index] - '0');
						valid &= (0 <= row) && (row <= int.MaxValue);
						index++;
					}
					valid &= row > 0;
					row--;
				}
			}
			else
			{
				relative = (index >= s.Length) || (s[index] != '$');
				if (!relative)
				{
					index++;
				}

				valid &= (index < s.Length) && ('1' <= s[index] && s[index] <= '9');
				while ((index < s.Length) && ('0' <= s[index] && s[index] <= '9'))
				{
					valid &= row <= int.MaxValue / 10;
					row = (10 * row) + (s[index] - '0');
					valid &= (0 <= row) && (row <= int.MaxValue);
					index++;
				}

				valid &= row > 0;
				row--;
				if (relative)
				{
					row -= rowBase;
				}
			}

			if (containCustomHeaders && !relative)
			{
				row -= columnHeaderRowCount;
			}

			if (IsExcel12)
			{
				if (relative && row >= excel12RowCount - excel12WrapCount)
				{
					row -= excel12RowCount;
				}
			}

			if (valid && (index == s.Length))
			{
				// Row count 1, column -1, column count 0 and an absolute column flag describe a
				// single whole row.
				return new RangeExpression(row, -1, 1, 0, relative, false);
			}
			return null;
		}

		/// <summary>
		/// Turns reference text into a cell, a rectangular range, a run of whole rows or a run of
		/// whole columns, or returns null. The text is split at the first ":". Both corners must
		/// agree on relativity, otherwise ParseMixedRange handles them.
		/// </summary>
		private ReferenceExpression ParseReference(string s, int rowBase, int columnBase, bool useR1C1)
		{
			int index = s.IndexOf(':');
			if (index >= 0)
			{
				string startText = s.Substring(0, index);
				string endText = s.Substring(index + 1, (s.Length - index) - 1);
				ReferenceExpression start = ParseCellReference(startText, rowBase, columnBase, useR1C1);
				ReferenceExpression end = ParseCellReference(endText, rowBase, columnBase, useR1C1);
				// The corners are normalized to the top-left corner plus counts, so their order
				// does not matter. For example, C5:A2 at base 0,0 gives row 1, column 0, 4 rows
				// and 3 columns.
				if ((start != null) && (end != null) && (start.RowRelative == end.RowRelative) && (start.ColumnRelative == end.ColumnRelative))
				{
					int row = Math.Min(start.Row, end.Row);
					int column = Math.Min(start.Column, end.Column);
					int rowCount = (Math.Max(start.Row, end.Row) - row) + 1;
					int columnCount = (Math.Max(start.Column, end.Column) - column) + 1;
					// The wrap is applied again to the minimum row and column. The relativity
					// flags of the two corners were checked above to be equal, so start and end
					// give the same answers.
					if (IsExcel12)
					{
						if (start.RowRelative && row >= excel12RowCount - excel12WrapCount)
						{
							row -= excel12RowCount;
						}
						if (end.ColumnRelative && column >= excel12ColumnCount - excel12WrapCount)
						{
							column -= excel12ColumnCount;
						}
					}
					return new RangeExpression(row, column, rowCount, columnCount, start.RowRelative, end.ColumnRelative);
				}

				// When the corners are not cells, whole rows such as 1:3 are tried, and then whole
				// columns such as A:C.
				start = ParseRowReference(startText, rowBase, useR1C1);
				end = ParseRowReference(endText, rowBase, useR1C1);
				if ((start != null) && (end != null) && (start.RowRelative == end.RowRelative))
				{
					int row = Math.Min(start.Row, end.Row);
					int rowCount = (Math.Max(start.Row, end.Row) - row) + 1;
					if (IsExcel12 && start.RowRelative && row >= excel12RowCount - excel12WrapCount)
					{
						row -= excel12RowCount;
					}
					return new RangeExpression(row, -1, rowCount, 0, start.RowRelative, false);
				}

				start = ParseColumnReference(startText, columnBase, useR1C1);
				end = ParseColumnReference(endText, columnBase, useR1C1);
				if ((start != null) && (end != null) && (start.ColumnRelative == end.ColumnRelative))
				{
					int column = Math.Min(start.Column, end.Column);
					int columnCount = (Math.Max(start.Column, end.Column) - column) + 1;
					if (IsExcel12 && end.ColumnRelative && column >= excel12ColumnCount - excel12WrapCount)
					{
						column -= excel12ColumnCount;
					}
					return new RangeExpression(-1, column, 0, columnCount, false, end.ColumnRelative);
				}
				return null;
			}

			// Without a colon, R1C1 text can be a single whole row ("R2") or column ("C3"). A full
			// "R2C3" fails both checks because characters are left over, so it reaches
			// ParseCellReference.
			if (useR1C1)
			{
				ReferenceExpression reference = ParseRowReference(s, rowBase, useR1C1);
				if (reference != null)
				{
					return reference;
				}
				reference = ParseColumnReference(s, columnBase, useR1C1);
				if (reference != null)
				{
					return reference;
				}
			}
			return ParseCellReference(s, rowBase, columnBase, useR1C1);
		}

        /// <summary>
        /// Parses Sheet!ref or 'Quoted Sheet'!ref. The sheet name is matched without regard to case
        /// against the names in dataModels, and the first match wins. The rest is parsed as a local
        /// reference and copied into an external cell or range. It returns null when there is no
        /// "!", no matching sheet or no valid reference.
        /// </summary>
        private ExternalReferenceExpression ParseExternalReference(string s, int rowBase, int columnBase, bool useR1C1, List<INameSupport> dataModels)
        {
            if ((s != null) && (0 < s.Length))
            {
                string sheetName = null;
                string referenceText = null;
                if (s[0] == '\'')
                {
                    int index = 1;
                    // The scan runs to the closing apostrophe and skips doubled ones. For
                    // 'Q''s'!A1, it stops at the apostrophe before "!", and the name becomes Q's.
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
                        sheetName = s.Substring(1, index - 1).Replace("''", "'");
                        referenceText = s.Substring(index + 2, (s.Length - index) - 2);
                    }
                }
                else
                {
                    int index = 0;
                    while ((index < s.Length) && (s[index] != '!'))
                    {
						index++;
					}

					// An unquoted name runs up to the first "!". A reference text without "!"
					// gives no sheet name and returns null.
					if ((index < s.Length) && (s[index] == '!'))
                    {
                        sheetName = s.Substring(0, index);
                        referenceText = s.Substring(index + 1, (s.Length - index) - 1);
                    }
                }
                if ((sheetName != null) && (referenceText != null))
                {
                    INameSupport sheet = null;
                    for (int i = 0; (sheet == null) && (i < dataModels.Count); i++)
                    {
                        INameSupport candidate = dataModels[i];
                        if (string.Compare(sheetName, candidate.Name, true, CultureInfo.InvariantCulture) == 0)
                        {
                            sheet = candidate;
                        }
                    }
                    if (sheet != null)
                    {
                        ReferenceExpression reference = ParseReference(referenceText, rowBase, columnBase, useR1C1);
                        if (reference != null)
                        {
                            // Whole row and whole column results are RangeExpressions, so they
                            // become ExternalRangeExpressions as well.
                            if (reference is CellExpression)
                            {
                                return new ExternalCellExpression(sheet, reference.Row, reference.Column, reference.RowRelative, reference.ColumnRelative);
                            }
                            if (reference is RangeExpression)
                            {
                                return new ExternalRangeExpression(sheet, reference.Row, reference.Column, reference.RowCount, reference.ColumnCount, reference.RowRelative, reference.ColumnRelative);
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
			// The text is split at the last colon. The first part may be a local cell or an
			// external cell, and the second part must be a local cell. Because "as" binds tighter
			// than "??", an external range as the first part yields null.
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

		/// <summary>
		/// A linear search that compares s without regard to case with the text form of each known
		/// error, and returns null when nothing matches.
		/// </summary>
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
		
		/// <summary>
		/// A linear search over the built-in functions, matching names without regard to case. It
		/// returns null for unknown names.
		/// </summary>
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

		/// <summary>
		/// Operator symbols are matched exactly with ordinal string equality, unlike functions and
		/// errors.
		/// </summary>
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

        /// <summary>
        /// Returns the index of the group that holds oper, matched with == against each entry. An
        /// operator in no group also gets 0, the same level as OR.
        /// </summary>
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

		/// <summary>
		/// Reduces pending operators whose level is at least precedence into expressions. Each
		/// unary pops one operand and each binary pops two. It stops at the first entry that is not
		/// an OperatorInfo, such as a placeholder, or at a weaker operator.
		/// </summary>
		private void TransferOperators(Stack exprStack, Stack operStack, int precedence)
		{
			while ((operStack.Count > 0) && (operStack.Peek() is OperatorInfo) && (GetPrecedenceLevel((OperatorInfo) operStack.Peek()) >= precedence))
			{
				if (operStack.Peek() is UnaryOperatorInfo)
				{
					UnaryOperatorInfo unary = (UnaryOperatorInfo) operStack.Pop();
					Expression arg = (Expression) exprStack.Pop();
					exprStack.Push(new UnaryOperatorExpression(unary, arg));
				}
				else if (operStack.Peek() is BinaryOperatorInfo)
				{
					BinaryOperatorInfo binary = (BinaryOperatorInfo) operStack.Pop();
					// The right operand was pushed last, so it is popped first.
					Expression arg1 = (Expression) exprStack.Pop();
					Expression arg0 = (Expression) exprStack.Pop();
					exprStack.Push(new BinaryOperatorExpression(binary, arg0, arg1));
				}
			}
		}

		/// <summary>
		/// Returns the text of expr. baseRow and baseColumn turn relative A1 offsets back into
		/// cells, and useR1C1 picks the notation.
		/// </summary>
		public string Unparse(Expression expr, int baseRow, int baseColumn, bool useR1C1)
        {
            StringBuilder sb = new StringBuilder();
            Unparse(expr, sb, baseRow, baseColumn, useR1C1);
            return sb.ToString();
        }

        /// <summary>
        /// Appends expr to sb recursively and returns the same builder. Expression types that no
        /// branch handles, as well as a MissingArgumentExpression, add nothing, which is how F(1,)
        /// is written back with an empty slot.
        /// </summary>
        private StringBuilder Unparse(Expression expr, StringBuilder sb, int baseRow, int baseColumn, bool useR1C1)
        {
            if (expr is DoubleExpression)
            {
                DoubleExpression number = (DoubleExpression) expr;
                sb.Append(number.DoubleValue.ToString(CultureInfo.InvariantCulture));
            }
            else if (expr is BooleanExpression)
            {
                BooleanExpression boolean = (BooleanExpression) expr;
                sb.Append(boolean.BooleanValue ? "TRUE" : "FALSE");
            }
            else if (expr is StringExpression)
            {
                StringExpression text = (StringExpression) expr;
                sb.Append("\"");
                sb.Append(text.StringValue.Replace("\"", "\"\""));
                sb.Append("\"");
            }
            else if (expr is ErrorExpression)
            {
                ErrorExpression error = (ErrorExpression) expr;
                sb.Append(error.ErrorValue.ToString());
            }
            else if (expr is ArrayExpression)
            {
                // Rows are separated by ";" and columns by ",". Items that are not a double,
                // string, bool or CalcError add nothing between their separators.
                ArrayExpression array = (ArrayExpression) expr;
                CalcArray arrayValue = array.ArrayValue;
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
                        object item = arrayValue.GetValue(i, j);
                        if (item is double)
                        {
                            sb.Append(((double) item).ToString(CultureInfo.InvariantCulture));
                        }
                        else if (item is string)
                        {
                            sb.Append("\"");
                            sb.Append(((string) item).Replace("\"", "\"\""));
                            sb.Append("\"");
                        }
                        else if (item is bool)
                        {
                            sb.Append(((bool) item) ? "TRUE" : "FALSE");
                        }
                        else if (item is CalcError)
                        {
                            sb.Append(item.ToString());
                        }
                    }
                }
                sb.Append("}");
            }
            else if (!(expr is MissingArgumentExpression))
            {
				// onlyRow and onlyColumn flag references that cover a whole row or a whole column,
				// and they change which parts get written.
				bool onlyRow = false;
				bool onlyColumn = false;
                if (expr is CellExpression)
                {
                    CellExpression cell = (CellExpression) expr;
                    // With IsExcel12 and a Source, local references and names are written
                    // qualified by the source's name.
                    if (IsExcel12 && source != null)
                    {
                        AppendExternalName(sb, source);
                        sb.Append("!");
                    }
					// An absolute row of -1 means the cell stands for a whole column, and an
					// absolute column of -1 means a whole row.
					if (!cell.RowRelative && cell.Row == -1)
					{
						onlyColumn = true;
					}
					if (!cell.ColumnRelative && cell.Column == -1)
					{
						onlyRow = true;
					}

					if (useR1C1)
					{
						if (!onlyColumn)
						{
							AppendR1C1Number(sb, "R", cell.Row, cell.RowRelative);
						}
						if (!onlyRow)
						{
							AppendR1C1Number(sb, "C", cell.Column, cell.ColumnRelative);
						}
					}
					else
					{
						// A whole row is written as "$5:$5" or "5:5" and a whole column as "$C:$C"
						// or "C:C". An ordinary cell is written as its letters followed by its
						// number.
						if (onlyRow)
						{
							AppendA1Number(sb, cell.Row, cell.RowRelative, baseRow);
							sb.Append(":");
						}
						else
						{
							AppendA1Letter(sb, cell.Column, cell.ColumnRelative, baseColumn);
						}

						if (onlyColumn)
						{
							sb.Append(":");
							AppendA1Letter(sb, cell.Column, cell.ColumnRelative, baseColumn);
						}
						else
						{
							AppendA1Number(sb, cell.Row, cell.RowRelative, baseRow);
						}
					}
                }
                else if (expr is RangeExpression)
                {
                    RangeExpression range = (RangeExpression) expr;
                    if (IsExcel12 && source != null)
                    {
                        AppendExternalName(sb, source);
                        sb.Append("!");
                    }
					if (!range.RowRelative && range.Row == -1)
					{
						onlyColumn = true;
					}
					if (!range.ColumnRelative && range.Column == -1)
					{
						onlyRow = true;
					}

					if (useR1C1)
					{
						// A part is written when it is relative or covers a non-empty span. The
						// whole-column range from ParseColumnReference, with an absolute row -1
						// and row count 0, is therefore written as C3:C5 in R1C1 form.
						if (range.RowRelative || (range.RowCount != 0 && !onlyColumn))
						{
							AppendR1C1Number(sb, "R", range.Row, range.RowRelative);
						}
						if (range.ColumnRelative || (range.ColumnCount != 0 && !onlyRow))
						{
							AppendR1C1Number(sb, "C", range.Column, range.ColumnRelative);
						}
						sb.Append(":");
						if (range.RowRelative || (range.RowCount != 0 && !onlyColumn))
						{
							AppendR1C1Number(sb, "R", (range.Row + range.RowCount) - 1, range.RowRelative);
						}
						if (range.ColumnRelative || (range.ColumnCount != 0 && !onlyRow))
						{
							AppendR1C1Number(sb, "C", (range.Column + range.ColumnCount) - 1, range.ColumnRelative);
						}
					}
					else
					{
						// Parts with a zero count are left out, so a column range becomes "C:E"
						// and a row range becomes "2:4". The far corner is the start plus the
						// count minus 1.
						if (range.ColumnCount != 0 && !onlyRow)
						{
							AppendA1Letter(sb, range.Column, range.ColumnRelative, baseColumn);
						}
						if (range.RowCount != 0 && !onlyColumn)
						{
							AppendA1Number(sb, range.Row, range.RowRelative, baseRow);
						}

						sb.Append(":");
						if (range.ColumnCount != 0 && !onlyRow)
						{
							AppendA1Letter(sb, (range.Column + range.ColumnCount) - 1, range.ColumnRelative, baseColumn);
						}
						if (range.RowCount != 0 && !onlyColumn)
						{
							AppendA1Number(sb, (range.Row + range.RowCount) - 1, range.RowRelative, baseRow);
						}
					}
                }
                else if (expr is ExternalCellExpression)
                {
                    ExternalCellExpression externalCell = (ExternalCellExpression) expr;
                    // External references always carry their sheet name, quoted when needed,
                    // whatever IsExcel12 is.
                    AppendExternalName(sb, externalCell.Source);
                    sb.Append("!");
                    if (useR1C1)
                    {
                        AppendR1C1Number(sb, "R", externalCell.Row, externalCell.RowRelative);
                        AppendR1C1Number(sb, "C", externalCell.Column, externalCell.ColumnRelative);
                    }
                    else
                    {
                        AppendA1Letter(sb, externalCell.Column, externalCell.ColumnRelative, baseColumn);
                        AppendA1Number(sb, externalCell.Row, externalCell.RowRelative, baseRow);
                    }
                }
                else if (expr is ExternalRangeExpression)
                {
                    ExternalRangeExpression externalRange = (ExternalRangeExpression) expr;
                    AppendExternalName(sb, externalRange.Source);
                    sb.Append("!");
                    if (useR1C1)
                    {
                        // Same rule as local ranges: a part is written when it is relative or has
                        // a non-zero count.
                        if (externalRange.RowRelative || (externalRange.RowCount != 0))
                        {
                            AppendR1C1Number(sb, "R", externalRange.Row, externalRange.RowRelative);
                        }
                        if (externalRange.ColumnRelative || (externalRange.ColumnCount != 0))
                        {
                            AppendR1C1Number(sb, "C", externalRange.Column, externalRange.ColumnRelative);
                        }
                        sb.Append(":");
                        if (externalRange.RowRelative || (externalRange.RowCount != 0))
                        {
                            AppendR1C1Number(sb, "R", (externalRange.Row + externalRange.RowCount) - 1, externalRange.RowRelative);
                        }
                        if (externalRange.ColumnRelative || (externalRange.ColumnCount != 0))
                        {
                            AppendR1C1Number(sb, "C", (externalRange.Column + externalRange.ColumnCount) - 1, externalRange.ColumnRelative);
                        }
                    }
                    else
                    {
                        if (externalRange.ColumnCount != 0)
                        {
                            AppendA1Letter(sb, externalRange.Column, externalRange.ColumnRelative, baseColumn);
                        }
                        if (externalRange.RowCount != 0)
                        {
                            AppendA1Number(sb, externalRange.Row, externalRange.RowRelative, baseRow);
                        }
                        sb.Append(":");
                        if (externalRange.ColumnCount != 0)
                        {
                            AppendA1Letter(sb, (externalRange.Column + externalRange.ColumnCount) - 1, externalRange.ColumnRelative, baseColumn);
                        }
                        if (externalRange.RowCount != 0)
                        {
                            AppendA1Number(sb, (externalRange.Row + externalRange.RowCount) - 1, externalRange.RowRelative, baseRow);
                        }
                    }
                }
                else if (expr is NameExpression)
                {
                    NameExpression name = (NameExpression) expr;
                    // The name is written as stored. Only its qualifier may be added.
                    if (IsExcel12 && source != null)
                    {
                        AppendExternalName(sb, source);
                        sb.Append("!");
                    }
                    sb.Append(name.Name);
                }
                else if (expr is UnaryOperatorExpression)
                {
                    UnaryOperatorExpression unary = (UnaryOperatorExpression) expr;
                    // Prefix operators go before the operand. A percent is written as a division
                    // by 100 in its own parentheses, so 50% comes back as (50/100). Other postfix
                    // operators go after the operand.
                    if (IsPrefixOperator(unary.Operator))
                    {
                        sb.Append(unary.Operator.Name);
                        Unparse(unary.Arg, sb, baseRow, baseColumn, useR1C1);
                    }
                    else if (unary.Operator.Name == "%")
                    {
                        sb.Append("(");
                        Unparse(unary.Arg, sb, baseRow, baseColumn, useR1C1);
                        sb.Append("/100");
                        sb.Append(")");
                    }
                    else
                    {
                        Unparse(unary.Arg, sb, baseRow, baseColumn, useR1C1);
                        sb.Append(unary.Operator.Name);
                    }
                }
                else if (expr is BinaryOperatorExpression)
                {
                    BinaryOperatorExpression binary = (BinaryOperatorExpression) expr;
                    // A left-nested chain of "|" operators is flattened into one OR call. For
                    // (a|b)|c, the walk pushes c, then b, then a, and popping gives "OR(a,b,c)".
                    if (binary.Operator.Name == "|")
                    {
                        Stack<string> operands = new Stack<string>();
                        BinaryOperatorExpression current = binary;
                        StringBuilder operand = new StringBuilder();
                        while (true)
                        {
                            Unparse(current.Arg1, operand, baseRow, baseColumn, useR1C1);
                            operands.Push(operand.ToString());
                            operand.Remove(0, operand.Length);
                            // Only the left spine is followed. A "|" found as a right operand is
                            // written by the recursive call as a nested OR(...).
                            BinaryOperatorExpression left = current.Arg0 as BinaryOperatorExpression;
                            if ((left == null) || (left.Operator.Name != "|"))
                            {
                                Unparse(current.Arg0, operand, baseRow, baseColumn, useR1C1);
                                operands.Push(operand.ToString());
                                operand.Remove(0, operand.Length);
                                break;
                            }
                            current = left;
                        }
                        sb.Append("OR(");
                        while (operands.Count != 1)
                        {
                            sb.Append(operands.Pop());
                            sb.Append(",");
                        }
                        sb.Append(operands.Pop());
                        sb.Append(")");
                    }
                    else
                    {
                        // Other binary operators are written infix without added parentheses.
                        // Grouping survives only through ParenthesesExpression nodes that were
                        // kept from the parsed text.
                        Unparse(binary.Arg0, sb, baseRow, baseColumn, useR1C1);
                        sb.Append(binary.Operator.Name);
                        Unparse(binary.Arg1, sb, baseRow, baseColumn, useR1C1);
                    }
                }
                else if (expr is FunctionExpression)
                {
                    // A call is written as its stored name followed by the arguments separated by
                    // commas. Missing arguments write nothing between their commas.
                    FunctionExpression function = (FunctionExpression) expr;
                    sb.Append(function.FunctionName);
                    sb.Append("(");
                    for (int k = 0; k < function.ArgCount; k++)
                    {
                        if (k != 0)
                        {
                            sb.Append(",");
                        }
                        Unparse(function.GetArg(k), sb, baseRow, baseColumn, useR1C1);
                    }
                    sb.Append(")");
                }
                else if (expr is ParenthesesExpression)
                {
                    ParenthesesExpression parentheses = (ParenthesesExpression) expr;
                    sb.Append("(");
                    Unparse(parentheses.Arg, sb, baseRow, baseColumn, useR1C1);
                    sb.Append(")");
                }
            }
            return sb;
        }

		/// <summary>
		/// Turns on wrapping of relative offsets near the grid edges and the Source qualifier in
		/// Unparse. It should have the same value when a formula is parsed and when it is unparsed.
		/// </summary>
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

		/// <summary>
		/// The object whose name qualifies local references in Unparse when IsExcel12 is set. Null
		/// writes no qualifier.
		/// </summary>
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

		/// <summary>
		/// The number of header columns added to absolute column numbers. It takes effect only
		/// while ContainCustomRowOrColumnHeaders is true.
		/// </summary>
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

		/// <summary>
		/// The number of header rows added to absolute row numbers. It takes effect only while
		/// ContainCustomRowOrColumnHeaders is true.
		/// </summary>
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

		/// <summary>
		/// Switches on the header shifts in every parse and append method. It is stored as
		/// containCustomHeaders.
		/// </summary>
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

		/// <summary>
		/// Builds the static lookup tables once. OrOperator is created first because it is placed
		/// in infixOperators and precedenceLevelB1 below.
		/// </summary>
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
            // The order runs from weakest to strongest: OR, then comparisons, then "&", then "+"
            // and "-", then "*" and "/", then "^", then "%", then unary "-" and "+". A unary minus
            // therefore binds tighter than "^", so "-2^2" is (-2)^2.
            precedenceLevels = new OperatorInfo[][] { precedenceLevelB1, precedenceLevel0, precedenceLevel1, precedenceLevel2, precedenceLevel3, precedenceLevel4, precedenceLevel5, precedenceLevel6 };
            functions = new FunctionInfo[] { FunctionInfo.AbsFunction, FunctionInfo.AccrIntFunction, FunctionInfo.AccrIntMFunction, FunctionInfo.AcosFunction, FunctionInfo.AcoshFunction, FunctionInfo.AndFunction, FunctionInfo.AsinFunction, FunctionInfo.AsinhFunction, FunctionInfo.AtanFunction, FunctionInfo.Atan2Function, FunctionInfo.AtanhFunction, FunctionInfo.AveDevFunction, FunctionInfo.AverageFunction, FunctionInfo.BesselIFunction, FunctionInfo.BesselJFunction, FunctionInfo.BesselKFunction, FunctionInfo.BesselYFunction, FunctionInfo.BetaDistFunction, FunctionInfo.BetaInvFunction, FunctionInfo.BinomDistFunction, FunctionInfo.CeilingFunction, FunctionInfo.CharFunction, FunctionInfo.ChiDistFunction, FunctionInfo.ChiInvFunction, FunctionInfo.ChiTestFunction, FunctionInfo.ChooseFunction, FunctionInfo.CleanFunction, FunctionInfo.CodeFunction, FunctionInfo.ColumnsFunction, FunctionInfo.CombinFunction, FunctionInfo.ConcatenateFunction, FunctionInfo.ConfidenceFunction, FunctionInfo.CorrelFunction, FunctionInfo.CosFunction, FunctionInfo.CoshFunction, FunctionInfo.CountBlankFunction, FunctionInfo.CovarFunction, FunctionInfo.CritBinomFunction, FunctionInfo.DateFunction, FunctionInfo.DateValueFunction, FunctionInfo.DayFunction, FunctionInfo.Days360Function, FunctionInfo.DbFunction, FunctionInfo.DdbFunction, FunctionInfo.DegreesFunction, FunctionInfo.DeltaFunction, FunctionInfo.DevSqFunction, FunctionInfo.DiscFunction, FunctionInfo.DollarFunction, FunctionInfo.EDateFunction, FunctionInfo.EffectFunction, FunctionInfo.EoMonthFunction, FunctionInfo.ErfFunction, FunctionInfo.ErfcFunction, FunctionInfo.ErrorTypeFunction, FunctionInfo.EvenFunction, FunctionInfo.ExactFunction, FunctionInfo.ExpFunction, FunctionInfo.ExponDistFunction, FunctionInfo.FactFunction, FunctionInfo.FactDoubleFunction, FunctionInfo.FalseFunction, FunctionInfo.FDistFunction, FunctionInfo.FindFunction, FunctionInfo.FInvFunction, FunctionInfo.FisherFunction, FunctionInfo.FisherInvFunction, FunctionInfo.FixedFunction, FunctionInfo.FloorFunction, FunctionInfo.ForecastFunction, FunctionInfo.FTestFunction, FunctionInfo.FvFunction, FunctionInfo.FvScheduleFunction, FunctionInfo.GammaDistFunction, FunctionInfo.GammaInvFunction, FunctionInfo.GammaLnFunction, FunctionInfo.GcdFunction, FunctionInfo.GeoMeanFunction, FunctionInfo.GeStepFunction, FunctionInfo.HarMeanFunction, FunctionInfo.HourFunction, FunctionInfo.HypGeomDistFunction, FunctionInfo.IfFunction, FunctionInfo.IndexFunction, FunctionInfo.IntFunction, FunctionInfo.InterceptFunction, FunctionInfo.IntRateFunction, FunctionInfo.IpmtFunction, FunctionInfo.IrrFunction, FunctionInfo.IsBlankFunction, FunctionInfo.IsErrFunction, FunctionInfo.IsErrorFunction, FunctionInfo.IsEvenFunction, FunctionInfo.IsLogicalFunction, FunctionInfo.IsNAFunction, FunctionInfo.IsNonTextFunction, FunctionInfo.IsNumberFunction, FunctionInfo.IsOddFunction, FunctionInfo.IsRefFunction, FunctionInfo.IsTextFunction, FunctionInfo.KurtFunction, FunctionInfo.LargeFunction, FunctionInfo.LcmFunction, FunctionInfo.LeftFunction, FunctionInfo.LenFunction, FunctionInfo.LnFunction, FunctionInfo.LogFunction, FunctionInfo.Log10Function, FunctionInfo.LogInvFunction, FunctionInfo.LogNormDistFunction, FunctionInfo.LowerFunction, FunctionInfo.MaxFunction, FunctionInfo.MedianFunction, FunctionInfo.MidFunction, FunctionInfo.MinFunction, FunctionInfo.MinuteFunction, FunctionInfo.MIrrFunction, FunctionInfo.ModFunction, FunctionInfo.ModeFunction, FunctionInfo.MonthFunction, FunctionInfo.MRoundFunction, FunctionInfo.MultinomialFunction, FunctionInfo.NFunction, FunctionInfo.NAFunction, FunctionInfo.NegBinomDistFunction, FunctionInfo.NominalFunction, FunctionInfo.NormDistFunction, FunctionInfo.NormInvFunction, FunctionInfo.NormSDistFunction, FunctionInfo.NormSInvFunction, FunctionInfo.NotFunction, FunctionInfo.NowFunction, FunctionInfo.NPerFunction, FunctionInfo.NpvFunction, FunctionInfo.OddFunction, FunctionInfo.OrFunction, FunctionInfo.PearsonFunction, FunctionInfo.PercentileFunction, FunctionInfo.PercentRankFunction, FunctionInfo.PermutFunction, FunctionInfo.PiFunction, FunctionInfo.PmtFunction, FunctionInfo.PoissonFunction, FunctionInfo.PowerFunction, FunctionInfo.PpmtFunction, FunctionInfo.PriceDiscFunction, FunctionInfo.PriceMatFunction, FunctionInfo.ProbFunction, FunctionInfo.ProductFunction, FunctionInfo.ProperFunction, FunctionInfo.PvFunction, FunctionInfo.QuartileFunction, FunctionInfo.QuotientFunction, FunctionInfo.RadiansFunction, FunctionInfo.RandFunction, FunctionInfo.RandBetweenFunction, FunctionInfo.RankFunction, FunctionInfo.RateFunction, FunctionInfo.ReceivedFunction, FunctionInfo.ReplaceFunction, FunctionInfo.ReptFunction, FunctionInfo.RightFunction, FunctionInfo.RoundFunction, FunctionInfo.RoundDownFunction, FunctionInfo.RoundUpFunction, FunctionInfo.RowsFunction, FunctionInfo.RSqFunction, FunctionInfo.SecondFunction, FunctionInfo.SeriesSumFunction, FunctionInfo.SignFunction, FunctionInfo.SinFunction, FunctionInfo.SinhFunction, FunctionInfo.SkewFunction, FunctionInfo.SlnFunction, FunctionInfo.SlopeFunction, FunctionInfo.SmallFunction, FunctionInfo.SqrtFunction, FunctionInfo.SqrtPiFunction, FunctionInfo.StandardizeFunction, FunctionInfo.StDevFunction, FunctionInfo.StDevPFunction, FunctionInfo.StEyxFunction, FunctionInfo.SubstituteFunction, FunctionInfo.SumFunction, FunctionInfo.SumProductFunction, FunctionInfo.SumSqFunction, FunctionInfo.SumX2MY2Function, FunctionInfo.SumX2PY2Function, FunctionInfo.SumXMY2Function, FunctionInfo.SydFunction, FunctionInfo.TanFunction, FunctionInfo.TanhFunction, FunctionInfo.TBillEqFunction, FunctionInfo.TBillPriceFunction, FunctionInfo.TBillYieldFunction, FunctionInfo.TDistFunction, FunctionInfo.TimeFunction, FunctionInfo.TimeValueFunction, FunctionInfo.TInvFunction, FunctionInfo.TodayFunction, FunctionInfo.TrimFunction, FunctionInfo.TrimMeanFunction, FunctionInfo.TrueFunction, FunctionInfo.TruncFunction, FunctionInfo.TTestFunction, FunctionInfo.TypeFunction, FunctionInfo.UpperFunction, FunctionInfo.VarFunction, FunctionInfo.VarPFunction, FunctionInfo.VdbFunction, FunctionInfo.WeekdayFunction, FunctionInfo.WeekNumFunction, FunctionInfo.WeibullFunction, FunctionInfo.YearFunction, FunctionInfo.ZTestFunction, FunctionInfo.SubtotalFunction, FunctionInfo.CountFunction, FunctionInfo.CountAFunction, FunctionInfo.AverageAFunction, FunctionInfo.AddressFunction, FunctionInfo.StDevAFunction, FunctionInfo.StDevPAFunction, FunctionInfo.MinAFunction, FunctionInfo.MaxAFunction, FunctionInfo.VarAFunction, FunctionInfo.VarPAFunction, FunctionInfo.YearFracFunction, FunctionInfo.PriceFunction, FunctionInfo.CoupDayBSFunction, FunctionInfo.CoupDaysFunction, FunctionInfo.CoupDaysNCFunction, FunctionInfo.CoupNCDFunction, FunctionInfo.CoupNumFunction, FunctionInfo.CoupPCDFunction, FunctionInfo.DurationFunction, FunctionInfo.AmordegrcFunction, FunctionInfo.AmorlincFunction, FunctionInfo.DollarDeFunction, FunctionInfo.DollarFrFunction, FunctionInfo.XnpvFunction, FunctionInfo.XirrFunction, FunctionInfo.CumIpmtFunction, FunctionInfo.CumPrincFunction, FunctionInfo.EuroFunction, FunctionInfo.EuroConvertFunction, FunctionInfo.OddFPriceFunction, FunctionInfo.OddLPriceFunction, FunctionInfo.OddLYieldFunction, FunctionInfo.OddFYieldFunction, FunctionInfo.YieldDiscFunction, FunctionInfo.YieldMatFunction, FunctionInfo.YieldFunction, FunctionInfo.MDurationFunction, FunctionInfo.WorkdayFunction, FunctionInfo.NetWorkdaysFunction, FunctionInfo.TFunction, FunctionInfo.ConvertFunction, FunctionInfo.Dec2OctFunction, FunctionInfo.Dec2BinFunction, FunctionInfo.Dec2HexFunction, FunctionInfo.Bin2DecFunction, FunctionInfo.Bin2OctFunction, FunctionInfo.Bin2HexFunction, FunctionInfo.Oct2BinFunction, FunctionInfo.Oct2DecFunction, FunctionInfo.Oct2HexFunction, FunctionInfo.Hex2BinFunction, FunctionInfo.Hex2DecFunction, FunctionInfo.Hex2OctFunction, FunctionInfo.HLookupFunction, FunctionInfo.VLookupFunction, FunctionInfo.LookupFunction, FunctionInfo.CountIfFunction, FunctionInfo.SumIfFunction, FunctionInfo.RomanFunction, FunctionInfo.MDetermFunction, FunctionInfo.MInverseFunction, FunctionInfo.MMultFunction, FunctionInfo.TransposeFunction, FunctionInfo.IspmtFunction, FunctionInfo.DateDifFunction, FunctionInfo.FrequencyFunction, FunctionInfo.TrendFunction, FunctionInfo.GrowthFunction, FunctionInfo.LinEstFunction, FunctionInfo.LogEstFunction, FunctionInfo.ComplexFunction, FunctionInfo.ImAbsFunction, FunctionInfo.ImaginaryFunction, FunctionInfo.ImArgumentFunction, FunctionInfo.ImConjugateFunction, FunctionInfo.ImCosFunction, FunctionInfo.ImDivFunction, FunctionInfo.ImExpFunction, FunctionInfo.ImLnFunction, FunctionInfo.ImLog10Function, FunctionInfo.ImLog2Function, FunctionInfo.ImPowerFunction, FunctionInfo.ImProductFunction, FunctionInfo.ImRealFunction, FunctionInfo.ImSinFunction, FunctionInfo.ImSqrtFunction, FunctionInfo.ImSubFunction, FunctionInfo.ImSumFunction, FunctionInfo.DAverageFunction, FunctionInfo.DCountFunction, FunctionInfo.DCountAFunction, FunctionInfo.DGetFunction, FunctionInfo.DMaxFunction, FunctionInfo.DMinFunction, FunctionInfo.DProductFunction, FunctionInfo.DStDevFunction, FunctionInfo.DStDevPFunction, FunctionInfo.DSumFunction, FunctionInfo.DVarFunction, FunctionInfo.DVarPFunction, FunctionInfo.OffsetFunction, FunctionInfo.ColumnFunction, FunctionInfo.RowFunction, FunctionInfo.ValueFunction };
        }
    }
}
