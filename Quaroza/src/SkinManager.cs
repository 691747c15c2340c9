/*
 * Registers the assembly holding lorratixSkin and makes "Lorratix Light" the default DevExpress
 * skin for the application's forms.
 */
using System.ComponentModel;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using DevExpress.UserSkins;

namespace Quaroza
{
    public class SkinManager : Component
    {
        public SkinManager()
        {
            DevExpress.Skins.SkinManager.Default.RegisterAssembly(typeof(lorratixSkin).Assembly);
            WindowsFormsSettings.DefaultLookAndFeel.SetSkinStyle("Lorratix Light", "Default");
        }
    }
}
