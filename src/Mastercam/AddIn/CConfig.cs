/*
 * Dialog that lets the user pick foreground and background colors for four sample labels (page,
 * page item, data, data highlight) and save them. On Load it reads the stored settings through
 * ConfigXML and paints the labels. Each of the eight color buttons opens the shared ColorDialog
 * and recolors one label. OK copies the labels' colors into the CConfigData from GetCConfigData
 * and serializes it to its ConfigFileName. The labels are the only working copy of the edited
 * colors, and nothing reaches the file until OK is pressed.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;
using Mastercam.AddIn;

namespace Mastercam.AddIn
{
    public class CConfig : System.Windows.Forms.Form
    {
        
        private System.Windows.Forms.Label label_PageColor;
        private System.Windows.Forms.Label label_PageItemColor;
        private System.Windows.Forms.Label label_DataColor;
        private System.Windows.Forms.Label label_DataHighlightColor;
        private System.Windows.Forms.Label label_Colors;
        private System.Windows.Forms.Button buttonPageForeColor;
        private System.Windows.Forms.Button buttonItemForeColor;
        private System.Windows.Forms.Button buttonDataForeColor;
        private System.Windows.Forms.Button buttonDataHighlightForeColor;
        private System.Windows.Forms.Button buttonDataHighlightBackColor;
        private System.Windows.Forms.Button buttonDataBackColor;
        private System.Windows.Forms.Button buttonItemBackColor;
        private System.Windows.Forms.Button buttonPageBackColor;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ColorDialog colorDialog;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.ImageList imageList;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Help topic id passed with the CHM path to GetDialogHelp.
        /// </summary>
        private const int IDD_DialogConfigHelp = 4011;
        private const String _dialogHelpFile = @"McCHooks.CHM";	//NOTE:  This file should always be located in the MCAMXXXX\HELP folder!!!!!

        public CConfig() {
            this.InitializeComponent();
            // These resource texts replace the ones the designer applied, so they must be set
            // after InitializeComponent has run.
            this.Text = ResMgrCDC.GetResStr(ResMgrCDC.IdsCfgTitle);
            this.label_PageColor.Text = ResMgrCDC.GetResStr(ResMgrCDC.IdsCfgPage);
            this.label_PageItemColor.Text = ResMgrCDC.GetResStr(ResMgrCDC.IdsCfgItemPage);
            this.label_DataColor.Text = ResMgrCDC.GetResStr(ResMgrCDC.IdsCfgData);
            this.label_DataHighlightColor.Text = ResMgrCDC.GetResStr(ResMgrCDC.IdsCfgDatahighlight);
            this.label_Colors.Text = ResMgrCDC.GetResStr(ResMgrCDC.IdsCfgInfo);
            this.label1.Text = ResMgrCDC.GetResStr(ResMgrCDC.IdsCfgForecolor);
            this.label2.Text = ResMgrCDC.GetResStr(ResMgrCDC.IdsCfgBackcolor);
        }


        /// <summary>
        /// components owns the ImageList created with it in InitializeComponent, so disposing it
        /// releases the button images.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing)
				if (this.components != null)
					this.components.Dispose();

			base.Dispose(disposing);
		}

        #region Windows Form Designer generated code
        /** 
         * Required method for Designer support - do not modify 
         * the contents of this method with the code editor.
         */
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CConfig));
            this.colorDialog = new System.Windows.Forms.ColorDialog();
            this.label_PageColor = new System.Windows.Forms.Label();
            this.label_PageItemColor = new System.Windows.Forms.Label();
            this.label_DataColor = new System.Windows.Forms.Label();
            this.label_DataHighlightColor = new System.Windows.Forms.Label();
            this.label_Colors = new System.Windows.Forms.Label();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.buttonDataHighlightBackColor = new System.Windows.Forms.Button();
            this.buttonDataBackColor = new System.Windows.Forms.Button();
            this.buttonItemBackColor = new System.Windows.Forms.Button();
            this.buttonPageBackColor = new System.Windows.Forms.Button();
            this.buttonDataHighlightForeColor = new System.Windows.Forms.Button();
            this.buttonDataForeColor = new System.Windows.Forms.Button();
            this.buttonItemForeColor = new System.Windows.Forms.Button();
            this.buttonPageForeColor = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // colorDialog
            // 
            this.colorDialog.Color = Color.Red;
            this.colorDialog.FullOpen = true;
            // 
            // label_PageColor
            // 
            resources.ApplyResources(this.label_PageColor, "label_PageColor");
            this.label_PageColor.Name = "label_PageColor";
            // 
            // label_PageItemColor
            // 
            resources.ApplyResources(this.label_PageItemColor, "label_PageItemColor");
            this.label_PageItemColor.Name = "label_PageItemColor";
            // 
            // label_DataColor
            // 
            resources.ApplyResources(this.label_DataColor, "label_DataColor");
            this.label_DataColor.Name = "label_DataColor";
            // 
            // label_DataHighlightColor
            // 
            resources.ApplyResources(this.label_DataHighlightColor, "label_DataHighlightColor");
            this.label_DataHighlightColor.Name = "label_DataHighlightColor";
            // 
            // label_Colors
            // 
            resources.ApplyResources(this.label_Colors, "label_Colors");
            this.label_Colors.Name = "label_Colors";
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Silver;
            this.imageList.Images.SetKeyName(0, "ok_24.bmp");
            this.imageList.Images.SetKeyName(1, "cancel_24.bmp");
            this.imageList.Images.SetKeyName(2, "help_24.bmp");
            // 
            // label1
            // 
            this.label1.CausesValidation = false;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            this.label2.CausesValidation = false;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnHelp
            // 
            this.btnHelp.BackColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.ImageList = this.imageList;
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.ImageList = this.imageList;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.SystemColors.ButtonFace;
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.ImageList = this.imageList;
            this.btnOK.Name = "btnOK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // buttonDataHighlightBackColor
            // 
            resources.ApplyResources(this.buttonDataHighlightBackColor, "buttonDataHighlightBackColor");
            this.buttonDataHighlightBackColor.Name = "buttonDataHighlightBackColor";
            this.buttonDataHighlightBackColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // buttonDataBackColor
            // 
            resources.ApplyResources(this.buttonDataBackColor, "buttonDataBackColor");
            this.buttonDataBackColor.Name = "buttonDataBackColor";
            this.buttonDataBackColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // buttonItemBackColor
            // 
            resources.ApplyResources(this.buttonItemBackColor, "buttonItemBackColor");
            this.buttonItemBackColor.Name = "buttonItemBackColor";
            this.buttonItemBackColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // buttonPageBackColor
            // 
            resources.ApplyResources(this.buttonPageBackColor, "buttonPageBackColor");
            this.buttonPageBackColor.Name = "buttonPageBackColor";
            this.buttonPageBackColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // buttonDataHighlightForeColor
            // 
            resources.ApplyResources(this.buttonDataHighlightForeColor, "buttonDataHighlightForeColor");
            this.buttonDataHighlightForeColor.Name = "buttonDataHighlightForeColor";
            this.buttonDataHighlightForeColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // buttonDataForeColor
            // 
            resources.ApplyResources(this.buttonDataForeColor, "buttonDataForeColor");
            this.buttonDataForeColor.Name = "buttonDataForeColor";
            this.buttonDataForeColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // buttonItemForeColor
            // 
            resources.ApplyResources(this.buttonItemForeColor, "buttonItemForeColor");
            this.buttonItemForeColor.Name = "buttonItemForeColor";
            this.buttonItemForeColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // buttonPageForeColor
            // 
            resources.ApplyResources(this.buttonPageForeColor, "buttonPageForeColor");
            this.buttonPageForeColor.Name = "buttonPageForeColor";
            this.buttonPageForeColor.Click += new System.EventHandler(this.btnColor_Click);
            // 
            // CConfig
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.buttonDataHighlightBackColor);
            this.Controls.Add(this.buttonDataBackColor);
            this.Controls.Add(this.buttonItemBackColor);
            this.Controls.Add(this.buttonPageBackColor);
            this.Controls.Add(this.label_Colors);
            this.Controls.Add(this.label_DataHighlightColor);
            this.Controls.Add(this.label_DataColor);
            this.Controls.Add(this.label_PageItemColor);
            this.Controls.Add(this.label_PageColor);
            this.Controls.Add(this.buttonDataHighlightForeColor);
            this.Controls.Add(this.buttonDataForeColor);
            this.Controls.Add(this.buttonItemForeColor);
            this.Controls.Add(this.buttonPageForeColor);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CConfig";
            this.TransparencyKey = System.Drawing.Color.DarkMagenta;
            this.Load += new System.EventHandler(this.CConfig_Load);
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Only the four page and data color pairs are applied. The DataDisplay colors carried in
        /// cfg are not shown by this dialog.
        /// </summary>
        public void LoadColors(CConfigData cfg) {
            // Screen Colors
            // Example of replacing Label Back Color with setting
            this.label_PageColor.ForeColor = cfg.PageForeColor;
            this.label_PageColor.BackColor = cfg.PageBackColor;
            this.label_PageItemColor.ForeColor = cfg.PageItemForeColor;
            this.label_PageItemColor.BackColor = cfg.PageItemBackColor;
            this.label_DataColor.ForeColor = cfg.DataForeColor;
            this.label_DataColor.BackColor = cfg.DataBackColor;
            this.label_DataHighlightColor.ForeColor = cfg.DataHighlightForeColor;
            this.label_DataHighlightColor.BackColor = cfg.DataHighlightBackColor;
        }


        /// <summary>
        /// ReadConfig falls back to defaults when the file is missing or unreadable, so LoadColors
        /// receives either the stored colors or the default ones.
        /// </summary>
        private void CConfig_Load(object sender, System.EventArgs e) {
            ConfigXML cfgxml = new ConfigXML();
            CConfigData cfg = cfgxml.ReadConfig();
            this.LoadColors(cfg);
        }

        private void btnColor_Click(object sender, System.EventArgs e) {
            // All eight color buttons share this handler and are told apart by their Name.
            if (sender is Button) {
                // Cancelling leaves every label unchanged. The dialog keeps its last Color between
                // clicks, starting at red. It therefore opens on the previous pick rather than on
                // the label's current color.
                if (colorDialog.ShowDialog() != DialogResult.OK) return;
                Control control = (Control)sender;

                // Get the Name of the control
                // Compare control name against the list of labels that can be modified here by 
                // the user;  if a label control is found;  then set its ForeColor or BackColor 
                // to the selected colorDialog.Color

                switch (control.Name) {
                    //Compare against list of Page color controls 
                    case "buttonPageForeColor":
                        this.label_PageColor.ForeColor = colorDialog.Color;
                        break;
                    case "buttonDataForeColor":
                        this.label_DataColor.ForeColor = colorDialog.Color;
                        break;
                    case "buttonItemForeColor":
                        this.label_PageItemColor.ForeColor = colorDialog.Color;
                        break;
                    case "buttonDataHighlightForeColor":
                        this.label_DataHighlightColor.ForeColor = colorDialog.Color;
                        break;
                    case "buttonPageBackColor":
                        this.label_PageColor.BackColor = colorDialog.Color;
                        break;
                    case "buttonDataBackColor":
                        this.label_DataColor.BackColor = colorDialog.Color;
                        break;
                    case "buttonItemBackColor":
                        this.label_PageItemColor.BackColor = colorDialog.Color;
                        break;
                    // A button whose Name is not listed falls out of the switch with no change.
                    // Renaming a button in the designer therefore disables its color choice
                    // without any error.
                    case "buttonDataHighlightBackColor":
                        this.label_DataHighlightColor.BackColor = colorDialog.Color;
                        break;
                }
            }
        }

        private void btnOK_Click(object sender, System.EventArgs e) {

			SaveConfig();
			// The form is closed whether or not the save succeeded.
			Close();
		}

		/// <summary>
		/// btnCancel also carries DialogResult.Cancel, so a modal caller sees Cancel. Nothing is
		/// saved because only OK calls SaveConfig.
		/// </summary>
		private void btnCancel_Click(object sender, System.EventArgs e) {
			//Close this form without Applying anything to the Configuration.

			Dispose();
		}

        private void btnHelp_Click(object sender, System.EventArgs e) {
            // Show the Dialog help file (.chm extenstion...ASCII text should contain info)
            System.Text.StringBuilder currentMCPath = new System.Text.StringBuilder(260);		// Mastercam's Path
            // The DLL errors are reported, but execution continues with a possibly empty buffer.
            // In that case the path built below is the relative HELP\McCHooks.CHM.
            try {
                MastercamInterop.GetCurrentMCDir(currentMCPath);
            } catch (DllNotFoundException) {
                MastercamInterop.ReportFatalChookDllProblem(ResMgrCDC.IdsErrorDllNotFound);
            } catch (EntryPointNotFoundException) {
                MastercamInterop.ReportFatalChookDllProblem(ResMgrCDC.IdsErrorDLLEntryNotFound);
            }
            // Example: a Mastercam directory of D:\App gives D:\App\HELP\McCHooks.CHM.
            String dlgHelpFile = System.IO.Path.Combine(currentMCPath.ToString(), "HELP");
            dlgHelpFile = System.IO.Path.Combine(dlgHelpFile, _dialogHelpFile);
            MastercamInterop.GetDialogHelp(dlgHelpFile, IDD_DialogConfigHelp);
        }

        /// <summary>
        /// Returns false without writing when the target folder cannot be ensured or when any step
        /// throws, after showing the message. Returns true only after the XML has been written and
        /// the writer closed.
        /// </summary>
        private bool SaveConfig() {
            //Save all fields to User Config File
            try {
                //Declare the structure to pass into XmlSerializer object
                CConfigData cfg = CConfigData.GetCConfigData();

                // Get the ConfigFileName
                String FilePath = cfg.ConfigFileName;
                // The folder is made first because the StreamWriter below cannot create a file in
                // a missing directory.
                if (!CheckFolderExists(FilePath))
					return false;

				// Screen Colors
				cfg.PageForeColor = this.label_PageColor.ForeColor;
				// Only these eight colors are taken from the dialog. The other members of cfg are
				// written as GetCConfigData supplied them.
				cfg.PageBackColor = this.label_PageColor.BackColor;
				cfg.PageItemForeColor = this.label_PageItemColor.ForeColor;
				cfg.PageItemBackColor = this.label_PageItemColor.BackColor;
				cfg.DataForeColor = this.label_DataColor.ForeColor;
				cfg.DataBackColor = this.label_DataColor.BackColor;
				cfg.DataHighlightForeColor = this.label_DataHighlightColor.ForeColor;
				cfg.DataHighlightBackColor = this.label_DataHighlightColor.BackColor;


				//Create the XmlSerializer object, where tye Type is the CConfigData class type
				XmlSerializer ser = new XmlSerializer(typeof(CConfigData));
                //Create the file
                TextWriter txtWrite = new StreamWriter(FilePath);
                //Save the UserOptions structure info into the XML file
                ser.Serialize(txtWrite, cfg);
                // close the file
                txtWrite.Close();
                //success!
                return true;

            } // try
            catch (Exception ex) {
                // Any failure, such as a file that cannot be created or a serialization error, is
                // shown to the user and reported as false.
                System.Windows.Forms.MessageBox.Show(ex.Message);
                return false;
            }
        }


        public bool CheckFolderExists(String path) {
            //Pass in the path, check to see if it exists, and if not, create the path.
            String dirPath = System.IO.Path.GetDirectoryName(path);
            if (dirPath == string.Empty) return false;


            // If path itself names an existing directory, the method returns true without checking
            // its parent.
            if (System.IO.Directory.Exists(path)) {
                return true;
            }
            DirectoryInfo di = new DirectoryInfo(dirPath);

            try {
                if (!di.Exists) {
                    // DirectoryInfo.Create also makes any missing parent folders. Failures such as
                    // denied access are shown to the user and yield false.
                    di.Create();
                }
            } catch (Exception ex) {
                MessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }  //CheckFolderExists

    }
}
