/*
 * Shows the definitions in an XML list file as rows of a details list and preselects the first row
 * whose type code matches the caller's. OK stays disabled until a row is selected. OK stores the
 * selected row in _lviSelected and closes with DialogResult.OK. Cancel closes with
 * DialogResult.Cancel and leaves _lviSelected null. A list file that cannot be read shows an error
 * box and leaves the list empty.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Mastercam.AddIn
{
    /// <summary>
    /// Lets the user choose one of the control definitions of a file: one row a definition, its
    /// type and post, read from the list file that GetDefintionsInFile wrote.
    /// </summary>
    public class DialogCDefList : System.Windows.Forms.Form
    {
        private System.Windows.Forms.ListView lvwCDefList;
        private System.Windows.Forms.ColumnHeader colType;
        private System.Windows.Forms.ColumnHeader colPost;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        /// <summary>
        /// The row chosen with OK; its Tag holds the definition's type code.
        /// </summary>
        public ListViewItem _lviSelected;

        public DialogCDefList(string listFile, int selectedCDType)
        {
            // LoadListView runs only after InitializeComponent, because it fills lvwCDefList,
            // which InitializeComponent creates.
            this.InitializeComponent();
            this.Text = ResMgrCDC.GetResStr(ResMgrCDC.IdsControlDefListDialogTitle);
            this.colType.Text = ResMgrCDC.GetResStr(ResMgrCDC.IdsColumnHeadType);
            this.colPost.Text = ResMgrCDC.GetResStr(ResMgrCDC.IdsColumnHeadPost);
            LoadListView(listFile, selectedCDType);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.lvwCDefList = new System.Windows.Forms.ListView();
            this.colType = new System.Windows.Forms.ColumnHeader();
            this.colPost = new System.Windows.Forms.ColumnHeader();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lvwCDefList
            // 
            this.lvwCDefList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lvwCDefList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                this.colType,
                this.colPost});
            this.lvwCDefList.FullRowSelect = true;
            this.lvwCDefList.HideSelection = false;
            this.lvwCDefList.Location = new System.Drawing.Point(12, 12);
            this.lvwCDefList.MultiSelect = false;
            this.lvwCDefList.Name = "lvwCDefList";
            this.lvwCDefList.Size = new System.Drawing.Size(480, 150);
            this.lvwCDefList.TabIndex = 0;
            this.lvwCDefList.UseCompatibleStateImageBehavior = false;
            this.lvwCDefList.View = System.Windows.Forms.View.Details;
            this.lvwCDefList.SelectedIndexChanged += new System.EventHandler(this.lvwCDefList_SelectedIndexChanged);
            // 
            // colType
            // 
            this.colType.Width = 110;
            // 
            // colPost
            // 
            this.colPost.Width = 360;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(336, 172);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(417, 172);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            // 
            // DialogCDefList
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(504, 209);
            this.Controls.Add(this.lvwCDefList);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DialogCDefList";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// One row a CD element of the list file: type name, post, and the type code as Tag. The
        /// first row of selectedCDType is preselected.
        /// </summary>
        private void LoadListView(string listFile, int selectedCDType)
        {
            try
            {
                DataSet ds = new DataSet();
                ds.ReadXml(listFile);
                bool preselected = false;
                // Tables["CD"] is null when the file has no CD element, so reading Rows throws and
                // the catch below reports it.
                foreach (DataRow row in ds.Tables["CD"].Rows)
                {
                    ListViewItem lvi = new ListViewItem(row["CD_TypeName"].ToString());
                    lvi.SubItems.Add(row["PST"].ToString());
                    // Tag holds an int so that the unboxing cast below succeeds.
                    lvi.Tag = Convert.ToInt32(row["CD_Type"]);
                    this.lvwCDefList.Items.Add(lvi);
                    // The flag selects only the first matching row. For two rows of type 0, only
                    // row 0 is selected.
                    if ((int)lvi.Tag == selectedCDType && !preselected)
                        lvi.Selected = preselected = true;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(listFile + "\n" + ex.Message, ResMgrCDC.GetResStr(ResMgrCDC.IdsErrorLoadingListView), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// OK can be pressed only while a row is selected.
        /// </summary>
        private void lvwCDefList_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.btnOK.Enabled = this.lvwCDefList.SelectedItems.Count > 0;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // SelectedItems[0] exists here because OK is enabled only while a row is selected.
            this._lviSelected = this.lvwCDefList.SelectedItems[0];
            this.DialogResult = DialogResult.OK;
            Close();
        }
    }
}
