/*
 * Fills an about dialog from the running assembly's product, version and description attributes.
 * It titles the window with the product name and hides the inherited Cancel button.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace ApacheLoga
{
    /// <summary>
    /// バージョン情報：製品名、バージョンと説明をアセンブリの属性から表示する
    /// </summary>
    public class AboutBox1 : OkCancelDlg
    {
        private System.Windows.Forms.Label labelProductName;
        private System.Windows.Forms.Label labelVersion;
        private System.Windows.Forms.Label labelDescription;

        public AboutBox1()
        {
            InitializeComponent();
            Assembly assembly = Assembly.GetExecutingAssembly();
            // Throws NullReferenceException if the assembly lacks this attribute, because
            // GetCustomAttribute then returns null; the description line below behaves the same
            // way.
            labelProductName.Text = ((AssemblyProductAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyProductAttribute))).Product;
            labelVersion.Text = "バージョン " + assembly.GetName().Version;
            labelDescription.Text = ((AssemblyDescriptionAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyDescriptionAttribute))).Description;
            this.Text = labelProductName.Text + " のバージョン情報";
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelProductName = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelDescription = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelProductName
            // 
            this.labelProductName.AutoSize = true;
            this.labelProductName.Location = new System.Drawing.Point(12, 12);
            this.labelProductName.Name = "labelProductName";
            this.labelProductName.Text = "製品名";
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new System.Drawing.Point(12, 34);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Text = "バージョン";
            // 
            // labelDescription
            // 
            this.labelDescription.Location = new System.Drawing.Point(12, 56);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(376, 40);
            this.labelDescription.Text = "説明";
            // 
            // BtnCancel
            // 
            this.BtnCancel.Visible = false;
            // 
            // AboutBox1
            // 
            this.ClientSize = new System.Drawing.Size(400, 136);
            this.Controls.Add(this.labelProductName);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelDescription);
            this.Name = "AboutBox1";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
