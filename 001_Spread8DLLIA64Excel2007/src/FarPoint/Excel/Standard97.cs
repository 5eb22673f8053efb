/*
 * Encrypts and decrypts a binary workbook stream with RC4, keyed afresh for each 1024-byte block,
 * and creates or checks the salt and verifier that prove a password. The key for block n comes
 * from GetEncryptKey(password, salt, n). Init schedules that key into the shared state array, and
 * Encrypt(byte[]) then XORs data with the running keystream, whose position lives in currentBlock
 * and dataPos. SetPassword creates a new salt, verifier and verifier hash, CheckPrtPassword reads
 * them from a FILEPASS record, and Check tests them against the key held in RC4.
 * Copy2PrintPassword rebuilds a stream record by record from two aligned streams and writes the
 * held salt and verifiers into its FILEPASS.
 */
using System;
using System.IO;
using System.Text;
using System.Security.Cryptography;

namespace FarPoint.Excel
{
	/// <summary>
	/// RC4 encryption and password verification for binary workbook streams.
	/// </summary>
	internal class Standard97
    {
        /// <summary>
        /// Decrypt derives a fresh key for every block of this many bytes, so block n of a stream
        /// is always processed with key n.
        /// </summary>
        private const int blockSize = 1024;
        /// <summary>
        /// Length of the scratch buffer in Copy2PrintPassword; a record's 4-byte header plus its
        /// body must fit in it, or the copy throws and returns null.
        /// </summary>
        private const int maxBytesToCopy = 51200;

        /// <summary>
        /// These are RC4's two keystream indices, i and j. Init resets both to 0, and Encrypt
        /// carries them across calls, so consecutive calls continue one keystream.
        /// </summary>
        private int currentBlock = 0;
        private int dataPos = 0;

        /// <summary>
        /// Holds the 16-byte key last set or derived; Check schedules it, and Decrypt replaces it
        /// for every block.
        /// </summary>
        private byte[] encryptionKey;

        /// <summary>
        /// Used only to choose which MemoryStream type Copy2PrintPassword returns; it may be null.
        /// </summary>
        private ISupportedProduct product;

        public Standard97(ISupportedProduct product) {
            this.product = product;
        }

        /// <summary>
        /// in: the md5 128 key
        /// </summary>
        public byte[] RC4
        {
            get
            {
                return encryptionKey;
            }
	    	// The setter compares references and stores the caller's array itself, so later
	    	// changes to that array change the key.
	    	set
            {
                if (encryptionKey != value)
                {
                    encryptionKey = value;
                }
            }
        }
        /// <summary>
        /// out: the salt
        /// </summary>
        public byte[] EncryptSalt
        {
            // Filled by SetPassword or CheckPrtPassword and written into FILEPASS by
            // Copy2PrintPassword. GetEncryptKey copies it after 5 hash bytes into a 21-byte
            // buffer, so it may hold at most 16 bytes.
            get
            {
                return salt;
            }
            set
            {
                if (salt != value)
                {
                    salt = value;
                }
            }
        }
        /// <summary>
        /// out: the encrypted verifier
        /// </summary>
        public byte[] EncryptedVerifier
        {
            get
            {
                return encryptedVerifier;
            }
            set
            {
                if (encryptedVerifier != value)
                {
                    encryptedVerifier = value;
                }
            }
        }
        /// <summary>
        /// out: the encrypted verifier hash
        /// </summary>
        public byte[] EncryptedVerifierHash
        {
            get
            {
                return encryptedVerifierHash;
            }
            set
            {
                if (encryptedVerifierHash != value)
                {
                    encryptedVerifierHash = value;
                }
            }
        }
        
        /// <summary>
        /// Runs RC4 key scheduling: it fills state with 0..255, then swaps each slot with one
        /// chosen by a running sum of key bytes and state values, cycling through the key. A null
        /// key leaves state, currentBlock and dataPos unchanged.
        /// </summary>
        public void Init(byte[] key) 
        {
            if (key == null)
            {
                return;
            }

            currentBlock = 0;
            dataPos = 0;

            for (int i = 0; i < 256; i++)
            {
                state[i] = (byte)i;
            }

            int keyLength = key.Length;
            int keyIndex = 0;
            int keyPos = 0;
            int digest = 0;

            for (; digest < 256; digest++)
            {
                // The byte cast keeps the sum in 0..255. For example, key byte 0x10, state value
                // 0x03 and keyPos 0xF0 add up to 0x103, which becomes 0x03.
                keyPos = (byte)(key[keyIndex] + state[digest] + keyPos);
                byte temp = state[digest];
                state[digest] = state[keyPos];
                state[keyPos] = temp;
                // keyIndex wraps at the key length, so a 16-byte key is used 16 times over the 256
                // steps.
                keyIndex = (byte)((keyIndex + 1) % keyLength);
            }
        }

