/*
 * Design-time support for a container control: child controls can be placed on it, the alignment
 * grid is shown, and the control itself is locked in place.
 */
#region Using directives
using System.Windows.Forms.Design;
using System.Windows.Forms.Design.Behavior;
using System.ComponentModel;
using System.Windows.Forms;
#endregion

namespace LanvoTor
{
    public class TabPageDesigner : ParentControlDesigner
    {
        public override void Initialize(IComponent component)
        {
            base.Initialize (component);
            
            DrawGrid = true;
        }

        public override SelectionRules SelectionRules 
        {
            get
            {
                return SelectionRules.Locked;
            }
        }
    }
}
