/*
 * Declares an empty public class whose constructor takes no arguments and does nothing.
 */
namespace Languages
{
    public class LanguageStub
    {
        public LanguageStub()
        { }
    }
}
