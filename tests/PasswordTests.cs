/*
 * Drives internal password classes through reflection, since they are not public. A generic Call
 * helper picks a method by name and argument count, and two helpers wrap the calls for opening an
 * encrypted package and for decrypting an RC4-encrypted Workbook stream. One test encrypts bytes
 * and checks that the result is a compound file that opens with the exact password only. The
 * others open files from the data folder, then re-encrypt a decrypted workbook with a new password
 * and compare the records that follow FILEPASS.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using Xunit;

// Passwords: ECMA-376 package encryption (PackageEncryption) and the .xls RC4 password (Standard97), the internal classes
// ExcelFileHandler calls, driven the way it calls them.
public class PasswordTests
{
    /// <summary>
    /// BiffRec is public, so it is used only to reach the assembly that holds the internal types.
    /// </summary>
    static readonly Assembly Library = typeof(FarPoint.Excel.BiffRec).Assembly;
    static readonly Type Encryption = Library.GetType("FarPoint.Excel.PackageEncryption", true);
    /// <summary>
    /// Covers static and instance members, public and not, so GetMethods can see the internal API.
    /// </summary>
    const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance;

    static string Data(string name)
    {
        return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name);
    }

    /// <summary>
    /// Invokes the first method with the given name and number of arguments whose parameters accept
    /// the arguments. A Type target means a static call with a null instance.
    /// </summary>
    static object Call(object target, string name, params object[] args)
    {
        Type type = target as Type ?? target.GetType();
        foreach (MethodInfo method in type.GetMethods(All))
        {
            ParameterInfo[] parameters = method.GetParameters();
            if (method.Name != name || parameters.Length != args.Length)
                continue;
            bool fits = true;
            for (int i = 0; i < args.Length; i++)
                fits &= args[i] == null || parameters[i].ParameterType.GetElementType() != null || parameters[i].ParameterType.IsInstanceOfType(args[i]);
            if (fits)
                return method.Invoke(target is Type ? null : target, args);
        }
        // Reached when no method fits, so a renamed or changed method fails the test here.
        throw new MissingMethodException(type.Name, name);
    }

    // PackageEncryption.Decrypt(file, stream, out decrypted, password, product): the package, or null when it does not open.
    static byte[] Open(string file, Stream stream, string password)
    {
        // The third slot is the out parameter; Invoke writes the decrypted stream back into
        // args[2].
        object[] args = { file, stream, null, password, null };
        bool opened = (bool) Encryption.GetMethod("Decrypt", All).Invoke(null, args);
        // Success and a filled output must agree: true only with a stream, false only without.
        Assert.Equal(opened, args[2] != null);
        return opened ? ((MemoryStream) args[2]).ToArray() : null;
    }

    // The calls ExcelFileHandler.OpenBiff makes on an encrypted Workbook stream.
    static byte[] DecryptWorkbook(Stream workbook, string password)
    {
        // Standard97 takes one constructor argument, given here as null.
        object rc4 = Activator.CreateInstance(Library.GetType("FarPoint.Excel.Standard97", true), new object[] { null });
        Call(rc4, "CheckPrtPassword", password, workbook);
        // The key made from the password and 0 is stored in the RC4 property before Check runs.
        rc4.GetType().GetProperty("RC4").SetValue(rc4, Call(rc4, "GetEncryptKey", password, 0));
        // A wrong password fails Check, and the helper returns null instead of decrypting.
        if (!(bool) Call(rc4, "Check"))
            return null;
        // The result of DecryptWithoutPassword is passed to Copy2PrintPassword together with the
        // original stream.
        return ((MemoryStream) Call(rc4, "Copy2PrintPassword", workbook, Call(rc4, "DecryptWithoutPassword", password, workbook))).ToArray();
    }

    [Fact]
    public void PackageEncryptedWithAPasswordIsACompoundFileThatOpensWithThatPasswordOnly()
    {
        // The same (i * 7) byte pattern lets the decrypted result be compared byte for byte.
        byte[] package = new byte[10000];
        for (int i = 0; i < package.Length; i++)
            package[i] = (byte) (i * 7);
        // Encrypt takes an input stream, an out stream filled in args[1], and the password.
        object[] args = { new MemoryStream(package), null, "pw" };
        Assert.True((bool) Encryption.GetMethod("Encrypt", All).Invoke(null, args));
        byte[] encrypted = ((MemoryStream) args[1]).ToArray();

        object storage = Activator.CreateInstance(Library.GetType("CompoundFile", true), new object[] { null });
        Assert.True((bool) Call(storage, "Read", new MemoryStream(encrypted)));
        // The encrypted output must hold both streams at the root.
        Assert.True((bool) Call(storage, "HasStream", "EncryptionInfo", Call(storage, "GetRootName")));
        Assert.True((bool) Call(storage, "HasStream", "EncryptedPackage", Call(storage, "GetRootName")));

        Assert.Equal(package, Open(null, new MemoryStream(encrypted), "pw"));
        // Passwords are compared by case: "pW" does not open a package encrypted with "pw".
        Assert.Null(Open(null, new MemoryStream(encrypted), "pW"));
        Assert.Null(Open(null, new MemoryStream(encrypted), "VelvetSweatshop"));
    }

    [Fact]
    public void XlsxEncryptedByLibreOfficeOpensWithItsPassword()
    {
        // Here a file path is given and the stream is null.
        byte[] package = Open(Data("standard_pw.xlsx"), null, "pw");
        // The decrypted package starts with the ZIP local header signature.
        Assert.Equal("PK\u0003\u0004", Encoding.ASCII.GetString(package, 0, 4));
        Assert.Null(Open(Data("standard_pw.xlsx"), null, "VelvetSweatshop"));
        // a package that is no compound file is not an encrypted one
        Assert.Null(Open(null, new MemoryStream(package), "pw"));
    }

    [Fact]
    public void XlsFromLibreOfficeDecryptsWithItsRc4PasswordAndEncryptsWithANewOne()
    {
        object storage = Activator.CreateInstance(Library.GetType("CompoundFile", true), new object[] { null });
        using (FileStream file = File.OpenRead(Data("rc4_pw.xls")))
            Assert.True((bool) Call(storage, "Read", file));
        Stream workbook = (Stream) Call(storage, "GetStream", "Workbook");
        // The same stream is decrypted twice below, so the helper must not leave it in a state
        // that breaks the second call.
        Assert.Null(DecryptWorkbook(workbook, "wrong"));

        byte[] plain = DecryptWorkbook(workbook, "pw");
        Assert.Contains("secret", Encoding.ASCII.GetString(plain));
        // BOF (20 bytes) and FILEPASS (58) stay as they were; InterfaceHdr is not encrypted: codepage 1200
        byte[] filePass = new byte[6];
        // The BOF record is a 4-byte header and 16 bytes of data, so FILEPASS begins at offset 20.
        Array.Copy(plain, 20, filePass, 0, 6);
        // Type 0x2F, length 54, then encryption type 1, which is RC4.
        Assert.Equal(new byte[] { 0x2F, 0, 54, 0, 1, 0 }, filePass);
        // FILEPASS ends at 20 + 4 + 54 = 78; the InterfaceHdr header takes 4 more bytes, so its
        // codepage is at 82, and 1200 is UTF-16.
        Assert.Equal(1200, BitConverter.ToUInt16(plain, 82));

        // ExcelFileHandler.SaveBiff: SetPassword, Encrypt, Copy2PrintPassword
        object rc4 = Activator.CreateInstance(Library.GetType("FarPoint.Excel.Standard97", true), new object[] { null });
        Call(rc4, "SetPassword", "new", 0);
        Assert.True((bool) Call(rc4, "Check"));
        MemoryStream input = new MemoryStream(plain);
        // Encrypt reads the plain records, and Copy2PrintPassword is given the same input together
        // with the encrypted result.
        Stream encrypted = (Stream) Call(rc4, "Copy2PrintPassword", input, Call(rc4, "Encrypt", "new", input));
        Assert.DoesNotContain("secret", Encoding.ASCII.GetString(((MemoryStream) encrypted).ToArray()));
        // The old password no longer opens the re-encrypted stream.
        Assert.Null(DecryptWorkbook(encrypted, "pw"));
        // the same records, the FILEPASS record now with the new password's salt and verifier
        Assert.Equal(plain.Skip(78), DecryptWorkbook(encrypted, "new").Skip(78));
    }
}
