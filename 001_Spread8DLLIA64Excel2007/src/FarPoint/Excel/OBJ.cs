using System;
using System.IO;

namespace FarPoint.Excel
{
    [CLSCompliant(false)]
    public class OBJ : IBiff8Structure
    {
        int _size;
        FtCmo _cmo;
        FtGmo _gmo;
        FtCf _pictFormat;
        FtPioGrbit _pictFlags;
        FtCbls _cbls;
        FtRbo _rbo;
        FtSbs _sbs;
        FtNts _nts;
        FtMacro _macro;
        FtPictFmla _pictFmla;
        ObjLinkFmla _linkFmla;
        FtCblsData _checkBox;
        FtRboData _radioButton;
        FtEdoData _edit;
        FtLbsData _list;
        FtGboData _gbo;

        public OBJ(int size)
        {
            _size = size;
        }

        public FtCmo cmo
        {
            get { return _cmo; }
            set { _cmo = value; }
        }

        public FtGmo gmo
        {
            get { return _gmo; }
            set { _gmo = value; }
        }

        public FtCf pictFormat
        {
            get { return _pictFormat; }
            set { _pictFormat = value; }
        }

        public FtPioGrbit pictFlags
        {
            get { return _pictFlags; }
            set { _pictFlags = value; }
        }

        public FtCbls cbls
        {
            get { return _cbls; }
            set { _cbls = value; }
        }

        public FtRbo rbo
        {
            get { return _rbo; }
            set { _rbo = value; }
        }

        public FtSbs sbs
        {
            get { return _sbs; }
            set { _sbs = value; }
        }

        public FtNts nts
        {
            get { return _nts; }
            set { _nts = value; }
        }

        public FtMacro macro
        {
            get { return _macro; }
            set { _macro = value; }
        }

        public FtPictFmla pictFmla
        {
            get { return _pictFmla; }
            set { _pictFmla = value; }
        }

        public ObjLinkFmla linkFmla
        {
            get { return _linkFmla; }
            set { _linkFmla = value; }
        }

        public FtCblsData checkBox
        {
            get { return _checkBox; }
            set { _checkBox = value; }
        }

        public FtRboData radioButton
        {
            get { return _radioButton; }
            set { _radioButton = value; }
        }

        public FtEdoData edit
        {
            get { return _edit; }
            set { _edit = value; }
        }

        public FtLbsData list
        {
            get { return _list; }
            set { _list = value; }
        }

        public FtGboData gbo
        {
            get { return _gbo; }
            set { _gbo = value; }
        }

        public void Read(System.IO.BinaryReader reader)
        {
            // the records are read in the order noted in the book not
            // the order of the subrecords within any particular object

            //Read the Common Object Data. every alternative object data 
            //will have, so we will read this blindly.
            cmo = new FtCmo();
            cmo.Read(reader);

            //To understand the following if statements, you need a bit of
            //background.  Each of the alternative records (FtGmo etc) has a 
            //particular order in which it is written to the stream and changes
            //with every single record type.  Normally, you would use a
            //case statement one each of the individual alternative cases to read
            //them in.  However, if they occur in the wrong order it
            //will throw an Argument Exception.  If anyone else has to add to
            //this, be forewarned.
            //The order is cmo -> gmo -> pictFormat -> pictFlags -> cbls -> rbo
            //-> sbs -> nts -> macro -> pictFmla(alt case) ->linkFmla (id=20) ->
            //checkBox (if ot=11|12) -> radioButton (if ot =12) -> edit (if ot =13) ->
            //list(if ot=18|20) -> gbo (if ot=19)
            // the fmlas can be found in the 5 possible alternative cases
            // (item =  4, 9, 14, 16, 17, 18, or 20) and they are denoted below;

            if (cmo.ot != 0)
            { 
                //CF, PioGrbit.  You must write these in order even though they
                //are not continue records
                if (cmo.ot == 8)
                {
                    pictFormat = new FtCf();
                    pictFormat.Read(reader);

                }

                if (cmo.ot == 8)
                {
                    pictFlags = new FtPioGrbit();
                    pictFlags.Read(reader);

                }

                if (cmo.ot == 11 || cmo.ot == 12)
                {
                    cbls = new FtCbls();
                    cbls.Read(reader);

                }

                if (cmo.ot == 12)
                {
                    rbo = new FtRbo();
                    rbo.Read(reader);

                }

                if (cmo.ot == 16 || cmo.ot == 17 || cmo.ot == 18 || cmo.ot == 20)
                {
                    sbs = new FtSbs();
                    sbs.Read(reader);
                }

                if (cmo.ot == 25)
                {
                    nts = new FtNts();
                    nts.Read(reader);

                }
            } 
            else
            {
                gmo = new FtGmo();
                gmo.Read(reader);
            }

            //get the flag for the next record
            short flag;

            //Make sure that we aren't at the end of the stream
            if (_size >= this.Size + 2)
            {
                flag = reader.ReadInt16();
                reader.BaseStream.Seek(-2, System.IO.SeekOrigin.Current);
            }
            else
            {
                flag = 0;
            }
            
            //This record may or maynot be present at this position
            if (flag == 0x0004)
            {

                macro = new FtMacro();
                macro.Read(reader);
                if (_size >= this.Size + 2)
                {
                    flag = reader.ReadInt16();
                    reader.BaseStream.Seek(-2, System.IO.SeekOrigin.Current);
                }
            }

            //Case 1
            if (cmo.ot == 8 && flag == 0x0009)
            {
                pictFmla = new FtPictFmla(pictFlags.fPrstm, pictFlags.fCtl);
                pictFmla.Read(reader);
            }

            if (flag == 0x0014)
            {
                if (cmo.ot == 11 || cmo.ot == 12)
                {
                    linkFmla = new ObjLinkFmla();
                    linkFmla.Read(reader);
                }
            }

            //Case 3 and Case 4
            if (flag == 0x000E)
            {
                if (cmo.ot == 16 ||
                    cmo.ot == 17 ||
                    cmo.ot == 18 ||
                    cmo.ot == 20)
                {
                    linkFmla = new ObjLinkFmla();
                    linkFmla.Read(reader);
                }
            }

            //CheckBox
            if (cmo.ot == 11 || cmo.ot == 12)
            {
                checkBox = new FtCblsData();
                checkBox.Read(reader);
            }

            //RadioButton
            if (cmo.ot == 12)
            {
                radioButton = new FtRboData();
                radioButton.Read(reader);
            }

            //TecEdit
            if (cmo.ot == 13)
            {
                edit = new FtEdoData();
                edit.Read(reader);
            }

            //ListBoxes and ComboBoxes
            if (cmo.ot == 18 || cmo.ot == 20)
            {
                list = new FtLbsData(cmo.ot);
                list.Read(reader);
            }

            //Group boxes
            if (cmo.ot == 19)
            {
                gbo = new FtGboData();
                gbo.Read(reader);
            }

            //There is a null 4 bytes at the end of this record
            if (cmo.ot != 18 && cmo.ot !=20)
            {
                reader.ReadInt32();
            }
        }

