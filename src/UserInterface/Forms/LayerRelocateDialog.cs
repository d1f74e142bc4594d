/*
 * A fixed-size modal dialog that asks for one whole number and returns it through Value. OK and
 * Cancel close it with the matching DialogResult and respond to Enter and Escape, so the caller
 * reads Value after an OK result.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TrackPLAN.BusinessComponents.Helpers;

namespace TrackPLAN.UserInterface.Forms
{
    public class LayerRelocateDialog : System.Windows.Forms.Form
    {
        #region Components
        private IContainer components = null;
        private FlowLayoutPanel flpButtons;
        private Button btnCancel;
        private Button btnOk;
        private GroupBox grbLayer;
        private TableLayoutPanel tlpLayer;
        private Label lblValue;
        private NumericUpDown nudValue;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.flpButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.grbLayer = new System.Windows.Forms.GroupBox();
            this.tlpLayer = new System.Windows.Forms.TableLayoutPanel();
            this.lblValue = new System.Windows.Forms.Label();
            this.nudValue = new System.Windows.Forms.NumericUpDown();
            this.flpButtons.SuspendLayout();
            this.grbLayer.SuspendLayout();
            this.tlpLayer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudValue)).BeginInit();
            this.SuspendLayout();
            // 
            // flpButtons
            // 
            this.flpButtons.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.flpButtons.AutoSize = true;
            this.flpButtons.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flpButtons.Controls.Add(this.btnCancel);
            this.flpButtons.Controls.Add(this.btnOk);
            this.flpButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flpButtons.Location = new System.Drawing.Point(156, 74);
            this.flpButtons.Name = "flpButtons";
            this.flpButtons.Size = new System.Drawing.Size(162, 29);
            this.flpButtons.TabIndex = 1;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(84, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Location = new System.Drawing.Point(3, 3);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            // 
            // grbLayer
            // 
            this.grbLayer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grbLayer.Controls.Add(this.tlpLayer);
            this.grbLayer.Location = new System.Drawing.Point(12, 12);
            this.grbLayer.Name = "grbLayer";
            this.grbLayer.Size = new System.Drawing.Size(306, 56);
            this.grbLayer.TabIndex = 0;
            this.grbLayer.TabStop = false;
            this.grbLayer.Text = "grbLayer";
            // 
            // tlpLayer
            // 
            this.tlpLayer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tlpLayer.ColumnCount = 2;
            this.tlpLayer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tlpLayer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpLayer.Controls.Add(this.lblValue, 0, 0);
            this.tlpLayer.Controls.Add(this.nudValue, 1, 0);
            this.tlpLayer.Location = new System.Drawing.Point(6, 19);
            this.tlpLayer.Name = "tlpLayer";
            this.tlpLayer.RowCount = 2;
            this.tlpLayer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpLayer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tlpLayer.Size = new System.Drawing.Size(294, 31);
            this.tlpLayer.TabIndex = 0;
            // 
            // lblValue
            // 
            this.lblValue.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.lblValue.AutoSize = true;
            this.lblValue.Location = new System.Drawing.Point(3, 8);
            this.lblValue.Name = "lblValue";
            this.lblValue.Size = new System.Drawing.Size(44, 13);
            this.lblValue.TabIndex = 0;
            this.lblValue.Text = "lblValue";
            // 
            // nudValue
            // 
            this.nudValue.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.nudValue.Location = new System.Drawing.Point(123, 5);
            this.nudValue.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
            this.nudValue.Minimum = new decimal(new int[] {
            999999,
            0,
            0,
            -2147483648});
            this.nudValue.Name = "nudValue";
            this.nudValue.Size = new System.Drawing.Size(168, 20);
            this.nudValue.TabIndex = 1;
            // 
            // LayerRelocateDialog
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(330, 115);
            this.Controls.Add(this.grbLayer);
            this.Controls.Add(this.flpButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LayerRelocateDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "LayerRelocateDialog";
            this.flpButtons.ResumeLayout(false);
            this.grbLayer.ResumeLayout(false);
            this.tlpLayer.ResumeLayout(false);
            this.tlpLayer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudValue)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Properties

        /// <summary>
        /// Read straight from the up-down control, whose range is -999999 to 999999 in whole steps,
        /// since DecimalPlaces is not set.
        /// </summary>
        public decimal Value
        {
            get { return nudValue.Value; }
        }

        #endregion

        #region Constructors

        public LayerRelocateDialog() 
            : base()
        {
            InitializeComponent();

            // Runs after InitializeComponent, so all the controls it works on already exist.
            InterfaceHelper.InitializeFormInterface(this);
        }

        #endregion
    }
}
