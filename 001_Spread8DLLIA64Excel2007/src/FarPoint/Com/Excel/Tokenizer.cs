namespace FarPoint.Com.Excel
{
    using System;

    /// <summary>
    /// Splits a formula text (without its leading "=") into the tokens that <see cref="Parser"/> reads: numbers,
    /// "strings" with their quotes, error literals, references and names as one token each (Sheet1!A1:B2,
    /// 'My Sheet'!A1, R[-1]C2, A:A, 1:3), operators and punctuation. Whitespace is skipped.
    /// </summary>
    internal class Tokenizer
    {
        private static readonly string[] errors = { "#DIV/0!", "#N/A", "#NAME?", "#NULL!", "#NUM!", "#REF!", "#VALUE!" };
        private static readonly string[] operators = { "<>", "<=", ">=", "+", "-", "*", "/", "^", "&", "=", "<", ">", "%", "|", "(", ")", ",", ";", "{", "}" };
        private string text;
        private int position;
        private string current;
        private int currentOffset;
        private bool pushedBack;

        public Tokenizer(string text)
        {
            this.text = text;
        }

        /// <summary>
        /// Gets the current token.
        /// </summary>
        public string Current
        {
            get { return current; }
        }

        /// <summary>
        /// Gets the offset of the current token in the text.
        /// </summary>
        public int CurrentOffset
        {
            get { return currentOffset; }
        }

        /// <summary>
        /// Makes the next <see cref="MoveNext"/> return the current token again.
        /// </summary>
        public void PushBack()
        {
            pushedBack = true;
        }

        /// <summary>
        /// Advances to the next token; false at the end of the text.
        /// </summary>
        public bool MoveNext()
        {
            if (pushedBack)
            {
                pushedBack = false;
                return true;
            }
            while (position < text.Length && char.IsWhiteSpace(text[position]))
            {
                position++;
            }
            if (position >= text.Length)
            {
                return false;
            }
            currentOffset = position;
            char c = text[position];
            if (c == '"')
            {
                position = SkipQuoted(position, '"');
            }
            else if (c == '#')
            {
                position += MatchAny(errors);
                if (position == currentOffset)
                {
                    position = SkipName(position + 1);
                }
            }
            else if (char.IsDigit(c) || (c == '.' && position + 1 < text.Length && char.IsDigit(text[position + 1])))
            {
                position = SkipNumber(position);
            }
            else if (char.IsLetter(c) || c == '_' || c == '\\' || c == '$' || c == '\'' || c == '[')
            {
                position = SkipReference(position);
            }
            else
            {
                position += Math.Max(1, MatchAny(operators));
            }
            current = text.Substring(currentOffset, position - currentOffset);
            return true;
        }

        private int MatchAny(string[] tokens)
        {
            foreach (string token in tokens)
            {
                if (string.Compare(text, position, token, 0, token.Length, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    return token.Length;
                }
            }
            return 0;
        }

        private int SkipQuoted(int index, char quote)
        {
            for (index++; index < text.Length; index++)
            {
                if (text[index] == quote)
                {
                    if (index + 1 < text.Length && text[index + 1] == quote)
                    {
                        index++;
                    }
                    else
                    {
                        return index + 1;
                    }
                }
            }
            return index;
        }

        private int SkipDigits(int index)
        {
            while (index < text.Length && char.IsDigit(text[index]))
            {
                index++;
            }
            return index;
        }

        private int SkipNumber(int index)
        {
            int end = SkipDigits(index);
            if (end < text.Length && text[end] == ':')
            {
                // a row range such as 1:3
                return SkipReference(index);
            }
            if (end < text.Length && text[end] == '.')
            {
                end = SkipDigits(end + 1);
            }
            if (end < text.Length && (text[end] == 'e' || text[end] == 'E'))
            {
                int exponent = end + 1;
                if (exponent < text.Length && (text[exponent] == '+' || text[exponent] == '-'))
                {
                    exponent++;
                }
                if (SkipDigits(exponent) > exponent)
                {
                    end = SkipDigits(exponent);
                }
            }
            return end;
        }

        private int SkipName(int index)
        {
            while (index < text.Length && (char.IsLetterOrDigit(text[index]) || text[index] == '_' || text[index] == '.' || text[index] == '\\' || text[index] == '$' || text[index] == '?'))
            {
                index++;
            }
            return index;
        }

        /// <summary>
        /// Skips a name or reference: a quoted sheet name, name characters, R1C1 offsets in brackets, and the
        /// "!" and ":" that join the parts of a reference.
        /// </summary>
        private int SkipReference(int index)
        {
            while (index < text.Length)
            {
                char c = text[index];
                if (c == '\'')
                {
                    index = SkipQuoted(index, '\'');
                }
                else if (c == '[')
                {
                    int close = text.IndexOf(']', index);
                    index = close < 0 ? text.Length : close + 1;
                }
                else if (c == '!' || c == ':')
                {
                    index++;
                }
                else
                {
                    int end = SkipName(index);
                    if (end == index)
                    {
                        return index;
                    }
                    index = end;
                }
            }
            return index;
        }
    }
}
