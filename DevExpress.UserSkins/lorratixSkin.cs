/*
 * Exposes two fixed string pairs, each a display name followed by its lowercase description.
 */
namespace DevExpress.UserSkins
{
	public class lorratixSkin
	{
		public lorratixSkin()
		{
		}

		public string[] SkinInfo1
		{
			get
			{
				// Each read returns a new array, so changes by callers never affect later reads.
				return new string[] { "Lorratix Dark", "lorratix dark." };
			}
		}

		public string[] SkinInfo2
		{
			get
			{
				return new string[] { "Lorratix Light", "lorratix light." };
			}
		}
	}
}
