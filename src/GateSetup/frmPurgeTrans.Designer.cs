namespace GateSetup
{
    partial class frmPurgeTrans
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblStartDate = new System.Windows.Forms.Label();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.lblEndDate = new System.Windows.Forms.Label();
            this.dtpEndDate = new System.Windows.Forms.DateTimePicker();
            this.grpSelect = new System.Windows.Forms.GroupBox();
            this.radAllRecords = new System.Windows.Forms.RadioButton();
            this.radPassType = new System.Windows.Forms.RadioButton();
            this.cboPassType = new System.Windows.Forms.ComboBox();
            this.radCard = new System.Windows.Forms.RadioButton();
            this.txtCard = new System.Windows.Forms.TextBox();
            this.grpFilterErr = new System.Windows.Forms.GroupBox();
            this.radAllStatus = new System.Windows.Forms.RadioButton();
            this.radStatusOk = new System.Windows.Forms.RadioButton();
            this.radStatusErrors = new System.Windows.Forms.RadioButton();
            this.lblComment = new System.Windows.Forms.Label();
            this.btnPurge = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpSelect.SuspendLayout();
            this.grpFilterErr.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblStartDate
            // 
            this.lblStartDate.AutoSize = true;
            this.lblStartDate.Location = new System.Drawing.Point(12, 18);
            this.lblStartDate.Name = "lblStartDate";
            this.lblStartDate.Size = new System.Drawing.Size(30, 13);
            this.lblStartDate.Text = "Date";
            this.lblStartDate.TabIndex = 0;
            // 
            // dtpDate
            // 
            this.dtpDate.Location = new System.Drawing.Point(100, 15);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(200, 20);
            this.dtpDate.TabIndex = 1;
            // 
            // lblEndDate
            // 
            this.lblEndDate.AutoSize = true;
            this.lblEndDate.Location = new System.Drawing.Point(12, 44);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(52, 13);
            this.lblEndDate.Text = "End Date";
            this.lblEndDate.Visible = false;
            this.lblEndDate.TabIndex = 2;
            // 
            // dtpEndDate
            // 
            this.dtpEndDate.Location = new System.Drawing.Point(100, 41);
            this.dtpEndDate.Name = "dtpEndDate";
            this.dtpEndDate.Size = new System.Drawing.Size(200, 20);
            this.dtpEndDate.Visible = false;
            this.dtpEndDate.TabIndex = 3;
            // 
            // grpSelect
            // 
            this.grpSelect.Controls.Add(this.radAllRecords);
            this.grpSelect.Controls.Add(this.radPassType);
            this.grpSelect.Controls.Add(this.cboPassType);
            this.grpSelect.Controls.Add(this.radCard);
            this.grpSelect.Controls.Add(this.txtCard);
            this.grpSelect.Location = new System.Drawing.Point(12, 67);
            this.grpSelect.Name = "grpSelect";
            this.grpSelect.Size = new System.Drawing.Size(288, 100);
            this.grpSelect.Text = "Select";
            this.grpSelect.Visible = false;
            this.grpSelect.TabIndex = 4;
            // 
            // radAllRecords
            // 
            this.radAllRecords.AutoSize = true;
            this.radAllRecords.Checked = true;
            this.radAllRecords.Location = new System.Drawing.Point(10, 19);
            this.radAllRecords.Name = "radAllRecords";
            this.radAllRecords.Size = new System.Drawing.Size(77, 17);
            this.radAllRecords.TabStop = true;
            this.radAllRecords.Text = "All Records";
            this.radAllRecords.TabIndex = 5;
            // 
            // radPassType
            // 
            this.radPassType.AutoSize = true;
            this.radPassType.Location = new System.Drawing.Point(10, 45);
            this.radPassType.Name = "radPassType";
            this.radPassType.Size = new System.Drawing.Size(72, 17);
            this.radPassType.Text = "Pass Type";
            this.radPassType.TabIndex = 6;
            // 
            // cboPassType
            // 
            this.cboPassType.Location = new System.Drawing.Point(100, 44);
            this.cboPassType.Name = "cboPassType";
            this.cboPassType.Size = new System.Drawing.Size(176, 21);
            this.cboPassType.TabIndex = 7;
            // 
            // radCard
            // 
            this.radCard.AutoSize = true;
            this.radCard.Location = new System.Drawing.Point(10, 71);
            this.radCard.Name = "radCard";
            this.radCard.Size = new System.Drawing.Size(47, 17);
            this.radCard.Text = "Card";
            this.radCard.TabIndex = 8;
            // 
            // txtCard
            // 
            this.txtCard.Location = new System.Drawing.Point(100, 70);
            this.txtCard.Name = "txtCard";
            this.txtCard.Size = new System.Drawing.Size(176, 20);
            this.txtCard.TabIndex = 9;
            // 
            // grpFilterErr
            // 
            this.grpFilterErr.Controls.Add(this.radAllStatus);
            this.grpFilterErr.Controls.Add(this.radStatusOk);
            this.grpFilterErr.Controls.Add(this.radStatusErrors);
            this.grpFilterErr.Location = new System.Drawing.Point(12, 173);
            this.grpFilterErr.Name = "grpFilterErr";
            this.grpFilterErr.Size = new System.Drawing.Size(288, 45);
            this.grpFilterErr.Text = "Status";
            this.grpFilterErr.Visible = false;
            this.grpFilterErr.TabIndex = 10;
            // 
            // radAllStatus
            // 
            this.radAllStatus.AutoSize = true;
            this.radAllStatus.Checked = true;
            this.radAllStatus.Location = new System.Drawing.Point(10, 19);
            this.radAllStatus.Name = "radAllStatus";
            this.radAllStatus.Size = new System.Drawing.Size(36, 17);
            this.radAllStatus.TabStop = true;
            this.radAllStatus.Text = "All";
            this.radAllStatus.TabIndex = 11;
            // 
            // radStatusOk
            // 
            this.radStatusOk.AutoSize = true;
            this.radStatusOk.Location = new System.Drawing.Point(100, 19);
            this.radStatusOk.Name = "radStatusOk";
            this.radStatusOk.Size = new System.Drawing.Size(64, 17);
            this.radStatusOk.Text = "OK Only";
            this.radStatusOk.TabIndex = 12;
            // 
            // radStatusErrors
            // 
            this.radStatusErrors.AutoSize = true;
            this.radStatusErrors.Location = new System.Drawing.Point(190, 19);
            this.radStatusErrors.Name = "radStatusErrors";
            this.radStatusErrors.Size = new System.Drawing.Size(78, 17);
            this.radStatusErrors.Text = "Errors Only";
            this.radStatusErrors.TabIndex = 13;
            // 
            // lblComment
            // 
            this.lblComment.Location = new System.Drawing.Point(12, 224);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(288, 13);
            this.lblComment.TabIndex = 14;
            // 
            // btnPurge
            // 
            this.btnPurge.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnPurge.Location = new System.Drawing.Point(144, 245);
            this.btnPurge.Name = "btnPurge";
            this.btnPurge.Size = new System.Drawing.Size(75, 23);
            this.btnPurge.Text = "&Purge";
            this.btnPurge.UseVisualStyleBackColor = true;
            this.btnPurge.TabIndex = 15;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(225, 245);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.TabIndex = 16;
            // 
            // frmPurgeTrans
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(314, 280);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnPurge);
            this.Controls.Add(this.lblComment);
            this.Controls.Add(this.grpFilterErr);
            this.Controls.Add(this.grpSelect);
            this.Controls.Add(this.dtpEndDate);
            this.Controls.Add(this.lblEndDate);
            this.Controls.Add(this.dtpDate);
            this.Controls.Add(this.lblStartDate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmPurgeTrans";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Purge Transactions";
            this.grpSelect.ResumeLayout(false);
            this.grpSelect.PerformLayout();
            this.grpFilterErr.ResumeLayout(false);
            this.grpFilterErr.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.Label lblStartDate;
        public System.Windows.Forms.DateTimePicker dtpDate;
        public System.Windows.Forms.Label lblEndDate;
        public System.Windows.Forms.DateTimePicker dtpEndDate;
        public System.Windows.Forms.GroupBox grpSelect;
        private System.Windows.Forms.RadioButton radAllRecords;
        public System.Windows.Forms.RadioButton radPassType;
        public System.Windows.Forms.ComboBox cboPassType;
        public System.Windows.Forms.RadioButton radCard;
        public System.Windows.Forms.TextBox txtCard;
        public System.Windows.Forms.GroupBox grpFilterErr;
        private System.Windows.Forms.RadioButton radAllStatus;
        public System.Windows.Forms.RadioButton radStatusOk;
        public System.Windows.Forms.RadioButton radStatusErrors;
        public System.Windows.Forms.Label lblComment;
        public System.Windows.Forms.Button btnPurge;
        private System.Windows.Forms.Button btnCancel;
    }
}