        public void Write(System.IO.BinaryWriter writer)
        {
            cmo.Write(writer);
            if (gmo != null)
            {
                gmo.Write(writer);
            }

            //CF, PioGrbit.  You must write these in order even though they
            //are not continue records

            if (pictFormat != null)
            {
                pictFormat.Write(writer);
            }

            if (pictFlags != null)
            {
                pictFlags.Write(writer);
            }

            if (cbls != null)
            {
                cbls.Write(writer);
            }

            if (rbo != null)
            {
                rbo.Write(writer);
            }

            if (sbs != null)
            {
                sbs.Write(writer);
            }

            if (nts != null)
            {
                nts.Write(writer);
            }

            if (macro != null)
            {
                macro.Write(writer);
            }

            if (pictFmla != null)
            {
                pictFmla.Write(writer);
            }

            if (linkFmla != null)
            {
                linkFmla.Write(writer);
            }

            if (checkBox != null)
            {
                checkBox.Write(writer);
            }

            if (radioButton != null)
            {
                radioButton.Write(writer);
            }

            if (edit != null)
            {
                edit.Write(writer);
            }

            if (list != null)
            {
                list.Write(writer);
            }

            if (gbo != null)
            {
                gbo.Write(writer);
            }

            if (cmo.ot != 18 && cmo.ot != 20)
            {
                writer.Write((int)0);
            }
        }

        #region IBiff8Structure Members

        public BiffRec Type
        {
            get { return BiffRec.OBJ; }
        }

        public int Size // 22 is always added to account for the Common Object Read
        {
            get
            {
                int size = 22;

                if (gmo != null)
                {
                    size += gmo.Size;
                }
                if (pictFormat != null)
                {
                    size += pictFormat.Size;
                }

                if (pictFlags != null)
                {
                    size += pictFlags.Size;
                }

                if (cbls != null)
                {
                    size += cbls.Size;
                }

                if (rbo != null)
                {
                    size += rbo.Size;
                }

                if (sbs != null)
                {
                    size += sbs.Size;
                }

                if (nts != null)
                {
                    size += nts.Size;
                }

                if (macro != null)
                {
                    size += macro.Size;
                }

                if (pictFmla != null)
                {
                    size += pictFmla.Size;
                }

                if (linkFmla != null)
                {
                    size += linkFmla.Size;
                }

                if (checkBox != null)
                {
                    size += checkBox.Size;
                }

                if (radioButton != null)
                {
                    size += radioButton.Size;
                }

                if (edit != null)
                {
                    size += edit.Size;
                }

                if (list != null)
                {
                    size += list.Size;
                }

                if (gbo != null)
                {
                    size += gbo.Size;
                }

                if (cmo.ot != 18 && cmo.ot != 20)
                {
                    size += 4;
                }


                return size;
            }
        }
        #endregion
    }

    public class OBJ_Contine : UndefinedBiff8Structure
    {
        public OBJ_Contine(int size) : base(size, BiffRec.CONTINUE) { }
    }
}
