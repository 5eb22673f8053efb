// Red-black tree colour of a directory entry (MS-CFB 2.6.1, Color Flag).
internal enum a8 : byte
{
	a = 0,
	f132a = 1
}
