/*
 * Returns named bitmaps from the assembly's embedded Resources resource. There is one static
 * property per image, and each goes through Get with its own key.
 */
using System.Drawing;
using System.Resources;

namespace MelroVio.Properties
{
    /// <summary>
    /// The ribbon's images, from Resources.resx.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// The base name must match the embedded resource's name, namespace plus file name;
        /// otherwise GetObject throws MissingManifestResourceException.
        /// </summary>
        private static ResourceManager resourceMan = new ResourceManager("MelroVio.Properties.Resources", typeof(Resources).Assembly);

        private static Bitmap Get(string name)
        {
            // GetObject returns null for an unknown name, which the cast passes through; a
            // resource that is not a Bitmap throws InvalidCastException.
            return (Bitmap)resourceMan.GetObject(name);
        }

        /// <summary>
        /// Each key string must match the entry in Resources.resx exactly, since a misspelt key
        /// only shows up as a missing image.
        /// </summary>
        internal static Bitmap application_form_add
        {
            get { return Get("application_form_add"); }
        }

        internal static Bitmap application_form_delete
        {
            get { return Get("application_form_delete"); }
        }

        internal static Bitmap application_form_edit
        {
            get { return Get("application_form_edit"); }
        }

        internal static Bitmap help
        {
            get { return Get("help"); }
        }

        internal static Bitmap application_form_magnify
        {
            get { return Get("application_form_magnify"); }
        }

        internal static Bitmap tabnavigator
        {
            get { return Get("tabnavigator"); }
        }

        internal static Bitmap application_view_list
        {
            get { return Get("application_view_list"); }
        }

        internal static Bitmap Action_Security_ChangePassword_32x32
        {
            get { return Get("Action_Security_ChangePassword_32x32"); }
        }

        internal static Bitmap Action_ResetPassword_32x32
        {
            get { return Get("Action_ResetPassword_32x32"); }
        }
    }
}
