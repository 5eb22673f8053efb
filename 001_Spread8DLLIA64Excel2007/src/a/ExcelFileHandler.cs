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
public class ExcelFileHandler
{
  public const int EXCEL2003_MAXCOLUMNCOUNT = 256;
  public const int EXCEL2003_MAXROWCOUNT = 65536;
  public const int EXCEL2007_MAXCOLUMNCOUNT = 16384;
  public const int EXCEL2007_MAXROWCOUNT = 1048576;
  private const string DefaultPassword = "VelvetSweatshop";
  internal Stream dataStream;
  internal IExcelBiffRead biffReader;
  internal IExcelBiffWrite biffWriter;
  private ExcelWorkbookType openingWorkbookType;
  internal IExcelRead xmlReader;
  internal IExcelWrite xmlWriter;
  private bool isEncrypted;
  private CompoundFile compoundFile;
  private SubstreamContainer biffCache;
  private go.bne packageCache;
  private bi packageParts;
  private string cachedFileName;
  internal static FarPoint.Localization.LocalizationResourceManager resources;

    public bool IsExcelFile(string fileName)
    {
      bool isBIFF = true;
      return this.IsExcelFile(fileName, ref isBIFF);
    }

    [FileIOPermission(SecurityAction.LinkDemand)]
    public bool IsExcelFile(string fileName, ref bool isBIFF)
    {
      long num = this.OpenBiff(fileName, (Stream) null, -1, (ArrayList) null, true, ExcelOpenFlags.NoFlagsSet, (string) null);
      this.FinishReading();
      isBIFF = num == 0L;
      if (isBIFF)
        return isBIFF;
      es handler = new es();
      ISupportedProduct supportedProduct = this.biffReader as ISupportedProduct;
      if (supportedProduct == null || supportedProduct.Product != SupportedProduct.Document)
        return handler.a((IExcelRead) null, fileName, (Stream) null, -1, (ArrayList) null, true, ExcelOpenFlags.NoFlagsSet);
      if (this.cachedFileName == fileName)
        handler.a(this.packageCache);
      bool flag = handler.a((IExcelRead) null, fileName, (Stream) null, -1, (ArrayList) null, true, ExcelOpenFlags.NoFlagsSet);
      if (flag)
      {
        this.packageCache = handler.c();
        this.openingWorkbookType = ExcelWorkbookType.OOXML;
        this.cachedFileName = fileName;
      }
      return flag;
    }

    public bool IsExcelStream(Stream stream)
    {
      bool isBiff = true;
      return this.IsExcelStream(stream, ref isBiff);
    }

    public bool IsExcelStream(Stream stream, ref bool isBIFF)
    {
      bool flag = this.OpenBiff((string) null, stream, -1, (ArrayList) null, true, ExcelOpenFlags.NoFlagsSet, (string) null) != 0L;
      isBIFF = !flag;
      if (isBIFF)
        return isBIFF;
      stream.Seek(0L, SeekOrigin.Begin);
      if (this.compoundFile != null && this.compoundFile.HasStream(EncryptionStreamNames.EncryptionInfo, this.compoundFile.GetRootName()) && this.compoundFile.HasStream(EncryptionStreamNames.EncryptedPackage, this.compoundFile.GetRootName()))
        return true;
      es handler = new es();
      ISupportedProduct supportedProduct = this.biffReader as ISupportedProduct;
      if (supportedProduct == null || supportedProduct.Product != SupportedProduct.Document)
        return handler.a((IExcelRead) null, (string) null, stream, -1, (ArrayList) null, true, ExcelOpenFlags.NoFlagsSet);
      handler.a(this.packageCache);
      bool isExcelStream = handler.a((IExcelRead) null, (string) null, stream, -1, (ArrayList) null, true, ExcelOpenFlags.NoFlagsSet);
      if (isExcelStream)
      {
        this.packageCache = handler.c();
        this.openingWorkbookType = ExcelWorkbookType.OOXML;
      }
      return isExcelStream;
    }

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

