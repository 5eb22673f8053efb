// Compound file object types (MS-CFB 2.6.1, Object Type).
internal enum DirectoryObjectType : byte
{
	Unallocated = 0,
	Storage = 1,
	Stream = 2,
	Root = 5
}
