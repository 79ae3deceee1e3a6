using System.Drawing;

namespace LanvoTor.Properties
{
    /// <summary>
    /// The images FilterColumn shows for a rule's state, embedded beside this file
    /// (Properties/*.png; blank placeholder art).
    /// </summary>
    internal class Resources
    {
        private static Bitmap Load(string name)
        {
            return new Bitmap(typeof(Resources).Assembly.GetManifestResourceStream("LanvoTor.Properties." + name + ".png"));
        }

        internal static Bitmap signYesTrans { get { return Load("signYesTrans"); } }
        internal static Bitmap signNoTrans { get { return Load("signNoTrans"); } }
        internal static Bitmap signNoneTrans { get { return Load("signNoneTrans"); } }
        internal static Bitmap signQuestionTrans { get { return Load("signQuestionTrans"); } }
    }
}
