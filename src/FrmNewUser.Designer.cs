using System.Drawing;
using System.Windows.Forms;

namespace WebApi_Cfg
{
    partial class FrmNewUser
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
            TxbJson = new TextBox();
            BtnClose = new Button();
            ChkClipboard = new CheckBox();
            SuspendLayout();
            // 
            // TxbJson
            // 
            TxbJson.Location = new Point(10, 10);
            TxbJson.Multiline = true;
            TxbJson.Name = "TxbJson";
            TxbJson.ScrollBars = ScrollBars.Vertical;
            TxbJson.Size = new Size(382, 217);
            TxbJson.TabIndex = 0;
            // 
            // BtnClose
            // 
            BtnClose.Location = new Point(170, 230);
            BtnClose.Name = "BtnClose";
            BtnClose.Size = new Size(64, 20);
            BtnClose.TabIndex = 1;
            BtnClose.Text = "Cerrar";
            BtnClose.UseVisualStyleBackColor = true;
            BtnClose.Click += BtnClose_Click;
            // 
            // ChkClipboard
            // 
            ChkClipboard.AutoSize = true;
            ChkClipboard.Location = new Point(7, 233);
            ChkClipboard.Name = "ChkClipboard";
            ChkClipboard.Size = new Size(158, 17);
            ChkClipboard.TabIndex = 2;
            ChkClipboard.Text = "Copiar al portapapeles";
            ChkClipboard.UseVisualStyleBackColor = true;
            ChkClipboard.CheckedChanged += ChkClipboard_CheckedChanged;
            // 
            // FrmNewUser
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(404, 262);
            ControlBox = false;
            Controls.Add(ChkClipboard);
            Controls.Add(BtnClose);
            Controls.Add(TxbJson);
            Font = new Font("Consolas", 8.25F, FontStyle.Regular, GraphicsUnit.Point);
            FormBorderStyle = FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FrmNewUser";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "FrmNewUser";
            Load += FrmNewUser_Load;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private TextBox TxbJson;
        private Button BtnClose;
        private CheckBox ChkClipboard;
    }
}
