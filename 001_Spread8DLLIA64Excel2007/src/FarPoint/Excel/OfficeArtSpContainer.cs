using System;
using System.IO;

namespace FarPoint.Excel
{
	/// <summary>
	/// SpContainer specifies the information of a shape.
	/// </summary>

	[CLSCompliant(false)]
	public class OfficeArtSpContainer : IOfficeDrawingStructure, ICloneable, IBiff8StructureOptimizedSupport
	{
		#region Fields

		private OfficeArtRecordHeader _rh;

		// Data part
		private OfficeArtFSPGR _shape_group;
		private OfficeArtFSP _shape_prop;
		private OfficeArtFPSPL _deleted_shape;
		private OfficeArtFOPT _shape_primary_options;
		private OfficeArtSecondaryFOPT _shape_secondary_options1;
		private OfficeArtTertiaryFOPT _shape_tertiary_options1;
		private OfficeArtChildAnchor _child_anchor;
		private IOfficeDrawingStructure _client_anchor;
		private OfficeArtClientData _client_datat;
		private OfficeArtClientTextbox _client_textbox;
		private OfficeArtSecondaryFOPT _shape_secondary_options2;
		private OfficeArtTertiaryFOPT _shape_tertiary_options2;
		private ClientAnchorType _anchorType;

		#endregion

		#region Ctor

		/// <summary>
		/// Constructs an instance of the class with default parameters.
		/// Anchor info is set to Sheet.
		/// </summary>
		public OfficeArtSpContainer()
		{
			this.ClientAnchorType = FarPoint.Excel.ClientAnchorType.Sheet; 
		}

