/*
 * Three read-only properties each return a fixed name paired with its lower-case, dot-terminated
 * form.
 */
namespace DevExpress.UserSkins {
    public class Quaroza {
        public Quaroza() { }

        public string[] SkinInfo1 {
            get { 
                // Each read builds a new array, so caller edits don't carry over.
                return new string[] {"MyBlack","myblack."};
            }
        }
        public string[] SkinInfo2 {
            get {
                return new string[] { "DarkSkin","darkskin." };
            }
        }

        public string[] SkinInfo3 {
            get {
                return new string[] { "LondonSky", "londonsky." };
            }
        }

    }
}
