/*
 * Reads and writes password-protected packages stored in a compound file with EncryptionInfo and
 * EncryptedPackage streams. Decrypt reads both streams and picks DecryptStandard or DecryptAgile
 * from the version numbers at the start of EncryptionInfo, then returns the plain package as a
 * MemoryStream. Encrypt always writes Agile encryption with AES-256 and SHA-512. It encrypts the
 * package in 4096-byte segments, wraps a random secret key under keys derived from the password,
 * builds the XML descriptor and adds the data-space streams. Both paths share the password
 * hashing, key and IV derivation, padding and AES helpers below.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace FarPoint.Excel
{
	/// <summary>
	/// ECMA-376 document encryption (MS-OFFCRYPTO 2.3.4): opens a package encrypted with Standard or Agile
	/// encryption from its compound file, and encrypts a package with Agile encryption.
	/// </summary>
	internal class PackageEncryption
	{
		/// <summary>
		/// Encrypt and DecryptAgile both split the package body, after its 8-byte size prefix, into
		/// segments of this many bytes. Each segment is encrypted with an IV derived from its
		/// index.
		/// </summary>
		private const int SegmentLength = 4096;
		/// <summary>
		/// Fixed for Standard encryption. DecryptAgile reads its spin count from the XML, so only
		/// Encrypt uses AgileSpinCount.
		/// </summary>
		private const int StandardSpinCount = 50000;
		private const int AgileSpinCount = 100000;
		/// <summary>
		/// DecryptAgile binds the prefixes e and p to the first two namespaces for its XPath
		/// queries. Encrypt declares all three on the root element.
		/// </summary>
		private const string EncryptionNamespace = "http://schemas.microsoft.com/office/2006/encryption";
		private const string PasswordNamespace = "http://schemas.microsoft.com/office/2006/keyEncryptor/password";
		private const string CertificateNamespace = "http://schemas.microsoft.com/office/2006/keyEncryptor/certificate";

		/// <summary>
		/// Block keys that are hashed after the password hash to derive separate AES keys, or after
		/// the key salt to derive IVs. Encryption and decryption must use the same array for each
		/// purpose.
		/// </summary>
		private static readonly byte[] VerifierHashInputBlockKey = new byte[] { 0xfe, 0xa7, 0xd2, 0x76, 0x3b, 0x4b, 0x9e, 0x79 };
		private static readonly byte[] VerifierHashValueBlockKey = new byte[] { 0xd7, 0xaa, 0x0f, 0x6d, 0x30, 0x61, 0x34, 0x4e };
		private static readonly byte[] KeyValueBlockKey = new byte[] { 0x14, 0x6e, 0x0b, 0xe7, 0xab, 0xac, 0xd0, 0xd6 };
		private static readonly byte[] HmacKeyBlockKey = new byte[] { 0x5f, 0xb2, 0xad, 0x01, 0x0c, 0xb9, 0xe1, 0xf6 };
		private static readonly byte[] HmacValueBlockKey = new byte[] { 0xa0, 0x67, 0x7f, 0x02, 0xb2, 0x2c, 0x84, 0x33 };

		/// <summary>
		/// Opens the encrypted package of a compound file (the file fileName, else the stream) with the password.
		/// Returns false, with decrypted null, when the file is no encrypted package or the password does not open it.
		/// </summary>
		public static bool Decrypt(string fileName, Stream stream, out Stream decrypted, string password, ISupportedProduct product)
		{
			// Stays null on every false return, including the returns inside the try block.
			decrypted = null;
			Stream input = stream;
			bool ownsStream = false;
			// A non-empty fileName takes precedence over stream. The file opened here is owned by
			// this method and closed in the finally block.
			if (fileName != null && fileName.Length > 0)
			{
				input = File.Open(fileName, FileMode.Open, FileAccess.Read);
				ownsStream = true;
			}
			try
			{
				// An input that is not a compound file, or that lacks either encryption stream, is
				// not an encrypted package, so the method returns false instead of throwing.
				if (!CompoundFile.IsCompoundFile(input))
				{
					return false;
				}
				CompoundFile storage = new CompoundFile(product);
				if (!storage.Read(input) || !storage.HasStream(EncryptionStreamNames.EncryptionInfo, storage.GetRootName()) || !storage.HasStream(EncryptionStreamNames.EncryptedPackage, storage.GetRootName()))
				{
					return false;
				}
				byte[] info = ReadAll(storage.GetStream(EncryptionStreamNames.EncryptionInfo));
				byte[] package = ReadAll(storage.GetStream(EncryptionStreamNames.EncryptedPackage));
				// EncryptionInfo begins with two little-endian 16-bit versions, major then minor.
				int major = BitConverter.ToUInt16(info, 0);
				int minor = BitConverter.ToUInt16(info, 2);
				byte[] plain = null;
				// Minor 2 with major 2, 3 or 4 selects Standard, and 4.4 selects Agile. For
				// example, version 3.2 goes to DecryptStandard, while any other pair leaves plain
				// null and returns false.
				if (minor == 2 && major >= 2 && major <= 4)
				{
					plain = DecryptStandard(info, package, password);
				}
				else if (major == 4 && minor == 4)
				{
					plain = DecryptAgile(info, package, password);
				}
				// Both decryptors return null when the password verifier does not match, so a
				// wrong password ends here.
				if (plain == null)
				{
					return false;
				}
				decrypted = new MemoryStream(plain);
				return true;
			}
			finally
			{
				// A caller's stream is left open and rewound to its start, whatever the outcome.
				if (ownsStream)
				{
					input.Close();
				}
				else
				{
					input.Seek(0L, SeekOrigin.Begin);
				}
			}
		}

		/// <summary>
		/// Encrypts the package with the password (Agile encryption, AES-256, SHA-512) into a new compound file.
		/// </summary>
		public static bool Encrypt(Stream plainPackage, out MemoryStream encryptedFile, string password)
		{
			encryptedFile = null;
			// ReadAll rewinds first, so the whole stream is encrypted regardless of its current
			// position.
			byte[] plain = ReadAll(plainPackage);
			// Fresh random values for each call: the 32-byte secret key that encrypts the package,
			// the salts for the key data and the password, the verifier, and the 64-byte HMAC key.
			byte[] secretKey = Random(32);
			byte[] keySalt = Random(16);
			byte[] passwordSalt = Random(16);
			byte[] verifier = Random(16);
			byte[] hmacKey = Random(64);

			MemoryStream package = new MemoryStream();
			package.Write(BitConverter.GetBytes((ulong)plain.Length), 0, 8);
			// Each segment's IV hashes the key salt with the segment index as 4 bytes. Aes pads
			// the last segment with zeros to whole blocks, so a 5000-byte package yields segments
			// of 4096 and 912 bytes. An empty package leaves only the size prefix.
			for (int offset = 0, segment = 0; offset < plain.Length; offset += SegmentLength, segment++)
			{
				byte[] data = new byte[Math.Min(SegmentLength, plain.Length - offset)];
				Array.Copy(plain, offset, data, 0, data.Length);
				byte[] encrypted = Aes(true, secretKey, BlockIV("SHA512", keySalt, BitConverter.GetBytes(segment), 16), data);
				package.Write(encrypted, 0, encrypted.Length);
			}
			byte[] packageBytes = package.ToArray();
			// The HMAC covers the whole encrypted body, including its size prefix. Its key and
			// value are then encrypted under the secret key, each with an IV from its own block
			// key.
			byte[] hmacValue = new HMACSHA512(hmacKey).ComputeHash(packageBytes);

			// Three keys derived from the password hash with different block keys encrypt the
			// verifier, its SHA-512 hash and the secret key. Each uses the 16-byte password salt
			// as IV.
			byte[] passwordHash = HashPassword("SHA512", passwordSalt, password, AgileSpinCount);
			byte[] encryptedVerifierHashInput = Aes(true, AgileKey("SHA512", passwordHash, VerifierHashInputBlockKey, 32), passwordSalt, verifier);
			byte[] encryptedVerifierHashValue = Aes(true, AgileKey("SHA512", passwordHash, VerifierHashValueBlockKey, 32), passwordSalt, SHA512.Create().ComputeHash(verifier));
			byte[] encryptedKeyValue = Aes(true, AgileKey("SHA512", passwordHash, KeyValueBlockKey, 32), passwordSalt, secretKey);
			byte[] encryptedHmacKey = Aes(true, secretKey, BlockIV("SHA512", keySalt, HmacKeyBlockKey, 16), hmacKey);
			byte[] encryptedHmacValue = Aes(true, secretKey, BlockIV("SHA512", keySalt, HmacValueBlockKey, 16), hmacValue);

			// Shared by keyData and encryptedKey. These attributes must match the sizes used above
			// (16-byte salts and blocks, 256-bit keys, 64-byte hashes), because DecryptAgile reads
			// them back to derive its keys.
			string cipher = "saltSize=\"16\" blockSize=\"16\" keyBits=\"256\" hashSize=\"64\" cipherAlgorithm=\"AES\" cipherChaining=\"ChainingModeCBC\" hashAlgorithm=\"SHA512\"";
			string xml = "<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>\r\n"
				+ "<encryption xmlns=\"" + EncryptionNamespace + "\" xmlns:p=\"" + PasswordNamespace + "\" xmlns:c=\"" + CertificateNamespace + "\">"
				+ "<keyData " + cipher + " saltValue=\"" + Convert.ToBase64String(keySalt) + "\"/>"
				+ "<dataIntegrity encryptedHmacKey=\"" + Convert.ToBase64String(encryptedHmacKey) + "\" encryptedHmacValue=\"" + Convert.ToBase64String(encryptedHmacValue) + "\"/>"
				+ "<keyEncryptors><keyEncryptor uri=\"" + PasswordNamespace + "\">"
				+ "<p:encryptedKey spinCount=\"" + AgileSpinCount + "\" " + cipher + " saltValue=\"" + Convert.ToBase64String(passwordSalt) + "\""
				+ " encryptedVerifierHashInput=\"" + Convert.ToBase64String(encryptedVerifierHashInput) + "\""
				+ " encryptedVerifierHashValue=\"" + Convert.ToBase64String(encryptedVerifierHashValue) + "\""
				+ " encryptedKeyValue=\"" + Convert.ToBase64String(encryptedKeyValue) + "\"/>"
				+ "</keyEncryptor></keyEncryptors></encryption>";
			MemoryStream info = new MemoryStream();
			// An 8-byte header precedes the XML. DecryptAgile skips exactly these 8 bytes, and
			// Decrypt's version check reads the first four.
			info.Write(new byte[] { 4, 0, 4, 0, 0x40, 0, 0, 0 }, 0, 8);
			// UTF-8 without a byte order mark, matching the encoding declared in the XML prolog.
			byte[] xmlBytes = new UTF8Encoding(false).GetBytes(xml);
			info.Write(xmlBytes, 0, xmlBytes.Length);

			CompoundFile storage = new CompoundFile(null);
			AddDataSpaces(storage);
			storage.AddStream(EncryptionStreamNames.EncryptionInfo, (Stream)info);
			storage.AddStream(EncryptionStreamNames.EncryptedPackage, (Stream)new MemoryStream(packageBytes));
			MemoryStream output = new MemoryStream();
			// On a failed write encryptedFile stays null. On success the stream is rewound so the
			// caller reads it from the start.
			if (!storage.Write(output))
			{
				return false;
			}
			output.Seek(0L, SeekOrigin.Begin);
			encryptedFile = output;
			return true;
		}

		private static byte[] DecryptStandard(byte[] info, byte[] package, string password)
		{
			// After the 4-byte versions and 4-byte flags comes the header size at 8, then the
			// header itself at 12. The header's fields at +8 and +16 are the algorithm ID and the
			// key size in bits, so a 128-bit key gives keyBytes 16.
			int headerSize = BitConverter.ToInt32(info, 8);
			int algId = BitConverter.ToInt32(info, 12 + 8);
			int keyBytes = BitConverter.ToInt32(info, 12 + 16) / 8;
			// Any algorithm ID outside these three yields null, and Decrypt then returns false.
			if (algId != 0x660E && algId != 0x660F && algId != 0x6610)
			{
				return null;
			}
			// The verifier follows the header: salt size, salt, a 16-byte encrypted verifier, the
			// verifier hash size, then 32 encrypted hash bytes. With a 16-byte salt these sit at
			// +4, +20, +36 and +40.
			int verifierOffset = 12 + headerSize;
			int saltSize = BitConverter.ToInt32(info, verifierOffset);
			byte[] salt = Slice(info, verifierOffset + 4, saltSize);
			byte[] encryptedVerifier = Slice(info, verifierOffset + 4 + saltSize, 16);
			int verifierHashSize = BitConverter.ToInt32(info, verifierOffset + 20 + saltSize);
			byte[] encryptedVerifierHash = Slice(info, verifierOffset + 24 + saltSize, 32);

			// MS-OFFCRYPTO 2.3.4.7: SHA-1 password hash, 50000 spins, block 0, then the CryptDeriveKey step.
			SHA1 sha1 = SHA1.Create();
			byte[] hash = HashPassword("SHA1", salt, password, StandardSpinCount);
			byte[] final = sha1.ComputeHash(Concat(hash, BitConverter.GetBytes(0)));
			// The 20-byte final hash is XORed into 64 bytes of 0x36 and into 64 bytes of 0x5C. The
			// two SHA-1 results concatenate to 40 bytes, and the first keyBytes of them form the
			// key, for example 16.
			byte[] inner = new byte[64];
			byte[] outer = new byte[64];
			for (int i = 0; i < 64; i++)
			{
				inner[i] = (byte)(0x36 ^ (i < final.Length ? final[i] : 0));
				outer[i] = (byte)(0x5C ^ (i < final.Length ? final[i] : 0));
			}
			byte[] key = Slice(Concat(sha1.ComputeHash(inner), sha1.ComputeHash(outer)), 0, keyBytes);

			// MS-OFFCRYPTO 2.3.4.9: the verifier's SHA-1 hash must match the decrypted verifier hash.
			byte[] verifier = AesEcb(key, encryptedVerifier);
			byte[] verifierHash = AesEcb(key, encryptedVerifierHash);
			// Only verifierHashSize bytes are compared, because the decrypted hash is 32 bytes
			// while SHA-1 yields 20. A stated size above 20 makes Equal fail.
			if (!Equal(sha1.ComputeHash(verifier), verifierHash, verifierHashSize))
			{
				return null;
			}
			long size = BitConverter.ToInt64(package, 0);
			// The body after the size prefix is rounded down to whole 16-byte blocks, then cut to
			// the stored size. For example, a 5011-byte stream decrypts 4992 bytes.
			byte[] plain = AesEcb(key, Slice(package, 8, (package.Length - 8) & ~15));
			return Slice(plain, 0, (int)Math.Min(size, plain.Length));
		}

		private static byte[] DecryptAgile(byte[] info, byte[] package, string password)
		{
			// The XML starts after the 8-byte version and flags header.
			XmlDocument document = new XmlDocument();
			using (MemoryStream xml = new MemoryStream(info, 8, info.Length - 8))
			{
				document.Load(xml);
			}
			XmlNamespaceManager names = new XmlNamespaceManager(document.NameTable);
			names.AddNamespace("e", EncryptionNamespace);
			names.AddNamespace("p", PasswordNamespace);
			XmlElement keyData = (XmlElement)document.SelectSingleNode("/e:encryption/e:keyData", names);
			XmlElement encryptedKey = (XmlElement)document.SelectSingleNode("/e:encryption/e:keyEncryptors/e:keyEncryptor/p:encryptedKey", names);
			// Only AES-CBC is handled, for both the data key and the password key. Anything else,
			// or a missing element, returns null.
			if (keyData == null || encryptedKey == null || keyData.GetAttribute("cipherAlgorithm") != "AES" || encryptedKey.GetAttribute("cipherAlgorithm") != "AES"
				|| keyData.GetAttribute("cipherChaining") != "ChainingModeCBC" || encryptedKey.GetAttribute("cipherChaining") != "ChainingModeCBC")
			{
				return null;
			}

			// MS-OFFCRYPTO 2.3.4.11 to 2.3.4.13: the password key encryptor.
			string hashName = encryptedKey.GetAttribute("hashAlgorithm");
			// A missing or non-numeric attribute makes int.Parse throw, and Decrypt does not catch
			// the exception.
			int keyBytes = int.Parse(encryptedKey.GetAttribute("keyBits")) / 8;
			int saltSize = int.Parse(encryptedKey.GetAttribute("saltSize"));
			int hashSize = int.Parse(encryptedKey.GetAttribute("hashSize"));
			byte[] salt = Convert.FromBase64String(encryptedKey.GetAttribute("saltValue"));
			// The salt is truncated, or padded with 0x36, to the block size. A 16-byte salt with
			// blockSize 16 is used as is.
			byte[] iv = Pad(salt, int.Parse(encryptedKey.GetAttribute("blockSize")));
			byte[] passwordHash = HashPassword(hashName, salt, password, int.Parse(encryptedKey.GetAttribute("spinCount")));
			byte[] verifier = Aes(false, AgileKey(hashName, passwordHash, VerifierHashInputBlockKey, keyBytes), iv, Convert.FromBase64String(encryptedKey.GetAttribute("encryptedVerifierHashInput")));
			byte[] verifierHash = Aes(false, AgileKey(hashName, passwordHash, VerifierHashValueBlockKey, keyBytes), iv, Convert.FromBase64String(encryptedKey.GetAttribute("encryptedVerifierHashValue")));
			// The decrypted verifier is padded to whole blocks, so only its first saltSize bytes
			// are hashed. Only hashSize bytes of the decrypted hash are compared.
			if (!Equal(HashAlgorithm.Create(hashName).ComputeHash(verifier, 0, saltSize), verifierHash, hashSize))
			{
				return null;
			}
			byte[] secretKey = Aes(false, AgileKey(hashName, passwordHash, KeyValueBlockKey, keyBytes), iv, Convert.FromBase64String(encryptedKey.GetAttribute("encryptedKeyValue")));
			// The decrypted key is whole cipher blocks, so it is cut to keyData's keyBits. 256
			// bits keeps 32 bytes.
			secretKey = Slice(secretKey, 0, int.Parse(keyData.GetAttribute("keyBits")) / 8);

			// MS-OFFCRYPTO 2.3.4.15: the package in 4096-byte segments, each with its own IV.
			string dataHashName = keyData.GetAttribute("hashAlgorithm");
			byte[] keySalt = Convert.FromBase64String(keyData.GetAttribute("saltValue"));
			int blockSize = int.Parse(keyData.GetAttribute("blockSize"));
			long size = BitConverter.ToInt64(package, 0);
			MemoryStream plain = new MemoryStream();
			// The loop stops at the end of the body or once the stored size is reached. Each
			// segment is rounded down to whole blocks and gets an IV from the key salt and its
			// index.
			for (int offset = 8, segment = 0; offset < package.Length && plain.Length < size; offset += SegmentLength, segment++)
			{
				int length = Math.Min(SegmentLength, package.Length - offset) / blockSize * blockSize;
				byte[] data = Aes(false, secretKey, BlockIV(dataHashName, keySalt, BitConverter.GetBytes(segment), blockSize), Slice(package, offset, length));
				plain.Write(data, 0, data.Length);
			}
			// Drops the zero padding of the last segment.
			plain.SetLength(Math.Min(size, plain.Length));
			return plain.ToArray();
		}

		/// <summary>
		/// The \006DataSpaces storage of an encrypted package (MS-OFFCRYPTO 2.1 and 2.3.4.1).
		/// </summary>
		private static void AddDataSpaces(CompoundFile storage)
		{
			const string dataSpaces = "\u0006DataSpaces";
			const string dataSpaceInfo = "DataSpaceInfo";
			const string transformInfo = "TransformInfo";
			const string dataSpaceName = "StrongEncryptionDataSpace";
			const string transformName = "StrongEncryptionTransform";
			storage.AddStorage(dataSpaces, storage.GetRootName());

			MemoryStream version = new MemoryStream();
			WriteString(version, "Microsoft.Container.DataSpaces");
			WriteInts(version, 1, 1, 1);
			storage.AddStream("Version", version, dataSpaces);

			MemoryStream entry = new MemoryStream();
			WriteInts(entry, 1, 0);
			WriteString(entry, EncryptionStreamNames.EncryptedPackage);
			WriteString(entry, dataSpaceName);
			MemoryStream map = new MemoryStream();
			// The map header is its length 8 and one entry. The entry's length counts its own
			// 4-byte length field as well as the entry built above.
			WriteInts(map, 8, 1, (int)entry.Length + 4);
			entry.WriteTo(map);
			storage.AddStream("DataSpaceMap", map, dataSpaces);

			storage.AddStorage(dataSpaceInfo, dataSpaces);
			MemoryStream definition = new MemoryStream();
			WriteInts(definition, 8, 1);
			WriteString(definition, transformName);
			storage.AddStream(dataSpaceName, definition, dataSpaceInfo);

			storage.AddStorage(transformInfo, dataSpaces);
			storage.AddStorage(transformName, transformInfo);
			MemoryStream primary = new MemoryStream();
			string transformId = "{FF9A3F03-56EF-4613-BDD5-5A41C1D07246}";
			// The first int is 12 plus the UTF-16 byte length of the ID. Its 38 characters give 76
			// bytes, so the value is 88.
			WriteInts(primary, 12 + transformId.Length * 2, 1);
			WriteString(primary, transformId);
			WriteString(primary, "Microsoft.Container.EncryptionTransform");
			WriteInts(primary, 1, 1, 1, 0, 0, 0, 4);
			storage.AddStream("\u0006Primary", primary, transformName);
		}

		private static void WriteInts(MemoryStream stream, params int[] values)
		{
			foreach (int value in values)
			{
				stream.Write(BitConverter.GetBytes(value), 0, 4);
			}
		}

		/// <summary>
		/// UNICODE-LP-P4: byte length, UTF-16 characters, padding to 4 bytes.
		/// </summary>
		private static void WriteString(MemoryStream stream, string value)
		{
			byte[] bytes = Encoding.Unicode.GetBytes(value);
			WriteInts(stream, bytes.Length);
			stream.Write(bytes, 0, bytes.Length);
			// Pads to a multiple of 4 bytes. 25 characters give 50 bytes plus 2 zero bytes, while
			// 30 characters give 60 bytes and no padding.
			stream.Write(new byte[4], 0, (4 - bytes.Length % 4) % 4);
		}

		/// <summary>
		/// H0 = H(salt + password), Hn = H(iterator + Hn-1) (MS-OFFCRYPTO 2.3.4.7 and 2.3.4.11).
		/// </summary>
		private static byte[] HashPassword(string hashName, byte[] salt, string password, int spinCount)
		{
			// An unrecognised name makes HashAlgorithm.Create return null, so the ComputeHash call
			// throws.
			HashAlgorithm hash = HashAlgorithm.Create(hashName);
			// H0 hashes the salt followed by the UTF-16LE password. Each spin hashes the 4-byte
			// iterator i before the previous hash, so spinCount 0 returns H0.
			byte[] value = hash.ComputeHash(Concat(salt, Encoding.Unicode.GetBytes(password)));
			byte[] buffer = new byte[4 + value.Length];
			for (int i = 0; i < spinCount; i++)
			{
				BitConverter.GetBytes(i).CopyTo(buffer, 0);
				value.CopyTo(buffer, 4);
				value = hash.ComputeHash(buffer);
			}
			return value;
		}

		private static byte[] AgileKey(string hashName, byte[] passwordHash, byte[] blockKey, int keyBytes)
		{
			// The key is H(password hash + block key), sized by Pad. SHA-512's 64 bytes are cut to
			// 32 for AES-256, while a shorter hash is extended with 0x36.
			return Pad(HashAlgorithm.Create(hashName).ComputeHash(Concat(passwordHash, blockKey)), keyBytes);
		}

		private static byte[] BlockIV(string hashName, byte[] keySalt, byte[] blockKey, int blockSize)
		{
			// The IV is H(key salt + block key), sized to the block. For package segments the
			// block key is the segment index, so segment 1 uses the 4 bytes of the integer 1.
			return Pad(HashAlgorithm.Create(hashName).ComputeHash(Concat(keySalt, blockKey)), blockSize);
		}

		/// <summary>
		/// Truncates to length, or pads with 0x36 up to it.
		/// </summary>
		private static byte[] Pad(byte[] value, int length)
		{
			byte[] result = new byte[length];
			for (int i = 0; i < length; i++)
			{
				result[i] = i < value.Length ? value[i] : (byte)0x36;
			}
			return result;
		}

		/// <summary>
		/// AES-CBC without padding; the input is filled with zeros up to a whole block.
		/// </summary>
		private static byte[] Aes(bool encrypt, byte[] key, byte[] iv, byte[] data)
		{
			using (System.Security.Cryptography.Aes aes = System.Security.Cryptography.Aes.Create())
			{
				aes.Mode = CipherMode.CBC;
				aes.Padding = PaddingMode.None;
				aes.Key = key;
				aes.IV = iv;
				// Padding is off, so the data is zero-filled to a multiple of 16: 904 bytes become
				// 912, and exact multiples are unchanged.
				byte[] input = Slice(data, 0, (data.Length + 15) / 16 * 16);
				ICryptoTransform transform = encrypt ? aes.CreateEncryptor() : aes.CreateDecryptor();
				return transform.TransformFinalBlock(input, 0, input.Length);
			}
		}

		private static byte[] AesEcb(byte[] key, byte[] data)
		{
			using (System.Security.Cryptography.Aes aes = System.Security.Cryptography.Aes.Create())
			{
				// Used for decryption only. ECB without padding needs whole 16-byte blocks, which
				// DecryptStandard supplies.
				aes.Mode = CipherMode.ECB;
				aes.Padding = PaddingMode.None;
				aes.Key = key;
				return aes.CreateDecryptor().TransformFinalBlock(data, 0, data.Length);
			}
		}

		private static byte[] ReadAll(Stream stream)
		{
			MemoryStream copy = new MemoryStream();
			// The stream must be seekable, and it is read from its start whatever its current
			// position.
			stream.Seek(0L, SeekOrigin.Begin);
			stream.CopyTo(copy);
			return copy.ToArray();
		}

		private static byte[] Random(int length)
		{
			byte[] value = new byte[length];
			new RNGCryptoServiceProvider().GetBytes(value);
			return value;
		}

		private static byte[] Concat(byte[] first, byte[] second)
		{
			byte[] result = new byte[first.Length + second.Length];
			first.CopyTo(result, 0);
			second.CopyTo(result, first.Length);
			return result;
		}

		/// <summary>
		/// The first length bytes, zero-filled where the source is shorter.
		/// </summary>
		private static byte[] Slice(byte[] value, int offset, int length)
		{
			byte[] result = new byte[length];
			// Copies what the source holds after offset. Where fewer than length bytes remain, the
			// rest of the result stays zero.
			Array.Copy(value, offset, result, 0, Math.Max(0, Math.Min(length, value.Length - offset)));
			return result;
		}

		private static bool Equal(byte[] first, byte[] second, int length)
		{
			// Compares only the first length bytes, and returns false if either array is shorter
			// than length.
			if (first.Length < length || second.Length < length)
			{
				return false;
			}
			for (int i = 0; i < length; i++)
			{
				if (first[i] != second[i])
				{
					return false;
				}
			}
			return true;
		}
	}
}