		/// <summary>
		/// Constructs an instance of the class with the appropriate anchor type.
		/// </summary>
		/// <param name="anchorType"></param>
		public OfficeArtSpContainer(ClientAnchorType anchorType)
		{
			this.ClientAnchorType = anchorType;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Record header of the SpContainer.
		/// </summary>
		public OfficeArtRecordHeader rh
		{
			get
			{
				return _rh;
			}
			set
			{
				_rh = value;
			}
		}

		/// <summary>
		/// Properties of the group shape and coordinates of its children.
		/// </summary>
		public OfficeArtFSPGR shapeGroup
		{
			get
			{
				return _shape_group;
			}
			set
			{
				_shape_group = value;
			}
		}

		/// <summary>
		/// Specifies the properties of the shape.
		/// </summary>
		public OfficeArtFSP shapeProp
		{
			get
			{
				return _shape_prop;
			}
			set
			{
				_shape_prop = value;
			}
		}

		/// <summary>
		/// Specifies SpIDs of the deleted shapes.
		/// </summary>
		public OfficeArtFPSPL deletedShape
		{
			get
			{
				return _deleted_shape;
			}
			set
			{
				_deleted_shape = value;
			}
		}

		/// <summary>
		/// Specifies the Shape properties.
		/// </summary>
		public OfficeArtFOPT shapePrimaryOptions
		{
			get
			{
				return _shape_primary_options;
			}
			set
			{
				_shape_primary_options = value;
			}
		}

		/// <summary>
		/// A record FOPT that specifies additional Shape properties when the shape is a connector shape rule.
		/// </summary>
		public OfficeArtSecondaryFOPT shapeSecondaryOptions1
		{
			get
			{
				return _shape_secondary_options1;
			}
			set
			{
				_shape_secondary_options1 = value;
			}
		}

		/// <summary>
		/// A record FOPT that specifies additional Shape properties when the shape is a connector shape rule.
		/// </summary>
		public OfficeArtTertiaryFOPT shapeTertiaryOptions1
		{
			get
			{
				return _shape_tertiary_options1;
			}
			set
			{
				_shape_tertiary_options1 = value;
			}
		}

		/// <summary>
		/// Anchors a child shape. 
		/// Must not be present when the containing shape is a group shape rule.
		/// </summary>
		public OfficeArtChildAnchor childAnchor
		{
			get
			{
				return _child_anchor;
			}
			set
			{
				_child_anchor = value;
			}
		}

		/// <summary>
		/// Anchors a client shape. 
		/// Must not be present when the containing shape is a group shape rule.
		/// </summary>
		public IOfficeDrawingStructure clientAnchor
		{
			get
			{
				return _client_anchor;
			}
			set
			{
				_client_anchor = value;
			}
		}

		/// <summary>
		/// An empty record used for storage of client-defined data.
		/// </summary>
		public OfficeArtClientData clientData
		{
			get
			{
				return _client_datat;
			}
			set
			{
				_client_datat = value;
			}
		}

		/// <summary>
		/// An empty record that specifies whether the shape contains text.
		/// </summary>
		public OfficeArtClientTextbox clientTextbox
		{
			get
			{
				return _client_textbox;
			}
			set
			{
				_client_textbox = value;
			}
		}

		/// <summary>
		/// SecondaryFOPT
		/// </summary>
		public OfficeArtSecondaryFOPT shapeSecondaryOptions2
		{
			get
			{
				return _shape_secondary_options2;
			}
			set
			{
				_shape_secondary_options2 = value;
			}
		}

		/// <summary>
		/// TertiaryFOPT
		/// </summary>
		public OfficeArtTertiaryFOPT shapeTertiaryOptions2
		{
			get
			{
				return _shape_tertiary_options2;
			}
			set
			{
				_shape_tertiary_options2 = value;
			}
		}

		/// <summary>
		/// Office client anchor type
		/// </summary>
		public ClientAnchorType ClientAnchorType
		{
			get { return _anchorType; }
			set { _anchorType = value; }
		}

		#endregion

		#region Public method

		/// <summary>
		/// Returns the OfficeArt file type.
		/// </summary>
		public OfficeArtRecordType OfficeDrawingType
		{
			get
			{
				return OfficeArtRecordType.ShapeContainer;
			}
		}

		/// <summary>
		/// Reads data from a BinaryReader.
		/// </summary>
		/// <param name="reader"></param>
		public void Read(System.IO.BinaryReader reader)
		{
			rh = new OfficeArtRecordHeader();
			rh.Read(reader);
			int offset = 0;

			if ( rh.recLen > offset && OfficeArtHelper.PeekRecordType( OfficeArtRecordType.ShapeGroup, reader ) )
			{
				shapeGroup = new OfficeArtFSPGR();
				shapeGroup.Read( reader );
				offset += shapeGroup.Size;
			}

			if ( rh.recLen > offset && OfficeArtHelper.PeekRecordType( OfficeArtRecordType.ShapeProp, reader ) )
			{
				shapeProp = new OfficeArtFSP();
				shapeProp.Read( reader );
				offset += shapeProp.Size;
			}

			if ( rh.recLen > offset && OfficeArtHelper.PeekRecordType( OfficeArtRecordType.DeletedPsl, reader ) )
			{
				deletedShape = new OfficeArtFPSPL();
				deletedShape.Read( reader );
				offset += deletedShape.Size;
			}

			if ( rh.recLen > offset && OfficeArtHelper.PeekRecordType( OfficeArtRecordType.OPT, reader ) )
			{
				shapePrimaryOptions = new OfficeArtFOPT();
				shapePrimaryOptions.Read( reader );
				offset += shapePrimaryOptions.Size;
			}

			if ( rh.recLen > offset && OfficeArtHelper.PeekRecordType( OfficeArtRecordType.Secondary, reader ) )
			{
				shapeSecondaryOptions1 = new OfficeArtSecondaryFOPT();
				shapeSecondaryOptions1.Read( reader );
				offset += shapeSecondaryOptions1.Size;
			}

			if ( rh.recLen > offset && OfficeArtHelper.PeekRecordType( OfficeArtRecordType.Tertiary, reader ) )
			{
				shapeTertiaryOptions1 = new OfficeArtTertiaryFOPT();
				shapeTertiaryOptions1.Read( reader );
				offset += shapeTertiaryOptions1.Size;
			}

			if ( rh.recLen > offset && OfficeArtHelper.PeekRecordType( OfficeArtRecordType.ChildAnchor, reader ) )
			{
				childAnchor = new OfficeArtChildAnchor();
				childAnchor.Read( reader );
				offset += childAnchor.Size;
			}

			if ( rh.recLen > offset && OfficeArtHelper.PeekRecordType( OfficeArtRecordType.ClientAnchor, reader ) )
			{
				switch(ClientAnchorType)
				{
					case ClientAnchorType.Sheet:
						clientAnchor = new OfficeArtClientAnchorSheet();						
						break;
					case ClientAnchorType.Chart:
						clientAnchor = new OfficeArtClientAnchorChart();
						break;
					case ClientAnchorType.HFPicture:
						clientAnchor = new OfficeArtClientAnchorHF();
						break;
					default:
						throw(new Exception());
				}
				clientAnchor.Read( reader );
				offset += clientAnchor.Size;
			}

			if ( rh.recLen > offset && ( OfficeArtHelper.PeekRecordType( OfficeArtRecordType.ClientData, reader ) ) )
			{
				clientData = new OfficeArtClientData();
				clientData.Read( reader );
				offset += clientData.Size;
			}

			if ( rh.recLen > offset && OfficeArtHelper.PeekRecordType( OfficeArtRecordType.ClientTextbox, reader ) )
			{
				clientTextbox = new OfficeArtClientTextbox();
				clientTextbox.Read( reader );
				offset += clientTextbox.Size;
			}

			if ( rh.recLen > offset && OfficeArtHelper.PeekRecordType( OfficeArtRecordType.Secondary, reader ) )
			{
				shapeSecondaryOptions2 = new OfficeArtSecondaryFOPT();
				shapeSecondaryOptions2.Read( reader );
				offset += shapeSecondaryOptions2.Size;
			}

			if ( rh.recLen > offset && OfficeArtHelper.PeekRecordType( OfficeArtRecordType.Tertiary, reader ) )
			{
				shapeTertiaryOptions2 = new OfficeArtTertiaryFOPT();
				shapeTertiaryOptions2.Read( reader );
				offset += shapeTertiaryOptions2.Size;
			}
		}

		#endregion

		#region IBiff8StructureOptimizedSupport Members

		/// <summary>
		/// Reads data from a buffer at the specified offset.
		/// </summary>
		/// <param name="buffer">Buffer from which data will be read.</param>
		/// <param name="offset">Offset from which data will be read.</param>
		/// <returns>The offset after reading.</returns>
		public int Read( byte[] buffer, int offset )
		{
			rh = new OfficeArtRecordHeader();
			offset = rh.Read( buffer, offset );
			int bytes = 0;

			if ( rh.recLen > bytes && OfficeArtHelper.PeekRecordType( OfficeArtRecordType.ShapeGroup, buffer, offset ) )
			{
				shapeGroup = new OfficeArtFSPGR();
				offset = shapeGroup.Read( buffer, offset );
				bytes += shapeGroup.Size;
			}

			if ( rh.recLen > bytes && OfficeArtHelper.PeekRecordType( OfficeArtRecordType.ShapeProp, buffer, offset ) )
			{
				shapeProp = new OfficeArtFSP();
				offset = shapeProp.Read( buffer, offset );
				bytes += shapeProp.Size;
			}

			if ( rh.recLen > bytes && OfficeArtHelper.PeekRecordType( OfficeArtRecordType.DeletedPsl, buffer, offset ) )
			{
				deletedShape = new OfficeArtFPSPL();
				offset = deletedShape.Read( buffer, offset );
				bytes += deletedShape.Size;
			}

			if ( rh.recLen > bytes && OfficeArtHelper.PeekRecordType( OfficeArtRecordType.OPT, buffer, offset ) )
			{
				shapePrimaryOptions = new OfficeArtFOPT();
				offset = shapePrimaryOptions.Read( buffer, offset );
				bytes += shapePrimaryOptions.Size;
			}

			if ( rh.recLen > bytes && OfficeArtHelper.PeekRecordType( OfficeArtRecordType.Secondary, buffer, offset ) )
			{
				shapeSecondaryOptions1 = new OfficeArtSecondaryFOPT();
				offset = shapeSecondaryOptions1.Read( buffer, offset );
				bytes += shapeSecondaryOptions1.Size;
			}

			if ( rh.recLen > bytes && OfficeArtHelper.PeekRecordType( OfficeArtRecordType.Tertiary, buffer, offset ) )
			{
				shapeTertiaryOptions1 = new OfficeArtTertiaryFOPT();
				offset = shapeTertiaryOptions1.Read( buffer, offset );
				bytes += shapeTertiaryOptions1.Size;
			}

			if ( rh.recLen > bytes && OfficeArtHelper.PeekRecordType( OfficeArtRecordType.ChildAnchor, buffer, offset ) )
			{
				childAnchor = new OfficeArtChildAnchor();
				offset = childAnchor.Read( buffer, offset );
				bytes += childAnchor.Size;
			}

			if ( rh.recLen > bytes && OfficeArtHelper.PeekRecordType( OfficeArtRecordType.ClientAnchor, buffer, offset ) )
			{
				switch ( ClientAnchorType )
				{
					case ClientAnchorType.Sheet:
						clientAnchor = new OfficeArtClientAnchorSheet();
						break;
					case ClientAnchorType.Chart:
						clientAnchor = new OfficeArtClientAnchorChart();
						break;
					case ClientAnchorType.HFPicture:
						clientAnchor = new OfficeArtClientAnchorHF();
						break;
					default:
						throw ( new Exception() );
				}
				offset = ( (IBiff8StructureOptimizedSupport)clientAnchor ).Read( buffer, offset );
				bytes += clientAnchor.Size;
			}

			if ( rh.recLen > bytes && ( OfficeArtHelper.PeekRecordType( OfficeArtRecordType.ClientData, buffer, offset ) ) )
			{
				clientData = new OfficeArtClientData();
				offset = clientData.Read( buffer, offset );
				bytes += clientData.Size;
			}

			if ( rh.recLen > bytes && OfficeArtHelper.PeekRecordType( OfficeArtRecordType.ClientTextbox, buffer, offset ) )
			{
				clientTextbox = new OfficeArtClientTextbox();
				offset = clientTextbox.Read( buffer, offset );
				bytes += clientTextbox.Size;
			}

			if ( rh.recLen > bytes && OfficeArtHelper.PeekRecordType( OfficeArtRecordType.Secondary, buffer, offset ) )
			{
				shapeSecondaryOptions2 = new OfficeArtSecondaryFOPT();
				offset = shapeSecondaryOptions2.Read( buffer, offset );
				bytes += shapeSecondaryOptions2.Size;
			}

			if ( rh.recLen > bytes && OfficeArtHelper.PeekRecordType( OfficeArtRecordType.Tertiary, buffer, offset ) )
			{
				shapeTertiaryOptions2 = new OfficeArtTertiaryFOPT();
				offset = shapeTertiaryOptions2.Read( buffer, offset );
				bytes += shapeTertiaryOptions2.Size;
			}

			return offset;
		}

		/// <summary>
		/// Writes data to specified buffer at the specified offset.
		/// </summary>
		/// <param name="buffer">Buffer into which data will be written.</param>
		/// <param name="offset">Offset to which data will be written.</param>
		/// <returns>The offset after reading.</returns>
		public int Write( byte[] buffer, int offset )
		{
			throw new NotSupportedException();
		}

		#endregion

		#region IOfficeDrawingStructure Methods

		/// <summary>
		/// Writes data to a BinaryWriter.
		/// </summary>
		/// <param name="writer"></param>
		public void Write(System.IO.BinaryWriter writer)
		{
			rh.recType = OfficeDrawingType;
			rh.recLen = (uint)(this.Size - OfficeArtRecordHeader.SIZE);
			rh.Write(writer);

			if (shapeGroup!=null)
			{                
				shapeGroup.Write(writer);
			}

			if(shapeProp!=null)
			{
				shapeProp.Write(writer);
			}

			if(deletedShape!=null)
			{
				deletedShape.Write(writer);
			}

			if(shapePrimaryOptions!=null)
			{
				shapePrimaryOptions.Write(writer);
			}

			if(shapeSecondaryOptions1!=null)
			{
				shapeSecondaryOptions1.Write(writer);
			}

			if(shapeTertiaryOptions1!=null)
			{
				shapeTertiaryOptions1.Write(writer);
			}

			if(childAnchor!=null)
			{
				childAnchor.Write(writer);
			}

			if(clientAnchor!=null)
			{
				clientAnchor.Write(writer);
			}

			if(clientData!=null)
			{
				clientData.Write(writer);
			}

			if(clientTextbox!=null)
			{
				clientTextbox.Write(writer);
			}

            if(shapeSecondaryOptions2!=null)
			{
				shapeSecondaryOptions2.Write(writer);
			}

            if(shapeTertiaryOptions2!=null)
			{
				shapeTertiaryOptions2.Write(writer);
			}
		}

		/// <summary>
		/// Returns BIFF8 record type
		/// </summary>
		public FarPoint.Excel.BiffRec Type
		{
			get
			{
				return BiffRec.NOTAVAILABLE;
			}
		}

		/// <summary>
		/// Return size of the record in bytes.
		/// </summary>
		public int Size
		{
			get
			{
				int size = OfficeArtRecordHeader.SIZE;

				if (shapeGroup != null)
				{
					size += shapeGroup.Size;
				}

				if (shapeProp!=null)
				{
					size += shapeProp.Size;
				}

				if (deletedShape != null)
				{
					size += deletedShape.Size;
				}

				if (shapePrimaryOptions != null)
				{
					size += shapePrimaryOptions.Size;
				}

				if (shapeSecondaryOptions1 != null)
				{
					size += shapeSecondaryOptions1.Size;
				}

				if (shapeTertiaryOptions1 != null)
				{
					size += shapeTertiaryOptions1.Size;
				}

				if (childAnchor != null)
				{
					size += childAnchor.Size;
				}

				if (clientAnchor != null)
				{
					size += clientAnchor.Size;
				}

				if (clientData != null)
				{
					size += clientData.Size;
				}

				if (clientTextbox != null)
				{
					size += clientTextbox.Size;
				}

				if (shapeSecondaryOptions2 != null)
				{
					size += shapeSecondaryOptions2.Size;
				}

				if (shapeTertiaryOptions2 != null)
				{
					size += shapeTertiaryOptions2.Size;
				}

				return size;
			}
		}

		#endregion

		#region ICloneable Members

		/// <summary>
		/// Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns></returns>
		public object Clone()
		{
			OfficeArtSpContainer spContainer = (OfficeArtSpContainer)this.MemberwiseClone();
			if ( this.shapePrimaryOptions != null )
			{
				spContainer.shapePrimaryOptions = (OfficeArtFOPT)this.shapePrimaryOptions.Clone();
			}
			return spContainer;
		}

		#endregion
	}
}
