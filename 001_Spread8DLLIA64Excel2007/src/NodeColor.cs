// Red-black tree colour of a directory entry (MS-CFB 2.6.1, Color Flag).
internal enum NodeColor : byte
{
	Red = 0,
	Black = 1
}
