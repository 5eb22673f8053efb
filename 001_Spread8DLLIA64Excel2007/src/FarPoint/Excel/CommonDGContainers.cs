/*
 * Gathers workbook-wide drawing data for the binary OfficeArt drawing group, then builds that
 * group's container. AddPicture encodes each picture into a blip store entry plus a blip record.
 * AddIDCL adds drawing clusters, and the properties set the shape and drawing counts.
 * CreateDrawingGroupContainer reads all of this, so those calls must come first. GetPictureIndex
 * lets callers reuse a stored picture instead of adding it again, and the font lists are only held
 * here for callers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

#pragma warning disable 1591
#pragma warning disable 1592

namespace FarPoint.Excel
{
    internal class CommonDGContainers
    {
        /// <summary>
        /// Kept across calls: AddIDCL adds clusters to it, and CreateDrawingGroupContainer fills
        /// its header and places this same object in the returned container.
        /// </summary>
        private OfficeArtFDGGBlock drawingGroupBlock = new OfficeArtFDGGBlock();

        public ArrayList BlipIndexes
        {
            get { return this.blipIndexes; }
            set { this.blipIndexes = value; }
        }

        public ArrayList ImageReferences
        {
            get { return this.imageReferenceList; }
            set { this.imageReferenceList = value; }
        }

        // The workbook's fonts and their colours, in font-table order: a shape's text run names its font by index
        public ArrayList Fonts
        {
            get { return this.fonts; }
            set { this.fonts = value; }
        }

        public ArrayList FontColors
        {
            get { return this.fontColors; }
            set { this.fontColors = value; }
        }

        public int ShapeIDMax
        {
            get { return this.shapeIDMax; }
            set { this.shapeIDMax = value; }
        }

        public int DGCount
        {
            get { return this.dgCount; }
            set { this.dgCount = value; }
        }

        /// <summary>
        /// Receives an entry record followed by a blip record for each stored picture. It is
        /// attached to the output only when BlipCount is above zero.
        /// </summary>
        private OfficeArtBStoreContainer bStoreContainer = new OfficeArtBStoreContainer();
        /// <summary>
        /// Pictures in the order AddPicture stored them, which is the position GetPictureIndex
        /// reports. A picture whose encoding threw is never added.
        /// </summary>
        private ArrayList imageReferences = new ArrayList();
        /// <summary>
        /// A separate list reached only through the ImageReferences property; GetPictureIndex does
        /// not read it.
        /// </summary>
        private ArrayList imageReferenceList;
        private ArrayList blipIndexes;
        private ArrayList fonts = new ArrayList();
        private ArrayList fontColors = new ArrayList();
        /// <summary>
        /// Written both as the saved shape count and, offset by 1024, as the highest shape id.
        /// </summary>
        private int shapeIDMax;
        /// <summary>
        /// Number of drawings; zero means CreateDrawingGroupContainer builds nothing.
        /// </summary>
        private int dgCount;

        public CommonDGContainers()
        {
        }

        // Return an index if this image is already in the list
        public int GetPictureIndex(Image imageRef)
        {
            // Images are matched by GetHashCode, so the result is the first stored image whose
            // hash equals that of imageRef. It is -1 when none matches or the list is empty.
            int retVal = -1;
            int index = 0;
            while ((retVal == -1) && (index < imageReferences.Count))
            {
                if (((Image)imageReferences[index]).GetHashCode() == imageRef.GetHashCode())
                    retVal = index;
                index++;
            }
            return retVal;
        }

        public OfficeArtDggContainer CreateDrawingGroupContainer()
        {
            // Null tells the caller there is no drawing group to write.
            if (dgCount == 0)
                return null;

            OfficeArtDggContainer officeArtDGGContainer = new OfficeArtDggContainer();

            this.drawingGroupBlock.rh = new OfficeArtRecordHeader();
            this.drawingGroupBlock.rh.recInstance = 0;
            // The record length leaves out the 8-byte record header, hence Size - 8; every header
            // built below follows the same rule.
            this.drawingGroupBlock.rh.recLen = (uint)(this.drawingGroupBlock.Size - 8);
            this.drawingGroupBlock.rh.recType = this.drawingGroupBlock.OfficeDrawingType;
            this.drawingGroupBlock.rh.recVer = 0;
            this.drawingGroupBlock.head = new OfficeArtFDGG();
            this.drawingGroupBlock.head.cdgSaved = (uint)dgCount;
            this.drawingGroupBlock.head.cspSaved = (uint)shapeIDMax;
            // One more than the clusters added through AddIDCL, so 2 clusters give 3, and 1 when
            // none were added.
            this.drawingGroupBlock.head.cidcl = (uint)((this.drawingGroupBlock.Rgidcl != null) ? this.drawingGroupBlock.Rgidcl.Length + 1 : 1);
            // With shapeIDMax 5, spidmax is 1029.
            this.drawingGroupBlock.head.spidmax = 1024 + (uint)shapeIDMax;

            officeArtDGGContainer.drawingGroup = this.drawingGroupBlock;

            // Blip Store Container
            if (this.bStoreContainer.BlipCount > 0)
            {
                this.bStoreContainer.rh = new OfficeArtRecordHeader();
                // The blip store header's instance field carries BlipCount.
                this.bStoreContainer.rh.recInstance = (ushort)this.bStoreContainer.BlipCount;
                this.bStoreContainer.rh.recLen = (uint)(this.bStoreContainer.Size - 8);
                this.bStoreContainer.rh.recType = this.bStoreContainer.OfficeDrawingType;
                this.bStoreContainer.rh.recVer = 0xF;
                officeArtDGGContainer.blipStore = this.bStoreContainer;
            }

            // Drawing Primary Options
            officeArtDGGContainer.drawingPrimaryOptions = new OfficeArtFOPT();
            officeArtDGGContainer.drawingPrimaryOptions.fopt = new OfficeArtRGFOPTE();
            // The three option ids and values are fixed, so every call writes the same primary
            // options.
            officeArtDGGContainer.drawingPrimaryOptions.fopt.SetProperty((OfficeArtFOPTEOPID)191, 0x80008, false);
            officeArtDGGContainer.drawingPrimaryOptions.fopt.SetProperty((OfficeArtFOPTEOPID)385, 0x8000041, false);
            officeArtDGGContainer.drawingPrimaryOptions.fopt.SetProperty((OfficeArtFOPTEOPID)448, 0x8000040, false);
            officeArtDGGContainer.drawingPrimaryOptions.rh = new OfficeArtRecordHeader();
            // The instance equals the number of properties set just above.
            officeArtDGGContainer.drawingPrimaryOptions.rh.recInstance = 3;
            officeArtDGGContainer.drawingPrimaryOptions.rh.recLen = (uint)(officeArtDGGContainer.drawingPrimaryOptions.Size - 8);
            officeArtDGGContainer.drawingPrimaryOptions.rh.recType = officeArtDGGContainer.drawingPrimaryOptions.OfficeDrawingType;
            officeArtDGGContainer.drawingPrimaryOptions.rh.recVer = 3;

            // Split Colors
            officeArtDGGContainer.splitColors = new OfficeArtSplitMenuColorContainer();
            officeArtDGGContainer.splitColors.rh = new OfficeArtRecordHeader();
            officeArtDGGContainer.splitColors.rh.recInstance = 4;
            // Fixed length covering the four 4-byte colour entries that follow.
            officeArtDGGContainer.splitColors.rh.recLen = 0x10;
            officeArtDGGContainer.splitColors.rh.recType = OfficeArtRecordType.SplitMenuColor;
            officeArtDGGContainer.splitColors.rh.recVer = 0;
            officeArtDGGContainer.splitColors.smca = new MSOCR[4];
            officeArtDGGContainer.splitColors.smca[0] = new MSOCR();
            officeArtDGGContainer.splitColors.smca[0].blue = 0;
            officeArtDGGContainer.splitColors.smca[0].fSchemeIndex = true;
            officeArtDGGContainer.splitColors.smca[0].green = 0;
            officeArtDGGContainer.splitColors.smca[0].red = 13;
            officeArtDGGContainer.splitColors.smca[0].unused2 = 0;
            officeArtDGGContainer.splitColors.smca[1] = new MSOCR();
            officeArtDGGContainer.splitColors.smca[1].blue = 0;
            officeArtDGGContainer.splitColors.smca[1].fSchemeIndex = true;
            officeArtDGGContainer.splitColors.smca[1].green = 0;
            officeArtDGGContainer.splitColors.smca[1].red = 12;
            officeArtDGGContainer.splitColors.smca[1].unused2 = 0;
            officeArtDGGContainer.splitColors.smca[2] = new MSOCR();
            officeArtDGGContainer.splitColors.smca[2].blue = 0;
            officeArtDGGContainer.splitColors.smca[2].fSchemeIndex = true;
            officeArtDGGContainer.splitColors.smca[2].green = 0;
            officeArtDGGContainer.splitColors.smca[2].red = 0x17;
            officeArtDGGContainer.splitColors.smca[2].unused2 = 0;
            officeArtDGGContainer.splitColors.smca[3] = new MSOCR();
            officeArtDGGContainer.splitColors.smca[3].blue = 0;
            officeArtDGGContainer.splitColors.smca[3].fSchemeIndex = false;
            officeArtDGGContainer.splitColors.smca[3].green = 0;
            officeArtDGGContainer.splitColors.smca[3].red = 0xf7;
            officeArtDGGContainer.splitColors.smca[3].unused2 = 1;

            // The outer header is filled last, once every child is attached, because its length is
            // taken from the container's Size.
            officeArtDGGContainer.rh = new OfficeArtRecordHeader();
            officeArtDGGContainer.rh.recInstance = 0;
            officeArtDGGContainer.rh.recType = officeArtDGGContainer.OfficeDrawingType;
            officeArtDGGContainer.rh.recVer = 15;
            officeArtDGGContainer.rh.recLen = (uint)(officeArtDGGContainer.Size - 8);

            return officeArtDGGContainer;
        }

        /// <summary>
        /// Records one cluster pairing a drawing id with a shape id count. Clusters build up in the
        /// drawing group block in call order and raise the cidcl written later.
        /// </summary>
        public void AddIDCL(int nodeID, int maxSHPID)
        {
            OfficeArtIDCL officeArtIDCL = new OfficeArtIDCL();
            officeArtIDCL.dgid = (uint)nodeID;
            officeArtIDCL.cspidCur = (uint)maxSHPID;
            this.drawingGroupBlock.AddIdcl(officeArtIDCL);
        }

        public void AddPicture(Image picRef, int nextDGID, Dictionary<Image, ExcelShape> shapes)
        {
            // The array taken from GetBuffer stays usable after the stream is disposed, and the
            // blip record keeps it.
            using (MemoryStream stream = new MemoryStream())
            {
                try
                {
                    // JPEG and TIFF keep their own encoding; any other format, such as BMP or GIF,
                    // is re-encoded as PNG. The same test later picks the blip record type in
                    // CreateFileBlock.
                    if ((picRef.RawFormat.Equals(ImageFormat.Jpeg)) || (picRef.RawFormat.Equals(ImageFormat.Tiff)))
                        picRef.Save(stream, picRef.RawFormat);
                    else
                        picRef.Save(stream, ImageFormat.Png);
                }
                catch { return; }

                // Reached only after a successful save. If encoding throws, the method returns
                // with nothing recorded, and GetPictureIndex keeps returning -1 for that image.
                imageReferences.Add(picRef);

                byte[] source = stream.GetBuffer();
                OfficeArtFBSE fbse_pic = new OfficeArtFBSE();

                IOfficeDrawingStructure fileBlock = CreateFileBlock(picRef, source, fbse_pic, nextDGID);
                // The entry record goes in before its blip record, so each picture fills two
                // consecutive blocks in the store.
                bStoreContainer.AddFileBlock(fbse_pic);
                bStoreContainer.AddFileBlock(fileBlock);
            }
        }

        /// <summary>
        /// Uses the same format test as AddPicture, so the blip record type matches how the bytes
        /// were encoded.
        /// </summary>
        private IOfficeDrawingStructure CreateFileBlock(Image img, byte[] pictData, OfficeArtFBSE fbse_pic, int nextDGID)
        {
            IOfficeDrawingStructure fileBlock = null;
            if (img.RawFormat.Equals(ImageFormat.Jpeg))
            {
                fileBlock = new OfficeArtBlipJPEG();
                FillJPG(pictData, fbse_pic, (OfficeArtBlipJPEG)fileBlock, nextDGID);
            }
            else if (img.RawFormat.Equals(ImageFormat.Tiff))
            {
                fileBlock = new OfficeArtBlipTIFF();
                FillTIF(pictData, fbse_pic, (OfficeArtBlipTIFF)fileBlock, nextDGID);
            }
            else
            {
                fileBlock = new OfficeArtBlipPNG();
                FillPNG(pictData, fbse_pic, (OfficeArtBlipPNG)fileBlock, nextDGID);
            }

            return fileBlock;
        }

        /// <summary>
        /// Fill File block into FBSE Structure
        /// </summary>
        /// <param name="source">Picture file data</param>
        /// <param name="fbse_pic">FBSE structure</param>
        /// <param name="file_block_pic">OfficeArtBlipJPEG structure</param>
        /// <param name="nextDGID">Drawing ID for the DG block being serialized</param>
        private void FillJPG(byte[] source, OfficeArtFBSE fbse_pic, OfficeArtBlipJPEG file_block_pic, int nextDGID)
        {
            fbse_pic.rh = new OfficeArtRecordHeader();
            fbse_pic.rh.recInstance = 5;
            // For a 1000-byte picture, the blip recLen is 1017 and the entry size adds 8 for 1025.
            // The entry recLen adds 36 more for 1061.
            fbse_pic.rh.recLen = (uint)(36 + source.Length + 17 + 8);
            fbse_pic.rh.recType = OfficeArtRecordType.BlipStoreEntry;
            fbse_pic.rh.recVer = 2;
            fbse_pic.btWin32 = MSOBLIPTYPE.msoblipJPEG;
            fbse_pic.btMacOS = MSOBLIPTYPE.msoblipJPEG;
            fbse_pic.rgbUid = new byte[16];
            fbse_pic.tag = 255;
            fbse_pic.size = (uint)(source.Length + 17 + 8);
            fbse_pic.cRef = (uint)nextDGID;
            fbse_pic.foDelay = 0;
            fbse_pic.nameData = new Byte[0];

            file_block_pic.rh = new OfficeArtRecordHeader();
            file_block_pic.rh.recInstance = 0x46a;
            file_block_pic.rh.recLen = (uint)(source.Length + 17);
            file_block_pic.rh.recType = OfficeArtRecordType.BlipJPEG;
            file_block_pic.rh.recVer = 0;
            file_block_pic.rgbUid1 = new byte[16];
            file_block_pic.tag = 255;
            file_block_pic.BLIPFileData = source;
        }

        /// <summary>
        /// Same layout and length arithmetic as FillJPG, with PNG instance values, blip type and
        /// record type.
        /// </summary>
        private void FillPNG(byte[] source, OfficeArtFBSE fbse_pic, OfficeArtBlipPNG file_block_pic, int nextDGID)
        {
            fbse_pic.rh = new OfficeArtRecordHeader();
            fbse_pic.rh.recInstance = 6;
            fbse_pic.rh.recLen = (uint)(36 + source.Length + 17 + 8);
            fbse_pic.rh.recType = OfficeArtRecordType.BlipStoreEntry;
            fbse_pic.rh.recVer = 2;
            fbse_pic.btWin32 = MSOBLIPTYPE.msoblipPNG;
            fbse_pic.btMacOS = MSOBLIPTYPE.msoblipPNG;
            fbse_pic.rgbUid = new byte[16];
            fbse_pic.tag = 255;
            fbse_pic.size = (uint)(source.Length + 17 + 8);
            fbse_pic.cRef = (uint)nextDGID;
            fbse_pic.foDelay = 0;
            fbse_pic.nameData = new Byte[0];

            file_block_pic.rh = new OfficeArtRecordHeader();
            file_block_pic.rh.recInstance = 0x6e0;
            file_block_pic.rh.recLen = (uint)(source.Length + 17);
            file_block_pic.rh.recType = OfficeArtRecordType.BlipPNG;
            file_block_pic.rh.recVer = 0;
            file_block_pic.rgbUid1 = new byte[16];
            file_block_pic.tag = 255;
            file_block_pic.BLIPFileData = source;
        }

        /// <summary>
        /// Same length arithmetic as FillPNG for CMYK JPEG data, except that no tag is set on the
        /// blip record.
        /// </summary>
        private void FillJPG_CMYK(byte[] source, OfficeArtFBSE fbse_pic, OfficeArtBlipCMYKJPEG file_block_pic, int nextDGID)
        {
            fbse_pic.rh = new OfficeArtRecordHeader();
            fbse_pic.rh.recInstance = 2;
            fbse_pic.rh.recLen = (uint)(36 + source.Length + 17 + 8);
            fbse_pic.rh.recType = OfficeArtRecordType.BlipStoreEntry;
            fbse_pic.rh.recVer = 2;
            fbse_pic.btWin32 = MSOBLIPTYPE.msoblipCMYKJPEG;
            fbse_pic.btMacOS = MSOBLIPTYPE.msoblipCMYKJPEG;
            fbse_pic.rgbUid = new byte[16];
            fbse_pic.tag = 255;
            fbse_pic.size = (uint)(source.Length + 17 + 8);
            fbse_pic.cRef = (uint)nextDGID;
            fbse_pic.foDelay = 0;
            fbse_pic.nameData = new Byte[0];

            file_block_pic.rh = new OfficeArtRecordHeader();
            file_block_pic.rh.recInstance = 0x6e2;
            file_block_pic.rh.recLen = (uint)(source.Length + 17);
            file_block_pic.rh.recType = OfficeArtRecordType.BlipCMYKJPEG;
            file_block_pic.rh.recVer = 0;
            file_block_pic.rgbUid1 = new byte[16];
            file_block_pic.BLIPFileData = source;
        }

        private void FillEMF(byte[] source, OfficeArtFBSE fbse_pic, OfficeArtBlipEMF file_block_pic, int nextDGID)
        {
            fbse_pic.rh = new OfficeArtRecordHeader();
            fbse_pic.rh.recInstance = 2;
            fbse_pic.rh.recLen = (uint)(36 + source.Length + 17 + 8);
            fbse_pic.rh.recType = OfficeArtRecordType.BlipStoreEntry;
            fbse_pic.rh.recVer = 2;
            fbse_pic.btWin32 = MSOBLIPTYPE.msoblipEMF;
            fbse_pic.btMacOS = MSOBLIPTYPE.msoblipEMF;
            fbse_pic.rgbUid = new byte[16];
            fbse_pic.tag = 255;
            fbse_pic.size = (uint)(source.Length + 17 + 8);
            fbse_pic.cRef = (uint)nextDGID;
            fbse_pic.foDelay = 0;
            fbse_pic.nameData = new Byte[0];

            file_block_pic.rh = new OfficeArtRecordHeader();
            file_block_pic.rh.recInstance = 0x3d4;
            // The blip record length adds 50 to the data length here, not 17.
            file_block_pic.rh.recLen = (uint)(source.Length + 50);
            file_block_pic.rh.recType = OfficeArtRecordType.BlipEMF;
            file_block_pic.rh.recVer = 0;
            file_block_pic.rgbUid1 = new byte[16];
            file_block_pic.BLIPFileData = source;
        }

        /// <summary>
        /// Same layout and length arithmetic as FillJPG, with TIFF instance values, blip type and
        /// record type.
        /// </summary>
        private void FillTIF(byte[] source, OfficeArtFBSE fbse_pic, OfficeArtBlipTIFF file_block_pic, int nextDGID)
        {
            fbse_pic.rh = new OfficeArtRecordHeader();
            fbse_pic.rh.recInstance = 0x11;
            fbse_pic.rh.recLen = (uint)(36 + source.Length + 17 + 8);
            fbse_pic.rh.recType = OfficeArtRecordType.BlipStoreEntry;
            fbse_pic.rh.recVer = 2;
            fbse_pic.btWin32 = MSOBLIPTYPE.msoblipTIFF;
            fbse_pic.btMacOS = MSOBLIPTYPE.msoblipTIFF;
            fbse_pic.rgbUid = new byte[16];
            fbse_pic.tag = 255;
            fbse_pic.size = (uint)(source.Length + 17 + 8);
            fbse_pic.cRef = (uint)nextDGID;
            fbse_pic.foDelay = 0;
            fbse_pic.nameData = new Byte[0];

            file_block_pic.rh = new OfficeArtRecordHeader();
            file_block_pic.rh.recInstance = 0x6e4;
            file_block_pic.rh.recLen = (uint)(source.Length + 17);
            file_block_pic.rh.recType = OfficeArtRecordType.BlipTIFF;
            file_block_pic.rh.recVer = 0;
            file_block_pic.tag = 255;
            file_block_pic.rgbUid1 = new byte[16];
            file_block_pic.BLIPFileData = source;
        }

        private void FillWMF(byte[] source, OfficeArtFBSE fbse_pic, OfficeArtBlipWMF file_block_pic, int nextDGID)
        {
            fbse_pic.rh = new OfficeArtRecordHeader();
            fbse_pic.rh.recInstance = 3;
            fbse_pic.rh.recLen = (uint)(36 + source.Length + 17 + 8);
            fbse_pic.rh.recType = OfficeArtRecordType.BlipStoreEntry;
            fbse_pic.rh.recVer = 2;
            fbse_pic.btWin32 = MSOBLIPTYPE.msoblipWMF;
            fbse_pic.btMacOS = MSOBLIPTYPE.msoblipWMF;
            fbse_pic.rgbUid = new byte[16];
            fbse_pic.tag = 255;
            fbse_pic.size = (uint)(source.Length + 17 + 8);
            fbse_pic.cRef = (uint)nextDGID;
            fbse_pic.foDelay = 0;
            fbse_pic.nameData = new Byte[0];

            file_block_pic.rh = new OfficeArtRecordHeader();
            file_block_pic.rh.recInstance = 0x216;
            // As in FillEMF, the blip record length adds 50 to the data length.
            file_block_pic.rh.recLen = (uint)(source.Length + 50);
            file_block_pic.rh.recType = OfficeArtRecordType.BlipWMF;
            file_block_pic.rh.recVer = 0;
            file_block_pic.rgbUid1 = new byte[16];
            file_block_pic.BLIPFileData = source;
        }
    }
}
