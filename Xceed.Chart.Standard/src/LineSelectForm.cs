/*
 * Shows a pop-up list of line samples in a LineImageSelector and reports the one the user picks.
 * When a panel is selected, its color, pattern and width are copied into the form's fields,
 * DialogResult becomes OK and the form closes; the caller then reads LineColor, LinePattern and
 * LineWidth. The form captures the mouse, so a click outside its client area closes it, and it
 * forwards mouse moves and inside clicks to the selector. A hidden cancel button lets Escape close
 * the form with Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Xceed.Chart.Standard
{
  internal class LineSelectForm : System.Windows.Forms.Form
  {
    private Xceed.Chart.Standard.LineImageSelector nLineImageSelector1;
    protected Color m_cLineColor;
    protected int m_nLinePattern;
    protected int m_nLineWidth;
    protected LineImageType	m_nLineImageType;
    protected Size m_ButtonSize;
    private Button cancelButton = new Button();

    private System.ComponentModel.Container components = null;

    public LineSelectForm(Point ptLocation,Size buttonSize,Color cLineColor,
      int nLinePattern,int nLineWidth,LineImageType nLineImageType)
    {
      // This size is provisional; Load resizes the window to fit the arranged selector.
      Size = new Size(185,144);
      Location = ptLocation;
      m_cLineColor    = cLineColor;
      m_nLinePattern  = nLinePattern;
      m_nLineWidth    = nLineWidth;
      m_nLineImageType= nLineImageType;
      m_ButtonSize    = buttonSize;
      InitializeComponent();
    }

    protected override void Dispose( bool disposing )
    {
      if ( disposing )
      {
        if ( components != null )
          components.Dispose();
      }
      base.Dispose( disposing );
    }

    #region Props
    public Color LineColor
    {
      get
      {
        return m_cLineColor;
      }
      set
      {
        m_cLineColor = value;
      }
    }

    public int LinePattern
    {
      get
      {
        return m_nLinePattern;
      }
      set
      {
        m_nLinePattern = value;
      }
    }

    public int LineWidth
    {
      get
      {
        return m_nLineWidth;
      }
      set
      {
        m_nLineWidth = value;
      }
    }
    #endregion

    #region Designer generated code
    private void InitializeComponent()
    {
      this.nLineImageSelector1 = new Xceed.Chart.Standard.LineImageSelector();
      this.SuspendLayout();
      // 
      // nLineImageSelector1
      // 
      this.nLineImageSelector1.AcceptDeleteButton = false;
      this.nLineImageSelector1.AcceptEnterKey = false;
      this.nLineImageSelector1.AllowMultipleSelection = false;
      this.nLineImageSelector1.LayoutStrategy = Xceed.Chart.Standard.LayoutStrategy.lsVertical;
      this.nLineImageSelector1.Location = new System.Drawing.Point(1, 2);
      this.nLineImageSelector1.LockInvalidate = false;
      this.nLineImageSelector1.MaxColCount = 8;
      this.nLineImageSelector1.MaxRowCount = 8;
      this.nLineImageSelector1.Name = "nLineImageSelector1";
      this.nLineImageSelector1.PanelDistance = new System.Drawing.Size(2, 2);
      this.nLineImageSelector1.PanelSize = new System.Drawing.Size(40, 22);
      this.nLineImageSelector1.RespondToKeyboardEvents = true;
      this.nLineImageSelector1.RespondToMouseEvents = true;
      this.nLineImageSelector1.SelectedPanel = null;
      this.nLineImageSelector1.SelectedPanelIndex = -1;
      this.nLineImageSelector1.Size = new System.Drawing.Size(46, 163);
      this.nLineImageSelector1.TabIndex = 0;
      // 
      // LineSelectForm
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(69, 153);
      this.ControlBox = false;
      this.Controls.Add(this.nLineImageSelector1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "LineSelectForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
      this.MouseDown += new System.Windows.Forms.MouseEventHandler(LineSelectForm_MouseDown);
      this.Load += new System.EventHandler(this.LineSelectForm_Load);
      this.MouseMove += new MouseEventHandler(LineSelectForm_MouseMove);
      this.ResumeLayout(false);
    }
    #endregion

    #region Event handling
    private void LineSelectForm_Load(object sender, System.EventArgs e)
    {
      // Subscribed here, after designer initialization, so that any selection made while the form
      // is visible closes the form.
      nLineImageSelector1.SelectedItemChanged += new EventHandler(OnSelectedItemChanged);

      // make cancel button small, out-of-view and hide it
      cancelButton.Size   = new Size(5,5);
      // Placed at negative coordinates so it is never seen. As the form's CancelButton, it makes
      // Escape close the form with DialogResult.Cancel.
      cancelButton.Location = new Point(-10,-10);
      cancelButton.Click += new EventHandler(cancelButton_Click);
      Controls.Add(cancelButton);
      cancelButton.TabIndex = 0;
      cancelButton.DialogResult = DialogResult.Cancel;
      CancelButton = cancelButton;

      nLineImageSelector1.Location = new Point(0,0);
      nLineImageSelector1.LineImageType = m_nLineImageType;
      nLineImageSelector1.PanelSize = new Size(112,20);
      nLineImageSelector1.PanelDistance = new Size(2,0);
      // The panel size and spacing have just changed, so the layout must be recomputed before
      // GetSize measures it.
      nLineImageSelector1.RearrangePanels();
      nLineImageSelector1.Invalidate();
      nLineImageSelector1.AcceptEnterKey = true;
      Size ImageSelectorSize = nLineImageSelector1.GetSize();
      nLineImageSelector1.Width = ImageSelectorSize.Width;
      nLineImageSelector1.Height = ImageSelectorSize.Height;

      // The difference between the window size and the client area is the frame. Adding it to the
      // selector size makes the client area match the selector exactly; for example, a frame 6
      // wide around a selector 114 wide gives a window 120 wide.
      int nDiffWidth = Width - ClientRectangle.Width;
      int nDiffHeight = Height - ClientRectangle.Height;
      Width = (ImageSelectorSize.Width+nDiffWidth);
      Height = (ImageSelectorSize.Height+nDiffHeight);

      nLineImageSelector1.Focus();
      // With capture on, the form receives mouse events even outside its bounds, which is how
      // LineSelectForm_MouseDown detects outside clicks.
      Capture = true;
    }

    private void cancelButton_Click(object sender, System.EventArgs e)
    {
      Close();
    }

    private void OnSelectedItemChanged(object sender, System.EventArgs e)
    {
      LinePanel linePanel;
      linePanel = (LinePanel)nLineImageSelector1.SelectedPanel;
      // A null panel, such as after the selection is cleared, leaves the form open.
      if( linePanel==null ){
        return;
      }
      m_cLineColor     = linePanel.LineColor;
      m_nLinePattern   = linePanel.LinePattern;
      m_nLineWidth     = linePanel.LineWidth;
      DialogResult = DialogResult.OK;
      Close();
    }
    #endregion

    private void LineSelectForm_MouseDown(object sender, MouseEventArgs e)
    {
      Point	ptMouse = new Point(e.X,e.Y);
      // Under capture, coordinates outside the client rectangle mean the click landed off the
      // form, so it is treated as a cancel.
      if( ! ClientRectangle.Contains(ptMouse) ){
        cancelButton_Click(null,null);
        return;
      }

      Rectangle	rectSelectorPanel = new Rectangle(
                      nLineImageSelector1.Location,
                      nLineImageSelector1.ClientSize);
      if( rectSelectorPanel.Contains(ptMouse) ){
        // The selector was moved to (0,0) on Load, so the form's client coordinates in e are also
        // valid as selector coordinates.
        nLineImageSelector1.OnMouseDown(null,e);
      }
    }

    /// <summary>
    /// Every move is forwarded unchanged, including moves outside the form while capture is on.
    /// </summary>
    private void LineSelectForm_MouseMove(object sender, MouseEventArgs e)
    {
      // pass event to children
      nLineImageSelector1.OnMouseMove(null,e);
    }

  }
}
