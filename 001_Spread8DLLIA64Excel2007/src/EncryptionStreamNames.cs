// Streams of an encrypted OOXML file (MS-OFFCRYPTO 2.3.4).
internal static class EncryptionStreamNames
{
	public static string EncryptionInfo = "EncryptionInfo";
	public static string EncryptedPackage = "EncryptedPackage";
}
