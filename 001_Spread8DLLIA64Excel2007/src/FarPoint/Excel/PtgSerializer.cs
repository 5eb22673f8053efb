/*
 * Converts formula token bytes into IPtgStructure objects and back. ReadTokens calls ReadToken
 * repeatedly. ReadToken peeks at the type byte, rewinds to it, picks a concrete token class from
 * the Ptg value and lets that object read itself. Values with no class mapped yield null, which
 * ends ReadTokens early. Writing only delegates to each token's Write in array order.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
namespace FarPoint.Excel
{
    internal static class PtgSerializer
    {
        /// <summary>
        /// size is the byte length of the token data. offset adds each token's reported Size until
        /// it reaches or passes size. For example, with size 10 and tokens of sizes 3 and 7, offset
        /// goes 3 then 10 and two tokens are returned. A null token stops the loop and returns the
        /// tokens read so far, leaving the stream at that token's type byte.
        /// </summary>
        public static IPtgStructure[] ReadTokens(System.IO.BinaryReader reader, bool ref3dOption, int size)
        {
            List<IPtgStructure> tokens = new List<IPtgStructure>();
            int offset = 0;
            while (true)
            {
                // Because the test is >=, a size of zero or less returns an empty array without
                // touching the stream.
                if (offset >= size)
                {
                    break;
                }
                IPtgStructure token = ReadToken(reader, ref3dOption);
                if (token != null)
                {
                    tokens.Add(token);
                    offset += token.Size;
                }
                else
                {
                    break;
                }
            }
            return tokens.ToArray();
        }

        public static IPtgStructure ReadToken(System.IO.BinaryReader reader, bool ref3dOption)
        {
            // Peeks at the type byte. The seek back leaves the stream at the token's first byte,
            // which is where token.Read starts. This requires a seekable BaseStream.
            Ptg type = (Ptg)reader.ReadByte();
            reader.BaseStream.Seek(-1L, System.IO.SeekOrigin.Current);
            IPtgStructure token = null;
            // Variant values of one kind, such as Ref, RefV and RefA, all map to the same token
            // class.
            switch (type)
            {
                // These values, and any byte value with no case here, leave token null, so nothing
                // past the type byte is consumed.
                case Ptg.None:
                case Ptg.Exp:
                case Ptg.Add:
                case Ptg.Sub:
                case Ptg.Mul:
                case Ptg.Div:
                case Ptg.Power:
                case Ptg.Concat:
                case Ptg.LT:
                case Ptg.LE:
                case Ptg.EQ:
                case Ptg.GE:
                case Ptg.GT:
                case Ptg.NE:
                case Ptg.Isect:
                case Ptg.Range:
                case Ptg.Uplus:
                case Ptg.Uminus:
                case Ptg.Percent:
                case Ptg.MissArg:
                case Ptg.Str:
                case Ptg.Elf:
                case Ptg.Attr:
                case Ptg.Sheet:
                case Ptg.EndSheet:
                case Ptg.Bool:
                case Ptg.Int:
                case Ptg.Num:
                case Ptg.Array:
                case Ptg.Func:
                case Ptg.FuncVar:
                case Ptg.MemArea:
                case Ptg.MemErr:
                case Ptg.MemNoMem:
                case Ptg.MemAreaN:
                case Ptg.MemNoMemN:
                case Ptg.ElfRw:
                case Ptg.ElfCol:
                case Ptg.AttrChoose:
                case Ptg.RefN:
                case Ptg.AreaN:
                case Ptg.ElfRwV:
                case Ptg.ElfColV:
                case Ptg.AttrGoto:
                case Ptg.ElfRadical:
                case Ptg.ElfRadicalS:
                case Ptg.ElfColS:
                case Ptg.ElfColSV:
                case Ptg.ElfRadicalLel:
                case Ptg.AttrSum:
                case Ptg.SxName:
                case Ptg.AttrBaxcel:
                case Ptg.AttrBaxcel2:
                case Ptg.AttrSpace:
                case Ptg.AttrSpaceSemi:
                case Ptg.MemAreaA:
                case Ptg.MemErrA:
                case Ptg.MemNoMemA:
                case Ptg.FuncCea:
                case Ptg.RefNA:
                case Ptg.AreaNA:
                case Ptg.MemAreaNA:
                case Ptg.MemNoMemNA:
                case Ptg.ElfLel:
                case Ptg.AttrSemi:
                    {
                        break;
                    }

                case Ptg.Tbl:
                    {
                        token = new PtgTbl();
                        break;
                    }

                case Ptg.Union:
                    {
                        token = new PtgUnion();
                        break;
                    }

                case Ptg.Paren:
                    {
                        token = new PtgParen();
                        break;
                    }

                case Ptg.Err:
                    {
                        token = new PtgErr();
                        break;
                    }

                case Ptg.Name:
                case Ptg.NameV:
                case Ptg.NameA:
                    {
                        token = new PtgName();
                        break;
                    }

                case Ptg.Ref:
                case Ptg.RefV:
                case Ptg.RefA:
                    {
                        token = new PtgRef();
                        break;
                    }

                case Ptg.Area:
                case Ptg.AreaV:
                case Ptg.AreaA:
                    {
                        token = new PtgArea();
                        break;
                    }

                case Ptg.MemFunc:
                case Ptg.MemFuncV:
                case Ptg.MemFuncA:
                    {
                        token = new PtgMemFunc();
                        break;
                    }

                case Ptg.RefErr:
                case Ptg.RefErrV:
                case Ptg.RefErrA:
                    {
                        token = new PtgRefErr();
                        break;
                    }

                case Ptg.AreaErr:
                case Ptg.AreaErrV:
                case Ptg.AreaErrA:
                    {
                        token = new PtgAreaErr();
                        break;
                    }

                case Ptg.NameX:
                case Ptg.NameXV:
                case Ptg.NameXA:
                    {
                        token = new PtgNameX();
                        break;
                    }

                case Ptg.Ref3d:
                case Ptg.Ref3dV:
                case Ptg.Ref3dA:
                    {
                        // Only this token type receives ref3dOption, passed through unchanged from
                        // the caller.
                        token = new PtgRef3d(ref3dOption);
                        break;
                    }

                case Ptg.Area3d:
                case Ptg.Area3dV:
                case Ptg.Area3dA:
                    {
                        token = new PtgArea3d();
                        break;
                    }

                case Ptg.RefErr3d:
                case Ptg.RefErr3dV:
                case Ptg.RefErr3dA:
                    {
                        token = new PtgRefErr3d();
                        break;
                    }

                case Ptg.AreaErr3d:
                case Ptg.AreaErr3dV:
                case Ptg.AreaErr3dA:
                    {
                        token = new PtgAreaErr3d();
                        break;
                    }
            }
            // Read runs only for a recognized type, so the stream advances only when a token
            // object was created.
            if (token != null)
            {
                token.Read(reader);
            }
            return token;
        }

        /// <summary>
        /// Writes tokens back to back with no count or length prefix, so the byte total that
        /// ReadTokens needs as size is not written here. Requires a non-null array.
        /// </summary>
        public static void WriteTokens(System.IO.BinaryWriter writer, IPtgStructure[] tokens)
        {
            IPtgStructure[] items = tokens;
            int index = 0;
            while (true)
            {
                if (index >= items.Length)
                {
                    break;
                }
                IPtgStructure token = items[index];
                WriteToken(writer, token);
                index++;
            }
        }

        public static void WriteToken(System.IO.BinaryWriter writer, IPtgStructure token)
        {
            // Delegates entirely to the token, which must be non-null.
            token.Write(writer);
        }
    }
}
