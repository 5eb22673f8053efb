// What a run of FAT entries holds: a sector chain, FAT sectors or DIFAT sectors (MS-CFB 2.3).
internal enum SectorRunKind
{
	Chain,
	FatSectors,
	DifatSectors
}