    public bool Open(string fileName, Stream stream, ArrayList sheetNames, int excelSheetIndex, ExcelOpenFlags openFlags, string password, ExcelWarningList warningList)
    {
      bool isFile = false;
      bool flag1 = true;
      if (fileName == null || fileName.Length == 0)
      {
        if (stream == null || stream.Length == 0L)
          return false;
      }
      else
        isFile = true;
      try
      {
        long num = 0;
        if (isFile)
        {
          num = CompoundFile.IsCompoundFile(fileName) ? 0L : 1L;
        }
        else
        {
          num = CompoundFile.IsCompoundFile(stream) ? 0L : 1L;
        }
        if (this.biffReader is IProtectionSupport)
        {
          Stream decryptedStream;
          this.isEncrypted = PackageEncryption.Decrypt(fileName, stream, out decryptedStream, string.IsNullOrEmpty(password) ? DefaultPassword : password, this.biffReader as ISupportedProduct);
          if (this.isEncrypted && decryptedStream != null)
            stream = decryptedStream;
        }
        else if (num == 0L && password != null)
        {
          Stream decryptedStream;
          this.isEncrypted = PackageEncryption.Decrypt(fileName, stream, out decryptedStream, password, this.biffReader as ISupportedProduct);
          if (this.isEncrypted && decryptedStream != null)
            stream = decryptedStream;
        }
        if (num == 0L && !this.isEncrypted)
        {
          if (isFile)
          {
            try
            {
              num = this.OpenBiff(fileName, (Stream) null, excelSheetIndex, sheetNames, false, openFlags, password);
            }
            catch (ExcelException ex)
            {
              if (ex.Code == ExcelExceptionCode.IncorrectPassword)
                throw ex;
              throw new ExcelException(dy.a.GetString("PriraLio.FileOpenError") + ex.Message, (Exception) ex);
            }
            catch (Exception ex)
            {
              this.FinishReading();
              this.ClearBiffCache();
              if (ex.Message == "PasswordProtected")
                throw ex;
              throw new ExcelException(dy.a.GetString("PriraLio.FileOpenError") + ex.Message, ex);
            }
            this.FinishReading();
          }
          else
            num = this.OpenBiff((string) null, stream, excelSheetIndex, sheetNames, false, openFlags, password);
          if (num != 0L)
          {
            if ((num & 2147680288L) == 2147680288L)
              throw new ExcelException(this.GetResourceString("errFileSharingViolation") + fileName, ExcelExceptionCode.SharingViolation, num);
            if (num == 1L)
              return false;
            throw new ExcelException(this.GetResourceString("errFileLoadError") + fileName, ExcelExceptionCode.Unknown, num);
          }
        }
        else
        {
          es esVar = new es();
          if (this.isEncrypted)
            esVar.a(this.isEncrypted);
          ISupportedProduct supportedProduct = this.biffReader as ISupportedProduct;
          try
          {
            try
            {
              this.openingWorkbookType = ExcelWorkbookType.OOXML;
              esVar.a(this.packageParts);
              flag1 = esVar.a(this.xmlReader, fileName, stream, excelSheetIndex, sheetNames, false, openFlags);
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
          this.packageCache = esVar.c();
          if (supportedProduct != null && supportedProduct.Product == SupportedProduct.Document)
            this.cachedFileName = fileName;
          this.packageParts = esVar.b();
          if (!flag1)
            throw new ExcelException(fileName + this.GetResourceString("errNotStructuredStorageFile"), ExcelExceptionCode.NotStructuredStorage);
        }
        return flag1;
      }
      catch (ExcelException ex)
      {
        flag1 = false;
        if (warningList != null)
          warningList.AddWarning(ex.Message, ExcelWarningCode.CannotOpen);
        this.FinishReading();
        this.ClearBiffCache();
        if (ex.Code == ExcelExceptionCode.IncorrectPassword)
          throw ex;
      }
      catch (Exception ex)
      {
        flag1 = false;
        if (warningList != null)
          warningList.AddWarning(ex.Message, ExcelWarningCode.CannotOpen);
        this.FinishReading();
        this.ClearBiffCache();
        if (ex.Message == "PasswordProtected")
          throw ex;
        throw ex;
      }
      return flag1;
    }

    public bool Save(Stream stream)
    {
      bool flag = true;
      long num = this.SaveBiff(stream, ExcelSaveFlags.NoFlagsSet);
      this.biffWriter.Finish();
      return flag;
    }

    public bool Save(Stream stream, ExcelSaveFlags saveFlags)
    {
      return this.Save(stream, saveFlags, (string) null);
    }

    public bool Save(Stream stream, ExcelSaveFlags saveFlags, string password)
    {
      bool flag = true;
      long num = 0;
      Stream output = stream;
      if ((saveFlags & ExcelSaveFlags.UseOOXMLFormat) == ExcelSaveFlags.UseOOXMLFormat)
      {
        if (!string.IsNullOrEmpty(password) && password.Length > 0 && password.Length < 256)
        {
          this.isEncrypted = true;
          stream = (Stream) new MemoryStream();
        }
        num = this.SaveOpenXml(stream, saveFlags);
      }
      else
        num = this.SaveBiff(stream, saveFlags, password);
      this.biffWriter.Finish();
      if ((saveFlags & ExcelSaveFlags.UseOOXMLFormat) == ExcelSaveFlags.UseOOXMLFormat && !string.IsNullOrEmpty(password))
      {
        if (password.Length < 256)
        {
          stream.Seek(0L, SeekOrigin.Begin);
          MemoryStream outputStream;
          flag = PackageEncryption.Encrypt(stream, out outputStream, password);
          if (flag && outputStream != null)
            outputStream.WriteTo(output);
        }
      }
      return flag;
    }

    [FileIOPermission(SecurityAction.LinkDemand)]
    public bool Save(string fileName, ExcelSaveFlags saveFlags)
    {
      return this.Save(fileName, saveFlags, (string) null);
    }

    [FileIOPermission(SecurityAction.LinkDemand)]
    public bool Save(string fileName, ExcelSaveFlags saveFlags, string password)
    {
      bool flag = true;
      long num = 0;
      MemoryStream memoryStream = new MemoryStream();
      if ((saveFlags & ExcelSaveFlags.UseOOXMLFormat) == ExcelSaveFlags.UseOOXMLFormat)
      {
        if (!string.IsNullOrEmpty(password) && password.Length > 0 && password.Length < 256)
        {
          this.isEncrypted = true;
          num = this.SaveOpenXml((Stream) memoryStream, saveFlags);
        }
        else
          num = this.SaveOpenXml(fileName, saveFlags);
      }
      else
        num = this.SaveBiff(fileName, saveFlags, password);
      this.biffWriter.Finish();
      if ((saveFlags & ExcelSaveFlags.UseOOXMLFormat) == ExcelSaveFlags.UseOOXMLFormat && !string.IsNullOrEmpty(password) && password.Length < 256)
      {
        memoryStream.Seek(0L, SeekOrigin.Begin);
        MemoryStream outputStream;
        flag = PackageEncryption.Encrypt(memoryStream, out outputStream, password);
        if (flag && outputStream != null)
        {
          using (FileStream fileStream = File.Open(fileName, FileMode.Create, FileAccess.ReadWrite))
            outputStream.WriteTo((Stream) fileStream);
        }
      }
      if (num != 0L)
      {
        if ((num & 2147680288L) == 2147680288L || (num & 2147680288L) == 2147680289L)
          throw new ExcelException(this.GetResourceString("errFileSharingViolation") + fileName, ExcelExceptionCode.SharingViolation, num);
        throw new ExcelException(this.GetResourceString("errFileSaveError") + fileName, ExcelExceptionCode.Unknown, num);
      }
      return flag;
    }

    public ExcelWorkbookType OpeningWorkbookType
    {
      get
      {
        return this.openingWorkbookType;
      }
    }

    public ExcelFileHandler()
    {
    }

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

    private void FinishReading()
    {
      if (this.biffReader != null)
        this.biffReader.Finish();
    }

    private static void InitializeStorage(CompoundFile storage)
    {
      if (storage == null)
        throw new ArgumentNullException();
      MemoryStream firstStream = new MemoryStream(64);
      storage.AddStream(WorkbookStreamNames.SummaryInformation, (Stream) firstStream);
      MemoryStream secondStream = new MemoryStream(64);
      storage.AddStream(WorkbookStreamNames.DocumentSummaryInformation, (Stream) secondStream);
    }

    private void ClearBiffCache()
    {
      this.compoundFile = (CompoundFile) null;
      this.biffCache = (SubstreamContainer) null;
    }

    private void ClearOpenXmlCache()
    {
      this.packageCache = (go.bne) null;
    }

    internal void ClearCache()
    {
      this.ClearBiffCache();
      this.ClearOpenXmlCache();
    }

    public void CopyOpeningExcelFilesFrom(ExcelFileHandler excelFileHandler)
    {
      if (excelFileHandler == null)
        throw new ArgumentNullException("excelFileHandler");
      this.biffCache = excelFileHandler.biffCache;
      this.compoundFile = excelFileHandler.compoundFile;
      this.packageCache = excelFileHandler.packageCache;
    }

    public static ResourceManager GetResources()
    {
      if (FarPoint.Excel.ExcelFileHandler.resources == null)
      {
        FarPoint.Excel.ExcelFileHandler.resources = new FarPoint.Localization.LocalizationResourceManager("ExcelStrings", typeof (BiffWriter).Assembly);
      }
      return (ResourceManager) FarPoint.Excel.ExcelFileHandler.resources;
    }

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

    internal long OpenBiff(string fileName, Stream stream, int sheetIndex, ArrayList sheetNames, bool checkOnly, ExcelOpenFlags openFlags, string password)
    {
      try
      {
        this.openingWorkbookType = ExcelWorkbookType.BIFF;
        new g1();
        ez reader = (ez) null;
        dm status = dm.a;
        bool ownsStream = false;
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
        if (!checkOnly && this.compoundFile.HasStream(EncryptionStreamNames.EncryptionInfo, this.compoundFile.GetRootName()) && this.compoundFile.HasStream(EncryptionStreamNames.EncryptedPackage, this.compoundFile.GetRootName()))
          throw new ExcelException(this.GetResourceString("errExcelIncorrectPassword"), ExcelExceptionCode.IncorrectPassword);
        bool hasWorkbook = this.compoundFile.HasStream(WorkbookStreamNames.Workbook, this.compoundFile.GetRootName());
        bool hasBook = !hasWorkbook && this.compoundFile.HasStream(WorkbookStreamNames.Book, this.compoundFile.GetRootName());
        if (!hasWorkbook && !hasBook)
          return 1L;
        Stream workbookStream = this.compoundFile.GetStream(hasWorkbook ? WorkbookStreamNames.Workbook : WorkbookStreamNames.Book);
        if (status == dm.a)
          this.CheckBiffVersion(workbookStream);
        if (!checkOnly)
        {
          if (this.biffReader is IProtectionSupport && string.IsNullOrEmpty(password))
            password = DefaultPassword;
          if ((this.biffReader is IProtectionSupport || password != null && password.Length > 0) && this.IsBiffEncrypted(workbookStream))
          {
            Standard97 decryptor = new Standard97(this.biffWriter as ISupportedProduct);
            MemoryStream decryptedStream = (MemoryStream) null;
            decryptor.CheckPrtPassword(password, workbookStream);
            decryptor.RC4 = decryptor.GetEncryptKey(password, 0);
            if (decryptor.Check())
              decryptedStream = decryptor.DecryptWithoutPassword(password, workbookStream);
            else
              status = dm.f;
            if (decryptedStream != null && decryptedStream.Length == workbookStream.Length)
              workbookStream = decryptor.Copy2PrintPassword(workbookStream, decryptedStream);
          }
          if (status == dm.a)
          {
            reader = new ez(this.biffReader, workbookStream);
            reader.b(password);
            if (!reader.al())
              throw new ExcelException(this.GetResourceString("errBiffStreamError") + fileName, ExcelExceptionCode.BiffStreamError);
            if (sheetNames == null)
            {
              status = sheetIndex == -1 ? reader.a(openFlags) : reader.a(sheetIndex, openFlags);
            }
            else
              status = reader.a(sheetNames);
            if (status == dm.e && string.IsNullOrEmpty(password))
              status = dm.f;
            this.biffCache = reader.az();
          }
        }
        if (status == dm.f)
          throw new ExcelException(this.GetResourceString("errExcelIncorrectPassword"), ExcelExceptionCode.IncorrectPassword);
        if (status == dm.e)
          throw new ExcelException(this.GetResourceString("errExcelPasswordProtectedFile"));
        return status != dm.a ? 1L : 0L;
      }
      finally
      {
        this.openingWorkbookType = ExcelWorkbookType.None;
        IOptimizedExcel iOptimizedExcel = this.biffReader as IOptimizedExcel;
        if (iOptimizedExcel != null)
          iOptimizedExcel.Stop(-1);
      }
    }

    private void CheckBiffVersion(Stream stream)
    {
      g1 record = new g1();
      byte[] buffer = new byte[4];
      stream.Read(buffer, 0, 4);
      record.a(buffer);
      if (record.dyb != BiffRec.BOF)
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

    internal long SaveBiff(Stream stream, ExcelSaveFlags saveFlags, string password)
    {
      int num = this.biffWriter is ISupportedProduct && (this.biffWriter as ISupportedProduct).Product == SupportedProduct.SpreadWin ? 1 : 0;
      MemoryStream memoryStream = num != 0 ? (MemoryStream) new aw() : new MemoryStream();
      BiffWriter workbookWriter = new BiffWriter(this.biffWriter, (Stream) memoryStream);
      if (this.compoundFile != null && this.compoundFile.HasStorage(WorkbookStreamNames.VbaProject, this.compoundFile.GetRootName()) && (saveFlags & ExcelSaveFlags.DocumentCaching) == ExcelSaveFlags.DocumentCaching)
        workbookWriter.SetHasVbaProject(true);
      else
        workbookWriter.SetHasVbaProject(false);
      if (this.compoundFile != null && this.biffCache != null && (saveFlags & ExcelSaveFlags.DocumentCaching) == ExcelSaveFlags.DocumentCaching)
        workbookWriter.SetCache(this.biffCache);
      if (!string.IsNullOrEmpty(password) && password.Length > 0 && password.Length < 256)
        workbookWriter.SetEncrypt(true);
      if (workbookWriter.Write(saveFlags) && this.IsBiffEncrypted((Stream) memoryStream))
      {
        if (this.biffReader is IProtectionSupport && string.IsNullOrEmpty(password))
          password = DefaultPassword;
        Standard97 cuVar = new Standard97(this.biffWriter as ISupportedProduct);
        MemoryStream memoryStream1 = (MemoryStream) null;
        cuVar.SetPassword(password, 0);
        if (cuVar.Check())
          memoryStream1 = cuVar.Encrypt(password, (Stream) memoryStream);
        if (memoryStream1 != null && memoryStream1.Length == memoryStream.Length)
          memoryStream = cuVar.Copy2PrintPassword((Stream) memoryStream, memoryStream1);
      }
      bool flag = true;
      CompoundFile kVar = (CompoundFile) null;
      if (this.compoundFile == null || (saveFlags & ExcelSaveFlags.DocumentCaching) != ExcelSaveFlags.DocumentCaching)
      {
        kVar = new CompoundFile(this.biffWriter as ISupportedProduct);
        FarPoint.Excel.ExcelFileHandler.InitializeStorage(kVar);
      }
      else
        kVar = this.compoundFile.Copy();
      kVar.AddStream(WorkbookStreamNames.Workbook, (Stream) memoryStream);
      try
      {
        kVar.Write(stream);
      }
      catch
      {
        flag = false;
      }
      return !flag ? -1L : 0L;
    }

    internal long SaveOpenXml(Stream stream, ExcelSaveFlags saveFlags)
    {
      es esVar = new es();
      esVar.a(this.isEncrypted);
      if (this.packageCache != null && (saveFlags & ExcelSaveFlags.DocumentCaching) == ExcelSaveFlags.DocumentCaching)
        esVar.a(this.packageCache);
      return !esVar.a(this.xmlWriter, (string) null, stream, saveFlags) ? -1L : 0L;
    }

    internal long SaveOpenXml(string fileName, ExcelSaveFlags saveFlags)
    {
      es esVar = new es();
      if (this.packageCache != null && (saveFlags & ExcelSaveFlags.DocumentCaching) == ExcelSaveFlags.DocumentCaching)
        esVar.a(this.packageCache);
      return !esVar.a(this.xmlWriter, fileName, (Stream) null, saveFlags) ? -1L : 0L;
    }

    internal long SaveBiff(string fileName, ExcelSaveFlags saveFlags)
    {
      return this.SaveBiff(fileName, saveFlags, (string) null);
    }

    internal long SaveBiff(string fileName, ExcelSaveFlags saveFlags, string password)
    {
      int num = this.biffWriter is ISupportedProduct && (this.biffWriter as ISupportedProduct).Product == SupportedProduct.SpreadWin ? 1 : 0;
      MemoryStream memoryStream = num != 0 ? (MemoryStream) new aw() : new MemoryStream();
      BiffWriter workbookWriter = new BiffWriter(this.biffWriter, (Stream) memoryStream);
      if (this.compoundFile != null && this.compoundFile.HasStorage(WorkbookStreamNames.VbaProject, this.compoundFile.GetRootName()) && (saveFlags & ExcelSaveFlags.DocumentCaching) == ExcelSaveFlags.DocumentCaching)
        workbookWriter.SetHasVbaProject(true);
      else
        workbookWriter.SetHasVbaProject(false);
      if (this.compoundFile != null && this.biffCache != null && (saveFlags & ExcelSaveFlags.DocumentCaching) == ExcelSaveFlags.DocumentCaching)
        workbookWriter.SetCache(this.biffCache);
      if (!string.IsNullOrEmpty(password) && password.Length > 0 && password.Length < 256)
        workbookWriter.SetEncrypt(true);
      if (workbookWriter.Write(saveFlags))
      {
        if (this.IsBiffEncrypted((Stream) memoryStream))
        {
          if (this.biffReader is IProtectionSupport && string.IsNullOrEmpty(password))
            password = DefaultPassword;
          Standard97 cuVar = new Standard97(this.biffWriter as ISupportedProduct);
          MemoryStream memoryStream1 = (MemoryStream) null;
          cuVar.SetPassword(password, 0);
          if (cuVar.Check())
            memoryStream1 = cuVar.Encrypt(password, (Stream) memoryStream);
          if (memoryStream1 != null && memoryStream1.Length == memoryStream.Length)
            memoryStream = cuVar.Copy2PrintPassword((Stream) memoryStream, memoryStream1);
        }
        CompoundFile kVar = (CompoundFile) null;
        if (this.compoundFile == null || (saveFlags & ExcelSaveFlags.DocumentCaching) != ExcelSaveFlags.DocumentCaching)
        {
          kVar = new CompoundFile(this.biffWriter as ISupportedProduct);
          FarPoint.Excel.ExcelFileHandler.InitializeStorage(kVar);
        }
        else
          kVar = this.compoundFile.Copy();
        kVar.AddStream(WorkbookStreamNames.Workbook, (Stream) memoryStream);
        try
        {
          FileStream fileStream = File.Create(fileName);
          kVar.Write((Stream) fileStream);
          fileStream.Close();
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

    internal bool IsBiffEncrypted(Stream stream)
    {
      bool flag = false;
      if (stream == null || stream.Length == 0L)
        return flag;
      byte[] buffer1 = new byte[4];
      g1 g1_1 = new g1();
      g1 g1_2 = new g1();
      stream.Seek(20L, SeekOrigin.Begin);
      stream.Read(buffer1, 0, 4);
      g1_1.a(buffer1);
      stream.Seek(24L, SeekOrigin.Begin);
      stream.Read(buffer1, 0, 4);
      g1_2.a(buffer1);
      if (g1_1.dyb == BiffRec.FILEPASS || g1_2.dyb == BiffRec.FILEPASS)
        flag = true;
      stream.Seek(0L, SeekOrigin.Begin);
      return flag;
    }
  }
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
        if (FarPoint.Excel.ParallelHelper.semaphore == null)
        {
          object obj;
          System.Threading.Monitor.Enter(obj = FarPoint.Excel.ParallelHelper.syncRoot);
          try
          {
            if (FarPoint.Excel.ParallelHelper.semaphore == null)
              FarPoint.Excel.ParallelHelper.semaphore = new Semaphore(FarPoint.Excel.ParallelHelper.ProcessorCount, int.MaxValue);
          }
          finally
          {
            System.Threading.Monitor.Exit(obj);
          }
        }
        return FarPoint.Excel.ParallelHelper.semaphore;
      }
    }
  }
}
