namespace ViewFilesUtility
{
    using DevExpress.XtraEditors;

    partial class ConnectionConfigForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private TextEdit textEditPwd;
        private TextEdit textEditLogin;
        private TextEdit textEditServerUrl;
        private LabelControl labelServerUrl;
        private LabelControl labelLogin;
        private LabelControl labelControlPwd;
        private SimpleButton buttonOk;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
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
            this.textEditPwd = new TextEdit();
            this.textEditLogin = new TextEdit();
            this.textEditServerUrl = new TextEdit();
            this.labelServerUrl = new LabelControl();
            this.labelLogin = new LabelControl();
            this.labelControlPwd = new LabelControl();
            this.buttonOk = new SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPwd.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLogin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditServerUrl.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // textEditPwd
            // 
            this.textEditPwd.Location = new System.Drawing.Point(110, 61);
            this.textEditPwd.Name = "textEditPwd";
            this.textEditPwd.Properties.PasswordChar = '*';
            this.textEditPwd.Size = new System.Drawing.Size(183, 20);
            this.textEditPwd.TabIndex = 0;
            // 
            // textEditLogin
            // 
            this.textEditLogin.Location = new System.Drawing.Point(110, 35);
            this.textEditLogin.Name = "textEditLogin";
            this.textEditLogin.Size = new System.Drawing.Size(183, 20);
            this.textEditLogin.TabIndex = 1;
            // 
            // textEditServerUrl
            // 
            this.textEditServerUrl.Location = new System.Drawing.Point(110, 9);
            this.textEditServerUrl.Name = "textEditServerUrl";
            this.textEditServerUrl.Size = new System.Drawing.Size(284, 20);
            this.textEditServerUrl.TabIndex = 2;
            // 
            // labelServerUrl
            // 
            this.labelServerUrl.Location = new System.Drawing.Point(12, 12);
            this.labelServerUrl.Name = "labelServerUrl";
            this.labelServerUrl.Size = new System.Drawing.Size(65, 13);
            this.labelServerUrl.TabIndex = 3;
            this.labelServerUrl.Text = "Сервер RMS:";
            // 
            // labelLogin
            // 
            this.labelLogin.Location = new System.Drawing.Point(12, 38);
            this.labelLogin.Name = "labelLogin";
            this.labelLogin.Size = new System.Drawing.Size(34, 13);
            this.labelLogin.TabIndex = 4;
            this.labelLogin.Text = "Логин:";
            // 
            // labelControlPwd
            // 
            this.labelControlPwd.Location = new System.Drawing.Point(12, 64);
            this.labelControlPwd.Name = "labelControlPwd";
            this.labelControlPwd.Size = new System.Drawing.Size(41, 13);
            this.labelControlPwd.TabIndex = 5;
            this.labelControlPwd.Text = "Пароль:";
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOk.Location = new System.Drawing.Point(319, 96);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.TabIndex = 6;
            this.buttonOk.Text = "Ok";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // ConnectionConfigForm
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(406, 131);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.labelControlPwd);
            this.Controls.Add(this.labelLogin);
            this.Controls.Add(this.labelServerUrl);
            this.Controls.Add(this.textEditServerUrl);
            this.Controls.Add(this.textEditLogin);
            this.Controls.Add(this.textEditPwd);
            this.Name = "ConnectionConfigForm";
            this.Text = "Настройки подключения";
            ((System.ComponentModel.ISupportInitialize)(this.textEditPwd.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLogin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditServerUrl.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