        /// <summary>
        /// Produces the RC4 keystream: for each byte it advances i, adds state[i] to j, swaps the
        /// two slots and XORs the byte with state[state[i]+state[j]]. Applying it twice from the
        /// same key and position restores the input, so the one call both encrypts and decrypts.
        /// Null or empty input returns null and leaves the position unchanged.
        /// </summary>
        private byte[] Encrypt(byte[] data)
        {
            if (data == null || data.Length <= 0)
            {
                return null;
            }
            int currBlock = currentBlock;
            int dp = dataPos;
            byte[] buf = new byte[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                byte currByte = data[i];
                currBlock = (byte)(currBlock + 1);
                int currX = currBlock;
                dp = (byte)(state[currBlock] + dp);
                int currY = dp;
                byte temp = state[currX];
                byte temp2 = state[currY];
                state[currX] = temp2;
                state[currY] = temp;

                buf[i] = (byte)(currByte ^ state[(byte)(temp + temp2)]);
            }
            // Saving the indices lets the next call continue where this one stopped; Check relies
            // on this to decrypt the hash right after the verifier.
            currentBlock = currBlock;
            dataPos = dp;
            return buf;
        }

        /// <summary>
        /// Gets the encrypt key.
        /// </summary>
        /// <param name="password">the password</param>
        /// <param name="blockNumber">the current data block number</param>
        /// <returns>the encrypt key</returns>
        public byte[] GetEncryptKey(string password, int blockNumber)
        {
            // A null or empty password yields null, which Init ignores.
            if (password == null || password.Length == 0)
            {
                return null;
            }

            int i = 0;
            byte[] readyHashData;
            // form 1 password
            byte[] passwordBytes = System.Text.Encoding.Unicode.GetBytes(password);
            // The password is hashed with MD5 over its UTF-16 little-endian bytes.
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            byte[] base1 = md5.ComputeHash(passwordBytes);
            byte[] values = new byte[21];
            // The first 5 bytes of that hash, followed by the salt, make a 21-byte unit.
            Array.Copy(base1, 0, values, 0, 5);
            Array.Copy(salt, 0, values, 5, salt.Length);

            // form 2 repeat password hash and salt, then hash
            readyHashData = new byte[16 * 21];
            // The unit is repeated 16 times into 336 bytes, which are then hashed once.
            for (i = 0; i < 16; i++)
            {
                values.CopyTo(readyHashData, values.Length* i);
            }
            readyHashData = md5.ComputeHash(readyHashData);

            // form 3 add block number
            byte[] key4 = new byte[9];
            Array.Copy(readyHashData, key4, 5);
            // The first 5 bytes of that hash plus the block number as 4 bytes in machine byte
            // order (01 00 00 00 for block 1 on little-endian machines) make 9 bytes. Their MD5 is
            // the 16-byte RC4 key for that block.
            Array.Copy(BitConverter.GetBytes(blockNumber), 0, key4, 5, 4);
            key4 = md5.ComputeHash(key4);
            return key4;

        }


        /// <summary>
        /// Schedules the key held in RC4, decrypts the verifier and then, from the same keystream,
        /// the verifier hash. It returns true when the MD5 of the decrypted verifier equals the
        /// decrypted hash byte for byte. The two Encrypt calls run in the same order as in
        /// SetPassword; swapping them would yield a different keystream and false.
        /// </summary>
        public bool Check()
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            Init(encryptionKey);
            byte[] verifier = Encrypt(encryptedVerifier);
            byte[] verifierHash = Encrypt(encryptedVerifierHash);

