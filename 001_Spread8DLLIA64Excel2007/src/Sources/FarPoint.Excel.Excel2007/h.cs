// Compound file object types (MS-CFB 2.6.1, Object Type).
internal enum h : byte
{
	a = 0,
	b = 1,
	c = 2,
	d = 5
}
