/*
 * Keeps counted pages in two typed tables: PCData, one row a page, and DocumentInfo, one row a
 * file. The constructor builds both and adds them to the set. Each table overrides GetRowType and
 * NewRowFromBuilder, so that NewRow gives its own row class, whose properties read and write the
 * columns by name. A row made this way is not in the table until it is added to Rows, and only
 * then do Count and enumeration see it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;

/// <summary>
/// The counted pages (PCData) and the documents they come from (DocumentInfo).
/// </summary>
public sealed class CounterDataSet : DataSet
{
    public CounterDataSet()
    {
        // Both tables are built and added only here, and the properties are get-only, so PCData,
        // GetPCData and the entries of GetTables are the same objects for the whole life of the
        // set. Tables.Add would throw on a repeated table name; these two names differ.
        PCData = new PCDataDataTable();
        DocumentInfo = new DocumentInfoDataTable();
        Tables.Add(PCData);
        Tables.Add(DocumentInfo);
    }

    public PCDataDataTable PCData { get; }

    public DocumentInfoDataTable DocumentInfo { get; }

    public DataTableCollection GetTables()
    {
        return Tables;
    }

    public PCDataDataTable GetPCData()
    {
        return PCData;
    }

    /// <summary>
    /// One row a page; a file that can't be read gets one row with its error.
    /// </summary>
    public sealed class PCDataDataTable : DataTable, IEnumerable<PCDataRow>
    {
        public PCDataDataTable() : base("PCData")
        {
            Columns.Add("Document", typeof(string));
            Columns.Add("Page_Number", typeof(int));
            Columns.Add("Page_Height", typeof(double));
            Columns.Add("Page_Width", typeof(double));
            Columns.Add("Color_Scheme", typeof(int));
            Columns.Add("Comments", typeof(string));
            Columns.Add("Page_HeightM", typeof(double));
            Columns.Add("Page_WidthM", typeof(double));
            Columns.Add("DPI", typeof(string));
        }

        public int Count
        {
            get { return Rows.Count; }
        }

        public PCDataRow NewPCDataRow()
        {
            // The cast holds because NewRowFromBuilder below returns a PCDataRow; without that
            // override NewRow would build a plain DataRow and this cast would throw.
            return (PCDataRow)NewRow();
        }

        protected override Type GetRowType()
        {
            return typeof(PCDataRow);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return new PCDataRow(builder);
        }

        public IEnumerator<PCDataRow> GetEnumerator()
        {
            // Gives the rows in Rows order, already typed, so callers can use foreach and LINQ on
            // the table as PCDataRow values.
            return Rows.Cast<PCDataRow>().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public sealed class PCDataRow : DataRow
    {
        internal PCDataRow(DataRowBuilder builder) : base(builder)
        {
        }

        public string Document
        {
            // Each getter casts the stored object directly. A column holding DBNull, as every
            // column of a new row does until it is set, makes the getter throw
            // InvalidCastException.
            get { return (string)this["Document"]; }
            set { this["Document"] = value; }
        }

        public int Page_Number
        {
            get { return (int)this["Page_Number"]; }
            set { this["Page_Number"] = value; }
        }

        public double Page_Height
        {
            get { return (double)this["Page_Height"]; }
            set { this["Page_Height"] = value; }
        }

        public double Page_Width
        {
            get { return (double)this["Page_Width"]; }
            set { this["Page_Width"] = value; }
        }

        public int Color_Scheme
        {
            get { return (int)this["Color_Scheme"]; }
            set { this["Color_Scheme"] = value; }
        }

        public string Comments
        {
            get { return (string)this["Comments"]; }
            set { this["Comments"] = value; }
        }

        public double Page_HeightM
        {
            get { return (double)this["Page_HeightM"]; }
            set { this["Page_HeightM"] = value; }
        }

        public double Page_WidthM
        {
            get { return (double)this["Page_WidthM"]; }
            set { this["Page_WidthM"] = value; }
        }

        public string DPI
        {
            get { return (string)this["DPI"]; }
            set { this["DPI"] = value; }
        }

        public bool IsColor_SchemeNull()
        {
            // This is the only null test offered; call it before reading Color_Scheme, whose
            // getter would throw on DBNull.
            return IsNull("Color_Scheme");
        }

        public void SetPage_HeightNull()
        {
            // Once this has run, reading Page_Height throws, so code reading such a row must test
            // the column with IsNull first; the two setters below behave the same.
            this["Page_Height"] = DBNull.Value;
        }

        public void SetPage_NumberNull()
        {
            this["Page_Number"] = DBNull.Value;
        }

        public void SetPage_WidthNull()
        {
            this["Page_Width"] = DBNull.Value;
        }
    }

    /// <summary>
    /// One row a file, its sizes in inches as text.
    /// </summary>
    public sealed class DocumentInfoDataTable : DataTable
    {
        public DocumentInfoDataTable() : base("DocumentInfo")
        {
            // Every column is text, so page counts, DPI and sizes are stored exactly as the caller
            // formatted them.
            foreach (string column in new[] { "Document", "NumberOfPages", "DPI", "Height", "Width" })
            {
                Columns.Add(column, typeof(string));
            }
        }

        public DocumentInfoRow NewDocumentInfoRow()
        {
            return (DocumentInfoRow)NewRow();
        }

        protected override Type GetRowType()
        {
            return typeof(DocumentInfoRow);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            // Pairs with GetRowType as in PCDataDataTable, so that the cast in NewDocumentInfoRow
            // holds.
            return new DocumentInfoRow(builder);
        }
    }

    public sealed class DocumentInfoRow : DataRow
    {
        internal DocumentInfoRow(DataRowBuilder builder) : base(builder)
        {
        }

        public string Document
        {
            get { return (string)this["Document"]; }
            set { this["Document"] = value; }
        }

        public string NumberOfPages
        {
            get { return (string)this["NumberOfPages"]; }
            set { this["NumberOfPages"] = value; }
        }

        public string DPI
        {
            get { return (string)this["DPI"]; }
            set { this["DPI"] = value; }
        }

        public string Height
        {
            get { return (string)this["Height"]; }
            set { this["Height"] = value; }
        }

        public string Width
        {
            get { return (string)this["Width"]; }
            set { this["Width"] = value; }
        }
    }
}