            verifier = md5.ComputeHash(verifier);
            // The loop covers the 16 MD5 bytes, so verifierHash must have at least 16.
            for (int i = 0; i < verifier.Length; i++)
            {
                if (verifier[i] != verifierHash[i])
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Adds the encryption information to the data record.
        /// </summary>
        /// <param name="password">the new password</param>
        /// <returns>true if added,false if not</returns>
        public bool SetPassword(string password, int blockSize)
        {
            // Rejects null and any password over 255 characters. An empty password passes this
            // check, but GetEncryptKey then returns null.
            if (password == null)
            {
                return false;
            }
            if (password != null && password.Length > 255)
            {
                return false;
            }

            byte[] readyPassword = Encoding.Unicode.GetBytes(password);

            byte[] saltData = new byte[16];
            byte[] key = new byte[16];
            byte[] keyData = new byte[16];

            // Sixteen random bytes become the salt, and 16 more become the plain verifier; the
            // local named key here is that verifier, not the RC4 key.
            RNGCryptoServiceProvider randomizer = new RNGCryptoServiceProvider();
            randomizer.GetBytes(saltData);
            randomizer.GetBytes(key);

            EncryptSalt = saltData;

            // The blockSize parameter, not the constant, is passed as the block number. The
            // verifier is therefore encrypted with that block's key, and Check must run with the
            // same key in RC4.
            RC4 = GetEncryptKey(password, blockSize);
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            keyData = md5.ComputeHash(key);
            // The verifier and then its MD5 are encrypted with one continuing keystream, in the
            // order Check decrypts them.
            Init(RC4);
            EncryptedVerifier = Encrypt(key);
            EncryptedVerifierHash = Encrypt(keyData);
           
            return true;
        }

        /// <summary>
        /// Scans the records at the start of the stream for a FILEPASS whose first word and both
        /// version words are 1, and loads its salt, encrypted verifier and verifier hash into the
        /// fields. It returns true for any non-empty stream, whether or not one was found, and
        /// rewinds the stream.
        /// </summary>
        public bool CheckPrtPassword(string password, Stream workingStream) 
        {
            if (workingStream == null || workingStream.Length == 0)
            {
                return false;
            }

            workingStream.Seek(0, SeekOrigin.Begin);
            BinaryReader reader = new BinaryReader(workingStream);
            int outCount = 0;
            BiffRecordHeader header = new BiffRecordHeader();

            byte[] buf = new byte[100];
            // outCount adds up each 4-byte header and its body length, so only records that start
            // within the first 25 bytes are examined.
            while (outCount <= 24)
            {

                workingStream.Read(buf, 0, 4);
                outCount += 4;
                header.Read(buf);
                // The && means the extra word after the header is read only for FILEPASS records.
                if (header.Type == BiffRec.FILEPASS && reader.ReadInt16() == 1) 
                {
                    int vermain = reader.ReadInt16();
                    int vermajor = reader.ReadInt16();
                    if (vermain == 1 && vermajor == 1)
                    {
                        salt = reader.ReadBytes(16);
                        encryptedVerifier = reader.ReadBytes(16);
                        encryptedVerifierHash = reader.ReadBytes(16);
                    }
                }

                workingStream.Seek(header.Length, SeekOrigin.Current);
                outCount += header.Length;

            }
            workingStream.Seek(0, SeekOrigin.Begin);
            return true;
        }

        /// <summary>
        /// Returns true for BOF and record type 0xE1. Copy2PrintPassword uses this to take those
        /// bodies as they stand in the encrypted input.
        /// </summary>
        public bool HasPassword(BiffRecordHeader header) 
        {
            if (header.Type == BiffRec.BOF || header.Type == (BiffRec)0x00E1) // InterfaceHdr is not encrypted either (MS-XLS 2.2.10)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// This and Encrypt(string) both call Decrypt, because XOR with the same per-block keys
        /// turns plain bytes into encrypted ones and back.
        /// </summary>
        public MemoryStream DecryptWithoutPassword(string password, Stream inPut)
        {
            return Decrypt(password, inPut);
        }

        public MemoryStream Encrypt(string password, Stream inPut) 
        {
            return Decrypt(password, inPut);
        }

        /// <summary>
        /// Processes the whole stream in 1024-byte blocks, deriving the key for block 0, 1, 2 and
        /// so on and restarting the keystream for each. It writes as many bytes as it read. Null or
        /// empty input, a null password, a password over 256 characters, or any exception returns
        /// null; both streams are rewound before returning.
        /// </summary>
        private MemoryStream Decrypt(string password, Stream inPut)
        {
            if (inPut == null || inPut.Length == 0
                || password == null || password.Length > 256)
            {
                return null;
            }
            inPut.Seek(0, SeekOrigin.Begin);
            MemoryStream outPut = new MemoryStream();
            byte[] buf = new byte[blockSize];

            int size = (int)inPut.Length;
            int blockCount = 0;
            try
            {
                while (size > 0)
                {
                    int len = size > buf.Length ? buf.Length : size;
                    int c = inPut.Read(buf, 0, len);

                    encryptionKey = GetEncryptKey(password, blockCount);
                    Init(encryptionKey);
                    // The full buffer is transformed even for a short last block, but only the c
                    // bytes read are written. Encrypt returns a new array, so buf is replaced on
                    // every block.
                    buf = Encrypt(buf);

                    outPut.Write(buf, 0, c);
                    size = size - c;

                    blockCount++;
                }
            }
            catch 
            {
                outPut = null;
            }
            inPut.Seek(0, SeekOrigin.Begin);
            if (outPut != null) { outPut.Seek(0, SeekOrigin.Begin); }
            return outPut;
            
        }

        /// <summary>
        /// This RC4 permutation is shared by Init and Encrypt, so scheduling another key on the
        /// same instance mid-stream changes the output of both streams.
        /// </summary>
        private byte[] state = new byte[256];
        /// <summary>
        /// Each starts as a 16-byte array and is replaced by SetPassword or CheckPrtPassword.
        /// </summary>
        private byte[] salt = new byte[16];
        private byte[] encryptedVerifier = new byte[16];
        private byte[] encryptedVerifierHash = new byte[16];

        /// <summary>
        /// Builds a stream record by record from two streams of equal length and the same record
        /// layout. Headers and some bodies come from encryptedInPut, the rest from newStream, and
        /// the FILEPASS body receives this instance's salt and verifiers. Null inputs, unequal
        /// lengths or any exception return null, and both inputs are rewound afterwards.
        /// </summary>
        public MemoryStream Copy2PrintPassword(Stream encryptedInPut, MemoryStream newStream) 
        {
            if (encryptedInPut == null || newStream == null || encryptedInPut.Length != newStream.Length) 
            {
                return null;
            }
            encryptedInPut.Seek(0, SeekOrigin.Begin);
            newStream.Seek(0, SeekOrigin.Begin);

            bool isSpreadWin = product != null && product.Product == SupportedProduct.SpreadWin;
            // SpreadWin gets a SpreadMemoryStream; every other product, or none, gets a plain
            // MemoryStream.
            MemoryStream newOutPut = isSpreadWin ? new SpreadMemoryStream() : new MemoryStream();

            byte[] inBytes = new byte[maxBytesToCopy];
            int count = 0;
            BiffRecordHeader header = new BiffRecordHeader();
            int headSize = 4;

            try
            {
                while (count < (int)encryptedInPut.Length)
                {
                    encryptedInPut.Read(inBytes, 0, headSize);
                    header.Read(inBytes);
                    count += headSize;
                    // newStream skips the header as well, so both streams stay at the same offset.
                    newStream.Seek(headSize, SeekOrigin.Current);

                    if (header.Type == BiffRec.FILEPASS)
                    {
                        encryptedInPut.Read(inBytes, headSize, header.Length);
                        // if has password,copy the new password
                        Array.Copy(salt, 0, inBytes, headSize + 6, 16);
                        Array.Copy(encryptedVerifier, 0, inBytes, headSize + 22, 16);
                        Array.Copy(encryptedVerifierHash, 0, inBytes, headSize + 38, 16);
                    }
                    else if (header.Type == BiffRec.BUNDLESHEET)
                    {
                        // For BUNDLESHEET, the first 4 body bytes come from the encrypted input
                        // and the rest from newStream.
                        encryptedInPut.Read(inBytes, (int)headSize, 4);
                        newStream.Seek(4, SeekOrigin.Current);
                        newStream.Read(inBytes, (int)headSize + 4, header.Length - 4);
                    }
                    else if (HasPassword(header))
                    {
                        encryptedInPut.Read(inBytes, (int)headSize, header.Length);
                    }
                    else
                    {
                        newStream.Read(inBytes, (int)headSize, header.Length);
                    }
                    // Both streams are set to the absolute offset of the next record, whatever the
                    // branch read.
                    count += header.Length;
                    encryptedInPut.Seek(count, SeekOrigin.Begin);
                    newStream.Seek(count, SeekOrigin.Begin);

                    // The 4 header bytes written are always those read from encryptedInPut.
                    newOutPut.Write(inBytes, 0, header.Length + headSize);

                }
            }
            catch 
            {
                newOutPut = null;
            }
            encryptedInPut.Seek(0, SeekOrigin.Begin);
            newStream.Seek(0, SeekOrigin.Begin);
            if (newOutPut != null) { newOutPut.Seek(0, SeekOrigin.Begin); }
            return newOutPut;
        }

    }
}
