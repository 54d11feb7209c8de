using System.Windows.Forms;
using System;

namespace CCGxProAnalyzer
{
    public partial class CyAboutPDAnalyzerForm : Form
    {
        public CyAboutPDAnalyzerForm()
        {
            // InitializeComponent also subscribes AboutForm_Load to the Load event, so without it
            // neither the controls nor the attribute-driven text would appear.
            InitializeComponent();
        }

        /// <summary>
        /// This is the handler for the Class Load event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AboutForm_Load(object sender, EventArgs e)
        {
            // Set title text
            this.Text = "About " + ProductTitle;

            // Initialize form text using assembly properties
            ProductTitleLabel.Text = ProductTitle;
            this.VersionLabel.Text = "Version " + ProductVersion;
            this.CopyrightLabel.Text = CopyRightsDetail;
        }

        /// <summary>
        /// This function is needed to trap Escape key
        /// </summary>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Check if Escape key is sent and no modifier keys were used
            if ((Control.ModifierKeys == Keys.None) && (keyData == Keys.Escape))
            {
                Close();
                // Returning true marks the key as handled, so base dialog processing does not act
                // on it as well.
                return true;
            }
            else
            {
                // Every other key, including Escape held with Shift, Ctrl or Alt, gets the default
                // dialog-key handling.
                return base.ProcessDialogKey(keyData);
            }
        }

        public string CompanyName
        {
            get
            {
                string companyname = string.Empty;
                // GetEntryAssembly returns null when there is no managed entry assembly, such as
                // when the code is loaded from unmanaged code. The property then returns the empty
                // string.
                System.Reflection.Assembly assembly = System.Reflection.Assembly.GetEntryAssembly();
                if (assembly != null)
                {
                    object[] attributes = assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyCompanyAttribute), false);
                    if (attributes != null && attributes.Length > 0)
                    {
                        companyname = ((System.Reflection.AssemblyCompanyAttribute)attributes[0]).Company;
                    }
                    // This turns a null attribute value into the empty string, so each of these
                    // properties returns a non-null string.
                    if (string.IsNullOrEmpty(companyname))
                    {
                        companyname = string.Empty;
                    }
                }
                return companyname;
            }
        }
        #region Private properties
        public string ProductName
        {
            get
            {
                string productname = string.Empty;
                System.Reflection.Assembly assembly = System.Reflection.Assembly.GetEntryAssembly();
                if (assembly != null)
                {
                    object[] attributes = assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyProductAttribute), false);
                    if (attributes != null && attributes.Length > 0)
                    {
                        productname = ((System.Reflection.AssemblyProductAttribute)attributes[0]).Product;
                    }
                    if (string.IsNullOrEmpty(productname))
                    {
                        productname = string.Empty;
                    }
                }
                return productname;
            }
        }

        /// <summary>
        /// This has the same name as the ProductVersion inherited from Control. Code that uses this
        /// form's type, including AboutForm_Load, gets this value, while code holding a plain
        /// Control reference gets the inherited one.
        /// </summary>
        public string ProductVersion
        {
            get
            {
                string ProductVer = string.Empty;
                System.Reflection.Assembly assembly = System.Reflection.Assembly.GetEntryAssembly();
                if (assembly != null)
                {
                    // This reads the file version, not AssemblyVersionAttribute, so only the file
                    // version appears on the dialog even when the two differ.
                    object[] attributes = assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyFileVersionAttribute), false);
                    if (attributes != null && attributes.Length > 0)
                    {
                        ProductVer = ((System.Reflection.AssemblyFileVersionAttribute)attributes[0]).Version;
                    }
                    if (string.IsNullOrEmpty(ProductVer))
                    {
                        ProductVer = string.Empty;
                    }
                }
                return ProductVer;
            }
        }

        public string CopyRightsDetail
        {
            get
            {
                string productcopyright = string.Empty;
                System.Reflection.Assembly assembly = System.Reflection.Assembly.GetEntryAssembly();
                if (assembly != null)
                {
                    object[] attributes = assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyCopyrightAttribute), false);
                    if (attributes != null && attributes.Length > 0)
                    {
                        productcopyright = ((System.Reflection.AssemblyCopyrightAttribute)attributes[0]).Copyright;
                    }
                    if (string.IsNullOrEmpty(productcopyright))
                    {
                        productcopyright = string.Empty;
                    }
                }
                return productcopyright;
            }
        }
        #endregion
        #region Assembly Attribute Accessors

        /// <summary>
        /// Return title from Assembly Attribute
        /// </summary>
        public string ProductTitle
        {
            get
            {
                string prodtitle = string.Empty;
                System.Reflection.Assembly assembly = System.Reflection.Assembly.GetEntryAssembly();
                if (assembly != null)
                {
                    // The title feeds both the caption and the product label, so an assembly
                    // without one gives a caption of just "About " and an empty product line.
                    object[] attributes = assembly.GetCustomAttributes(typeof(System.Reflection.AssemblyTitleAttribute), false);
                    if (attributes != null && attributes.Length > 0)
                    {
                        prodtitle = ((System.Reflection.AssemblyTitleAttribute)attributes[0]).Title;
                    }
                    if (string.IsNullOrEmpty(prodtitle))
                    {
                        prodtitle = string.Empty;
                    }
                }
                return prodtitle;
            }
        }
        #endregion
    }
}
