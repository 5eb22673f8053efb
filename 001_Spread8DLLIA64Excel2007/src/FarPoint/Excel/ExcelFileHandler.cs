/*
 * Reads and writes Excel workbooks in two formats: binary records kept inside a compound file, and
 * the zip-based XML package. The cell content itself goes to reader and writer callbacks given to
 * the constructor. Open checks whether the input is a compound file and may decrypt it first. It
 * then runs either OpenBiff (compound storage, version check, optional record decryption,
 * Biff8Reader) or ExcelXMLFile.Read. Both paths keep what they opened (storage, record cache, zip
 * package) in fields, which a later Save with DocumentCaching reuses; saving builds the output in
 * memory and encrypts it when a password is given. ParallelHelper holds one process-wide semaphore
 * sized to the processor count.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Resources;
using System.Security.Permissions;
using System.Threading;
using go = GrapeCity.Office.Package;
namespace FarPoint.Excel
{
/// <summary>
/// One instance keeps state between calls: Open fills the caches that a later caching Save reuses,
/// and the IsExcelFile/IsExcelStream probes can fill the package cache. No locking is done, and
/// almost every call writes instance fields.
/// </summary>
public class ExcelFileHandler
{
  /// <summary>
  /// Grid limits for each format, exposed for callers; nothing in this class reads them.
  /// </summary>
  public const int EXCEL2003_MAXCOLUMNCOUNT = 256;
  public const int EXCEL2003_MAXROWCOUNT = 65536;
  public const int EXCEL2007_MAXCOLUMNCOUNT = 16384;
  public const int EXCEL2007_MAXROWCOUNT = 1048576;
  /// <summary>
  /// Used in place of an empty password whenever the binary reader supports protection, so files
  /// encrypted with this default open and save without the caller giving a password.
  /// </summary>
  private const string DefaultPassword = "VelvetSweatshop";
  internal Stream dataStream;
  /// <summary>
  /// Receives binary workbook content; it is also probed for IProtectionSupport, ISupportedProduct
  /// and IOptimizedExcel, which change decryption, product-specific storage and the stop call after
  /// reading.
  /// </summary>
  internal IExcelBiffRead biffReader;
  /// <summary>
  /// Produces binary content on save; Finish is called on it after every Save, whatever the format.
  /// </summary>
  internal IExcelBiffWrite biffWriter;
  /// <summary>
  /// Tells which format is being read while a read runs; OpenBiff and Open reset it to None, but a
  /// successful XML probe leaves it at OOXML.
  /// </summary>
  private ExcelWorkbookType openingWorkbookType;
  internal IExcelRead xmlReader;
  internal IExcelWrite xmlWriter;
  /// <summary>
  /// Set by package decryption in Open and by a save given a usable password; nothing here sets it
  /// back to false, and SaveOpenXml(Stream) passes it to the XML writer.
  /// </summary>
  private bool isEncrypted;
  /// <summary>
  /// Storage from the last binary read, replaced on every OpenBiff; a caching save starts from its
  /// Copy instead of from empty storage.
  /// </summary>
  private CompoundFile compoundFile;
  /// <summary>
  /// Record cache from Biff8Reader, handed to BiffWriter on a caching save over an opened binary
  /// file.
  /// </summary>
  private SubstreamContainer biffCache;
  /// <summary>
  /// Zip package from the last XML read or probe, reused by the next probe or by a caching XML
  /// save.
  /// </summary>
  private go.ZipPackage packageCache;
  /// <summary>
  /// Parts returned by the last XML read, passed into the next one.
  /// </summary>
  private PackagePartReader packageParts;
  /// <summary>
  /// Name the cached package came from; IsExcelFile reuses the package only for the same name, and
  /// it is recorded only for Document products.
  /// </summary>
  private string cachedFileName;
  /// <summary>
  /// Created lazily by GetResources and shared by all instances.
  /// </summary>
  internal static FarPoint.Localization.LocalizationResourceManager resources;

    public bool IsExcelFile(string fileName)
    {
      bool isBIFF = true;
      return this.IsExcelFile(fileName, ref isBIFF);
    }

    /// <summary>
    /// Tries the binary format first with checkOnly set, which only opens the compound storage and
    /// checks the workbook stream's version; a result of 0 means binary. Otherwise the file is
    /// checked as an XML package. For Document products the package found is cached under the file
    /// name, and a repeat call for that name hands it back to the reader.
    /// </summary>
    [FileIOPermission(SecurityAction.LinkDemand)]
    public bool IsExcelFile(string fileName, ref bool isBIFF)
    {
      long result = this.OpenBiff(fileName, (Stream) null, -1, (ArrayList) null, true, ExcelOpenFlags.NoFlagsSet, (string) null);
      // Finish runs whether the binary probe matched or not, so the reader is closed before any
      // XML attempt.
      this.FinishReading();
      isBIFF = result == 0L;
      if (isBIFF)
        return isBIFF;
      ExcelXMLFile handler = new ExcelXMLFile();
      ISupportedProduct supportedProduct = this.biffReader as ISupportedProduct;
      // Non-Document products get a plain XML check and nothing is cached.
      if (supportedProduct == null || supportedProduct.Product != SupportedProduct.Document)
        return handler.Read((IExcelRead) null, fileName, (Stream) null, -1, (ArrayList) null, true, ExcelOpenFlags.NoFlagsSet);
      if (this.cachedFileName == fileName)
        handler.SetPackage(this.packageCache);
      bool isExcelFile = handler.Read((IExcelRead) null, fileName, (Stream) null, -1, (ArrayList) null, true, ExcelOpenFlags.NoFlagsSet);
      if (isExcelFile)
      {
        this.packageCache = handler.GetPackage();
        this.openingWorkbookType = ExcelWorkbookType.OOXML;
        this.cachedFileName = fileName;
      }
      return isExcelFile;
    }

    public bool IsExcelStream(Stream stream)
    {
      bool isBiff = true;
      return this.IsExcelStream(stream, ref isBiff);
    }

    /// <summary>
    /// Stream variant of the same probe. An encrypted XML package is a compound file holding
    /// EncryptionInfo and EncryptedPackage streams, which the binary probe reports as not binary;
    /// that case is accepted here as Excel without further reading.
    /// </summary>
    public bool IsExcelStream(Stream stream, ref bool isBIFF)
    {
      bool notBiff = this.OpenBiff((string) null, stream, -1, (ArrayList) null, true, ExcelOpenFlags.NoFlagsSet, (string) null) != 0L;
      isBIFF = !notBiff;
      if (isBIFF)
        return isBIFF;
      // Rewinds so the encryption check and the XML reader start at byte 0.
      stream.Seek(0L, SeekOrigin.Begin);
      if (this.compoundFile != null && this.compoundFile.HasStream(EncryptionStreamNames.EncryptionInfo, this.compoundFile.GetRootName()) && this.compoundFile.HasStream(EncryptionStreamNames.EncryptedPackage, this.compoundFile.GetRootName()))
        return true;
      ExcelXMLFile handler = new ExcelXMLFile();
      ISupportedProduct supportedProduct = this.biffReader as ISupportedProduct;
      if (supportedProduct == null || supportedProduct.Product != SupportedProduct.Document)
        return handler.Read((IExcelRead) null, (string) null, stream, -1, (ArrayList) null, true, ExcelOpenFlags.NoFlagsSet);
      // There is no name to match here, so whatever package is cached is offered to the reader.
      handler.SetPackage(this.packageCache);
      bool isExcelStream = handler.Read((IExcelRead) null, (string) null, stream, -1, (ArrayList) null, true, ExcelOpenFlags.NoFlagsSet);
      if (isExcelStream)
      {
        this.packageCache = handler.GetPackage();
        this.openingWorkbookType = ExcelWorkbookType.OOXML;
      }
      return isExcelStream;
    }

    /// <summary>
    /// Opens the file read-only and delegates to the stream variant; a failure to open the file
    /// yields false with isEncrypt false.
    /// </summary>
    [DebuggerStepThrough]
    [FileIOPermission(SecurityAction.LinkDemand)]
    public bool IsExcelFile(string fileName, ref bool isBiff, out bool isEncrypt)
    {
      bool isExcelFile = false;
      isEncrypt = false;
      try
      {
        FileStream fileStream = File.Open(fileName, FileMode.Open, FileAccess.Read);
        isExcelFile = this.IsExcelStream((Stream) fileStream, ref isBiff, out isEncrypt);
        fileStream.Close();
        fileStream.Dispose();
      }
      catch
      {
      }
      return isExcelFile;
    }

    /// <summary>
    /// Adds encryption detection: an encrypted XML package sets isEncrypt and clears isBiff, and a
    /// protected binary workbook is found by CheckPasswordProtected, which signals through an
    /// exception whose message is matched below. Other exceptions are swallowed and the result so
    /// far is returned. The finally block rewinds the stream and finishes the reader on every exit.
    /// </summary>
    [DebuggerStepThrough]
    public bool IsExcelStream(Stream stream, ref bool isBiff, out bool isEncrypt)
    {
      bool isExcelStream = false;
      isEncrypt = false;
      try
      {
        isExcelStream = this.IsExcelStream(stream, ref isBiff);
        if (isExcelStream)
        {
          stream.Seek(0L, SeekOrigin.Begin);
          if (this.compoundFile != null && this.compoundFile.HasStream(EncryptionStreamNames.EncryptionInfo, this.compoundFile.GetRootName()) && this.compoundFile.HasStream(EncryptionStreamNames.EncryptedPackage, this.compoundFile.GetRootName()))
          {
            isEncrypt = true;
            isBiff = false;
          }
          else
            this.CheckPasswordProtected(stream);
        }
      }
      catch (Exception ex)
      {
        if (ex.Message == "PasswordProtected")
        {
          isEncrypt = true;
          // If the signal came before the probe had decided, it is still taken as proof of an
          // Excel file, reported as non-binary.
          if (!isExcelStream)
          {
            isBiff = false;
            isExcelStream = true;
          }
        }
      }
      finally
      {
        stream.Seek(0L, SeekOrigin.Begin);
        this.FinishReading();
      }
      return isExcelStream;
    }

    /// <summary>
    /// The convenience overloads below all lead to the seven-argument Open, passing null for the
    /// stream, sheet list, password or warning list as needed.
    /// </summary>
    [FileIOPermission(SecurityAction.LinkDemand)]
    public bool Open(string fileName, int excelSheetIndex, ExcelOpenFlags openFlags)
    {
      return this.Open(fileName, (Stream) null, (ArrayList) null, excelSheetIndex, openFlags, (string) null);
    }

    [FileIOPermission(SecurityAction.LinkDemand)]
    public bool Open(string fileName, int excelSheetIndex, ExcelOpenFlags openFlags, string password)
    {
      return this.Open(fileName, (Stream) null, (ArrayList) null, excelSheetIndex, openFlags, password);
    }

    public bool Open(string fileName, Stream stream, ArrayList sheetNames, int excelSheetIndex, ExcelOpenFlags openFlags)
    {
      return this.Open(fileName, stream, sheetNames, excelSheetIndex, openFlags, (string) null);
    }

    public bool Open(string fileName, Stream stream, ArrayList sheetNames, int excelSheetIndex, ExcelOpenFlags openFlags, string password)
    {
      return this.Open(fileName, stream, sheetNames, excelSheetIndex, openFlags, password, (ExcelWarningList) null);
    }

    /// <summary>
    /// Returns false for an empty name together with a null or empty stream; a non-empty name takes
    /// precedence over the stream. On the binary path a non-null sheetNames reads names only, and
    /// excelSheetIndex -1 reads every sheet. An ExcelException is recorded in warningList and
    /// turned into false unless it is IncorrectPassword, which is rethrown; other exceptions are
    /// recorded and rethrown. Both failure paths finish the reader and drop the binary cache.
    /// </summary>
    public bool Open(string fileName, Stream stream, ArrayList sheetNames, int excelSheetIndex, ExcelOpenFlags openFlags, string password, ExcelWarningList warningList)
    {
      bool isFile = false;
      bool opened = true;
      if (fileName == null || fileName.Length == 0)
      {
        if (stream == null || stream.Length == 0L)
          return false;
      }
      else
        isFile = true;
      try
      {
        // 0 marks a compound file and 1 anything else, the same convention OpenBiff uses for its
        // result.
        long result = 0;
        if (isFile)
        {
          result = CompoundFile.IsCompoundFile(fileName) ? 0L : 1L;
        }
        else
        {
          result = CompoundFile.IsCompoundFile(stream) ? 0L : 1L;
        }
        // Protection-aware readers always try package decryption, with the default password when
        // none is given; other readers try it only for compound input with a password. On success
        // the decrypted stream replaces the input.
        if (this.biffReader is IProtectionSupport)
        {
          Stream decryptedStream;
          this.isEncrypted = PackageEncryption.Decrypt(fileName, stream, out decryptedStream, string.IsNullOrEmpty(password) ? DefaultPassword : password, this.biffReader as ISupportedProduct);
          if (this.isEncrypted && decryptedStream != null)
            stream = decryptedStream;
        }
        else if (result == 0L && password != null)
        {
          Stream decryptedStream;
          this.isEncrypted = PackageEncryption.Decrypt(fileName, stream, out decryptedStream, password, this.biffReader as ISupportedProduct);
          if (this.isEncrypted && decryptedStream != null)
            stream = decryptedStream;
        }
        // Compound input that was not an encrypted package is read as binary; everything else,
        // decrypted packages included, goes to the XML reader.
        if (result == 0L && !this.isEncrypted)
        {
          if (isFile)
          {
            try
            {
              // Failures are rewrapped with a load-error prefix, except a wrong password and the
              // PasswordProtected signal, which pass through unchanged.
              result = this.OpenBiff(fileName, (Stream) null, excelSheetIndex, sheetNames, false, openFlags, password);
            }
            catch (ExcelException ex)
            {
              if (ex.Code == ExcelExceptionCode.IncorrectPassword)
                throw ex;
              throw new ExcelException(ExceptionStrings.ResourceManager.GetString("PriraLio.FileOpenError") + ex.Message, (Exception) ex);
            }
            catch (Exception ex)
            {
              this.FinishReading();
              this.ClearBiffCache();
              if (ex.Message == "PasswordProtected")
                throw ex;
              throw new ExcelException(ExceptionStrings.ResourceManager.GetString("PriraLio.FileOpenError") + ex.Message, ex);
            }
            // Reached only on success; failures are finished by the catch blocks.
            this.FinishReading();
          }
          else
            result = this.OpenBiff((string) null, stream, excelSheetIndex, sheetNames, false, openFlags, password);
          // A result of 1 means the input held no readable workbook, so Open returns false; other
          // nonzero values become exceptions, a sharing violation when every bit of the mask below
          // is set.
          if (result != 0L)
          {
            if ((result & 2147680288L) == 2147680288L)
              throw new ExcelException(this.GetResourceString("errFileSharingViolation") + fileName, ExcelExceptionCode.SharingViolation, result);
            if (result == 1L)
              return false;
            throw new ExcelException(this.GetResourceString("errFileLoadError") + fileName, ExcelExceptionCode.Unknown, result);
          }
        }
        else
        {
          ExcelXMLFile xlsx = new ExcelXMLFile();
          if (this.isEncrypted)
            xlsx.SetEncrypted(this.isEncrypted);
          ISupportedProduct supportedProduct = this.biffReader as ISupportedProduct;
          try
          {
            try
            {
              // Set only for the duration of the read; the finally resets it to None whether or
              // not Read throws.
              this.openingWorkbookType = ExcelWorkbookType.OOXML;
              // Parts from a previous XML open are passed in, and the parts after this read are
              // stored back below.
              xlsx.SetPackageParts(this.packageParts);
              opened = xlsx.Read(this.xmlReader, fileName, stream, excelSheetIndex, sheetNames, false, openFlags);
            }
            catch (ExcelException ex)
            {
              if (ex.Code == ExcelExceptionCode.IncorrectPassword)
                throw ex;
              throw new ExcelException(this.GetResourceString("errFailedOnFileOpen") + ex.Message, (Exception) ex);
            }
          }
          finally
          {
            this.openingWorkbookType = ExcelWorkbookType.None;
          }
          // Kept for a later caching save; the file name is recorded only for Document products,
          // which lets IsExcelFile reuse the package for that name.
          this.packageCache = xlsx.GetPackage();
          if (supportedProduct != null && supportedProduct.Product == SupportedProduct.Document)
            this.cachedFileName = fileName;
          this.packageParts = xlsx.GetPackageParts();
          // Thrown inside the try, so the catch below records the warning, clears the binary cache
          // and returns false.
          if (!opened)
            throw new ExcelException(fileName + this.GetResourceString("errNotStructuredStorageFile"), ExcelExceptionCode.NotStructuredStorage);
        }
        return opened;
      }
      catch (ExcelException ex)
      {
        opened = false;
        if (warningList != null)
          warningList.AddWarning(ex.Message, ExcelWarningCode.CannotOpen);
        this.FinishReading();
        this.ClearBiffCache();
        // Only a wrong password escapes as an exception; any other ExcelException leaves Open
        // returning false.
        if (ex.Code == ExcelExceptionCode.IncorrectPassword)
          throw ex;
      }
      catch (Exception ex)
      {
        opened = false;
        if (warningList != null)
          warningList.AddWarning(ex.Message, ExcelWarningCode.CannotOpen);
        this.FinishReading();
        this.ClearBiffCache();
        throw ex;
      }
      return opened;
    }

    /// <summary>
    /// Always writes the binary format, since no flags are taken.
    /// </summary>
    public bool Save(Stream stream)
    {
      long result = this.SaveBiff(stream, ExcelSaveFlags.NoFlagsSet);
      this.biffWriter.Finish();
      return result == 0L;
    }

    public bool Save(Stream stream, ExcelSaveFlags saveFlags)
    {
      return this.Save(stream, saveFlags, (string) null);
    }

    /// <summary>
    /// For XML with a password of 1 to 255 characters, the package is written to a temporary memory
    /// stream and encrypted, then copied to the caller's stream; if encryption fails nothing
    /// reaches the caller's stream and the result is false. Longer passwords save the XML
    /// unencrypted. The binary path hands the password to SaveBiff, which uses the same length rule
    /// for SetEncrypt. Returns true only when writing and any encryption both succeed.
    /// </summary>
    public bool Save(Stream stream, ExcelSaveFlags saveFlags, string password)
    {
      bool saved = true;
      long result = 0;
      Stream output = stream;
      if ((saveFlags & ExcelSaveFlags.UseOOXMLFormat) == ExcelSaveFlags.UseOOXMLFormat)
      {
        if (!string.IsNullOrEmpty(password) && password.Length > 0 && password.Length < 256)
        {
          this.isEncrypted = true;
          stream = (Stream) new MemoryStream();
        }
        result = this.SaveOpenXml(stream, saveFlags);
      }
      else
        result = this.SaveBiff(stream, saveFlags, password);
      // Called on both paths, so biffWriter must be non-null even for an XML save.
      this.biffWriter.Finish();
      if ((saveFlags & ExcelSaveFlags.UseOOXMLFormat) == ExcelSaveFlags.UseOOXMLFormat && !string.IsNullOrEmpty(password))
      {
        if (password.Length < 256)
        {
          stream.Seek(0L, SeekOrigin.Begin);
          MemoryStream outputStream;
          saved = PackageEncryption.Encrypt(stream, out outputStream, password);
          if (saved && outputStream != null)
            outputStream.WriteTo(output);
        }
      }
      return saved && result == 0L;
    }

    [FileIOPermission(SecurityAction.LinkDemand)]
    public bool Save(string fileName, ExcelSaveFlags saveFlags)
    {
      return this.Save(fileName, saveFlags, (string) null);
    }

    /// <summary>
    /// Same flow for a file. An unencrypted XML save writes straight to the file; with a password
    /// the package is built in memory and the file is created only after encryption succeeds. A
    /// nonzero writer result is thrown rather than returned, with the sharing-violation mask mapped
    /// to its own code.
    /// </summary>
    [FileIOPermission(SecurityAction.LinkDemand)]
    public bool Save(string fileName, ExcelSaveFlags saveFlags, string password)
    {
      bool saved = true;
      long result = 0;
      MemoryStream memoryStream = new MemoryStream();
      if ((saveFlags & ExcelSaveFlags.UseOOXMLFormat) == ExcelSaveFlags.UseOOXMLFormat)
      {
        if (!string.IsNullOrEmpty(password) && password.Length > 0 && password.Length < 256)
        {
          this.isEncrypted = true;
          result = this.SaveOpenXml((Stream) memoryStream, saveFlags);
        }
        else
          result = this.SaveOpenXml(fileName, saveFlags);
      }
      else
        result = this.SaveBiff(fileName, saveFlags, password);
      this.biffWriter.Finish();
      if ((saveFlags & ExcelSaveFlags.UseOOXMLFormat) == ExcelSaveFlags.UseOOXMLFormat && !string.IsNullOrEmpty(password) && password.Length < 256)
      {
        memoryStream.Seek(0L, SeekOrigin.Begin);
        MemoryStream outputStream;
        saved = PackageEncryption.Encrypt(memoryStream, out outputStream, password);
        if (saved && outputStream != null)
        {
          // FileMode.Create truncates any existing file, so no bytes from a longer earlier file
          // remain after the encrypted package.
          using (FileStream fileStream = File.Open(fileName, FileMode.Create, FileAccess.ReadWrite))
            outputStream.WriteTo((Stream) fileStream);
        }
      }
      if (result != 0L)
      {
        if ((result & 2147680288L) == 2147680288L || (result & 2147680288L) == 2147680289L)
          throw new ExcelException(this.GetResourceString("errFileSharingViolation") + fileName, ExcelExceptionCode.SharingViolation, result);
        throw new ExcelException(this.GetResourceString("errFileSaveError") + fileName, ExcelExceptionCode.Unknown, result);
      }
      return saved;
    }

    public ExcelWorkbookType OpeningWorkbookType
    {
      get
      {
        return this.openingWorkbookType;
      }
    }

    /// <summary>
    /// Leaves every callback null; XmlRead can set the XML reader afterwards.
    /// </summary>
    public ExcelFileHandler()
    {
    }

    /// <summary>
    /// One object may act as any mix of the four callbacks; each field is filled when the object
    /// implements that interface, so a class implementing all four serves reading and writing of
    /// both formats.
    /// </summary>
    public ExcelFileHandler(object reader)
    {
      if (reader is IExcelBiffRead)
      {
        this.biffReader = (IExcelBiffRead) reader;
        if (reader is IExcelRead)
          this.xmlReader = (IExcelRead) reader;
      }
      else if (reader is IExcelRead)
        this.xmlReader = (IExcelRead) reader;
      if (reader is IExcelBiffWrite)
        this.biffWriter = (IExcelBiffWrite) reader;
      if (!(reader is IExcelWrite))
        return;
      this.xmlWriter = (IExcelWrite) reader;
    }

    [CLSCompliant(false)]
    public IExcelRead XmlRead
    {
      set
      {
        this.xmlReader = value;
      }
    }

    /// <summary>
    /// Tells the binary reader the read is over; does nothing when there is no reader.
    /// </summary>
    private void FinishReading()
    {
      if (this.biffReader != null)
        this.biffReader.Finish();
    }

    /// <summary>
    /// New storage for a binary save gets empty summary and document-summary streams next to the
    /// workbook stream added later.
    /// </summary>
    private static void InitializeStorage(CompoundFile storage)
    {
      if (storage == null)
        throw new ArgumentNullException();
      MemoryStream firstStream = new MemoryStream(64);
      storage.AddStream(WorkbookStreamNames.SummaryInformation, (Stream) firstStream);
      MemoryStream secondStream = new MemoryStream(64);
      storage.AddStream(WorkbookStreamNames.DocumentSummaryInformation, (Stream) secondStream);
    }

    /// <summary>
    /// Drops the binary storage and record cache so a later save starts from empty storage instead
    /// of a failed read.
    /// </summary>
    private void ClearBiffCache()
    {
      this.compoundFile = (CompoundFile) null;
      this.biffCache = (SubstreamContainer) null;
    }

    private void ClearOpenXmlCache()
    {
      this.packageCache = (go.ZipPackage) null;
    }

    internal void ClearCache()
    {
      this.ClearBiffCache();
      this.ClearOpenXmlCache();
    }

    /// <summary>
    /// Shares the other handler's storage, record cache and package by reference, so a caching save
    /// from this handler can reuse a file opened by the other; package parts and the cached name
    /// are not taken.
    /// </summary>
    public void CopyOpeningExcelFilesFrom(ExcelFileHandler excelFileHandler)
    {
      if (excelFileHandler == null)
        throw new ArgumentNullException("excelFileHandler");
      this.biffCache = excelFileHandler.biffCache;
      this.compoundFile = excelFileHandler.compoundFile;
      this.packageCache = excelFileHandler.packageCache;
    }

    /// <summary>
    /// Builds the string table from the assembly holding BiffWriter on first use and returns that
    /// instance afterwards.
    /// </summary>
    public static ResourceManager GetResources()
    {
      if (FarPoint.Excel.ExcelFileHandler.resources == null)
      {
        FarPoint.Excel.ExcelFileHandler.resources = new FarPoint.Localization.LocalizationResourceManager("ExcelStrings", typeof (BiffWriter).Assembly);
      }
      return (ResourceManager) FarPoint.Excel.ExcelFileHandler.resources;
    }

    /// <summary>
    /// Message lookup for every exception text raised here.
    /// </summary>
    private string GetResourceString(string name)
    {
      if (FarPoint.Excel.ExcelFileHandler.resources == null)
        FarPoint.Excel.ExcelFileHandler.resources = (FarPoint.Localization.LocalizationResourceManager) FarPoint.Excel.ExcelFileHandler.GetResources();
      return FarPoint.Excel.ExcelFileHandler.resources.GetString(name);
    }

    internal long OpenBiff(Stream stream, ExcelOpenFlags openFlags)
    {
      return this.OpenBiff((string) null, stream, -1, (ArrayList) null, false, openFlags, (string) null);
    }

    internal long OpenBiff(Stream stream, int sheetIndex, ExcelOpenFlags openFlags)
    {
      return this.OpenBiff((string) null, stream, sheetIndex, (ArrayList) null, false, openFlags, (string) null);
    }

    /// <summary>
    /// Core binary read. Returns 0 on success and 1 when the input is not a compound file, has no
    /// workbook stream or did not read to completion; wrong or missing passwords and unreadable
    /// streams are thrown instead. With checkOnly it stops after the version check, leaving
    /// compoundFile filled for the callers' encryption checks. A file given by name is opened and
    /// closed here; a caller's stream stays open and is rewound.
    /// </summary>
    internal long OpenBiff(string fileName, Stream stream, int sheetIndex, ArrayList sheetNames, bool checkOnly, ExcelOpenFlags openFlags, string password)
    {
      try
      {
        this.openingWorkbookType = ExcelWorkbookType.BIFF;
        Biff8Reader reader = (Biff8Reader) null;
        BiffReadResult status = BiffReadResult.Done;
        bool ownsStream = false;
        // Replaced on every call, probes included, so the field reflects the most recent read.
        this.compoundFile = new CompoundFile(this.biffReader as ISupportedProduct);
        if (fileName != null && fileName.Length > 0)
        {
          stream = (Stream) File.Open(fileName, FileMode.Open, FileAccess.Read);
          ownsStream = true;
        }
        if (stream == null)
          return 1L;
        try
        {
          this.compoundFile.Read(stream);
          // The data store storage is dropped right after reading, so a caching save that copies
          // this storage does not carry it.
          this.compoundFile.RemoveStorage(WorkbookStreamNames.MsoDataStore, this.compoundFile.GetRootName());
        }
        catch
        {
          return 1L;
        }
        finally
        {
          if (ownsStream)
          {
            stream.Close();
            stream.Dispose();
          }
          else
            stream.Seek(0L, SeekOrigin.Begin);
        }
        // When Open has not decrypted an encrypted package, a full read reports it as a wrong
        // password.
        if (!checkOnly && this.compoundFile.HasStream(EncryptionStreamNames.EncryptionInfo, this.compoundFile.GetRootName()) && this.compoundFile.HasStream(EncryptionStreamNames.EncryptedPackage, this.compoundFile.GetRootName()))
          throw new ExcelException(this.GetResourceString("errExcelIncorrectPassword"), ExcelExceptionCode.IncorrectPassword);
        bool hasWorkbook = this.compoundFile.HasStream(WorkbookStreamNames.Workbook, this.compoundFile.GetRootName());
        // Workbook is preferred; Book is looked up only when Workbook is absent.
        bool hasBook = !hasWorkbook && this.compoundFile.HasStream(WorkbookStreamNames.Book, this.compoundFile.GetRootName());
        if (!hasWorkbook && !hasBook)
          return 1L;
        Stream workbookStream = this.compoundFile.GetStream(hasWorkbook ? WorkbookStreamNames.Workbook : WorkbookStreamNames.Book);
        // status is still Done here, so the version check always runs, check-only probes included.
        if (status == BiffReadResult.Done)
          this.CheckBiffVersion(workbookStream);
        if (!checkOnly)
        {
          // Protection-aware readers try the default password; other readers decrypt only when a
          // password was given and the stream carries FILEPASS.
          if (this.biffReader is IProtectionSupport && string.IsNullOrEmpty(password))
            password = DefaultPassword;
          if ((this.biffReader is IProtectionSupport || password != null && password.Length > 0) && this.IsBiffEncrypted(workbookStream))
          {
            Standard97 decryptor = new Standard97(this.biffWriter as ISupportedProduct);
            MemoryStream decryptedStream = (MemoryStream) null;
            // A key is derived from the password and checked; a failed check marks the password
            // wrong and skips the read below.
            decryptor.CheckPrtPassword(password, workbookStream);
            decryptor.RC4 = decryptor.GetEncryptKey(password, 0);
            if (decryptor.Check())
              decryptedStream = decryptor.DecryptWithoutPassword(password, workbookStream);
            else
              status = BiffReadResult.WrongPassword;
            // Decrypted data is used only when its length matches the original; Copy2PrintPassword
            // then yields the stream that is read.
            if (decryptedStream != null && decryptedStream.Length == workbookStream.Length)
              workbookStream = decryptor.Copy2PrintPassword(workbookStream, decryptedStream);
          }
          if (status == BiffReadResult.Done)
          {
            reader = new Biff8Reader(this.biffReader, workbookStream);
            reader.SetPassword(password);
            // For stream input fileName is null, so the message carries only the prefix.
            if (!reader.IsBiff8Stream())
              throw new ExcelException(this.GetResourceString("errBiffStreamError") + fileName, ExcelExceptionCode.BiffStreamError);
            // A non-null sheetNames turns the read into a name listing; otherwise -1 reads every
            // sheet and any other index a single sheet.
            if (sheetNames == null)
            {
              status = sheetIndex == -1 ? reader.Read(openFlags) : reader.Read(sheetIndex, openFlags);
            }
            else
              status = reader.ReadSheetNames(sheetNames);
            // A protected stream with no password to try is reported as a wrong password rather
            // than as needing one.
            if (status == BiffReadResult.PasswordNeeded && string.IsNullOrEmpty(password))
              status = BiffReadResult.WrongPassword;
            // Kept for a later caching save, whatever status the read ended with.
            this.biffCache = reader.GetRecordCache();
          }
        }
        if (status == BiffReadResult.WrongPassword)
          throw new ExcelException(this.GetResourceString("errExcelIncorrectPassword"), ExcelExceptionCode.IncorrectPassword);
        if (status == BiffReadResult.PasswordNeeded)
          throw new ExcelException(this.GetResourceString("errExcelPasswordProtectedFile"));
        return status != BiffReadResult.Done ? 1L : 0L;
      }
      finally
      {
        // Runs on every exit, early returns and exceptions included: the format marker goes back
        // to None and an optimizing reader is told to stop.
        this.openingWorkbookType = ExcelWorkbookType.None;
        IOptimizedExcel iOptimizedExcel = this.biffReader as IOptimizedExcel;
        if (iOptimizedExcel != null)
          iOptimizedExcel.Stop(-1);
      }
    }

    /// <summary>
    /// Reads the first record header from the stream's current position and rejects a stream not
    /// starting with BOF, or a BOF whose version is not the accepted one, with its own message for
    /// version 1280. Rewinds to 0 only when the check passes.
    /// </summary>
    private void CheckBiffVersion(Stream stream)
    {
      BiffRecordHeader record = new BiffRecordHeader();
      byte[] buffer = new byte[4];
      stream.Read(buffer, 0, 4);
      record.Read(buffer);
      if (record.Type != BiffRec.BOF)
        throw new ExcelException(this.GetResourceString("errUnsupportedBiffVersion") + this.GetResourceString("errUnknownFormat"), ExcelExceptionCode.BiffStreamError);
      BOF bof = new BOF();
      bof.Read(new BinaryReader(stream));
      if (bof.vers != (ushort) 1536)
      {
        string str = this.GetResourceString("errUnknownFormat");
        if (bof.vers == (ushort) 1280)
          str = this.GetResourceString("errBiff5OrBiff7");
        throw new ExcelException(this.GetResourceString("errUnsupportedBiffVersion") + str, ExcelExceptionCode.BiffStreamError);
      }
      stream.Seek(0L, SeekOrigin.Begin);
    }

    internal long OpenBiff(string fileName, ExcelOpenFlags openFlags)
    {
      return this.OpenBiff(fileName, (Stream) null, -1, (ArrayList) null, false, openFlags, (string) null);
    }

    internal long OpenBiff(string fileName, int sheetIndex, ExcelOpenFlags openFlags)
    {
      return this.OpenBiff(fileName, (Stream) null, sheetIndex, (ArrayList) null, false, openFlags, (string) null);
    }

    /// <summary>
    /// Reads the compound storage afresh, independent of the compoundFile field, and signals
    /// protection by throwing a plain Exception with the message PasswordProtected, which
    /// IsExcelStream matches by text; a null stream does nothing.
    /// </summary>
    [DebuggerStepThrough]
    internal void CheckPasswordProtected(Stream stream)
    {
      if (stream == null)
        return;
      CompoundFile storage = new CompoundFile(this.biffReader as ISupportedProduct);
      storage.Read(stream);
      MemoryStream workbookStream = (MemoryStream) storage.GetStream(WorkbookStreamNames.Workbook);
      if (this.IsBiffEncrypted((Stream) workbookStream))
        throw new Exception("PasswordProtected");
    }

    internal long SaveBiff(Stream stream, ExcelSaveFlags saveFlags)
    {
      return this.SaveBiff(stream, saveFlags, (string) null);
    }

    /// <summary>
    /// Writes the records into memory and encrypts them when the output carries FILEPASS. The
    /// result becomes the Workbook stream of a compound file written to the caller's stream.
    /// Returns 0 on success and -1 when writing the storage fails; a false result from writer.Write
    /// still goes on to write the storage.
    /// </summary>
    internal long SaveBiff(Stream stream, ExcelSaveFlags saveFlags, string password)
    {
      // SpreadWin products buffer in SpreadMemoryStream instead of a plain MemoryStream.
      bool spreadWin = this.biffWriter is ISupportedProduct && (this.biffWriter as ISupportedProduct).Product == SupportedProduct.SpreadWin;
      MemoryStream memoryStream = spreadWin ? (MemoryStream) new SpreadMemoryStream() : new MemoryStream();
      BiffWriter writer = new BiffWriter(this.biffWriter, (Stream) memoryStream);
      // The VBA flag and the record cache apply only to a caching save over a previously opened
      // binary file.
      if (this.compoundFile != null && this.compoundFile.HasStorage(WorkbookStreamNames.VbaProject, this.compoundFile.GetRootName()) && (saveFlags & ExcelSaveFlags.DocumentCaching) == ExcelSaveFlags.DocumentCaching)
        writer.SetHasVbaProject(true);
      else
        writer.SetHasVbaProject(false);
      if (this.compoundFile != null && this.biffCache != null && (saveFlags & ExcelSaveFlags.DocumentCaching) == ExcelSaveFlags.DocumentCaching)
        writer.SetCache(this.biffCache);
      if (!string.IsNullOrEmpty(password) && password.Length > 0 && password.Length < 256)
        writer.SetEncrypt(true);
      // Encryption follows from a FILEPASS record in the written output, found by IsBiffEncrypted;
      // with no password, protection-aware readers fall back to the default.
      if (writer.Write(saveFlags) && this.IsBiffEncrypted((Stream) memoryStream))
      {
        if (this.biffReader is IProtectionSupport && string.IsNullOrEmpty(password))
          password = DefaultPassword;
        Standard97 encryptor = new Standard97(this.biffWriter as ISupportedProduct);
        MemoryStream encryptedStream = (MemoryStream) null;
        encryptor.SetPassword(password, 0);
        if (encryptor.Check())
          encryptedStream = encryptor.Encrypt(password, (Stream) memoryStream);
        // Same length rule as on reading: an encrypted result of a different length is ignored and
        // the unencrypted buffer is kept.
        if (encryptedStream != null && encryptedStream.Length == memoryStream.Length)
          memoryStream = encryptor.Copy2PrintPassword((Stream) memoryStream, encryptedStream);
      }
      bool written = true;
      CompoundFile storage = (CompoundFile) null;
      // Without caching, or with no opened binary file, storage starts empty with summary streams;
      // otherwise it starts from compoundFile.Copy().
      if (this.compoundFile == null || (saveFlags & ExcelSaveFlags.DocumentCaching) != ExcelSaveFlags.DocumentCaching)
      {
        storage = new CompoundFile(this.biffWriter as ISupportedProduct);
        FarPoint.Excel.ExcelFileHandler.InitializeStorage(storage);
      }
      else
        storage = this.compoundFile.Copy();
      storage.AddStream(WorkbookStreamNames.Workbook, (Stream) memoryStream);
      try
      {
        written = storage.Write(stream);
      }
      catch
      {
        written = false;
      }
      return !written ? -1L : 0L;
    }

    /// <summary>
    /// Passes the encryption marker to the XML writer and, on a caching save, the package from the
    /// last XML open; returns 0 or -1.
    /// </summary>
    internal long SaveOpenXml(Stream stream, ExcelSaveFlags saveFlags)
    {
      ExcelXMLFile xlsx = new ExcelXMLFile();
      xlsx.SetEncrypted(this.isEncrypted);
      if (this.packageCache != null && (saveFlags & ExcelSaveFlags.DocumentCaching) == ExcelSaveFlags.DocumentCaching)
        xlsx.SetPackage(this.packageCache);
      return !xlsx.Write(this.xmlWriter, (string) null, stream, saveFlags) ? -1L : 0L;
    }

    /// <summary>
    /// File variant; it does not pass the encryption marker, and Save uses it only when no usable
    /// password was given.
    /// </summary>
    internal long SaveOpenXml(string fileName, ExcelSaveFlags saveFlags)
    {
      ExcelXMLFile xlsx = new ExcelXMLFile();
      if (this.packageCache != null && (saveFlags & ExcelSaveFlags.DocumentCaching) == ExcelSaveFlags.DocumentCaching)
        xlsx.SetPackage(this.packageCache);
      return !xlsx.Write(this.xmlWriter, fileName, (Stream) null, saveFlags) ? -1L : 0L;
    }

    internal long SaveBiff(string fileName, ExcelSaveFlags saveFlags)
    {
      return this.SaveBiff(fileName, saveFlags, (string) null);
    }

    /// <summary>
    /// File variant of SaveBiff with the same buffering, encryption and storage steps, but it
    /// returns 1 on any failure, a false result from writer.Write included, in which case no file
    /// is created.
    /// </summary>
    internal long SaveBiff(string fileName, ExcelSaveFlags saveFlags, string password)
    {
      bool spreadWin = this.biffWriter is ISupportedProduct && (this.biffWriter as ISupportedProduct).Product == SupportedProduct.SpreadWin;
      MemoryStream memoryStream = spreadWin ? (MemoryStream) new SpreadMemoryStream() : new MemoryStream();
      BiffWriter writer = new BiffWriter(this.biffWriter, (Stream) memoryStream);
      if (this.compoundFile != null && this.compoundFile.HasStorage(WorkbookStreamNames.VbaProject, this.compoundFile.GetRootName()) && (saveFlags & ExcelSaveFlags.DocumentCaching) == ExcelSaveFlags.DocumentCaching)
        writer.SetHasVbaProject(true);
      else
        writer.SetHasVbaProject(false);
      if (this.compoundFile != null && this.biffCache != null && (saveFlags & ExcelSaveFlags.DocumentCaching) == ExcelSaveFlags.DocumentCaching)
        writer.SetCache(this.biffCache);
      if (!string.IsNullOrEmpty(password) && password.Length > 0 && password.Length < 256)
        writer.SetEncrypt(true);
      if (writer.Write(saveFlags))
      {
        if (this.IsBiffEncrypted((Stream) memoryStream))
        {
          if (this.biffReader is IProtectionSupport && string.IsNullOrEmpty(password))
            password = DefaultPassword;
          Standard97 encryptor = new Standard97(this.biffWriter as ISupportedProduct);
          MemoryStream encryptedStream = (MemoryStream) null;
          encryptor.SetPassword(password, 0);
          if (encryptor.Check())
            encryptedStream = encryptor.Encrypt(password, (Stream) memoryStream);
          if (encryptedStream != null && encryptedStream.Length == memoryStream.Length)
            memoryStream = encryptor.Copy2PrintPassword((Stream) memoryStream, encryptedStream);
        }
        CompoundFile storage = (CompoundFile) null;
        if (this.compoundFile == null || (saveFlags & ExcelSaveFlags.DocumentCaching) != ExcelSaveFlags.DocumentCaching)
        {
          storage = new CompoundFile(this.biffWriter as ISupportedProduct);
          FarPoint.Excel.ExcelFileHandler.InitializeStorage(storage);
        }
        else
          storage = this.compoundFile.Copy();
        storage.AddStream(WorkbookStreamNames.Workbook, (Stream) memoryStream);
        try
        {
          // File.Create replaces any existing file before the storage is written.
          FileStream fileStream = File.Create(fileName);
          bool written = storage.Write((Stream) fileStream);
          fileStream.Close();
          if (!written)
            return 1L;
        }
        catch
        {
          return 1L;
        }
      }
      else
        return 1L;
      return 0L;
    }

    /// <summary>
    /// Reads record headers at byte offsets 20 and 24 of the record stream; a FILEPASS type at
    /// either offset counts as encrypted. Null or empty streams count as not encrypted, and the
    /// stream is left at position 0.
    /// </summary>
    internal bool IsBiffEncrypted(Stream stream)
    {
      bool encrypted = false;
      if (stream == null || stream.Length == 0L)
        return encrypted;
      byte[] buffer = new byte[4];
      BiffRecordHeader first = new BiffRecordHeader();
      BiffRecordHeader second = new BiffRecordHeader();
      stream.Seek(20L, SeekOrigin.Begin);
      stream.Read(buffer, 0, 4);
      first.Read(buffer);
      stream.Seek(24L, SeekOrigin.Begin);
      stream.Read(buffer, 0, 4);
      second.Read(buffer);
      if (first.Type == BiffRec.FILEPASS || second.Type == BiffRec.FILEPASS)
        encrypted = true;
      stream.Seek(0L, SeekOrigin.Begin);
      return encrypted;
    }
  }
  /// <summary>
  /// Process-wide throttle: the semaphore starts with one free slot per processor and accepts
  /// releases up to int.MaxValue, so callers that wait before work and release after it run at most
  /// ProcessorCount at a time.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class ParallelHelper
  {
    private static readonly object syncRoot = new object();
    private static Semaphore semaphore;
    public static readonly int ProcessorCount = Environment.ProcessorCount;

    public static Semaphore Semaphore
    {
      get
      {
        // Double-checked creation: the lock is taken only while the field is null, and the second
        // check inside it keeps two threads that both saw null from creating two semaphores.
        if (FarPoint.Excel.ParallelHelper.semaphore == null)
        {
          lock (FarPoint.Excel.ParallelHelper.syncRoot)
          {
            if (FarPoint.Excel.ParallelHelper.semaphore == null)
              FarPoint.Excel.ParallelHelper.semaphore = new Semaphore(FarPoint.Excel.ParallelHelper.ProcessorCount, int.MaxValue);
          }
        }
        return FarPoint.Excel.ParallelHelper.semaphore;
      }
    }
  }
}
