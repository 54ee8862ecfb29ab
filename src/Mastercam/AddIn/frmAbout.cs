using System.Windows.Forms;

namespace Mastercam.AddIn
{
    /// <summary>
    /// The About box: the add-in's name and copyright.
    /// </summary>
    public class frmAbout : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label lblProduct;
        private System.Windows.Forms.Label lblCopyright;
        private System.Windows.Forms.Button btnOK;

        /// <summary>
        /// The labels exist only after InitializeComponent, so their texts must be set after it.
        /// btnOK is both the accept and the cancel button, so Enter and Escape both close the box.
        /// </summary>
        public frmAbout()
        {
            this.InitializeComponent();
            this.Text = ResMgrCDC.GetResStr(ResMgrCDC.IdsAbout);
            this.lblProduct.Text = ResMgrCDC.GetResStr(ResMgrCDC.IdsControlDefinitionCompare);
            this.lblCopyright.Text = ResMgrCDC.GetResStr(ResMgrCDC.IdsCopyright);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.lblProduct = new System.Windows.Forms.Label();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblProduct
            // 
            this.lblProduct.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold);
            this.lblProduct.Location = new System.Drawing.Point(12, 15);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(300, 22);
            this.lblProduct.TabIndex = 0;
            this.lblProduct.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCopyright
            // 
            this.lblCopyright.Location = new System.Drawing.Point(12, 45);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(300, 40);
            this.lblCopyright.TabIndex = 1;
            this.lblCopyright.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(125, 95);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            // 
            // frmAbout
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(324, 132);
            this.Controls.Add(this.lblProduct);
            this.Controls.Add(this.lblCopyright);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbout";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
