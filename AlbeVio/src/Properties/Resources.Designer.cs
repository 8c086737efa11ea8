using System.Drawing;
using System.Resources;

namespace PribeVo.Properties
{
    /// <summary>
    /// Strongly typed access to the program's images (Resources.resx). The art is missing from the
    /// sources, so every image is the same blank 16x16 placeholder.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("PribeVo.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap AlbeVio_Symbol16 { get { return (Bitmap)ResourceManager.GetObject("AlbeVio_Symbol16"); } }
        internal static Bitmap binary { get { return (Bitmap)ResourceManager.GetObject("binary"); } }
        internal static Bitmap curves { get { return (Bitmap)ResourceManager.GetObject("curves"); } }
        internal static Bitmap eco_16 { get { return (Bitmap)ResourceManager.GetObject("eco_16"); } }
        internal static Bitmap edit { get { return (Bitmap)ResourceManager.GetObject("edit"); } }
        internal static Bitmap editdelete { get { return (Bitmap)ResourceManager.GetObject("editdelete"); } }
        internal static Bitmap filenew { get { return (Bitmap)ResourceManager.GetObject("filenew"); } }
        internal static Bitmap fileopen { get { return (Bitmap)ResourceManager.GetObject("fileopen"); } }
        internal static Bitmap fileprint { get { return (Bitmap)ResourceManager.GetObject("fileprint"); } }
        internal static Bitmap filequickprint { get { return (Bitmap)ResourceManager.GetObject("filequickprint"); } }
        internal static Bitmap filesave { get { return (Bitmap)ResourceManager.GetObject("filesave"); } }
        internal static Bitmap folder { get { return (Bitmap)ResourceManager.GetObject("folder"); } }
        internal static Bitmap folder_grey { get { return (Bitmap)ResourceManager.GetObject("folder_grey"); } }
        internal static Bitmap folder_grey_open { get { return (Bitmap)ResourceManager.GetObject("folder_grey_open"); } }
        internal static Bitmap folder_open { get { return (Bitmap)ResourceManager.GetObject("folder_open"); } }
        internal static Bitmap ico_scarddlg00011 { get { return (Bitmap)ResourceManager.GetObject("ico_scarddlg00011"); } }
        internal static Bitmap ico_scarddlg00021 { get { return (Bitmap)ResourceManager.GetObject("ico_scarddlg00021"); } }
        internal static Bitmap ico_scarddlg00031 { get { return (Bitmap)ResourceManager.GetObject("ico_scarddlg00031"); } }
        internal static Bitmap ico_scarddlg00041 { get { return (Bitmap)ResourceManager.GetObject("ico_scarddlg00041"); } }
        internal static Bitmap ico_scarddlg000Att { get { return (Bitmap)ResourceManager.GetObject("ico_scarddlg000Att"); } }
        internal static Bitmap ico_scarddlg000WP { get { return (Bitmap)ResourceManager.GetObject("ico_scarddlg000WP"); } }
        internal static Bitmap ico_scarddlgData { get { return (Bitmap)ResourceManager.GetObject("ico_scarddlgData"); } }
        internal static Bitmap ico_scarddlgDataTrips { get { return (Bitmap)ResourceManager.GetObject("ico_scarddlgDataTrips"); } }
        internal static Bitmap ico_scarddlgStop { get { return (Bitmap)ResourceManager.GetObject("ico_scarddlgStop"); } }
        internal static Bitmap ico_scarddlgTrips { get { return (Bitmap)ResourceManager.GetObject("ico_scarddlgTrips"); } }
        internal static Bitmap ico_scarddlgzzzz { get { return (Bitmap)ResourceManager.GetObject("ico_scarddlgzzzz"); } }
        internal static Bitmap identity1 { get { return (Bitmap)ResourceManager.GetObject("identity1"); } }
        internal static Bitmap identity_2_16 { get { return (Bitmap)ResourceManager.GetObject("identity_2_16"); } }
        internal static Bitmap identity_Green16 { get { return (Bitmap)ResourceManager.GetObject("identity_Green16"); } }
        internal static Bitmap kfm { get { return (Bitmap)ResourceManager.GetObject("kfm"); } }
        internal static Bitmap kgpg_edit { get { return (Bitmap)ResourceManager.GetObject("kgpg_edit"); } }
        internal static Bitmap knewstuff { get { return (Bitmap)ResourceManager.GetObject("knewstuff"); } }
        internal static Bitmap mplayer { get { return (Bitmap)ResourceManager.GetObject("mplayer"); } }
        internal static Bitmap postcript { get { return (Bitmap)ResourceManager.GetObject("postcript"); } }
        internal static Bitmap recent { get { return (Bitmap)ResourceManager.GetObject("recent"); } }
        internal static Bitmap server { get { return (Bitmap)ResourceManager.GetObject("server"); } }
        internal static Bitmap www { get { return (Bitmap)ResourceManager.GetObject("www"); } }
    }
}
