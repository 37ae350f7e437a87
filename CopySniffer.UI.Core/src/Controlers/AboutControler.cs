/*
 * Fills the about view and shows it. The title comes from the entry assembly's title attribute,
 * with a fallback to a file name. The version comes from this library's own assembly. The
 * contributors HTML is read from a resource embedded in this assembly. All view properties are set
 * before Show is called.
 */
using System;
using System.Reflection;
using System.IO;
using CopySniffer.UI.Core.Views;

namespace CopySniffer.UI.Core.Controlers
{
    public class AboutControler : BaseControler<IAboutView, AboutControler>
    {
        public void Start()
        {
            // The title is read from the entry assembly, the program that was launched, while the
            // version on the next line is read from the executing assembly, this library, so the
            // two can describe different assemblies.
            View.ViewTitle = String.Format("About {0}", AssemblyTitle);
            View.VersionText = String.Format("v. {0}", AssemblyVersion);

            string contents;
            // The resource name must match the embedded resource exactly. If the resource is
            // missing, GetManifestResourceStream returns null and the StreamReader constructor
            // throws ArgumentNullException.
            using (var stream = new StreamReader(
                        Assembly.GetExecutingAssembly().GetManifestResourceStream(
                        "CopySniffer.UI.Core.Contributors.htm")))
            {
                contents = stream.ReadToEnd();
            }

            View.ContributorsHtml = contents;

            View.Show();
        }
        #region Assembly Attribute Accessors

        private string AssemblyTitle
        {
            get
            {
                object[] attributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                if (attributes.Length > 0)
                {
                    AssemblyTitleAttribute titleAttribute = (AssemblyTitleAttribute)attributes[0];
                    // An empty title is treated like a missing attribute and falls through to the
                    // file-name fallback.
                    if (titleAttribute.Title != "")
                    {
                        return titleAttribute.Title;
                    }
                }
                return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }

        private string AssemblyVersion
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        private string AssemblyDescription
        {
            get
            {
                // This accessor and the next three return an empty string when the attribute is
                // absent, rather than null.
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }

        private string AssemblyProduct
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        private string AssemblyCopyright
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }

        private string AssemblyCompany
        {
            get
            {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                if (attributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }
        #endregion

    }
}
