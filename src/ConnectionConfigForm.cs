/*
 * Dialog that edits the ConnectionConfig passed in by the caller, filling its fields from that
 * object at construction. OK writes the edits back into the same object and closes with
 * DialogResult.OK. It does not call Save and leaves ClientType untouched.
 */
using System;
using System.Windows.Forms;

namespace ViewFilesUtility
{
    using DevExpress.XtraEditors;

    public partial class ConnectionConfigForm : Form
    {
        private readonly ConnectionConfig connectionConfig;
        public ConnectionConfigForm(ConnectionConfig connectionConfig)
        {
            InitializeComponent();
            this.connectionConfig = connectionConfig;

            textEditServerUrl.Text = connectionConfig.ServerURL;
            textEditLogin.Text = connectionConfig.LoginName;
            // Uses the plain Password property, not the encrypted XML form.
            textEditPwd.Text = connectionConfig.Password;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            connectionConfig.ServerURL = textEditServerUrl.Text;
            connectionConfig.LoginName = textEditLogin.Text;
            connectionConfig.Password = textEditPwd.Text;

            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
