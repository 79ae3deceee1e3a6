/*
 * Wraps one Customization, created once in the constructor from GetNoCumstomization; the getter
 * returns that same instance, so edits made through it persist.
 */
namespace Customization
{
    public class CustomizationManager
    {
        private Customization customization;

        public Customization FlexcryptCustomization
        {
            get
            {
                return customization;
            }
        }

        public CustomizationManager()
        {
            customization = Customization.GetNoCumstomization();
        }

    }
}
