/*
 * Prepares drawing objects and workbook-level name records for BIFF8 output. BuildShapes keeps
 * only OLE and control shapes from a sheet's drawing records and pairs each with its OBJ record
 * and text records. FlattenGroup turns nested shape groups into a flat list of sheet-anchored
 * shapes by mapping child coordinates through each enclosing group's bounds. MergeBlipStore copies
 * the pictures of kept shapes into a target drawing group and repoints their blip references.
 * WriteExternSheet and WriteNames write SUPBOOK, EXTERNNAME, EXTERNSHEET and NAME records into a
 * memory stream, after CollectFormulaReferences passes cached object formulas to
 * CollectFormulaReference together with the same lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using FarPoint.Excel;

	partial class BiffWriter
	{
		/// <summary>
		/// shapes and objIndices run in parallel, and objIndices[i] is the position in records of
		/// the OBJ for shapes[i]. textRecords is read as one sequence: each shape with a client
		/// textbox owns at most one TXO, one TXO_Continue1 and one TxORuns, in that order. Null or
		/// empty shapes gives an empty array.
		/// </summary>
		private static ShapeRecords[] BuildShapes(IList<OfficeArtSpContainer> shapes, IList<IBiff8Structure> records, IList<int> objIndices, IList<IBiff8Structure> textRecords)
		{
			List<ShapeRecords> result = new List<ShapeRecords>();
			if (shapes != null && shapes.Count != 0)
			{
				// This single cursor runs through textRecords for every shape, kept or not, so
				// text stays matched to the shape that owns it.
				int textIndex = 0;
				for (int i = 0; i < shapes.Count; i++)
				{
					// The OBJ looked up here goes straight to IsOleOrControl, which reads its cmo
					// before any check of the index or type.
					if (IsOleOrControl(shapes[i], records[objIndices[i]] as OBJ))
					{
						ShapeRecords item = new ShapeRecords();
						// A clone is stored rather than the caller's container.
						item.SetShape((OfficeArtSpContainer) shapes[i].Clone());
						int objIndex = objIndices[i];
						if (objIndex < records.Count && records[objIndex] is OBJ)
						{
							item.SetObj(records[objIndex] as OBJ);
						}
						if (shapes[i].clientTextbox != null)
						{
							// Each text record is optional, and the cursor moves only past a
							// record of the expected type.
							if (textIndex < textRecords.Count && textRecords[textIndex] is TXO)
							{
								item.SetTxo(textRecords[textIndex] as TXO);
								textIndex++;
							}
							if (textIndex < textRecords.Count && textRecords[textIndex] is TXO_Continue1)
							{
								item.SetTxoContinue(textRecords[textIndex] as TXO_Continue1);
								textIndex++;
							}
							if (textIndex < textRecords.Count && textRecords[textIndex] is TxORuns)
							{
								item.SetTxoRuns(textRecords[textIndex] as TxORuns);
								textIndex++;
							}
                        }
						result.Add(item);
                        continue;
					}
					// A shape that is skipped must still use up its text records. If shape A (not
					// kept) has a TXO and a continue record at positions 0 and 1, then kept shape
					// B must start reading at 2, not 0.
					if (shapes[i].clientTextbox != null)
					{
						if (textIndex < textRecords.Count && textRecords[textIndex] is TXO)
						{
							textIndex++;
						}
						if (textIndex < textRecords.Count && textRecords[textIndex] is TXO_Continue1)
						{
							textIndex++;
						}
						if (textIndex < textRecords.Count && textRecords[textIndex] is TxORuns)
						{
							textIndex++;
						}
                    }
                }
			}
			return result.ToArray();
		}

		/// <summary>
		/// An OBJ whose cmo.ot is 5 is never kept, whatever its shape properties say. Otherwise the
		/// shape is kept only when it has a property block that marks it as an OLE shape or gives
		/// the HOST_CONTROL shape type. A shape with no property block returns false.
		/// </summary>
		private static bool IsOleOrControl(OfficeArtSpContainer shape, OBJ obj)
		{
			if (obj.cmo.ot == 5)
			{
				return false;
			}
			if (!(shape.shapeProp == null))
			{
				if (shape.shapeProp.fOleShape)
				{
					return true;
				}
				if (shape.shapeProp.ShapeType == ShapeType.HOST_CONTROL)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Starts the recursion with -1 for every bound and offset. The order list is built here
		/// and then dropped, so callers only get the flattened shapes.
		/// </summary>
		private static void FlattenGroup(OfficeArtSpgrContainer group, ICollection<OfficeArtSpContainer> shapes, bool newAnchor)
		{
			List<int> arrangeIdx = new List<int>();
			FlattenGroup(group, -1d, -1d, -1d, -1d, -1d, -1d, -1d, -1d, shapes, arrangeIdx, newAnchor);
		}

		/// <summary>
		/// Recursive walk over one group. left/right/top/bottom and the offsets are the parent's
		/// bounds for this group, or -1 when none are known. The group's own coordinate space
		/// (shapeGroup) and anchor come from GetFirstSpContainer.
		/// </summary>
		private static void FlattenGroup(OfficeArtSpgrContainer group, double left, double right, double top, double bottom, double leftOffset, double rightOffset, double topOffset, double bottomOffset, ICollection<OfficeArtSpContainer> shapes, ICollection<int> order, bool newAnchor)
		{
			OfficeArtSpContainer firstSpContainer = group.GetFirstSpContainer();
			OfficeArtFSPGR shapeGroup = firstSpContainer.shapeGroup;
			IOfficeDrawingStructure[] rgfb = group.rgfb;
            if (rgfb == null || rgfb.Length == 0)
            {
                return;
            }
			// The loop starts at index 1, so rgfb[0] is never added to shapes.
			for (int i = 1; i < rgfb.Length; i++)
			{
				if (rgfb[i] is OfficeArtSpContainer)
				{
					// A leaf records its own position in order, and each subgroup records -1, so
					// the list marks where groups sit in the walk.
					order.Add(order.Count);
					OfficeArtSpContainer shape = (OfficeArtSpContainer) rgfb[i];
					if (shape.childAnchor != null)
					{
						// The child is turned into a top-level shape: fChild is cleared and its
						// child anchor is replaced by a sheet anchor built from the group's
						// bounds.
						shape.shapeProp.fChild = false;
						OfficeArtClientAnchorSheet anchor = new OfficeArtClientAnchorSheet();
						anchor.rh = new OfficeArtRecordHeader();
						anchor.rh.recInstance = 0;
						// recLen leaves out the 8-byte OfficeArt record header.
						anchor.rh.recLen = (uint)(anchor.Size - 8);
						anchor.rh.recType = anchor.OfficeDrawingType;
						anchor.rh.recVer = 0;
						// These are fractions of the group's coordinate space. A group from 0 to
						// 1000 with a child from 250 to 750 gives xFrom 0.25 and xTo 0.75. The
						// operands are doubles, so a zero-width group gives Infinity or NaN rather
						// than an exception.
						double xFrom = (double) (shape.childAnchor.xLeft - shapeGroup.xLeft) / (double) (shapeGroup.xRight - shapeGroup.xLeft);
						double xTo = (double) (shape.childAnchor.xRight - shapeGroup.xLeft) / (double) (shapeGroup.xRight - shapeGroup.xLeft);
						double yFrom = (double) (shape.childAnchor.yTop - shapeGroup.yTop) / (double) (shapeGroup.yBottom - shapeGroup.yTop);
						double yTo = (double) (shape.childAnchor.yBottom - shapeGroup.yTop) / (double) (shapeGroup.yBottom - shapeGroup.yTop);
						if (firstSpContainer.clientAnchor != null)
						{
							OfficeArtClientAnchorSheet groupAnchor = (OfficeArtClientAnchorSheet) firstSpContainer.clientAnchor;
							// In the new anchor form, both column fields take the group's left
							// cell and the position is held entirely in the offsets. A group from
							// 2 to 6 with xFrom 0.25 and xTo 0.75 gives LeftOffset 1.0 and
							// RightOffSet 3.0, with Left_New and Right_New both 2.
							if (newAnchor)
							{
								anchor.Left_New = groupAnchor.Left_New;
								anchor.LeftOffset = xFrom * (groupAnchor.Right_New - groupAnchor.Left_New);
								anchor.Right_New = groupAnchor.Left_New;
								anchor.RightOffSet = xTo * (groupAnchor.Right_New - groupAnchor.Left_New);
								anchor.Top_New = groupAnchor.Top_New;
								anchor.TopOffset = yFrom * (groupAnchor.Bottom_New - groupAnchor.Top_New);
								anchor.Bottom_New = groupAnchor.Top_New;
								anchor.BottomOffset = yTo * (groupAnchor.Bottom_New - groupAnchor.Top_New);
							}
							else
							{
								// In the old form the positions are interpolated directly. With
								// Left 2, Right 6 and xFrom 0.25, the shape's Left becomes 3.0.
								anchor.Left = groupAnchor.Left + xFrom * (groupAnchor.Right - groupAnchor.Left);
								anchor.Right = groupAnchor.Left + xTo * (groupAnchor.Right - groupAnchor.Left);
								anchor.Top = groupAnchor.Top + yFrom * (groupAnchor.Bottom - groupAnchor.Top);
								anchor.Bottom = groupAnchor.Top + yTo * (groupAnchor.Bottom - groupAnchor.Top);
							}
						}
						else if (newAnchor)
						{
							anchor.Left_New = (int) left;
							anchor.LeftOffset = xFrom * (right - left);
							anchor.Right_New = (int) right;
							anchor.RightOffSet = xTo * (right - left);
							anchor.Top_New = (int) top;
							anchor.TopOffset = yFrom * (bottom - top);
							anchor.Bottom_New = (int) bottom;
							anchor.BottomOffset = yTo * (bottom - top);
						}
						else
						{
							anchor.Left = left + xFrom * (right - left);
							anchor.Right = left + xTo * (right - left);
							anchor.Top = top + yFrom * (bottom - top);
							anchor.Bottom = top + yTo * (bottom - top);
						}
						// Every converted child is anchored to move and size with cells.
						anchor.Anchor = AnchorProperties.MOVE_AND_SIZE_WITH_CELLS;
						shape.ClientAnchorType = ClientAnchorType.Sheet;
						shape.clientAnchor = anchor;
						shape.childAnchor = null;
						// The container's length is recomputed because replacing its anchor record
						// changes its size.
						shape.rh.recLen = (uint)(shape.Size - 8);
					}
					// Shapes without a child anchor are added unchanged.
					shapes.Add((OfficeArtSpContainer) rgfb[i]);
				}
				else if (rgfb[i] is OfficeArtSpgrContainer)
				{
					order.Add(-1);
					double childLeftOffset = -1d;
					double childRightOffset = -1d;
					double childTopOffset = -1d;
					double childBottomOffset = -1d;
					double childLeft = -1d;
					double childRight = -1d;
					double childTop = -1d;
					double childBottom = -1d;
					// A subgroup anchored to the sheet hands its own cell bounds down, and the
					// child offsets stay at -1.
					if (firstSpContainer.clientAnchor != null)
					{
						if (newAnchor)
						{
							childLeft = ((OfficeArtClientAnchorSheet)firstSpContainer.clientAnchor).Left_New;
							childRight = ((OfficeArtClientAnchorSheet)firstSpContainer.clientAnchor).Right_New;
							childTop = ((OfficeArtClientAnchorSheet)firstSpContainer.clientAnchor).Top_New;
							childBottom = ((OfficeArtClientAnchorSheet)firstSpContainer.clientAnchor).Bottom_New;
						}
						else
						{
							childLeft = ((OfficeArtClientAnchorSheet)firstSpContainer.clientAnchor).Left;
							childRight = ((OfficeArtClientAnchorSheet)firstSpContainer.clientAnchor).Right;
							childTop = ((OfficeArtClientAnchorSheet)firstSpContainer.clientAnchor).Top;
							childBottom = ((OfficeArtClientAnchorSheet)firstSpContainer.clientAnchor).Bottom;
						}
					}
					else if (firstSpContainer.childAnchor != null)
					{
						double groupXFrom = (double) (firstSpContainer.childAnchor.xLeft - shapeGroup.xLeft) / (double) (shapeGroup.xRight - shapeGroup.xLeft);
						double groupXTo = (double) (firstSpContainer.childAnchor.xRight - shapeGroup.xLeft) / (double) (shapeGroup.xRight - shapeGroup.xLeft);
						double groupYFrom = (double) (firstSpContainer.childAnchor.yTop - shapeGroup.yTop) / (double) (shapeGroup.yBottom - shapeGroup.yTop);
						double groupYTo = (double) (firstSpContainer.childAnchor.yBottom - shapeGroup.yTop) / (double) (shapeGroup.yBottom - shapeGroup.yTop);
						if (newAnchor)
						{
							childLeft = left;
							// The span includes the parent's offsets. Left and right both take the
							// parent's left, so the child position is carried by the offsets
							// alone.
							childLeftOffset = groupXFrom * (right + rightOffset - (left + leftOffset));
							childRight = left;
							childRightOffset = groupXTo * (right + rightOffset - (left + leftOffset));
							childTop = top;
							childTopOffset = groupYFrom * (bottom + bottomOffset - (top + topOffset));
							childBottom = top;
							childBottomOffset = groupYTo * (bottom + bottomOffset - (top + topOffset));
						}
						else
						{
							childLeft = left + groupXFrom * (right - left);
							childRight = left + groupXTo * (right - left);
							childTop = top + groupYFrom * (bottom - top);
							childBottom = top + groupYTo * (bottom - top);
						}
					}
					// The bounds are cast to int before the recursive call, so an old-style
					// position of 3.75 reaches the nested group as 3. With neither anchor present,
					// every value passed is -1.
					FlattenGroup((OfficeArtSpgrContainer) rgfb[i], (int) childLeft, (int) childRight, (int) childTop, (int) childBottom, childLeftOffset, childRightOffset, childTopOffset, childBottomOffset, shapes, order, newAnchor);
				}
			}
		}

		/// <summary>
		/// Needs the kept drawing group. If there is none, target comes back unchanged. If target
		/// is null, the kept group is returned as is, with no repointing and no OBJ collection.
		/// Otherwise the kept shapes of every sheet have their pictures appended to target's store.
		/// </summary>
		private OfficeArtDggContainer MergeBlipStore(OfficeArtDggContainer target)
		{
			OfficeArtDggContainer dgg = GetKeptDrawingGroup();
			if (dgg == null)
			{
				return target;
			}
			if (target == null)
			{
				return dgg;
			}
			for (int i = 0; i < sheetCount; i++)
			{
				ShapeRecords[] shapes = GetKeptShapes((short) i);
				for (int j = 0; j < shapes.Length; j++)
				{
					if (shapes[j].GetShape().shapePrimaryOptions.fopt.HasProperty(OfficeArtFOPTEOPID.PIC_BLIP_ID))
					{
						int blipId = shapes[j].GetShape().shapePrimaryOptions.fopt.GetProperty(OfficeArtFOPTEOPID.PIC_BLIP_ID).Value;
                        IOfficeDrawingStructure[] fileBlock = dgg.blipStore.GetFileBlock(blipId);
						// Only a file block of exactly two structures is copied. Any other result
						// leaves the shape's blip id untouched.
						if (fileBlock != null && fileBlock.Length == 2)
						{
							if (target.blipStore == null)
							{
                                // The store is created only when first needed, with header version
                                // 15 and the store's own record type.
                                target.blipStore = new OfficeArtBStoreContainer();
								target.blipStore.rh = new OfficeArtRecordHeader();
								target.blipStore.rh.recType = target.blipStore.OfficeDrawingType;
								target.blipStore.rh.recVer = 15;
							}
							target.blipStore.AddFileBlock(fileBlock[0]);
							target.blipStore.AddFileBlock(fileBlock[1]);
							// The shape's blip reference is set to target's BlipCount after the
							// append, so it follows the entry just added.
							shapes[j].GetShape().shapePrimaryOptions.fopt.SetProperty(OfficeArtFOPTEOPID.PIC_BLIP_ID, target.blipStore.BlipCount, true);
							// The options record's recInstance holds its property count, and each
							// recLen is the size less the 8-byte header. The store's recInstance
							// holds its blip count.
							shapes[j].GetShape().shapePrimaryOptions.rh.recInstance = (ushort) shapes[j].GetShape().shapePrimaryOptions.fopt.rgfopte.Length;
							shapes[j].GetShape().shapePrimaryOptions.rh.recLen = (uint) (shapes[j].GetShape().shapePrimaryOptions.Size - 8);
							target.blipStore.rh.recInstance = (ushort) target.blipStore.BlipCount;
							target.blipStore.rh.recLen = (uint) (target.blipStore.Size - 8);
						}
					}
					// BLIP_ID is handled separately from PIC_BLIP_ID, so a shape that has both
					// gets two copies appended.
					if (shapes[j].GetShape().shapePrimaryOptions.fopt.HasProperty(OfficeArtFOPTEOPID.BLIP_ID))
					{
						int blipId = shapes[j].GetShape().shapePrimaryOptions.fopt.GetProperty(OfficeArtFOPTEOPID.BLIP_ID).Value;
                        IOfficeDrawingStructure[] fileBlock = dgg.blipStore.GetFileBlock(blipId);
						if (fileBlock != null && fileBlock.Length == 2)
						{
							if (target.blipStore == null)
							{
                                target.blipStore = new OfficeArtBStoreContainer();
								target.blipStore.rh = new OfficeArtRecordHeader();
								target.blipStore.rh.recType = target.blipStore.OfficeDrawingType;
								target.blipStore.rh.recVer = 15;
							}
							target.blipStore.AddFileBlock(fileBlock[0]);
							target.blipStore.AddFileBlock(fileBlock[1]);
							shapes[j].GetShape().shapePrimaryOptions.fopt.SetProperty(OfficeArtFOPTEOPID.BLIP_ID, target.blipStore.BlipCount, true);
							shapes[j].GetShape().shapePrimaryOptions.rh.recInstance = (ushort) shapes[j].GetShape().shapePrimaryOptions.fopt.rgfopte.Length;
							shapes[j].GetShape().shapePrimaryOptions.rh.recLen = (uint) (shapes[j].GetShape().shapePrimaryOptions.Size - 8);
							target.blipStore.rh.recInstance = (ushort) target.blipStore.BlipCount;
							target.blipStore.rh.recLen = (uint) (target.blipStore.Size - 8);
						}
					}
					// Every kept shape's OBJ is appended to objRecords, whether or not it has a
					// picture.
					objRecords.Add(shapes[j].GetObj());
				}
			}
			// The container length is refreshed because the store may have grown.
			target.rh.recLen = (uint) (target.Size - 8);
			return target;
		}

		/// <summary>
		/// Asks the source for sheet references only. For each sheet index it adds one XTI on book
		/// 0 with the same first and last sheet. The label and extern-name lists given to
		/// CollectFormulaReferences are thrown away afterwards, so only SUPBOOK and EXTERNSHEET
		/// records are written. Always returns true and always replaces stream, even when nothing
		/// is written.
		/// </summary>
		internal bool WriteExternSheet(ref MemoryStream stream)
		{
			ArrayList sheetNames = new ArrayList();
			List<short> sheetIndices = null;
            List<SupBookBiff8Structure> supBooks = new List<SupBookBiff8Structure>();
            source.ExcelGetNames(null, null, sheetNames, false);
			ExternSheet externSheet = new ExternSheet();
			stream = new MemoryStream();
			if (sheetNames.Count > 0)
			{
				sheetIndices = GetSheetIndices(sheetNames);
				for (int i = 0; sheetIndices != null && i < sheetIndices.Count; i++)
				{
					externSheet.AddXti(NewXti(0, sheetIndices[i], sheetIndices[i]));
                }
                // The self SUPBOOK is the only entry in the list at this point, which makes it
                // book 0, matching the XTIs above.
                supBooks.Add(NewSelfSupBook());
            }
			CollectFormulaReferences(new List<Lbl>(), supBooks, new List<ExternName>(), externSheet);
			if (supBooks.Count > 0)
			{
				for (int i = 0; i < supBooks.Count; i++)
				{
					BiffMemoryWriter.Write(supBooks[i], stream);
				}
			}
			if (externSheet.rgXTI != null)
			{
				BiffMemoryWriter.Write(externSheet, stream);
			}
			return true;
		}

		internal bool WriteNames(ref MemoryStream stream)
		{
			ArrayList externNames = new ArrayList();
			ArrayList names = new ArrayList();
			ArrayList nameValues = new ArrayList();
            ArrayList sheetRefs = new ArrayList();
			List<short> nameScopes = new List<short>();
			bool hasNames = false;
            source.ExcelGetExternNames(externNames);
            bool hasExternNames = HasExternNames(externNames);
			// Without IExcelBiffWrite2, every name gets scope -1, so nameScopes keeps the same
			// length as names.
			if (source is IExcelBiffWrite2)
			{
				((IExcelBiffWrite2) source).ExcelGetNames(names, nameValues, sheetRefs, hasExternNames, nameScopes);
			}
			else
			{
				source.ExcelGetNames(names, nameValues, sheetRefs, hasExternNames);
				for (int i = 0; i < names.Count; i++)
				{
					nameScopes.Add(-1);
				}
			}
			List<Lbl> labels = BuildNames(names, nameValues, nameScopes);
			List<SupBookBiff8Structure> supBooks = new List<SupBookBiff8Structure>();
			List<ExternName> externNameRecords = new List<ExternName>();
			ExternSheet externSheet = new ExternSheet();
			// Print-title names are added only when not in data-only mode. SpreadWeb builds them
			// from the sheet references.
			if (!dataOnly)
			{
				List<Lbl> builtInLabels;
				if (((ISupportedProduct) source).Product == SupportedProduct.SpreadWeb)
				{
					builtInLabels = BuildPrintTitleNames(sheetRefs);
				}
				else
				{
					builtInLabels = BuildPrintTitleNames();
				}
				if (builtInLabels.Count > 0)
				{
					for (int i = 0; i < labels.Count; i++)
					{
						if (builtInLabels.Count == 0)
						{
							break;
						}
						// A label whose first name byte is 7 is replaced by the built-in label
						// with the same itab. Each built-in label is used at most once.
						if (labels[i].Name.rgb[0] == 7)
						{
							for (int j = 0; j < builtInLabels.Count; j++)
							{
								if (builtInLabels[j].itab == labels[i].itab)
								{
                                    labels[i] = builtInLabels[j];
									builtInLabels.RemoveAt(j);
									break;
								}
							}
						}
					}
				}
				// Built-in labels that matched no existing label are appended at the end.
				if (builtInLabels.Count > 0)
				{
					labels.AddRange(builtInLabels);
				}
			}
			// This is decided before cached labels are added, so cached labels alone never create
			// a SUPBOOK or XTI.
			if (names.Count > 0 || sheetRefs.Count > 0)
			{
				hasNames = true;
			}
			if (GetCache() != null)
			{
				// Only cached NAME records with no formula are copied. Their 1-based itab is
				// remapped: itab 3 becomes sheet 2, goes through MapSheetIndex, and has 1 added
				// back.
				List<IBiff8Structure> existingNames = BiffRecordFinder.FindAll(GetCache().GetRecords(), BiffRec._NAME);
                foreach (IBiff8Structure current in existingNames)
				{
					Lbl lbl = current as Lbl;
					if (lbl.rgce == null || lbl.rgce.Length == 0)
					{
						Lbl copy = lbl.Clone() as Lbl;
						if (copy != null)
						{
							copy.itab = (ushort) (MapSheetIndex((short) (copy.itab - 1)) + 1);
							labels.Add(copy);
						}
					}
				}
			}
			if (hasNames || hasExternNames)
			{
				List<short> sheetIndices = null;
				short localBook = 0;
				short addInBook = 0;
				// The order of the SUPBOOKs fixes the book indices. With both kinds, the self book
				// is 0 and the add-in book is 1. With extern names only, the add-in book is 0 and
				// the self book is 1.
				if (hasExternNames && hasNames)
				{
					supBooks.Add(NewSelfSupBook());
					supBooks.Add(NewAddInSupBook(externNames));
					externNameRecords.AddRange(NewAddInExternNames(externNames));
                    addInBook = 1;
					localBook = 0;
				}
				else if (hasExternNames)
				{
					supBooks.Add(NewAddInSupBook(externNames));
					externNameRecords.AddRange(NewAddInExternNames(externNames));
					supBooks.Add(NewSelfSupBook());
                    addInBook = 0;
					localBook = 1;
				}
				else
				{
					supBooks.Add(NewSelfSupBook());
				}
				if (hasNames)
				{
					sheetIndices = GetSheetIndices(sheetRefs);
				}
				if (hasExternNames)
				{
					// The add-in XTI (sheets -2) comes first. A self-book XTI for sheet 0 is added
					// only when there are no sheet indices from names.
					externSheet.AddXti(NewXti((ushort) addInBook, -2, -2));
                    if (sheetIndices == null)
					{
						externSheet.AddXti(NewXti((ushort) localBook, 0, 0));
					}
				}
				if (hasNames)
				{
					for (int i = 0; sheetIndices != null && i < sheetIndices.Count; i++)
					{
						externSheet.AddXti(NewXti((ushort) localBook, sheetIndices[i], sheetIndices[i]));
					}
				}
			}
			// Formula references are collected before writing so that they can still add to the
			// label, SUPBOOK, extern-name and XTI lists.
			CollectFormulaReferences(labels, supBooks, externNameRecords, externSheet);
			MemoryStream memoryStream;
			// SpreadWin output goes into a SpreadMemoryStream; other products use a plain
			// MemoryStream.
			if (source is ISupportedProduct && ((ISupportedProduct) source).Product == SupportedProduct.SpreadWin)
			{
				memoryStream = new SpreadMemoryStream();
			}
			else
			{
				memoryStream = new MemoryStream();
			}
			if (supBooks.Count > 0)
			{
				for (int i = 0; i < supBooks.Count; i++)
				{
					BiffMemoryWriter.Write(supBooks[i], memoryStream);
					// All extern name records follow each SUPBOOK that has cch 14849 or the
					// virtual path EUROTOOL.XLA.
					if (supBooks[i].cch == 14849 || (supBooks[i].virtPath != null && supBooks[i].virtPath.Text == "EUROTOOL.XLA"))
					{
						for (int j = 0; j < externNameRecords.Count; j++)
						{
							BiffMemoryWriter.Write(externNameRecords[j], memoryStream);
						}
					}
                }
            }
			if (externSheet.rgXTI != null)
			{
				BiffMemoryWriter.Write(externSheet, memoryStream);
			}
			// The records are written in this order: SUPBOOKs with their extern names, then
			// EXTERNSHEET, then NAMEs.
			for (int i = 0; labels != null && i < labels.Count; i++)
			{
				BiffMemoryWriter.Write(labels[i], memoryStream);
			}
			stream = memoryStream;
			return true;
		}

		/// <summary>
		/// Does nothing without a cache. GetItems()[i] gives the kind of GetBlocks()[i]. Only
		/// dialog-sheet blocks are scanned, and their OBJ macro and list formulas are passed on.
		/// </summary>
		private void CollectFormulaReferences(List<Lbl> labels, List<SupBookBiff8Structure> supBooks, List<ExternName> externNames, ExternSheet externSheet)
		{
			if (GetCache() == null)
			{
				return;
			}
			for (int i = 0; i < GetCache().GetBlocks().Count; i++)
			{
				if (GetCache().GetItems()[i] == SubstreamKind.DialogSheet)
				{
					for (int j = 0; GetCache().GetBlocks()[i].GetRecords() != null && j < GetCache().GetBlocks()[i].GetRecords().Count; j++)
					{
						if (GetCache().GetBlocks()[i].GetRecords()[j] is OBJ)
						{
							OBJ obj = (OBJ) GetCache().GetBlocks()[i].GetRecords()[j];
							if (obj.macro != null && obj.macro.fmla != null && obj.macro.fmla.fmla != null)
							{
								CollectFormulaReference(obj.macro.fmla.fmla, labels, supBooks, externNames, externSheet);
							}
							if (obj.list != null && obj.list.fmla != null && obj.list.fmla.fmla != null)
							{
								CollectFormulaReference(obj.list.fmla.fmla, labels, supBooks, externNames, externSheet);
							}
						}
					}
				}
			}
			// The kept shapes of every sheet add only their macro formulas.
			ShapeRecords[] shapes;
			for (int i = 0; i < sheetCount; i++)
			{
				shapes = GetKeptShapes((short) i);
				for (int j = 0; j < shapes.Length; j++)
				{
					if (shapes[j].GetObj().macro != null && shapes[j].GetObj().macro.fmla != null && shapes[j].GetObj().macro.fmla.fmla != null)
					{
						CollectFormulaReference(shapes[j].GetObj().macro.fmla.fmla, labels, supBooks, externNames, externSheet);
					}
				}
			}
		}
	}
