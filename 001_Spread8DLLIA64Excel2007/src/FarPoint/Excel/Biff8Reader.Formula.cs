/*
 * Turns BIFF8 formula token bytes back into formula text. Formula walks the tokens in reverse
 * Polish order and keeps operands on a string stack. Tokens that PtgSerializer can read go through
 * Token; the rest are decoded here from their first byte. Array constants and PtgMem range lists
 * come from a second reader placed after the tokens. References pass through Ref and Area, which
 * can apply shared-formula offsets. 3-D references and names are resolved through the reader's
 * xti, supBooks, sheets and names lists. Whenever a token cannot be turned into text, the result
 * is null.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using FarPoint.CalcEngine;

namespace FarPoint.Excel
{
    /// <summary>The rest of Biff8Reader: BIFF8 formula tokens (Ptg, MS-XLS 2.5.198) back to formula text.</summary>
    internal partial class Biff8Reader
    {
        /// <summary>The built-in functions by their index in the BIFF function table (Ftab, MS-XLS 2.5.198.17).</summary>
        private static readonly string[] iftab = (
            "COUNT|IF|ISNA|ISERROR|SUM|AVERAGE|MIN|MAX|ROW|COLUMN|NA|NPV|STDEV|DOLLAR|FIXED|SIN|COS|TAN|ATAN|PI|SQRT|EXP|LN|LOG10|ABS|INT|SIGN|ROUND|LOOKUP|INDEX|" +
            "REPT|MID|LEN|VALUE|TRUE|FALSE|AND|OR|NOT|MOD|DCOUNT|DSUM|DAVERAGE|DMIN|DMAX|DSTDEV|VAR|DVAR|TEXT|LINEST|TREND|LOGEST|GROWTH|GOTO|HALT|RETURN|PV|FV|NPER|PMT|" +
            "RATE|MIRR|IRR|RAND|MATCH|DATE|TIME|DAY|MONTH|YEAR|WEEKDAY|HOUR|MINUTE|SECOND|NOW|AREAS|ROWS|COLUMNS|OFFSET|ABSREF|RELREF|ARGUMENT|SEARCH|TRANSPOSE|ERROR|STEP|TYPE|ECHO|SET.NAME|CALLER|" +
            "DEREF|WINDOWS|SERIES|DOCUMENTS|ACTIVE.CELL|SELECTION|RESULT|ATAN2|ASIN|ACOS|CHOOSE|HLOOKUP|VLOOKUP|LINKS|INPUT|ISREF|GET.FORMULA|GET.NAME|SET.VALUE|LOG|EXEC|CHAR|LOWER|UPPER|PROPER|LEFT|RIGHT|EXACT|TRIM|REPLACE|" +
            "SUBSTITUTE|CODE|NAMES|DIRECTORY|FIND|CELL|ISERR|ISTEXT|ISNUMBER|ISBLANK|T|N|FOPEN|FCLOSE|FSIZE|FREADLN|FREAD|FWRITELN|FWRITE|FPOS|DATEVALUE|TIMEVALUE|SLN|SYD|DDB|GET.DEF|REFTEXT|TEXTREF|INDIRECT|REGISTER|" +
            "CALL|ADD.BAR|ADD.MENU|ADD.COMMAND|ENABLE.COMMAND|CHECK.COMMAND|RENAME.COMMAND|SHOW.BAR|DELETE.MENU|DELETE.COMMAND|GET.CHART.ITEM|DIALOG.BOX|CLEAN|MDETERM|MINVERSE|MMULT|FILES|IPMT|PPMT|COUNTA|CANCEL.KEY|FOR|WHILE|BREAK|NEXT|INITIATE|REQUEST|POKE|EXECUTE|TERMINATE|" +
            "RESTART|HELP|GET.BAR|PRODUCT|FACT|GET.CELL|GET.WORKSPACE|GET.WINDOW|GET.DOCUMENT|DPRODUCT|ISNONTEXT|GET.NOTE|NOTE|STDEVP|VARP|DSTDEVP|DVARP|TRUNC|ISLOGICAL|DCOUNTA|DELETE.BAR|UNREGISTER|||USDOLLAR|FINDB|SEARCHB|REPLACEB|LEFTB|RIGHTB|" +
            "MIDB|LENB|ROUNDUP|ROUNDDOWN|ASC|DBCS|RANK|||ADDRESS|DAYS360|TODAY|VDB|ELSE|ELSE.IF|END.IF|FOR.CELL|MEDIAN|SUMPRODUCT|SINH|COSH|TANH|ASINH|ACOSH|ATANH|DGET|CREATE.OBJECT|VOLATILE|LAST.ERROR|CUSTOM.UNDO|CUSTOM.REPEAT|FORMULA.CONVERT|GET.LINK.INFO|" +
            "TEXT.BOX|INFO|GROUP|GET.OBJECT|DB|PAUSE|||RESUME|FREQUENCY|ADD.TOOLBAR|DELETE.TOOLBAR||RESET.TOOLBAR|EVALUATE|GET.TOOLBAR|GET.TOOL|SPELLING.CHECK|ERROR.TYPE|APP.TITLE|WINDOW.TITLE|SAVE.TOOLBAR|ENABLE.TOOL|PRESS.TOOL|REGISTER.ID|GET.WORKBOOK|AVEDEV|BETADIST|GAMMALN|BETAINV|BINOMDIST|CHIDIST|" +
            "CHIINV|COMBIN|CONFIDENCE|CRITBINOM|EVEN|EXPONDIST|FDIST|FINV|FISHER|FISHERINV|FLOOR|GAMMADIST|GAMMAINV|CEILING|HYPGEOMDIST|LOGNORMDIST|LOGINV|NEGBINOMDIST|NORMDIST|NORMSDIST|NORMINV|NORMSINV|STANDARDIZE|ODD|PERMUT|POISSON|TDIST|WEIBULL|SUMXMY2|SUMX2MY2|" +
            "SUMX2PY2|CHITEST|CORREL|COVAR|FORECAST|FTEST|INTERCEPT|PEARSON|RSQ|STEYX|SLOPE|TTEST|PROB|DEVSQ|GEOMEAN|HARMEAN|SUMSQ|KURT|SKEW|ZTEST|LARGE|SMALL|QUARTILE|PERCENTILE|PERCENTRANK|MODE|TRIMMEAN|TINV||MOVIE.COMMAND|" +
            "GET.MOVIE|CONCATENATE|POWER|PIVOT.ADD.DATA|GET.PIVOT.TABLE|GET.PIVOT.FIELD|GET.PIVOT.ITEM|RADIANS|DEGREES|SUBTOTAL|SUMIF|COUNTIF|COUNTBLANK|SCENARIO.GET|OPTIONS.LISTS.GET|ISPMT|DATEDIF|DATESTRING|NUMBERSTRING|ROMAN|OPEN.DIALOG|SAVE.DIALOG|VIEW.GET|GETPIVOTDATA|HYPERLINK|PHONETIC|AVERAGEA|MAXA|MINA|STDEVPA|" +
            "VARPA|STDEVA|VARA|BAHTTEXT|THAIDAYOFWEEK|THAIDIGIT|THAIMONTHOFYEAR|THAINUMSOUND|THAINUMSTRING|THAISTRINGLENGTH|ISTHAIDIGIT|ROUNDBAHTDOWN|ROUNDBAHTUP|THAIYEAR|RTD").Split('|');

        /// <summary>The names of the built-in names (Lbl.fBuiltin, MS-XLS 2.5.148.2), by their one-character code.</summary>
        private static readonly string[] builtinNames = "Consolidate_Area|Auto_Open|Auto_Close|Extract|Database|Criteria|Print_Area|Print_Titles|Recorder|Data_Form|Auto_Activate|Auto_Deactivate|Sheet_Title|_FilterDatabase".Split('|');

        /// <summary>
        /// Built on the first FixedArgs call and reused after that, keyed without regard to case.
        /// </summary>
        private static Dictionary<string, FunctionInfo> functions;

        /// <summary>The CalcEngine's functions by name; a PtgFunc's fixed argument count is theirs.</summary>
        private static int FixedArgs(string name)
        {
            if (functions == null)
            {
                Dictionary<string, FunctionInfo> table = new Dictionary<string, FunctionInfo>(StringComparer.OrdinalIgnoreCase);
                // Collects every public static FunctionInfo field by reflection; a later field
                // with the same Name replaces an earlier one.
                foreach (FieldInfo field in typeof(FunctionInfo).GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    FunctionInfo info = field.GetValue(null) as FunctionInfo;
                    if (info != null)
                    {
                        table[info.Name] = info;
                    }
                }
                functions = table;
            }
            FunctionInfo function;
            // Gives MinArgs only when it equals MaxArgs, so a function taking exactly one argument
            // gives 1. An unknown name or a function with a variable argument count gives -1, and
            // Formula then returns null for that PtgFunc.
            return functions.TryGetValue(name, out function) && function.MinArgs == function.MaxArgs ? function.MinArgs : -1;
        }

        private static string ErrorText(byte code)
        {
            // The cases follow the BErr values; any other code, 0x2B included, becomes
            // "#GETTING_DATA".
            switch (code)
            {
                case 0x00: return "#NULL!";
                case 0x07: return "#DIV/0!";
                case 0x0F: return "#VALUE!";
                case 0x17: return "#REF!";
                case 0x1D: return "#NAME?";
                case 0x24: return "#NUM!";
                case 0x2A: return "#N/A";
                default: return "#GETTING_DATA";
            }
        }

        private static string Column(int col)
        {
            string text = string.Empty;
            // Builds the letters in bijective base 26 from a zero-based column. For col 27: col
            // becomes 28, (27 % 26) gives 'B', col becomes 1, 0 gives 'A', and the result is "AB".
            for (col++; col > 0; col = (col - 1) / 26)
            {
                text = (char) ('A' + (col - 1) % 26) + text;
            }
            return text;
        }

        /// <summary>
        /// A cell reference: row and col with the relative flags of col (bit 14 column, bit 15 row). In a shared
        /// formula (PtgRefN / PtgAreaN, PtgRef3d / PtgArea3d) a relative row is a signed offset and a relative column a signed 8-bit offset.
        /// </summary>
        private static string Ref(int row, int col, bool offsets, int baseRow, int baseCol)
        {
            // A set bit marks the part as relative, and a relative part is written without '$'.
            bool colRelative = (col & 0x4000) != 0, rowRelative = (col & 0x8000) != 0;
            int c = col & 0x3FFF;
            if (offsets && colRelative)
            {
                // In offset mode the low 8 bits are a signed column offset, and the sum wraps to
                // 0-255. With base column 5 and c 0xFF, the offset is -1, giving column 4 ("E").
                c = (baseCol + (sbyte) (c & 0xFF)) & 0xFF;
            }
            if (offsets && rowRelative)
            {
                // The row is a signed 16-bit offset, and the sum wraps to 16 bits. With base row
                // 10 and row 0xFFFE, the offset is -2, giving row 8, which is shown as 9.
                row = (baseRow + (short) row) & 0xFFFF;
            }
            // Row 0 with col 0xC002 gives "C1"; with col 0x0002 it gives "$C$1".
            return (colRelative ? string.Empty : "$") + Column(c) + (rowRelative ? string.Empty : "$") + (row + 1).ToString(CultureInfo.InvariantCulture);
        }

        private static string Area(int rowFirst, int rowLast, int colFirst, int colLast, bool offsets, int baseRow, int baseCol)
        {
            return Ref(rowFirst, colFirst, offsets, baseRow, baseCol) + ":" + Ref(rowLast, colLast, offsets, baseRow, baseCol);
        }

        /// <summary>A sheet name as a formula writes it: in quotes unless it is letters, digits, _ and . not starting with a digit.</summary>
        private static string SheetName(string name)
        {
            // An empty name, or one starting with a digit, is quoted and its quotes are doubled,
            // so "1st" becomes "'1st'".
            if (name.Length == 0 || char.IsDigit(name[0]))
            {
                return "'" + name.Replace("'", "''") + "'";
            }
            foreach (char c in name)
            {
                if (!char.IsLetterOrDigit(c) && c != '_' && c != '.')
                {
                    return "'" + name.Replace("'", "''") + "'";
                }
            }
            return name;
        }

        /// <summary>The sheet part of a 3-D reference, through the XTI of EXTERNSHEET and its SUPBOOK.</summary>
        private string Sheets(int ixti)
        {
            // A bad XTI index or SUPBOOK index gives null; Token passes that up and the whole
            // formula becomes null.
            if (ixti >= xti.Count || xti[ixti][0] >= supBooks.Count)
            {
                return null;
            }
            SupBook book = supBooks[xti[ixti][0]];
            // Each XTI holds the SUPBOOK index, the first sheet and the last sheet.
            int first = xti[ixti][1], last = xti[ixti][2];
            // A self-referencing SUPBOOK uses this workbook's sheet names; any other uses the
            // external book's list.
            string[] tabs = book.Self ? sheets.ConvertAll(s => s.Name).ToArray() : book.SheetNames;
            if (first < 0 || first >= tabs.Length || last >= tabs.Length)
            {
                return null;
            }
            // A sheet range is joined as "First:Last", for example "Sheet1:Sheet3".
            string name = tabs[first] + (last > first ? ":" + tabs[last] : string.Empty);
            if (!book.Self)
            {
                // The file name after the last backslash is bracketed. For example,
                // "C:\dir\Book.xls" and Sheet1 give "C:\dir\[Book.xls]Sheet1", which SheetName
                // then quotes because of ':' and '\'.
                int file = book.Path.LastIndexOf('\\') + 1;
                name = book.Path.Substring(0, file) + "[" + book.Path.Substring(file) + "]" + name;
            }
            return SheetName(name) + "!";
        }

        /// <summary>
        /// A SUPBOOK's path as text (MS-XLS 2.5.277 VirtualPath): after a leading 0x01 it is encoded: 0x01 and a drive letter
        /// ('@': a UNC share), 0x02 the volume's root, 0x03 the end of a folder, 0x04 the parent folder, 0x05 and a count
        /// characters as they are, 0x06-0x08 the startup and library folders (no text).
        /// </summary>
        private static string VirtualPath(string path)
        {
            // Only a path starting with 0x01 is encoded; any other path is returned as it stands.
            if (path.Length == 0 || path[0] != '\x01')
            {
                return path;
            }
            StringBuilder text = new StringBuilder();
            for (int i = 1; i < path.Length; i++)
            {
                char c = path[i];
                if (c == '\x01' && i + 1 < path.Length)
                {
                    // '@' starts a UNC path with "\\"; a drive letter such as 'C' gives "C:\".
                    text.Append(path[++i] == '@' ? "\\\\" : path[i] + ":\\");
                }
                else if (c == '\x02' || c == '\x03')
                {
                    text.Append('\\');
                }
                else if (c == '\x04')
                {
                    text.Append("..\\");
                }
                else if (c == '\x05')
                {
                    // Skips only the count character; the characters after it are appended one by
                    // one by the last branch.
                    i++;
                }
                else if (c > '\x08')
                {
                    text.Append(c);
                }
            }
            return text.ToString();
        }

        private string Name(int index)
        {
            // Indexes are one-based into names; 0 or a value past the end gives null.
            if (index < 1 || index > names.Count)
            {
                return null;
            }
            string name = names[index - 1].Name.Text;
            // A built-in name holds one character whose code indexes builtinNames, so code 6 reads
            // as Print_Area.
            return names[index - 1].fBuiltin && name.Length == 1 && name[0] < builtinNames.Length ? builtinNames[name[0]] : name;
        }

        private static string Number(double value)
        {
            // The "R" format round-trips the double, and the invariant culture keeps '.' as the
            // decimal point.
            return value.ToString("R", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The formula text of cce bytes of tokens at offset, in reverse Polish order onto a stack; their extra data
        /// (arrays, PtgMem* ranges) follows them. null when a token has no text (a table, a macro-only token).
        /// </summary>
        private string Formula(byte[] data, int offset, int cce, int row, int col, bool offsets)
        {
            // If the token bytes would run past the buffer, null is returned before anything is
            // read.
            if (offset + cce > data.Length)
            {
                return null;
            }
            // Positions in r count from offset, so Position < cce keeps the loop inside the token
            // bytes.
            BinaryReader r = new BinaryReader(new MemoryStream(data, offset, data.Length - offset));
            // extra starts right after the tokens and is consumed in token order: PtgArray values
            // through ArrayText, and PtgMemArea range lists skipped.
            BinaryReader extra = new BinaryReader(new MemoryStream(data, offset + cce, data.Length - offset - cce));
            Stack<string> stack = new Stack<string>();
            // Indexed by token kind 0x03 to 0x11: the arithmetic, text and comparison operators,
            // then space for intersection, ',' for union and ':' for range.
            string[] operators = { null, null, null, "+", "-", "*", "/", "^", "&", "<", "<=", "=", ">=", ">", "<>", " ", ",", ":" };
            try
            {
                while (r.BaseStream.Position < cce)
                {
                    IPtgStructure token = PtgSerializer.ReadToken(r, false);
                    // A null token is decoded below from its first byte.
                    if (token != null)
                    {
                        string text = Token(token, row, col, offsets);
                        if (text == null)
                        {
                            return null;
                        }
                        if (token is PtgUnion)
                        {
                            // The right operand is popped first because it was pushed last.
                            string right = stack.Pop();
                            text = stack.Pop() + text + right;
                        }
                        else if (token is PtgParen)
                        {
                            text = "(" + stack.Pop() + ")";
                        }
                        // PtgMemFunc adds no operand of its own; the tokens that follow it push
                        // the reference text.
                        if (!(token is PtgMemFunc))
                        {
                            stack.Push(text);
                        }
                        continue;
                    }
                    int ptg = r.ReadByte();
                    // Tokens from 0x20 up fold their class bits away: 0x41 and 0x61 both become
                    // kind 0x21 (PtgFunc).
                    int kind = ptg < 0x20 ? ptg : (ptg & 0x1F) | 0x20;
                    if (kind >= 0x03 && kind <= 0x11)
                    {
                        string right = stack.Pop();
                        // For example, the tokens A1, B1 and 0x03 leave "A1+B1".
                        stack.Push(stack.Pop() + operators[kind] + right);
                        continue;
                    }
                    switch (kind)
                    {
                        case 0x12:
                            stack.Push("+" + stack.Pop());
                            break;
                        case 0x13:
                            stack.Push("-" + stack.Pop());
                            break;
                        case 0x14:
                            stack.Push(stack.Pop() + "%");
                            break;
                        case 0x16:
                            // A missing argument is empty text, so IF(A1,,1) keeps its empty slot.
                            stack.Push(string.Empty);
                            break;
                        case 0x17:
                            // The character count comes first, then a flag byte whose bit 0
                            // selects two-byte characters; embedded quotes are doubled.
                            int cch = r.ReadByte();
                            stack.Push("\"" + Chars(r, cch, (r.ReadByte() & 1) != 0).Replace("\"", "\"\"") + "\"");
                            break;
                        case 0x19:
                            int attr = r.ReadByte();
                            int count = r.ReadUInt16();
                            // With bit 0x04 (choose), the jump table of count+1 16-bit offsets is
                            // skipped. With bit 0x10, the single operand is wrapped in SUM().
                            // Other attribute bits only consume these 3 bytes.
                            if ((attr & 0x04) != 0)
                            {
                                r.ReadBytes((count + 1) * 2);
                            }
                            else if ((attr & 0x10) != 0)
                            {
                                stack.Push("SUM(" + stack.Pop() + ")");
                            }
                            break;
                        case 0x1D:
                            stack.Push(r.ReadByte() != 0 ? "TRUE" : "FALSE");
                            break;
                        case 0x1E:
                            stack.Push(r.ReadUInt16().ToString(CultureInfo.InvariantCulture));
                            break;
                        case 0x1F:
                            stack.Push(Number(r.ReadDouble()));
                            break;
                        case 0x20:
                            // The 7 bytes in the token carry nothing used here; the values come
                            // from extra.
                            r.ReadBytes(7);
                            stack.Push(ArrayText(extra));
                            break;
                        case 0x21:
                        case 0x22:
                            // PtgFuncVar keeps its argument count in the low 7 bits. PtgFunc has
                            // none, so it takes the fixed count from FixedArgs.
                            int argc = kind == 0x22 ? r.ReadByte() & 0x7F : -1;
                            int tab = r.ReadUInt16();
                            string name = tab < iftab.Length ? iftab[tab] : null;
                            if (argc < 0)
                            {
                                argc = name == null ? -1 : FixedArgs(name);
                            }
                            // Index 255 is a user function whose name was pushed as the first
                            // argument, so it needs at least one. For example, argc 3 with
                            // "MyFunc", "A1" and "2" on the stack gives "MyFunc(A1,2)". An unknown
                            // or blank table entry gives null.
                            if (argc < 0 || (tab != 255 && string.IsNullOrEmpty(name)) || (tab == 255 && argc == 0))
                            {
                                return null;
                            }
                            string[] args = new string[argc];
                            // The arguments are popped from last to first so they keep their
                            // written order.
                            for (int i = argc - 1; i >= 0; i--)
                            {
                                args[i] = stack.Pop();
                            }
                            stack.Push(tab == 255
                                ? args[0] + "(" + string.Join(",", args, 1, argc - 1) + ")"
                                : name + "(" + string.Join(",", args) + ")");
                            break;
                        case 0x26:
                            // Six bytes are skipped in the token. In extra, a count is followed by
                            // that many 8-byte ranges, which are skipped too; the subexpression
                            // after the token supplies the text.
                            r.ReadBytes(6);
                            extra.ReadBytes(extra.ReadUInt16() * 8);
                            break;
                        case 0x27:
                        case 0x28:
                            // Both tokens skip their 6 bytes and push nothing.
                            r.ReadBytes(6);
                            break;
                        case 0x2C:
                            // PtgRefN always uses offsets from the formula's row and col, whatever
                            // the offsets argument says.
                            int refRow = r.ReadUInt16();
                            stack.Push(Ref(refRow, r.ReadUInt16(), true, row, col));
                            break;
                        case 0x2D:
                            int rowFirst = r.ReadUInt16(), rowLast = r.ReadUInt16(), colFirst = r.ReadUInt16();
                            stack.Push(Area(rowFirst, rowLast, colFirst, r.ReadUInt16(), true, row, col));
                            break;
                        case 0x2E:
                        case 0x2F:
                            // Both tokens carry only a 2-byte size, which is skipped.
                            r.ReadUInt16();
                            break;
                        default:
                            // Any other kind, including 0x01 and 0x02, has no text here, so the
                            // formula is null.
                            return null;
                    }
                }
                // A well-formed formula leaves exactly one operand; anything else is null.
                return stack.Count == 1 ? stack.Pop() : null;
            }
            catch (InvalidOperationException)
            {
                // Pop on an empty stack throws InvalidOperationException, so unbalanced tokens
                // give null.
                return null;
            }
            catch (EndOfStreamException)
            {
                // Running out of bytes, in the tokens or in extra, also gives null.
                return null;
            }
        }

        /// <summary>The text of a token that PtgSerializer reads into its class.</summary>
        private string Token(IPtgStructure token, int row, int col, bool offsets)
        {
            // PtgRef and PtgArea are written with offsets turned off. Only the 3-D forms pass on
            // the offsets argument.
            if (token is PtgRef)
            {
                PtgRef t = (PtgRef) token;
                return Ref(t.row, t.col, false, row, col);
            }
            if (token is PtgArea)
            {
                PtgArea t = (PtgArea) token;
                return Area(t.rowFirst, t.rowLast, t.colFirst, t.colLast, false, row, col);
            }
            if (token is PtgRef3d)
            {
                PtgRef3d t = (PtgRef3d) token;
                // If the sheet part cannot be resolved, the token, and so the formula, is null.
                return Sheets(t.ixti) == null ? null : Sheets(t.ixti) + Ref(t.row, t.col, offsets, row, col);
            }
            if (token is PtgArea3d)
            {
                PtgArea3d t = (PtgArea3d) token;
                return Sheets(t.ixti) == null ? null : Sheets(t.ixti) + Area(t.rowFirst, t.rowLast, t.colFirst, t.colLast, offsets, row, col);
            }
            if (token is PtgRefErr3d)
            {
                return Sheets(((PtgRefErr3d) token).ixti) == null ? null : Sheets(((PtgRefErr3d) token).ixti) + "#REF!";
            }
            if (token is PtgAreaErr3d)
            {
                return Sheets(((PtgAreaErr3d) token).ixti) == null ? null : Sheets(((PtgAreaErr3d) token).ixti) + "#REF!";
            }
            // Reference errors without a sheet part are written as a bare "#REF!".
            if (token is PtgRefErr || token is PtgAreaErr)
            {
                return "#REF!";
            }
            if (token is PtgErr)
            {
                return ErrorText((byte) ((PtgErr) token).err);
            }
            if (token is PtgName)
            {
                return Name((int) ((PtgName) token).nameIndex);
            }
            if (token is PtgNameX)
            {
                PtgNameX t = (PtgNameX) token;
                // The XTI and SUPBOOK indexes are checked in the same way as in Sheets.
                if (t.ixti >= xti.Count || xti[t.ixti][0] >= supBooks.Count)
                {
                    return null;
                }
                SupBook book = supBooks[xti[t.ixti][0]];
                // A name in this workbook goes through Name. An external one is looked up
                // one-based in the book's ExternNames.
                if (book.Self)
                {
                    return Name((int) t.nameIndex);
                }
                return t.nameIndex >= 1 && t.nameIndex <= book.ExternNames.Count ? book.ExternNames[(int) t.nameIndex - 1] : null;
            }
            if (token is PtgUnion)
            {
                // Formula puts this text between the two popped operands.
                return ",";
            }
            if (token is PtgParen || token is PtgMemFunc)
            {
                // Formula builds the parentheses itself, and it never pushes PtgMemFunc, so
                // neither needs text.
                return string.Empty;
            }
            // Any other token class gives null, which stops Formula.
            return null;
        }

        /// <summary>PtgExtraArray (MS-XLS 2.5.198.66): columns - 1, rows - 1, then SerAr values row by row.</summary>
        private static string ArrayText(BinaryReader extra)
        {
            // Both counts are stored minus one: a column byte of 1 and a row word of 0 give 2
            // columns and 1 row.
            int cols = extra.ReadByte() + 1, rows = extra.ReadUInt16() + 1;
            StringBuilder text = new StringBuilder("{");
            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < cols; j++)
                {
                    if (j > 0)
                    {
                        text.Append(',');
                    }
                    // Each value starts with a type byte. A number takes 8 bytes. A string is a
                    // count, a flag byte and its characters. A boolean or error uses 1 byte plus 7
                    // skipped bytes. Any other type skips 8 bytes and appends nothing.
                    byte type = extra.ReadByte();
                    switch (type)
                    {
                        case 0x01:
                            text.Append(Number(extra.ReadDouble()));
                            break;
                        case 0x02:
                            int cch = extra.ReadUInt16();
                            text.Append('"').Append(Chars(extra, cch, (extra.ReadByte() & 1) != 0).Replace("\"", "\"\"")).Append('"');
                            break;
                        case 0x04:
                            text.Append(extra.ReadByte() != 0 ? "TRUE" : "FALSE");
                            extra.ReadBytes(7);
                            break;
                        case 0x10:
                            text.Append(ErrorText(extra.ReadByte()));
                            extra.ReadBytes(7);
                            break;
                        default:
                            extra.ReadBytes(8);
                            break;
                    }
                }
                // Columns are separated by ',' and rows by ';', so a 2 by 2 array reads {1,2;3,4}.
                if (i < rows - 1)
                {
                    text.Append(';');
                }
            }
            return text.Append('}').ToString();
        }
    }
}
