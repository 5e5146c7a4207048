/*
 * Holds editing and formatting helpers. UserControlBase is a panel that is given a shared list and
 * a container object, and it exposes virtual hooks for moving values to and from an object.
 * TypedArrayListEditor opens TypedArrayListForm as a modal dialog. The form loads the list into a
 * one-column DataTable shown in a grid and rewrites the list from that table when OK is clicked.
 * ValueFormatting turns a numeric value into text from a chosen ValueFormat and culture,
 * ScrambleManager rebuilds a string from groups of four hex digits, and UniqueNumberCounter hands
 * out increasing integers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Globalization;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Data;

namespace Xceed.Chart.Utilities
{
    /// <summary>
    /// Summary description for UserControlBase.
    /// </summary>
    [ToolboxItem( false ),
    EditorBrowsable( EditorBrowsableState.Never )]
    public class UserControlBase : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Stored by reference as passed, so the panel and its caller share one list object.
        /// </summary>
        protected System.Collections.ArrayList m_Collection;
        protected object m_Container;
        
        public UserControlBase()
        {
        }

        public void SetCollection( System.Collections.ArrayList col )
        {
            m_Collection = col;
        }

        public void SetContainer( object cont )
        {
            m_Container = cont;
        }

        /// <summary>
        /// Overridable hook that does nothing in the base class. Because the parameter is ref, an
        /// override can replace the caller's object as well as change it.
        /// </summary>
        public virtual void UpdateObject( ref object obj )
        {
        }
        /// <summary>
        /// Counterpart hook for filling the panel from an object, also empty in the base class.
        /// </summary>
        public virtual void UpdateFromObject( object obj )
        {
        }

        /// <summary>
        /// The title of the form that shows this panel.
        /// </summary>
        public virtual string GetCaption()
        {
            return String.Empty;
        }


        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.Name = "UserControlBase";
            this.Load += new System.EventHandler(this.UserControlBase_Load);

        }
        #endregion

        private void UserControlBase_Load(object sender, System.EventArgs e)
        {

        }
    }

    [EditorBrowsable( EditorBrowsableState.Never )]
    public sealed class ScrambleManager
    {
        [EditorBrowsable( EditorBrowsableState.Never )]
        static private char UnpackCharacter( string sCurrentChar )
        {
            int nModVal = 4096;
            int nCurrentVal;
            int nReturnval = 0;
            for ( int i = 0; i < sCurrentChar.Length; i++ )
            {
                nCurrentVal = Convert.ToInt32( sCurrentChar [ i ] );
                
                for ( int x = 0; x < 16; x++ )
                {
                    // Digits are matched only against uppercase 0-9 and A-F. A character not found
                    // in the table keeps its raw character code as its digit value.
                    if ( arrHexNumbers[ x ] == nCurrentVal )
                    {
                        nCurrentVal = ( ushort ) x;
                        break;
                    }
                }

                nReturnval += ( nCurrentVal * nModVal );
                // Integer division takes the place value through 256, 16, 1 and then 0, so any
                // character after the fourth adds nothing.
                nModVal /= 16;
            }

            return ( char ) nReturnval;
        }

        /// <summary>
        /// Offsets subtracted in turn from successive unpacked characters. After the eleventh
        /// offset the sequence starts again at the first.
        /// </summary>
        static private int [] arrTable = { 23, 53, 76, 11, 83, 45, 98, 16, 89, 4, 33 };
        static private char [] arrHexNumbers = { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F' };
		
        /// <summary>
        /// Consumes the input four characters at a time. Each group is unpacked to a code, reduced
        /// by the next table offset and appended. Example: a first group "0050" unpacks to 80, and
        /// subtracting the first offset, 23, gives code 57.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        static public string UnScramble( string text )
        {
            char cCurrentChar;
            string sCurrentString;
            int nTablePos = 0;
            System.Text.StringBuilder sbReturnvalue = new System.Text.StringBuilder();


            // If fewer than four characters remain, Substring throws and the empty catch ends the
            // loop, so only the characters decoded so far are returned. A null input likewise
            // returns an empty string.
            try
            {
                while ( text.Length != 0 )
                {
                    sCurrentString = text. Substring( 0, 4 );
                    cCurrentChar = UnpackCharacter( sCurrentString );

                    // The subtraction runs in int and is cast back to char. A code smaller than
                    // its offset wraps within the 16-bit range, so 10 - 23 becomes 65523.
                    cCurrentChar = ( char ) ( Convert.ToUInt16( cCurrentChar ) - Convert.ToUInt16( arrTable [ nTablePos ] ) );
                    sbReturnvalue. Append( cCurrentChar );
                    text = text. Remove( 0, 4 );
                    nTablePos++;
                    if ( nTablePos >= arrTable. Length )
                        nTablePos = 0;
                }
            }
            catch{}

            return sbReturnvalue. ToString();
        }
    }
    
    /// <summary>
    /// Summary description for TypedArrayListForm.
    /// </summary>
    [EditorBrowsable( EditorBrowsableState.Never )]
    public sealed class TypedArrayListForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Must be set before the form is shown. The Load handler reads its name and element type,
        /// and OK writes back into this same list instance.
        /// </summary>
        public TypedArrayList m_ArrayList;
        private System.Windows.Forms.DataGrid dataGrid1;
        private System.Data.DataView dataView1;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button CancelBtn;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public TypedArrayListForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(TypedArrayListForm));
            this.dataGrid1 = new System.Windows.Forms.DataGrid();
            this.dataView1 = new System.Data.DataView();
            this.OKButton = new System.Windows.Forms.Button();
            this.CancelBtn = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataView1)).BeginInit();
            this.SuspendLayout();
            this.dataGrid1.Anchor = ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                | System.Windows.Forms.AnchorStyles.Left )
                | System.Windows.Forms.AnchorStyles.Right;
            this.dataGrid1.DataMember = "";
            this.dataGrid1.DataSource = this.dataView1;
            this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid1.Location = new System.Drawing.Point(9, 9);
            this.dataGrid1.Name = "dataGrid1";
            this.dataGrid1.Size = new System.Drawing.Size(237, 228);
            this.dataGrid1.TabIndex = 0;
            this.OKButton.Anchor = ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right );
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(89, 245);
            this.OKButton.Name = "OKButton";
            this.OKButton.TabIndex = 1;
            this.OKButton.Text = "OK";
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            this.CancelBtn.Anchor = ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right );
            this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelBtn.Location = new System.Drawing.Point(171, 245);
            this.CancelBtn.Name = "CancelBtn";
            this.CancelBtn.TabIndex = 2;
            this.CancelBtn.Text = "Cancel";
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(256, 280);
            this.Controls.Add(this.CancelBtn);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.dataGrid1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(100, 100);
            this.Name = "TypedArrayListForm";
            this.Text = "TypedArrayListForm";
            this.Load += new System.EventHandler(this.TypedArrayListForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataView1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private void TypedArrayListForm_Load(object sender, System.EventArgs e)
        {
            // The window title comes from the list's name.
            this.Text = m_ArrayList.m_sName;
            System.Data.DataTable table = new DataTable("Values");
            // The single column is typed with the list's element type, so the grid's cells hold
            // values of that type.
            table.Columns.Add("Values", m_ArrayList.m_Type);

            foreach ( object obj in m_ArrayList )
            {
                table.Rows.Add( new object [] { obj } );
            }

            // Assigning the table to the DataView that is already the grid's DataSource is what
            // makes the rows appear.
            dataView1.Table = table;
            
        }

        private void OKButton_Click(object sender, System.EventArgs e)
        {
            // The list is cleared and refilled in table row order, so it ends up matching the
            // grid's rows. Cancel has no click handler, so closing with Cancel leaves the list as
            // it was.
            m_ArrayList.Clear();
            for ( int i=0; i < dataView1.Table.Rows.Count; i++ )
            {
                // Column 0 is the only column, the one created in the Load handler.
                Object obj = dataView1.Table.Rows[i].ItemArray.GetValue(0);
                m_ArrayList.Add(obj);
            }
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never )]
    internal class TypedArrayListEditor : System.Drawing.Design.UITypeEditor
    {
		public TypedArrayListEditor()
        {
		}

		/// <summary>
		/// The Modal style makes the property grid offer a button that calls EditValue.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
            return UITypeEditorEditStyle.Modal;
        }

		/// <summary>
		/// inObj must be a TypedArrayList, or the cast throws. The form edits that list in place,
		/// so both branches return the same instance: on OK it holds the grid's values, and on
		/// Cancel it is unchanged.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object inObj)
		{
            TypedArrayListForm TheForm = new TypedArrayListForm();

            TheForm.m_ArrayList = (TypedArrayList)inObj;

            if ( TheForm.ShowDialog() == DialogResult.Cancel )
            {
                return inObj;
            }
            else
            {
                return TheForm.m_ArrayList;
            }
        }
    }
    
    /// <summary>
    /// Summary description for UniqueNumberCounter.
    /// </summary>
    [ClassInterface(ClassInterfaceType.AutoDual),
    EditorBrowsable( EditorBrowsableState.Never )]
    public sealed class UniqueNumberCounter
    {
        static int s_nUniqueNumberCounter = 0;
        
        [EditorBrowsable( EditorBrowsableState.Never )]
        static public int GetNextUniqueNumber()
        { 
            // Post-increment returns the current value and then advances it, so the first call
            // returns 0 and the next returns 1. The count lives in a static field shared by every
            // caller.
            return ( s_nUniqueNumberCounter ++ );
        }
    }
    
    [Serializable,
    ClassInterface(ClassInterfaceType.AutoDual),
    Editor(typeof(ObjectEditor), typeof(System.Drawing.Design.UITypeEditor))]
    public class ValueFormatting : System.ICloneable
    {
        protected CultureInfo m_CultureInfo;
        protected ValueFormat m_Format;
        protected String m_sCustomFormat;
        
        /// <summary>
        /// Starts from the current culture and the Default format. The custom format string is read
        /// only by CustomNumber and CustomDateTime.
        /// </summary>
        public ValueFormatting()
        {
            m_CultureInfo = CultureInfo.CurrentCulture;
            m_Format = ValueFormat.Default;
            m_sCustomFormat = String.Empty;
        }
		
        [Category( "General" ),
        Description( "Allows you to localize the value formatting for a specific language and region." )]
        public CultureInfo CultureInfo
        {
            get
            { 
                return m_CultureInfo;
            }
            
            set
            {
                m_CultureInfo = value;
            }
        }
		
        [Category( "General" ),
        Description( "Specifies the predefined format to use." )]
        public ValueFormat Format
        {
            get
            { 
                return m_Format;
            }
            
            set
            {
                m_Format = value;
            }
        }

        [Category( "General" ),
        Description( "Specifies a custom format string." )]
        public string CustomFormat
        {
            get
            {
                return m_sCustomFormat;
            }
            
            set
            {
                m_sCustomFormat = value;
            }
        }
        
        /// <summary>
        /// Converts the input to double, then chooses the output by m_Format. Number formats apply
        /// directly to the double. Date and time formats first read it as an OLE Automation date,
        /// that is, whole days plus a fraction of a day. Example: Scientific with 1234.5 gives
        /// "1.234500E+003".
        /// </summary>
        public string FormatValue( object obj )
        {
            object result = null;
            try
            {
                // Conversion uses the thread's current culture, while the output uses
                // m_CultureInfo. For string input, the current culture's separators decide how the
                // text is parsed.
                result = ( ( IConvertible ) obj ).ToDouble( CultureInfo.CurrentCulture.NumberFormat );
            }
            catch ( Exception )
            {
                // Any conversion failure is reported as this general Exception, without the
                // original exception attached. That includes a null argument or one that does not
                // implement IConvertible.
                throw new Exception( "Failed to convert to a double object" );
            }
			
            double v = ( double ) result;
			
            String s = String.Empty;

            switch( m_Format )
            {
                case ValueFormat.CustomNumber:
                    s = v.ToString( this.m_sCustomFormat, m_CultureInfo );
                    break;

                case ValueFormat.CustomDateTime:
                    // FromOADate throws ArgumentException for values outside its range, and that
                    // exception is not caught here.
                    System.DateTime customdatetime = System.DateTime.FromOADate( v );
                    s = customdatetime.ToString( this.m_sCustomFormat, m_CultureInfo );
                    break;

                case ValueFormat.Default:
                    s = v.ToString( m_CultureInfo );
                    break;

                case ValueFormat.Currency:
                    s = v.ToString( "C", m_CultureInfo );
                    break;

                case ValueFormat.Scientific:
                    s = v.ToString( "E", m_CultureInfo );
                    break;

                case ValueFormat.Percentage:
                    s = v.ToString( "P", m_CultureInfo );
                    break;

                case ValueFormat.Date:
                    System.DateTime date = System.DateTime.FromOADate( v );
                    s = date.ToString( "d", m_CultureInfo );
                    break;

                case ValueFormat.LongDate:
                    System.DateTime longdate = System.DateTime.FromOADate( v );
                    s = longdate.ToString( "D", m_CultureInfo );
                    break;

                case ValueFormat.Time:
                    System.DateTime time = System.DateTime.FromOADate( v );
                    s = time.ToString( "t", m_CultureInfo );
                    break;

                case ValueFormat.DateTime:
                    System.DateTime datetime = System.DateTime.FromOADate( v );
                    s = datetime.ToString( "f", m_CultureInfo );
                    break;

                // A value outside the defined enum members returns the empty string.
                default:
                    break;
            }

            return s;
        }
        
        /// <summary>
        /// CultureInfo.Clone yields a separate, writable culture, so changing the copy's formats
        /// leaves the original alone. If CustomFormat was set to null, the string Clone call
        /// throws.
        /// </summary>
        public Object Clone()
        {
            ValueFormatting copy = new ValueFormatting();
            	
            copy.m_CultureInfo = ( CultureInfo ) m_CultureInfo.Clone();
            copy.m_sCustomFormat = ( String ) m_sCustomFormat.Clone();
            copy.m_Format = m_Format;
            
            return copy;
        }

    }

    /// <summary>
    /// Selects the branch taken in FormatValue. The two Custom values use CustomFormat, and the
    /// date and time values read the number as an OLE Automation date.
    /// </summary>
    public enum ValueFormat
    {
        CustomNumber = 0,
        CustomDateTime = 1,
        Default = 2,
        Currency = 3,
        Scientific = 4,
        Percentage = 5,
        Date = 6,
        LongDate = 7,
        Time = 8,
        DateTime = 9
    }

}
