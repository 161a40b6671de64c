/*
 * Gives typed access to the assembly's embedded resources and exposes only the logo bitmap, which
 * AboutBox shows in its picture box.
 */
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace Resources
{
    [global::System.Diagnostics.DebuggerNonUserCode()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class AppResources
    {
        /// <summary>
        /// Created the first time ResourceManager is read and then reused.
        /// </summary>
        private static System.Resources.ResourceManager resourceMan;

        /// <summary>
        /// Null until it is set, in which case lookups use the current UI culture.
        /// </summary>
        private static System.Globalization.CultureInfo resourceCulture;

        internal AppResources()
        {
        }
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("App.Interop.Resources.AppResources", typeof(AppResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }
        internal static System.Drawing.Bitmap LogoImage
        {
            get
            {
                // The cast expects the stored object to be a Bitmap; a missing entry yields null.
                object obj = ResourceManager.GetObject("KML2PMF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
